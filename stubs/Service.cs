// Stand-in for the ad service (no ads are shown): CallShowAds prints that an ad shows, and
// CallVideo answers every active script that implements SaveByVideoInteface with one outcome,
// RewardPlayer unless the host set Outcome to AdsSkipped or NoAdsFound.
using UnityEngine;

public interface SaveByVideoInteface {
	void RewardPlayer ();
	void Refilled ();
	void AdsSkipped ();
	void NoAdsFound ();
}

public class Service : MonoBehaviour {

	public static string Outcome = "RewardPlayer";

	public void CallShowAds ()
	{
		Engine.Print ("[ad] an ad shows");
	}

	public void CallVideo (int arg0)
	{
		Engine.Print ("[ad] rewarded video " + arg0 + ": " + Outcome);
		foreach (MonoBehaviour listener in FindObjectsOfType<MonoBehaviour> ()) {
			SaveByVideoInteface answer = listener as SaveByVideoInteface;
			if (answer == null || !listener.enabled)
				continue;
			if (Outcome == "AdsSkipped")
				answer.AdsSkipped ();
			else if (Outcome == "NoAdsFound")
				answer.NoAdsFound ();
			else
				answer.RewardPlayer ();
		}
	}
}
