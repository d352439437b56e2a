using UnityEngine;

public class GameEventsCollection : MonoBehaviour {

	public static GameEventsCollection instance;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// A coin picked up adds its value to the money in KeysHandler.
	/// </summary>
	public void GetCoin(int amount){
		KeysHandler.Instance.setMoney(amount);
	}

}
