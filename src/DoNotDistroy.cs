using UnityEngine;

public class DoNotDistroy : MonoBehaviour {

	public bool Delete_Prefrences;

	public AudioSource audio_Music;
	public AudioClip[] clip;

	bool inMenu;

	// Use this for initialization
	void Awake () {

		
		// Done in Awake so the object persists before any Start runs.
		DontDestroyOnLoad (transform.gameObject);
	}

	void Start()
	{
		// Read before the optional DeleteAll, so this session keeps the loaded settings.
		MenuSystem.int_Volume=PlayerPrefs.GetInt("int_Volume");
		MenuSystem.int_Music=PlayerPrefs.GetInt("int_Music");



		// Devices with under 600 MB of memory drop to the lowest quality level.
		if (SystemInfo.systemMemorySize < 600) {
			QualitySettings.SetQualityLevel(0);
		}
		
		if(Delete_Prefrences)
			PlayerPrefs.DeleteAll();

	}
	
	// Update is called once per frame
	void Update () {

		// inMenu makes one random track start each time Menu is entered; it resets on leaving.
		if (Application.loadedLevelName == "Menu") {

			if(!inMenu)
			{
				inMenu=true;

				random_music();
			}

		} else 
		{
				
			if(inMenu)
			{
				inMenu=false;
			}

		}
	}

	void random_music()
	{
		// The upper bound is exclusive, and clip must not be empty.
		audio_Music.clip =clip [Random.Range (0, clip.Length)];

		if (MenuSystem.int_Music == 1)
			audio_Music.Play ();

	}
}
