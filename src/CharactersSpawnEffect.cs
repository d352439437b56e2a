/*
 * When a non-player character starts, it slides in from x = ±5 to its placed position. One of
 * three random variants is used: a 0.35 s slide, a 0.7 s slide, or a 0.35 s slide that also starts
 * one unit higher.
 */
using UnityEngine;
using System.Collections;

public class CharactersSpawnEffect : MonoBehaviour {

	Character currentChar;

	void Awake(){
		currentChar = GetComponent<Character>();
	}

	void Start(){
		StartCoroutine(SpawnEffect());
	}

	IEnumerator SpawnEffect(){
		int spawnEffect = UnityEngine.Random.Range(0,3);

		if(!currentChar.isPlayer){
			Vector3 targetPos = transform.position;

			bool onLeft = transform.position.x < 0;

			Vector3 spawnPos = transform.position;

			if(onLeft){
				spawnPos.x = -5;
			}else{
				spawnPos.x = 5;
			}

			float lerper = 0f;
			float lerperTime = 0.35f;
			switch(spawnEffect){
			case(2):
				spawnPos.y ++;
				break;
			case(1):
				lerperTime *= 2f;
				break;
			}

			// lerper can pass 1 on the last step, and Lerp clamps it, so the final frame lands
			// exactly on the target.
			while(lerper <=1){
				lerper += Time.deltaTime / lerperTime;
				transform.position = Vector3.Lerp(spawnPos,targetPos,lerper);
				yield return new WaitForEndOfFrame();
			}

		}
		yield return null;
	}

}
