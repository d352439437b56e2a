/*
 * Reads and writes the current level in PlayerPrefs, defaulting to 1. It rewrites the level label
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpLevelManager : MonoBehaviour {

	public static ExpLevelManager instance;
	public Text levelText;

	void Awake(){
		instance = this;
	}


    public int level
    {
        get
        {
            return PlayerPrefs.GetInt("CurrentLevel", 1);
        }
        set
        {
            PlayerPrefs.SetInt("CurrentLevel", value);
        }
    }

    void Update ()
    {
		// The number sits inside a Chinese "stage N" wording.
		levelText.text = "第" + level + "关";

    }

	
}
