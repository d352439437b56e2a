using UnityEngine;

/// <summary>
/// The player's gun; AimCanvas follows gunTransform's position and angle.
/// </summary>
public class PlayerGun : MonoBehaviour {

	public static PlayerGun instance;
	public Transform gunTransform;

	void Awake(){
		instance = this;
	}

}
