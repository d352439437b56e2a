/*
 * Holds one character's visual settings: blood color, head and body objects, and display name.
 */
using UnityEngine;

public class CharacterGraphics : MonoBehaviour {

	public Color bloodColor;
	public GameObject head,body;
	public string enemyName = "Unnamed";

}
