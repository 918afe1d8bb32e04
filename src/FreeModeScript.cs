/*
 * Schedules rewarded-video ads in free mode: the first countdown starts 180 seconds after level
 * load and later ones 300 seconds apart. The ads object is found by tag, looked up again each
 * frame while absent, and asked through SendMessage to cache and show ads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class FreeModeScript : MonoBehaviour
{
    private bool isDoneFirst;

    public Text adNotificationText;
    private int counter = 5;


    private float startTime;

    public GameObject adsObject;

    // Use this for initialization
    void Start ()
    {
        startTime = Time.timeSinceLevelLoad;

        adsObject = GameObject.FindGameObjectWithTag("AdsObject");

        PreLoadAds();

        

	}
	
	// Update is called once per frame
	void Update ()
    {

        if(adsObject == null)
        {
            adsObject = GameObject.FindGameObjectWithTag("AdsObject");

            if(adsObject != null)
            {
                PreLoadAds();
            }
        }

        if(!isDoneFirst)
        {


            if (startTime + 180f < Time.timeSinceLevelLoad)
            {
                isDoneFirst = true;

                StartCoroutine("CallForAd");

                // startTime is reset when the countdown starts, so the next 300-second gap is
                // measured from countdown start, not from the ad itself.
                startTime = Time.timeSinceLevelLoad;


            }


        }
        else
        {
            if (startTime + 300f < Time.timeSinceLevelLoad)
            {

                StartCoroutine("CallForAd");

                startTime = Time.timeSinceLevelLoad;


            }
        }


    }

    IEnumerator CallForAd()
    {
        yield return new WaitForSeconds(1.0f);


        // Each run waits a second and restarts itself: counter 5 shows "Ad in ... 4" down to "Ad
        // in ... 0", and the next run hides the panel, shows the ad and restores the counter,
        // about six seconds in all.
        if (counter > 0)
        {

            adNotificationText.gameObject.transform.parent.gameObject.SetActive(true);

            counter--;

            adNotificationText.text = "Ad in ... " + counter;

            StartCoroutine("CallForAd");
            
        }
        else
        {
            adNotificationText.gameObject.transform.parent.gameObject.SetActive(false);


            ShowAd();
            counter = 5;
        }
    }

    public void ShowAd()
    {


        ShowRewardedVidelAd(2);

    }


    public void ShowRewardedVidelAd(int reason)
    {
        PlayerPrefs.SetInt("reasonForAd", reason);
        PlayerPrefs.Save();
        adsObject.SendMessage("ShowRewardedVideo");


    }

    public void PreLoadAds()
    {
        if (adsObject != null)
        {
            adsObject.SendMessage("CacheInterstitialNew");
        }
    }

}
