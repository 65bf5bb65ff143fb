using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Plays Unity Ads videos. ShowVideo is gated by canShowAD, which XMLParsingURL sets from its
/// remote feed, and by the NoAds preference. Rewarded videos ignore both gates and report their
/// outcome to a callback.
/// </summary>
public class UnityAdsManager : MonoBehaviour {
	public static UnityAdsManager mInstance;
	public bool canShowAD = true;

	void Awake(){
		mInstance = this;
	}

	public void ShowVideo(){
		if(canShowAD==false)
			return;
		if (PlayerPrefs.GetString("NoAds", "false") == "true")
			return;
		
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
	}

	public void ShowRewardedVideo()
	{
		var options = new ShowOptions { resultCallback = HandleShowResult };
		
		if (Advertisement.IsReady()) {
			Advertisement.Show("rewardedVideo", options);
		}
	}

	void HandleShowResult(ShowResult result)
	{
		// Only logs the result; no reward is granted here.
		if (result == ShowResult.Finished) {
			Debug.Log ("Video completed - Offer a reward to the player");

		} else if (result == ShowResult.Skipped) {
			Debug.LogWarning ("Video was skipped - Do NOT reward the player");
			
		} else if (result == ShowResult.Failed) {
			Debug.LogError ("Video failed to show");
		}
	}

	public void ShowRewardedVideo_Cash()
	{
		var options = new ShowOptions { resultCallback = HandleShowResultCash };
		Advertisement.Show("rewardedVideo", options);
	}

	void HandleShowResultCash(ShowResult result)
	{
		if (result == ShowResult.Finished) {
			Debug.Log ("Video completed - Offer a reward to the player");
			// Only a finished view pays out. It adds 500 cash, so 1200 becomes 1700, and then
			// every currency label is redrawn.
			GameData.Set_vCash(GameData.Get_vCash()+500);
			GameCurrency.mInstance.UpdateCurrency ();
		} else if (result == ShowResult.Skipped) {
			Debug.LogWarning ("Video was skipped - Do NOT reward the player");
			
		} else if (result == ShowResult.Failed) {
			Debug.LogError ("Video failed to show");
		}
	}
}
