/*
 * Replaces the sprite on this object's SpriteRenderer with the one passed in.
 */
using UnityEngine;

public class GetParentShadow : MonoBehaviour {

	public void updateSprite (Sprite sprite) {

		GetComponent<SpriteRenderer>().sprite=sprite;

	}

}
