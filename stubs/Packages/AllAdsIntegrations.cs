// Stand-in for the ad networks' integration, a service that is not rebuilt: a rewarded video is
// always ready and counts as watched at once; interstitials print a line naming the ad.
using UnityEngine;

public class AllAdsIntegrations : MonoBehaviour
{
	public bool HasSRewardedVideo ()
	{
		return true;
	}

	// The reward for the stored reasonForAd goes to the scene's handler: the menu's
	// RewardedVideoAdCallback or the level's RewardedVideoCallbackWithSuccess.
	public void ShowRewardedVideo ()
	{
		int reason = PlayerPrefs.GetInt ("reasonForAd", 0);
		Show ("rewarded video, reason " + reason);
		foreach (GameObject g in FindObjectsOfType<GameObject> ()) {
			g.SendMessage ("RewardedVideoAdCallback", reason, SendMessageOptions.DontRequireReceiver);
			g.SendMessage ("RewardedVideoCallbackWithSuccess", reason, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void CacheInterstitialNew () => Show ("interstitial cached");

	public void ShowAdsMainMenu () => Show ("main menu interstitial");

	public void ShowAdsLevelComplete () => Show ("level complete interstitial");

	public void ShowAdsGameOver () => Show ("game over interstitial");

	public void ShowAdsOnPauseGame () => Show ("pause interstitial");

	public void Show_More_Apps () => Show ("more apps");

	void Show (string ad) => Debug.Log ("Ad: " + ad);
}
