/*
 * Keeps key and money totals in PlayerPrefs through one lazily created instance. The instance
 * holds no counts, so every read goes to PlayerPrefs. Money uses the TotalScore key, the same key
 * Car_Selection saves the wallet under.
 */
using UnityEngine;

public class KeysHandler {
	
	public string MONEY = "TotalScore";
	public string KEYS_COUNT = "KEYS_COUNT";
	
	private static KeysHandler instance = null;

	private KeysHandler()
	{
	}

    public static KeysHandler Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new KeysHandler();
            }
            return instance;
        }
    }	
	
	/// <summary>
	/// Adds amount to the saved total; a negative value lowers it. A missing key reads as 0.
	/// </summary>
	public void setKeys(int amount)
	{
		int totalKeys=PlayerPrefs.GetInt (KEYS_COUNT);		
		totalKeys = totalKeys + amount;				
		PlayerPrefs.SetInt(KEYS_COUNT, totalKeys);
	}
	
	public int getKeys()
	{
		return PlayerPrefs.GetInt (KEYS_COUNT);
	}
	
	public void setMoney(int amount)
	{
		int totalMoney=PlayerPrefs.GetInt(MONEY);
		totalMoney = totalMoney + amount;
		
		PlayerPrefs.SetInt(MONEY,totalMoney);
	}
	
	public int getMoney()
	{
		return PlayerPrefs.GetInt(MONEY);
	}	
}
