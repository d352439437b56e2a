using UnityEngine;

/// <summary>
/// Sound settings read by every scene. DoNotDistroy loads them from prefs; 1 means on.
/// </summary>
public class MenuSystem : MonoBehaviour {

	public static int int_Volume;
	public static int int_Music;

}
