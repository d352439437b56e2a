/*
 * Tosses a coin up with a random sideways impulse. It credits one coin as soon as it starts and
 * destroys itself after three seconds.
 */
using UnityEngine;

public class ChijiCoin : MonoBehaviour
{

	public Rigidbody2D rigid;
	// Use this for initialization
	void Start ()
	{
		rigid.AddForce (Vector2.up * Random.Range (3f, 6f), ForceMode2D.Impulse);
		rigid.AddForce (Vector2.right * Random.Range (-3f, 3f), ForceMode2D.Impulse);
		Destroy (this.gameObject, 3f);
		GameEventsCollection.instance.GetCoin (1);
	}


}
