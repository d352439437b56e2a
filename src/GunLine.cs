using UnityEngine;

/// <summary>
/// The aim line; AimCanvas scales the aim circle by aimCirlceScale.
/// </summary>
public class GunLine : MonoBehaviour {

	public static GunLine instance;
	public float aimCirlceScale = 1f;

	void Awake(){
		instance = this;
	}

}
