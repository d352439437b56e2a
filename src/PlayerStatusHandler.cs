/*
 * Holds the player's current state in one shared instance. Other code reads status directly, as
 * the aim indicator does.
 */
using UnityEngine;

public class PlayerStatusHandler : MonoBehaviour {

	public static PlayerStatusHandler instance;

	public enum Status{standing,climbing,aiming,shooting,waitingDeath,dead};
	public Status status;

	void Awake(){
		instance = this;
	}

	public void ChangeStatus(Status stat){
		status = stat;
	}

}
