/*
 * Runs a car selection screen where the car index in shownCar decides the price, whether the buy
 * panel or the play button shows, and which car is played. carSelected scales the previous and new
 * car images, stores the index, then calls updatePurchaseValues and zoomInCarHUD. Buying with keys
 * or money deducts through KeysHandler, writes the PlayerPrefs ownership key, shows that car's
 * tick and animates the counter with changeIntVal. startGame stores the shown index and loads the
 * Game scene when popup_OutOfMoves reports availability. For video rewards, showAds records the
 * reward kind and RewardPlayer grants it and marks NO_CHANCE_LEFT.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Garage screen controller. shownCar is the index of the car currently shown, and every buy,
/// play and tick action applies to that index.
/// </summary>
public class MySelectionController : MonoBehaviour , SaveByVideoInteface{

	/// <summary>
	/// PlayerPrefs key; once RewardPlayer sets it to 1, showAds shows the no-chance notice instead
	/// of choosing a reward.
	/// </summary>
	public static string NO_CHANCE_LEFT = "NO_CHANCE_LEFT";
	/// <summary>
	/// Prefix for per-car ownership keys: CAR_SELECTED plus the index is 1 when owned and 0
	/// otherwise, e.g. car 3 uses "CAR_SELECTED3".
	/// </summary>
	public static string CAR_SELECTED = "CAR_SELECTED";

	public enum REWARD_WHAT
	{
		KEYS,
		MONEY
	}
	public GameObject popup_OutOfTurns;
	public GameObject CarCountText;
	public GameObject CarSeleted;
	public GameObject moneyYouHave;
	public GameObject keysYouHave;
	public GameObject BuyParentHUD;
	public GameObject PlayBtnHud;
	public GameObject buyByKeysText;
	public GameObject buyByMoneyText;
	public GameObject askForKeysHUD;
	public GameObject askForMoneyHUD;
	public GameObject NoAds;
	public GameObject NoChanceLeft;
	public GameObject[] Cars_;
	public GameObject[] tickHUD;
	public GameObject VideoRewardBtn;
	public Service service;
	
	/// <summary>
	/// PlayerPrefs returns 0 for an absent key, so the first launch goes through the reset branch
	/// of setCarStatus.
	/// </summary>
	private string FIRST_TIME_SELECTION = "FIRST_TIME_SELECTION";
	private string LAST_TIME_CAR_SELECTED = "LAST_TIME_CAR_SELECTED";
	/// <summary>
	/// Length in seconds of every changeIntVal counter animation.
	/// </summary>
	private float duration = 1.5f;
	private int shownCar = 0;
	private GameObject myObj;
	/// <summary>
	/// Written by showAds and read by RewardPlayer; until showAds assigns it, it holds KEYS, the
	/// first enum member.
	/// </summary>
	private REWARD_WHAT rewardWhat;

	void Start(){


		if(GlobalValue.VideoAppear == 1)
		{
			VideoRewardBtn.SetActive(true);
		}
		else
		{
			VideoRewardBtn.SetActive(false);
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		myObj = GameObject.FindGameObjectWithTag("Google");

		moneyYouHave.GetComponent<Text>().text = string.Empty+KeysHandler.Instance.getMoney();
		// On a first run setCarStatus already selects car 0, and the saved LAST_TIME_CAR_SELECTED
		// (0 if never saved) is then selected again.
		setCarStatus();

		int carNO = PlayerPrefs.GetInt(LAST_TIME_CAR_SELECTED);
		carSelected(carNO);
		Debug.Log("carSelected :"+carNO);
	}

	void Update(){

		// A click closes both ask panels unless the selected UI object carries a Text or Image
		// component; with nothing selected they close as well.
		if(Input.GetMouseButtonDown(0))
		{
			if(EventSystem.current.currentSelectedGameObject != null)
			{
				if(EventSystem.current.currentSelectedGameObject.GetComponent<Text>()==null && EventSystem.current.currentSelectedGameObject.GetComponent<Image>()==null)
				{
					closeHUD();
				}
			}else{
				closeHUD();
			}
		}
		
		// The key count is rewritten every frame, so it overwrites any changeIntVal animation on
		// keysYouHave within a frame.
		keysYouHave.GetComponent<Text>().text = string.Empty+KeysHandler.Instance.getKeys();
	
	}
	public void carSelected(int car)
	{
		if(MenuSystem.int_Volume == 1)
		{
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
		}
		// Shrinks the previously shown car back to normal size before shownCar moves to the new
		// index.
		iTween.ScaleTo(Cars_[shownCar],new Vector3(1f,1f,1f),0.5f);
		iTween.ScaleTo(Cars_[car],new Vector3(1.5f,1.5f,1.5f),0.5f);
		shownCar = car;
		// Refreshes prices and panels for the new index, then swaps the large preview sprite after
		// its shrink.
		updatePurchaseValues();
		zoomInCarHUD();
	}

	public void showGetMoreKeysHUD()
	{
		if(MenuSystem.int_Volume == 1)
		{
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
		}
		iTween.ScaleTo(askForKeysHUD,new Vector3(1f,1f,1f),0.5f);
	}
	
	public void showGetMoreDollarHUD()
	{
		if(MenuSystem.int_Volume == 1)
		{
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
		}
		iTween.ScaleTo(askForMoneyHUD,new Vector3(1f,1f,1f),0.5f);
	}

	public void unlockViaKeys()
	{
		if(MenuSystem.int_Volume == 1)
		{
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
		}
		// Indices below 55 cost 10 keys and the rest cost 20, e.g. car 60 needs 20 keys; with too
		// few keys nothing changes.
		if(shownCar < 55)
		{
			if(KeysHandler.Instance.getKeys()>=10)
			{
				PlayerPrefs.SetInt(CAR_SELECTED+shownCar,1);
				KeysHandler.Instance.setKeys(-10);
				// The counter animates from 0 up to the new balance.
				StartCoroutine(changeIntVal(KeysHandler.Instance.getKeys(),keysYouHave,string.Empty));
				tickHUD[shownCar].SetActive(true);
				updatePurchaseValues();
			}
		}else{
			if(KeysHandler.Instance.getKeys()>=20)
			{
				PlayerPrefs.SetInt(CAR_SELECTED+shownCar,1);
				KeysHandler.Instance.setKeys(-20);
				StartCoroutine(changeIntVal(KeysHandler.Instance.getKeys(),keysYouHave,string.Empty));
				tickHUD[shownCar].SetActive(true);
				updatePurchaseValues();
			}
		}
	}


	public void unlockViaMoney()
	{
		if(MenuSystem.int_Volume == 1)
		{
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
		}
		// Money prices follow the same split: 1000 below index 55, 1500 from 55 up.
		if(shownCar < 55)
		{
			if(KeysHandler.Instance.getMoney()>=1000)
			{
				KeysHandler.Instance.setMoney(-1000);
				PlayerPrefs.SetInt(CAR_SELECTED+shownCar,1);
				StartCoroutine(changeIntVal(KeysHandler.Instance.getMoney(),moneyYouHave,string.Empty));
				tickHUD[shownCar].SetActive(true);
				updatePurchaseValues();
			}
		}else{
			if(KeysHandler.Instance.getMoney()>=1500)
			{
				KeysHandler.Instance.setMoney(-1500);
				PlayerPrefs.SetInt(CAR_SELECTED+shownCar,1);
				StartCoroutine(changeIntVal(KeysHandler.Instance.getMoney(),moneyYouHave,string.Empty));
				tickHUD[shownCar].SetActive(true);
				updatePurchaseValues();
			}
		}
	}

	public void startGame()
	{
		if(MenuSystem.int_Volume == 1)
		{
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
		}
		// Only when popup_OutOfMoves reports availability is the time saved and the game started;
		// otherwise the out-of-turns popup opens.
		if(popup_OutOfMoves.check_Availability())
		{
			popup_OutOfMoves.save_DateTime();
			// Needs an object tagged car_selected in the scene to carry the chosen sprite into the
			// next level.
			GameObject.FindGameObjectWithTag("car_selected").GetComponent<SpriteRenderer>().sprite = Cars_[shownCar].GetComponent<Image>().sprite;
			PlayerPrefs.SetInt(LAST_TIME_CAR_SELECTED,shownCar);
			Application.LoadLevel("Game");
		}else
		{
			popup_OutOfTurns.SetActive(true);
		}
	}

	public void backPressed()
	{
		if(MenuSystem.int_Volume == 1)
		{
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
		}
		Application.LoadLevel("Milestone");
	}

	/// <summary>
	/// Expects tickHUD to hold at least 99 entries, since both loops index 0 to 98.
	/// </summary>
	private void setCarStatus()
	{
		if(PlayerPrefs.GetInt(FIRST_TIME_SELECTION) == 0)
		{
			PlayerPrefs.SetInt(FIRST_TIME_SELECTION,1);
			// First run: all ownership keys are cleared and only car 0 is marked owned.
			for(int i = 0;i<99;i++)
			{
				PlayerPrefs.SetInt(CAR_SELECTED+i,0);
				tickHUD[i].SetActive(false);
			}
			PlayerPrefs.SetInt(CAR_SELECTED+"0",1);
			carSelected(0);
		}else
		{
			for(int i = 0;i<99;i++)
			{
				// Stored values other than 0 or 1 leave that tick as it is.
				if(PlayerPrefs.GetInt(CAR_SELECTED+i) == 1)
				{
					tickHUD[i].SetActive(true);
				}else if(PlayerPrefs.GetInt(CAR_SELECTED+i) == 0)
				{
					tickHUD[i].SetActive(false);
				}
			}
		}
		// Car 0's tick is shown in every case.
		tickHUD[0].SetActive(true);
	}

	private void updatePurchaseValues()
	{
		// Prices count up from 0 to 10/1000 below index 55 and to 20/1500 from 55 on.
		if(shownCar < 55)
		{
			StartCoroutine(changeIntVal(10,buyByKeysText,string.Empty));
			StartCoroutine(changeIntVal(1000,buyByMoneyText,string.Empty));
		}else
		{
			StartCoroutine(changeIntVal(20,buyByKeysText,string.Empty));
			StartCoroutine(changeIntVal(1500,buyByMoneyText,string.Empty));
		}
		// An unowned car shrinks the play button away and shows the buy panel; an owned car does
		// the reverse.
		if(PlayerPrefs.GetInt(CAR_SELECTED+shownCar) == 0)
		{
			iTween.ScaleTo(PlayBtnHud,new Vector3(0f,0f,0f),0.25f);
			iTween.ScaleTo(BuyParentHUD,new Vector3(1f,1f,1f),0.25f);
		}else
		{
			iTween.ScaleTo(BuyParentHUD,new Vector3(0f,0f,0f),0.25f);
			iTween.ScaleTo(PlayBtnHud,new Vector3(1f,1f,1f),0.25f);
		}
		
	}

	private void closeHUD()
	{
		iTween.ScaleTo(askForKeysHUD,new Vector3(0f,0f,0f),0.5f);
		iTween.ScaleTo(askForMoneyHUD,new Vector3(0f,0f,0f),0.5f);
		
	}

	private void setCarHUD()
	{
		CarSeleted.GetComponent<Image>().sprite = Cars_[shownCar].GetComponent<Image>().sprite;
		zoomOutCarHUD();
	}

	private void zoomInCarHUD()
	{
		iTween.ScaleTo(CarSeleted,new Vector3(0f,0f,0f),0.25f);
		// setCarHUD runs after the 0.25 second shrink, so the sprite swap happens while the
		// preview is hidden.
		Invoke("setCarHUD",0.25f);
	}
	
	private void zoomOutCarHUD()
	{
		// The shown number is one-based: shownCar 0 displays "1".
		CarCountText.GetComponent<Text>().text = string.Empty+(shownCar+1);
		iTween.ScaleTo(CarSeleted,new Vector3(1f,1f,1f),0.25f);
	}

	/// <summary>
	/// Counts the label from 0 to target over duration with Lerp on timer/duration, e.g. target
	/// 1000 at 0.75 s of 1.5 s shows 500; the loop stops before progress reaches 1, so the final
	/// line writes the exact target.
	/// </summary>
	private IEnumerator changeIntVal(int target, GameObject label, string prefix){
		
		int start = 0;
		
		for(float timer = 0; timer < duration; timer += Time.deltaTime){
			
			float progress = timer / duration;
			
			label.GetComponent<Text>().text = prefix+(int)Mathf.Lerp(start,target, progress);
			
			yield return null;
		}
		
		label.GetComponent<Text>().text = prefix+target;
	}

	/// <summary>
	/// reward 1 picks keys and 2 picks money; any other value keeps the previous choice. The ask
	/// panels close in every case.
	/// </summary>
	public void showAds(int reward)
	{
		if(MenuSystem.int_Volume == 1)
		{
			GameObject.FindGameObjectWithTag("audio_Button").GetComponent<AudioSource>().Play();
		}
		if(PlayerPrefs.GetInt(NO_CHANCE_LEFT)  == 0)
		{
			if(reward == 1){
				rewardWhat = REWARD_WHAT.KEYS;
			}else if(reward == 2)
			{
				rewardWhat = REWARD_WHAT.MONEY;
			}
		}else{
			showNoChanceLeft();
		}
		closeHUD();
	}

	public void RewardPlayer()
	{
		Debug.Log("Rewarded");
		// NO_CHANCE_LEFT is set before granting, so later showAds calls show the no-chance notice.
		PlayerPrefs.SetInt(NO_CHANCE_LEFT,1);
		if(rewardWhat == REWARD_WHAT.KEYS)
		{

			// Grants 5 keys or 100 money, then animates the matching counter up to the new
			// balance.
			KeysHandler.Instance.setKeys(5);
			StartCoroutine(changeIntVal(KeysHandler.Instance.getKeys(),keysYouHave,string.Empty));
		}
		else if(rewardWhat == REWARD_WHAT.MONEY)
		{
			KeysHandler.Instance.setMoney(100);
			StartCoroutine(changeIntVal(KeysHandler.Instance.getMoney(),moneyYouHave,string.Empty));
		}

	}

	public void Refilled(){}

	public void AdsSkipped(){}
	
	
	/// <summary>
	/// The notice scales in and closes itself after 2 seconds through Invoke.
	/// </summary>
	public void NoAdsFound()
	{
		iTween.ScaleTo(NoAds,new Vector3(1f,1f,1f),0.5f);
		Debug.Log("No Ads Found");
		Invoke("closeNoAdsFound",2f);
	}
	
	private void closeNoAdsFound()
	{
		iTween.ScaleTo(NoAds,new Vector3(0f,0f,0f),0.5f);
	}
	
	private void showNoChanceLeft()
	{
		iTween.ScaleTo(NoChanceLeft,new Vector3(1f,1f,1f),0.5f);
		Debug.Log("No Chance Left");
		Invoke("closeNoChanceLeft",2f);
	}
	
	private void closeNoChanceLeft()
	{
		iTween.ScaleTo(NoChanceLeft,new Vector3(0f,0f,0f),0.5f);
	}

    public void OnVideoRewardBtnClick()
    {
        service.CallVideo(2);
    }

}
