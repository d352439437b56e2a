using UnityEngine;

public class GameEngine : MonoBehaviour {

	public static GameEngine instance;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Called by BossSign once the enemy's intro ends: the player starts aiming.
	/// </summary>
	public void EnemyReady(){
		PlayerStatusHandler.instance.ChangeStatus(PlayerStatusHandler.Status.aiming);
	}

}
