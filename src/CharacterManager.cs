/*
 * Returns a random prefab from the inspector-assigned character graphics array.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour {

	public static CharacterManager instance;

	public GameObject[] CharactersGraphics;
	public GameObject walkparticlePrefab;

	void Awake(){
		instance = this;
	}

	public GameObject GetRandomChar(){
		// Integer Range excludes the upper bound, so the index stays inside the array.
		return CharactersGraphics[UnityEngine.Random.Range(0,CharactersGraphics.Length)];
	}

}
