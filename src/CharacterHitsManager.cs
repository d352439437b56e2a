using UnityEngine;

public class CharacterHitsManager : MonoBehaviour {

	public static CharacterHitsManager instance;
	public GameObject damageTextEffect;

	void Awake(){
		instance = this;
	}


	/// <summary>
	/// Turns the graphics and the gun into loose physics bodies and destroys the character after
	/// 5 seconds.
	/// </summary>
	public void KillCharacter(Character character){
		Rigidbody rigid = character.Graphics.AddComponent<Rigidbody>();

		Vector3 force = Vector3.up * 5f;
		// Integer Range excludes the max, so x is -3 to 2.
		force.x = UnityEngine.Random.Range(-3,3);
		rigid.AddForce(force, ForceMode.Impulse);
		rigid.AddTorque(Vector3.forward * 20f,ForceMode.Impulse);

		GameObject gun = character.GunGraphics;
		Rigidbody2D gunRig = gun.AddComponent<Rigidbody2D>();

		force = Vector2.up *1;
		force.x = UnityEngine.Random.Range(-2,2);
		gunRig.AddForce(force,ForceMode2D.Impulse);
		gunRig.AddTorque(UnityEngine.Random.Range(-3,3),ForceMode2D.Impulse);

		Destroy(character.gameObject, 5f);
	}

	public void DamageEnemy (int damage)
	{
        // A dead enemy takes no further damage and shows no numbers.
        if (Character.enemy.isDead())
        {
			return;
        }

		Character.enemy.life -= damage;
		if (Character.enemy.isBoss)
        {
			Instantiate(damageTextEffect, Character.enemy.transform.position, Quaternion.identity);
			DamageText.instance.SetText(damage.ToString());
		}

        // Life at or below zero kills, as isDead() reads it.
        if (Character.enemy.life <= 0)
        {
			KillCharacter(Character.enemy);
			Character.enemy.RemoveTagsFromPieces();
		}
        else
        {
		}

	}

}
