/*
 * A floating damage number that jitters its spawn point by 0.2 units, becomes the latest shared
 * instance and destroys itself after three seconds.
 */
using UnityEngine;
using System;

public class DamageText : MonoBehaviour {

	public TextMesh textMesh;

	public static DamageText instance;

	void Awake(){
		transform.position += UnityEngine.Random.insideUnitSphere.normalized * 0.2f;
		instance = this;
		Destroy(this.gameObject,3f);
	}

	public void SetText(string text){
		textMesh.text = "-" + text;
	}

}
