/*
 * Runs a touch-driven title menu: the first two finished touches slide the player and title and
 * reveal the play button and settings, while button handlers open panels, toggle music and sound
 * flags saved in PlayerPrefs, and fade into the car selection scene. buttonTouch gates the touch
 * sequence and is cleared while the settings or exit panel is open. A stored flag of 0 means on
 * and 1 means off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour
{
    public GameObject Player;
    public GameObject gameName;
    public GameObject play;
    public GameObject SettingMenu;
    public GameObject ExitCan;
    public GameObject GameSound;
    public GameObject MenuSound;
    public GameObject Music;
    public GameObject Sound;
    public GameObject SettingCanvas;
    public GameObject Transition;
    public GameObject soundCredit;
    public GameObject soundCreditPanel;
    /// <summary>
    /// Counts finished touches while buttonTouch is set; only counts 1 and 2 start animations, and
    /// later touches just click.
    /// </summary>
    int touchCount = 0;
    bool SetOnOff;
    bool buttonTouch = true;
    int Best;
    int IsSound;
    int Ismusic;
    /// <summary>
    /// Indexed by the newly stored flag: entry 1 after turning music off, entry 0 after turning it
    /// on; SoundText works the same way.
    /// </summary>
    public Sprite[] musicText;
    public Sprite[] SoundText;
    public Sprite[] CarSprite;
    public GameObject[] trailParticle;
    
 
    void Start()
    {
        // The saved settings are read, not reset; a stored 0 (the default) means on, so the music
        // plays unless it was turned off.
        Ismusic = PlayerPrefs.GetInt("Ismusic");
        IsSound = PlayerPrefs.GetInt("IsSound");
        if (Ismusic == 0)
        {
            GameSound.GetComponent<AudioSource>().Play();
        }
		// CarSelect reads 0 when never saved, so the first trail shows by default; the saved index
		// must lie within trailParticle.
		trailParticle[PlayerPrefs.GetInt("CarSelect")].SetActive(true);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
        if (Input.touchCount > 0)
        {
            // Reacts once per touch, on release of the first finger, and only while no settings or
            // exit panel blocks it.
            if (Input.GetTouch(0).phase == TouchPhase.Ended && buttonTouch == true)
            {
                touchCount++;
                // Reads the preference rather than the IsSound field, which onSound never updates,
                // so toggles apply at once.
                int s = PlayerPrefs.GetInt("IsSound");
                if (s == 0)
                {
                    MenuSound.GetComponent<AudioSource>().Play();
                }
                if (touchCount == 1) 
                {
                    iTween.MoveTo(Player, new Vector3(0, 50, 0), 70);
                    iTween.MoveTo(gameName, new Vector3(0, 0, 0), 5);
                }
                if (touchCount == 2) 
                {
                    iTween.MoveTo(gameName, new Vector3(0, 50, 0), 5);
                    iTween.MoveTo(play, Vector3.one * 100, 2.5f);
                    SettingCanvas.GetComponent<Animator>().SetBool("IsAnimate", true);
                    soundCredit.GetComponent<Animator>().SetBool("IsAnimate", true);
                }
            }
        }

    }
    public void onSetting()
    {
        int s = PlayerPrefs.GetInt("IsSound");
        if (s == 0)
        {
            MenuSound.GetComponent<AudioSource>().Play();
        }
        if (!SetOnOff)
        {
                // Scaling X from 0 to 1 unfolds the menu sideways; closing returns X to 0 and
                // re-enables the touch sequence.
                iTween.ScaleTo(SettingMenu, new Vector3(1f, 1f, 1), 0.5f);
                SetOnOff = true;
                buttonTouch = false;
         }
        else
        {
                iTween.ScaleTo(SettingMenu, new Vector3(0f, 1f, 1), 0.5f);
                SetOnOff = false;
                buttonTouch = true;
        }
    }
    public void onPlay()
    {
        int s = PlayerPrefs.GetInt("IsSound");
        if (s == 0)
        {
            MenuSound.GetComponent<AudioSource>().Play();
        }
        // Invoke with zero delay runs fadeIn on a later frame, after the transition is active;
        // LevelLoad then follows 0.35 s later so the fade can play.
        Transition.SetActive(true);
        Invoke("fadeIn", 0.0f);
    }
    public void onExit()
    {
        int s = PlayerPrefs.GetInt("IsSound");
        if (s == 0)
        {
            MenuSound.GetComponent<AudioSource>().Play();
        }
        iTween.ScaleTo(ExitCan, new Vector3(0.2795885f, 0.2795885f, 0.2795885f), 0.5f);
        buttonTouch = false;
    }

    public void onYes()
    {
        int s = PlayerPrefs.GetInt("IsSound");
        if (s == 0)
        {
            MenuSound.GetComponent<AudioSource>().Play();
        }
        Application.Quit();
    }
    public void onNo()
    {
        int s = PlayerPrefs.GetInt("IsSound");
        if (s == 0)
        {
            MenuSound.GetComponent<AudioSource>().Play();
        }
        iTween.ScaleTo(ExitCan, new Vector3(0, 0, 0), 0.5f);
        buttonTouch = true;
    }

    public void onMusic()
    {
        int s = PlayerPrefs.GetInt("IsSound");
        if (s == 0)
        {
            MenuSound.GetComponent<AudioSource>().Play();
        }
        int im = PlayerPrefs.GetInt("Ismusic");
        // Both ifs test the local im, so after the first branch stores 1 the second is skipped;
        // stored values other than 0 or 1 change nothing.
        if (im == 0)
        {
            GameSound.GetComponent<AudioSource>().Stop();
            Music.GetComponent<Image>().sprite = musicText[1];
            PlayerPrefs.SetInt("Ismusic", 1);
        }
        if (im == 1)
        {
            GameSound.GetComponent<AudioSource>().Play();
            Music.GetComponent<Image>().sprite = musicText[0];
            PlayerPrefs.SetInt("Ismusic", 0);
        }
    }
    public void onSound()
    {
        // The click plays in both branches, so switching sound off still clicks once.
        int s = PlayerPrefs.GetInt("IsSound");
        if (s == 0)
        {
            MenuSound.GetComponent<AudioSource>().Play();
            Sound.GetComponent<Image>().sprite = SoundText[1];
            PlayerPrefs.SetInt("IsSound", 1);
        }
        if (s == 1)
        {
            MenuSound.GetComponent<AudioSource>().Play();
            Sound.GetComponent<Image>().sprite = SoundText[0];
            PlayerPrefs.SetInt("IsSound", 0);
        }
    }

   public void onHelp()
    {
        Application.LoadLevel("Help");
    }
    void fadeIn()
    {
        Transition.GetComponent<Animator>().SetBool("IsFade", true);
        Invoke("LevelLoad", 0.35f);
    }
    void LevelLoad()
    {
        Application.LoadLevel("CarSelection");
    }
    public void onSoundCredit()
    {
        // Hides play and settings so they can't be pressed under the credits panel; onCross scales
        // it back to zero and restores them.
        iTween.ScaleTo(soundCreditPanel, Vector3.one, 1);
        play.SetActive(false);
        SettingCanvas.SetActive(false);
    }
    public void onCross()
    {
        iTween.ScaleTo(soundCreditPanel, Vector3.zero, 1);
        play.SetActive(true);
        SettingCanvas.SetActive(true);
    }
}
