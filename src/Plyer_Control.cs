using UnityEngine;

/// <summary>
/// Drives the car. While the game is on, the first tap of a run that is not on a button only sets
/// the standing car going up at speed; each later one turns the car between right and up and
/// scores 1, and a tap while the car stands (turnSpeed 0, as at a tutorial hint) also sets it
/// going again at speed.
/// </summary>
public class Plyer_Control : MonoBehaviour {

	public static bool IsGameon;
	public static bool IsbuttonTouch;
	public static bool TriggerRight;
	public static bool TriggerUp = true;
	public static float turnSpeed;

	public GameObject distance;
	public GameObject Score;
	public int ScoreCount;
	public float speed = 5f;
	bool started;

	void Start () {
		TriggerRight = false;
		TriggerUp = true;
		turnSpeed = speed;
	}

	void Update () {
		if (!IsGameon)
			return;
		if (Input.GetMouseButtonDown (0) && !IsbuttonTouch) {
			if (turnSpeed == 0) {
				turnSpeed = speed;
				BgScroller.bgsped = speed;
			}
			if (started) {
				TriggerRight = !TriggerRight;
				TriggerUp = !TriggerRight;
				ScoreCount += 1;
			}
			started = true;
		}
		// The car moves along its direction at the current speed.
		if (TriggerRight)
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (turnSpeed, 0);
		else
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, turnSpeed);
	}
}
