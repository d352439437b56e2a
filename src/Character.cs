using UnityEngine;

/// <summary>
/// A fighter. The player and the enemy register themselves in Awake, and each gets random
/// graphics from CharacterManager in Start, placed as its child.
/// </summary>
public class Character : MonoBehaviour {

	public static Character player;
	public static Character enemy;

	public bool isPlayer;
	public bool isBoss;
	public int life = 100;
	public GameObject GunGraphics;
	public GameObject Graphics;
	public CharacterGraphics graphicsProperty;

	void Awake(){
		if(isPlayer){
			player = this;
		}else{
			enemy = this;
		}
	}

	void Start(){
		Graphics = Instantiate(CharacterManager.instance.GetRandomChar());
		Graphics.transform.parent = transform;
		Graphics.transform.localPosition = Vector3.zero;
		graphicsProperty = Graphics.GetComponent<CharacterGraphics>();
	}

	public bool isRightOriented(){
		return transform.localScale.x > 0;
	}

	public bool isDead(){
		return life <= 0;
	}

	/// <summary>
	/// The loose pieces of a dead character no longer count as hit targets.
	/// </summary>
	public void RemoveTagsFromPieces(){
		graphicsProperty.head.tag = "Untagged";
		graphicsProperty.body.tag = "Untagged";
		GunGraphics.tag = "Untagged";
	}

}
