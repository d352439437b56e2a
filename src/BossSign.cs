/*
 * Plays the boss intro and names the enemy. When the clip ends, it records the enemy's life as
 * full health, shows the bar and signals the engine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BossSign : MonoBehaviour {

	public GameObject healthBar;
	public Animation startAnimation;
	public Slider slider;
	public Text bossName;

	float startValue;

	IEnumerator StartRoutine(){
		healthBar.SetActive(false);

		startAnimation.Play();
		yield return new WaitForEndOfFrame();

		bossName.text = Character.enemy.graphicsProperty.enemyName;

		yield return new WaitForSeconds(startAnimation.clip.length);
		startValue = Character.enemy.life;

		healthBar.SetActive(true);
		GameEngine.instance.EnemyReady();
	}

	void OnEnable(){
		StartCoroutine(StartRoutine());
	}

	void Update(){
		// startValue stays 0 until the intro clip ends, and the bar is hidden until then.
		float lifeRatio = Character.enemy.life / startValue;
		slider.value = lifeRatio;
	}
}
