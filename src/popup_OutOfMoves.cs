/*
 * Limits plays. A play count kept in PlayerPrefs rises with each play. Once it reaches the
 * threshold, check_Availability loads the saved timestamp into date1 and reports no plays left.
 * While the popup is active, each frame counts down to that timestamp plus the configured wait and
 * shows h:m:s. It resets the count and hides itself when the wait runs out or the date moves on.
 * Its buttons close it or request a rewarded video, and the reward also resets the count.
 */
using UnityEngine;

using UnityEngine.UI;


public class popup_OutOfMoves : MonoBehaviour, SaveByVideoInteface {

    public static string Player_Pref_Name = "count_Plays"; // name of player pref 
    public static int Maximum_Threshold = 5; // threshold to check about number of plays
    public static int count_Plays; // number of plays 
        
    // time 
    public GameObject popup;
    /// <summary>
    /// timer needs a Text component, because wait_Check writes the countdown into it every frame.
    /// </summary>
    public GameObject timer;
    public GameObject Noads;
    public int Wait_Hour; // number of time to refilled energy
    public int Wait_Minutes;
    public int Wait_Seconds;
    /// <summary>
    /// date1 is the saved start of the wait, set by check_Availability. date2 is the current time,
    /// refreshed by wait_Check.
    /// </summary>
    public static System.DateTime date1; // checking time
    public static System.DateTime date2;

    private GameObject myObj; // save gameobject to send event google analytic

    void Start ()
    {
        // event
        myObj = GameObject.FindGameObjectWithTag("Google");

        // get number of plays previous 
        count_Plays = PlayerPrefs.GetInt(Player_Pref_Name);
        // Start loads the stored count into the static field that check_Availability and
        // increase_Count share.
        Debug.Log("Count Plays : " + count_Plays);
    }

    void Update()
    {
        // This runs only while the popup is active, since deactivating it stops Update.
        wait_Check();
    }

    public void wait_Check ()
    {

        // Drops sub-second precision so now matches the whole-second timestamp kept in
        // PlayerPrefs.
        date2 = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);

        // if month , day or year different , then plays can be used again
        if (date2.Year > date1.Year || date2.Month > date1.Month || date2.Day > date1.Day)
        {
            count_Plays = 0;
            PlayerPrefs.SetInt(Player_Pref_Name, count_Plays);
            this.gameObject.SetActive(false);
        }
        else
        {
            int waitSecs = Wait_Hour * 60 * 60 + Wait_Minutes * 60 + Wait_Seconds;
            // Gives seconds since midnight at the saved time plus the wait. For example, 10:30:00
            // with a one-hour wait gives 41400.
            int endSecs = date1.Hour * 60 * 60 + date1.Minute * 60 + date1.Second + waitSecs;
            int nowSecs = date2.Hour * 60 * 60 + date2.Minute * 60 + date2.Second;
            int result = endSecs - nowSecs;
            // Integer division splits the remainder, so result 3725 gives 1 h, 2 min and 5 s.
            int hour = result / (60 * 60);
            int minutes = (result - hour * 60 * 60) / 60;
            int second = result - hour * 60 * 60 - minutes * 60;
            timer.GetComponent<Text>().text = hour + ":" + minutes + ":" +  second;

            // timer restart
            if (hour <= 0  && minutes <= 0  && second <= 0 )
            {
                count_Plays = 0;
                PlayerPrefs.SetInt(Player_Pref_Name, count_Plays);
                this.gameObject.SetActive(false);
            }
        }




    }

    // function to save c# date time 
    public static void save_DateTime()
    {
        // Each part goes under its own key, and check_Availability rebuilds date1 from the same
        // keys.
        PlayerPrefs.SetInt("Year", System.DateTime.Now.Year);
        PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
        PlayerPrefs.SetInt("Day", System.DateTime.Now.Day);
        PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
        PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);
        PlayerPrefs.SetInt("Second", System.DateTime.Now.Second);
    }
   
    // ****** buttons function on panel

    public void Btn_Wait ()
    {

        // audio
        if (MenuSystem.int_Volume == 1)
        {
            GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
        }
        this.gameObject.SetActive(false);

        // Closing from the Game scene returns to the Menu scene. Anywhere else the popup just
        // closes.
        if (Application.loadedLevelName == "Game")
        {
            Application.LoadLevel("Menu");
        }
    }

    public void Btn_WatchVIdeo ()
    {


        // audio
        if (MenuSystem.int_Volume == 1)
        {
            GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
        }
        // This requests video 2 from the Service on the Main Camera object. The popup stays open
        // until RewardPlayer or the timer closes it.
        GameObject.Find("Main Camera").GetComponent<Service>().CallVideo(2);
    }

    // ***** main access in other code 

    public static bool check_Availability ()
    {
        // At the threshold (5 by default) play is refused. With no stored keys, GetInt returns 0
        // and the DateTime constructor throws, so save_DateTime must run first.
        if (count_Plays >= Maximum_Threshold)
        {
            // get save day
            date1 = new System.DateTime(PlayerPrefs.GetInt("Year"), PlayerPrefs.GetInt("Month"), PlayerPrefs.GetInt("Day"), PlayerPrefs.GetInt("Hour"), PlayerPrefs.GetInt("Minute"), PlayerPrefs.GetInt("Second"));
            return false;
        }

        return true;

    }

    public static void increase_Count ()
    {
        // The count is saved at once so it survives a restart. With threshold 5, the fifth call
        // makes check_Availability return false.
        count_Plays++;
        PlayerPrefs.SetInt(Player_Pref_Name, count_Plays);
    }

    public void Refilled()
    {
       
    }

    public void RewardPlayer()
    {
        Debug.Log("Refilled");

        // A reward counts as a full refill. It records one refill with the milestone handler and
        // then closes the popup.
        count_Plays = 0;
        PlayerPrefs.SetInt(Player_Pref_Name, count_Plays);
        MilestoneTaskHandler.Instance.setNumberOfRefilled(1);
        this.gameObject.SetActive(false);
    }

    public void AdsSkipped()
    {
      
    }

    public void NoAdsFound()
    {
        // The no-ads notice grows to full size over 0.5 s, and closeNoAdsFound shrinks it back two
        // seconds later.
        iTween.ScaleTo(Noads, new Vector3(1f, 1f, 1f), 0.5f);
        Debug.Log("No Ads Found");
        Invoke("closeNoAdsFound", 2f);
    }

    void closeNoAdsFound()
    {
        iTween.ScaleTo(Noads, new Vector3(0f, 0f, 0f), 0.5f);
    }

}
