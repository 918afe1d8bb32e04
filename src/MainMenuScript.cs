/*
 * Drives a Unity main menu that keeps the player's persistent state in PlayerPrefs: cash, bullets,
 * health packs, gems, owned vehicles, settings flags and daily-wheel timing are read and written
 * by string key, and most changes are followed by PlayerPrefs.Save and a refresh of the on-screen
 * counters. Start restores settings and counters, marks vehicle 0 as owned and locates the tagged
 * ads object. Update keeps retrying that lookup, and LateUpdate polls connectivity, sign-in state,
 * rewarded-video availability and the wheel countdown. Buttons call the public methods to browse
 * and buy vehicles, spend coins on packs, trigger ads whose rewards return through
 * RewardedVideoAdCallback and claim wheel prizes. Finally LevelButtonPressed stores the chosen
 * level and vehicle before loading the game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityEngine.Advertisements;
using System;

/// <summary>
/// Needs every public reference assigned in the Inspector, because most methods use them without
/// null checks.
/// </summary>
public class MainMenuScript : MonoBehaviour 
{
	/// <summary>
	/// Shared Communicator singleton fetched in Start, which supplies isInternetWorking, prizeValue
	/// and didSpin, so methods that read it must not run before Start.
	/// </summary>
	private Communicator stats;
	public GameObject loadingPanel;
	/// <summary>
	/// Parallel to vehiclePriceValues: index i in both arrays describes the same vehicle and
	/// currentVehicleId indexes both, so the arrays need equal length.
	/// </summary>
	public GameObject[] vehicles;
	/// <summary>
	/// Index of the vehicle now shown, which the arrow handlers' wrap-around keeps within 0 to
	/// vehicles.Length - 1; it is saved as selectedVehicleId when a level starts.
	/// </summary>
	public int currentVehicleId;
	public GameObject purchaseButton;
	public GameObject nextButtonOnVehicleScreen;
	public Text vehiclePrice;
	public int[] vehiclePriceValues;
	public Text playerCash;
	public Text bulletCount;
	public Text healthPackCount;
	public Text gemCount;
	public GameObject unlockWithAds; 
	/// <summary>
	/// Found by the "AdsObject" tag rather than wired directly, and looked up again whenever it is
	/// null, since the ads object may not exist yet when the menu starts.
	/// </summary>
	public GameObject adsObject;
	public GameObject freeCashWithAdsButton;
	public Toggle musicToggleButton;
	/// <summary>
	/// Time of the last rewarded-video availability poll; starting at 0 means the first poll
	/// happens once more than one second has passed since the scene loaded.
	/// </summary>
	private float lastCheckTime = 0;
	public AudioSource music;
	public Toggle shadowsToggle;
	public Toggle bloomToggle;
	public Light directionalLight;
	public GameObject shopPanel;
	public Text shop_CashCount;
	public BloomOptimized bloomScript;
	public Slider senstivitySlider;
	public Slider fireRateSlider;
	public Slider zoomSlider;
	public Slider boltTimeSlider;
	public Slider reloadTimeSlider;
	public Toggle isSemiAutomatic;
	/// <summary>
	/// Time of the last connectivity and sign-in poll, which runs every three seconds; the start
	/// value of -2 gives -2 + 3 = 1, so the first poll also waits just over one second.
	/// </summary>
	private float lastCheckTimeGem = -2;
	public Text[] inAppProductPrices;
	public GameObject videoForGemButton;
	public GameObject giftButton;
	public GameObject earnedGemPopup;
	public GameObject facebookLikeButton;
	public GameObject twitterLikeButton;
	public GameObject youtubeLikeButton;
	public GameObject earnedCoinsPopup;
	public AudioSource clickSoundPlayer;
	public AudioClip clickSound;
	public GameObject playServicesLoginButton;
	public GameObject playServicesLogoutButton;
	/// <summary>
	/// Sprites used by GivePrize: index 0 for cash, 1 for bullets, 2 for health packs and 3 for
	/// gems.
	/// </summary>
	public Sprite[] prizeIcons;
	public Text prizeWinText;
	public Image prizeIconPlaceholder;
	public Text remainingTimeForPrizewheel;
	public GameObject mainmenuPanel_1;
	public GameObject spinwheelObjects;
	public GameObject spinwheelPanel;
	public GameObject mainMenuBackground;
	public GameObject inappObject;
	public GameObject helpMenu;
	public GameObject ratePanel;
	// Use this for initialization
	void Start () 
	{
		// Must run first, because the connectivity check and the other stats reads below need the
		// singleton.
		stats = Communicator.GetInstance();
		// A missing isMusicOn key counts as on, while the shadow and bloom keys default to off.
		if(PlayerPrefs.GetInt("isMusicOn",1)==1)
        {
			music.volume = 0.5f;
			musicToggleButton.isOn = true;
        }
		else
		{
			music.volume = 0;
            musicToggleButton.isOn = false;
        }

		if(PlayerPrefs.GetInt("isShadow",0)==1)
        {
			directionalLight.shadows = LightShadows.Soft;
            shadowsToggle.isOn = true;
        }
		else
		{
			directionalLight.shadows = LightShadows.None;
            shadowsToggle.isOn = false;
        }

		if(PlayerPrefs.GetInt("isBloom",0)==1)
        {
			bloomToggle.isOn = true;
        }
		else
        {
			bloomToggle.isOn = false;
         }
		senstivitySlider.value = PlayerPrefs.GetFloat("Senstivity", 80);
		// Vehicle 0 is marked owned on every start, so the first vehicle is always free;
		// concatenation builds the key "isVehiclePurchased0".
		PlayerPrefs.SetInt("isVehiclePurchased" + 0, 1);
		PlayerPrefs.Save();
		RefreshCash();
		// The lookup comes before CacheAllAds so the cache request can go straight out when the
		// object exists.
		adsObject = GameObject.FindGameObjectWithTag("AdsObject");
		CacheAllAds();
		// The stats sliders start with vehicle 0's values.
		SetSliderValues(0);
		// The gift button shows only while the Communicator reports a working connection;
		// LateUpdate repeats this check every three seconds.
		if (stats.isInternetWorking)
        {
			if(!giftButton.activeSelf)
            {
				giftButton.SetActive(true);
            }
        }else if(!stats.isInternetWorking)
        {
			if(giftButton.activeSelf)
            {
				giftButton.SetActive(false);
            }
        }
		CheckLikeButton();
		CheckIfPlayServicesLoggedIn();
		// The rate prompt appears only when hasRated is 0 and CanSpin holds 0. Here a missing
		// CanSpin key counts as 0, whereas TimerUpdate and DailyRewardButtonPressed treat a
		// missing key as 1.
		if(PlayerPrefs.GetInt("hasRated",0)==0)
        {
			if(PlayerPrefs.GetInt("CanSpin",0)==0)
            {
				ratePanel.SetActive(true);
            }
        }
	}
	void Update()
    {
		// Retries the tagged lookup every frame while the ads object is missing, and asks it to
		// cache an interstitial once it appears.
		if(adsObject==null)
        {
			adsObject = GameObject.FindGameObjectWithTag("AdsObject");
			CacheAllAds();
		}
	}
	void LateUpdate()
	{
		// The countdown text refreshes every frame; the two polls below are throttled by comparing
		// stored timestamps with Time.timeSinceLevelLoad.
		TimerUpdate();
		if (lastCheckTimeGem + 3 < Time.timeSinceLevelLoad)
        {
            if (stats.isInternetWorking)
            {
                if (!giftButton.activeSelf)
                {
                    giftButton.SetActive(true);
                }
            }
            else if (!stats.isInternetWorking)
            {
                if (giftButton.activeSelf)
                {
                    giftButton.SetActive(false);
                }
            }
            CheckIfPlayServicesLoggedIn();
            lastCheckTimeGem = Time.timeSinceLevelLoad;
        }
		if (lastCheckTime + 1 < Time.timeSinceLevelLoad)
		{
			// Both reward buttons follow the ads object's availability, and with no ads object the
			// check returns false and hides them.
			if (CheckIfRewardedVideoIsAvailable())
			{
				freeCashWithAdsButton.SetActive(true);
				videoForGemButton.SetActive(true);
			}
			else
			{
				freeCashWithAdsButton.SetActive(false);
				videoForGemButton.SetActive(false);
			}
			lastCheckTime = Time.timeSinceLevelLoad;
		}

	}

	/// <summary>
	/// Saves currentLevel and selectedVehicleId before destroying the Communicator instance, then
	/// loads build scene 2 after one second behind the loading panel. Levels other than 0 and 99
	/// need their unlock key, which string concatenation builds, so id 3 reads "Unlocked" + 3 + 2 =
	/// "Unlocked32".
	/// </summary>
	public void LevelButtonPressed(int id_)
    {
		// Id 99 starts without the unlock lookup.
		if (id_ == 99)
		{
			PlayerPrefs.SetInt("currentLevel", id_);
			PlayerPrefs.SetInt("selectedVehicleId", currentVehicleId);
			PlayerPrefs.Save();
			loadingPanel.SetActive(true);
			stats.DestroyInstance();
			StartCoroutine(LoadLevelWithDelay(1, 2));
		}
        if (id_ == 0)
        {
            PlayerPrefs.SetInt("currentLevel", id_);
			PlayerPrefs.SetInt("selectedVehicleId", currentVehicleId);
			PlayerPrefs.Save();
            loadingPanel.SetActive(true);
			stats.DestroyInstance();
            StartCoroutine(LoadLevelWithDelay(1, 2));
        }
		else if(PlayerPrefs.GetInt("Unlocked" + id_ + 2, 0) == 1)
		{
			PlayerPrefs.SetInt("currentLevel", id_);
			PlayerPrefs.SetInt("selectedVehicleId", currentVehicleId);
			PlayerPrefs.Save();
			loadingPanel.SetActive(true);
			stats.DestroyInstance();
			StartCoroutine(LoadLevelWithDelay(1, 2));

        }
    }
	/// <summary>
	/// Saved under LevelIdInArray, separate from the currentLevel id that LevelButtonPressed
	/// writes.
	/// </summary>
	public void SaveLevelIdSequence(int levelArrayId)
    {
		Debug.Log(levelArrayId);
		PlayerPrefs.SetInt("LevelIdInArray", levelArrayId);
		PlayerPrefs.Save();
    }
	public void RightArrowPressed()
	{
        
		// Hides the current model before advancing so only one vehicle is active; past the last
		// index it wraps to 0, so with five vehicles index 4 goes to 0.
		vehicles[currentVehicleId].SetActive(false);
        currentVehicleId++;
		if(currentVehicleId>=vehicles.Length)
		{
			currentVehicleId = 0;
        }
		SetSliderValues(currentVehicleId);
		vehicles[currentVehicleId].SetActive(true);
		vehiclePrice.text = "" + vehiclePriceValues[currentVehicleId];
		// For an unowned vehicle, shows the price and buy button and hides Next; vehicles 1 and 2
		// may also be unlocked by a rewarded video when one is available.
		if(PlayerPrefs.GetInt("isVehiclePurchased" + currentVehicleId, 0) == 0)
        {
			if(currentVehicleId == 1||currentVehicleId==2)
			{
				if (CheckIfRewardedVideoIsAvailable())
				{
					unlockWithAds.SetActive(true);
				}
				
			}
            else
            {
				unlockWithAds.SetActive(false);
            }
			purchaseButton.SetActive(true);
			vehiclePrice.gameObject.SetActive(true);
			nextButtonOnVehicleScreen.SetActive(false);
        }
		else if(PlayerPrefs.GetInt("isVehiclePurchased" + currentVehicleId, 0) == 1)
        {
			purchaseButton.SetActive(false);
			vehiclePrice.gameObject.SetActive(false);
			nextButtonOnVehicleScreen.SetActive(true);
			unlockWithAds.SetActive(false);
            
        }
    }
	/// <summary>
	/// Mirrors RightArrowPressed but steps backwards, wrapping below 0 to the last index, so with
	/// five vehicles 0 goes to 4.
	/// </summary>
	public void LeftArrowPressed()
	{
		vehicles[currentVehicleId].SetActive(false);
		currentVehicleId--;
		if(currentVehicleId<0)
		{
			currentVehicleId = vehicles.Length - 1;
        }
		SetSliderValues(currentVehicleId);
		vehicles[currentVehicleId].SetActive(true);
		vehiclePrice.text = "" + vehiclePriceValues[currentVehicleId];
		if (PlayerPrefs.GetInt("isVehiclePurchased" + currentVehicleId, 0) == 0)
		{
			if (currentVehicleId == 1 || currentVehicleId == 2)
			{
				if (CheckIfRewardedVideoIsAvailable())
				{
					unlockWithAds.SetActive(true);
				}

			}
			else
			{
				unlockWithAds.SetActive(false);
			}
			purchaseButton.SetActive(true);
			vehiclePrice.gameObject.SetActive(true);
			nextButtonOnVehicleScreen.SetActive(false);
        }
		else if (PlayerPrefs.GetInt("isVehiclePurchased" + currentVehicleId, 0) == 1)
		{

			purchaseButton.SetActive(false);
			vehiclePrice.gameObject.SetActive(false);
			nextButtonOnVehicleScreen.SetActive(true);
			unlockWithAds.SetActive(false);

		}
	}
	public void BuyVehicle()
	{
		
		// Charges the price only when cash covers it: a price of 500 against 800 cash leaves 300
		// and marks the vehicle owned. With too little cash nothing changes and no message
		// appears.
		if(vehiclePriceValues[currentVehicleId]<=PlayerPrefs.GetInt("totalCash",0))
        {
			PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) - vehiclePriceValues[currentVehicleId]);
			PlayerPrefs.SetInt("isVehiclePurchased" + currentVehicleId, 1);
			PlayerPrefs.Save();
			RefreshPurchase();
			RefreshCash();
        }

    }
	/// <summary>
	/// Rewrites the four menu counters from PlayerPrefs; UpdateAllValues does the same and also
	/// updates the shop's cash label.
	/// </summary>
	public void RefreshCash()
	{
		playerCash.text = "" + PlayerPrefs.GetInt("totalCash", 0);
		bulletCount.text = "" + PlayerPrefs.GetInt("TotalBullets");
		healthPackCount.text = "" + PlayerPrefs.GetInt("HealthPacks", 0);
		gemCount.text = "" + PlayerPrefs.GetInt("Gems", 0);
	}
	/// <summary>
	/// Sets button visibility again from the saved ownership flag of the current vehicle, after a
	/// purchase or an ad unlock.
	/// </summary>
	public void RefreshPurchase()
    {
		if (PlayerPrefs.GetInt("isVehiclePurchased" + currentVehicleId, 0) == 0)
		{
			purchaseButton.SetActive(true);
			vehiclePrice.gameObject.SetActive(true);
			nextButtonOnVehicleScreen.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("isVehiclePurchased" + currentVehicleId, 0) == 1)
		{
			unlockWithAds.SetActive(false);
			purchaseButton.SetActive(false);
			vehiclePrice.gameObject.SetActive(false);
			nextButtonOnVehicleScreen.SetActive(true);

		}

	}
	/// <summary>
	/// Messages go by method name through SendMessage, so a script on the ads object must define
	/// CacheInterstitialNew or Unity logs a missing-receiver error. With no tagged object, nothing
	/// is sent.
	/// </summary>
	public void CacheAllAds()
    {
		if(adsObject!=null)
        {
			adsObject.SendMessage("CacheInterstitialNew");
        }
		else
        {
			adsObject = GameObject.FindGameObjectWithTag("AdsObject");
			if (adsObject != null)
			{
				adsObject.SendMessage("CacheInterstitialNew");
			}
        }
    }
	/// <summary>
	/// Same lazy lookup as CacheAllAds, sending Show_More_Apps.
	/// </summary>
	public void ShowMoreGames()
    {
		if(adsObject!=null)
        {
			adsObject.SendMessage("Show_More_Apps");
        }
		else
        {
			adsObject = GameObject.FindGameObjectWithTag("AdsObject");
			if (adsObject != null)
			{
				adsObject.SendMessage("Show_More_Apps");
			}
		}
		
	}
	/// <summary>
	/// Same lazy lookup as CacheAllAds, sending ShowAdsMainMenu.
	/// </summary>
	public void ShowMainMenuAd()
    {
        if(adsObject!=null)
        {
			adsObject.SendMessage("ShowAdsMainMenu");
        }
        else
        {
			adsObject = GameObject.FindGameObjectWithTag("AdsObject");
			if (adsObject != null)
			{
				adsObject.SendMessage("ShowAdsMainMenu");
			}
		}
    }
	/// <summary>
	/// Stores the reason code under reasonForAd and then requests the video;
	/// RewardedVideoAdCallback handles codes 0, 1 and 4. Unlike the other ad calls, this one does
	/// not look up a missing ads object.
	/// </summary>
	public void ShowRewardedVideoAd(int reason)
	{
		PlayerPrefs.SetInt("reasonForAd", reason);
		PlayerPrefs.Save();
		adsObject.SendMessage("ShowRewardedVideo");
	}
	/// <summary>
	/// Grants the reward for a finished video: 0 adds 1000 cash, 1 marks the vehicle shown at
	/// callback time as owned, and 4 adds one gem. Any other code grants nothing.
	/// </summary>
	public void RewardedVideoAdCallback(int reason)
	{
		if(reason==0)
        {
			PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + 1000);
			PlayerPrefs.Save();
			RefreshCash();
			earnedCoinsPopup.SetActive(true);
        }
		else if(reason==1)
        {
			PlayerPrefs.SetInt("isVehiclePurchased" + currentVehicleId, 1);
			PlayerPrefs.Save();
			RefreshPurchase();
		}
		else if(reason==4)
        {
			PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems", 0) + 1);
			PlayerPrefs.Save();
			RefreshCash();
			earnedGemPopup.SetActive(true);
		}
	}
	/// <summary>
	/// The ads object must carry an AllAdsIntegrations component for this call to work.
	/// </summary>
	public bool CheckIfRewardedVideoIsAvailable()
    {
		if(adsObject!=null)
        {
			return (adsObject.GetComponent<AllAdsIntegrations>().HasSRewardedVideo());
        }
		else
        {
			return false;
        }
    }
	/// <summary>
	/// Stores the chosen control scheme id as given, without a range check.
	/// </summary>
	public void SetControls(int id)
    {
		PlayerPrefs.SetInt("ControlType", id);
		PlayerPrefs.Save();
    }
	/// <summary>
	/// Called on a music toggle change; 0.5 matches the volume Start applies when music is on.
	/// </summary>
	public void SetMusic()
    {
		if(musicToggleButton.isOn)
        {
			PlayerPrefs.SetInt("isMusicOn", 1);
			music.volume = 0.5f;
        }
		else if(!musicToggleButton.isOn)
        {
			PlayerPrefs.SetInt("isMusicOn", 0);
			music.volume = 0;
        }
		PlayerPrefs.Save();
    }
	/// <summary>
	/// Turns soft shadows on the directional light on or off and saves the choice so Start can
	/// restore it.
	/// </summary>
	public void SetShadows()
    {
		if(shadowsToggle.isOn)
        {
			directionalLight.shadows = LightShadows.Soft;
			shadowsToggle.isOn = true;
			PlayerPrefs.SetInt("isShadow", 1);
			PlayerPrefs.Save();
        }
		else
        {
			directionalLight.shadows = LightShadows.None;
			shadowsToggle.isOn = false;
			PlayerPrefs.SetInt("isShadow", 0);
			PlayerPrefs.Save();
		}
    }
	/// <summary>
	/// Saves the toggle state under isBloom so Start can restore it.
	/// </summary>
	public void SetBloom()
    {
		if(bloomToggle.isOn)
        {
			bloomToggle.isOn = true;
			PlayerPrefs.SetInt("isBloom", 1);
			PlayerPrefs.Save();
        }
		else
        {
			bloomToggle.isOn = false;
			PlayerPrefs.SetInt("isBloom", 0);
			PlayerPrefs.Save();
		}
    }
	public void ShowPurchaseUI()
    {
        shop_CashCount.text = PlayerPrefs.GetInt("totalCash", 0) + "";
        shopPanel.SetActive(true);
    }
	/// <summary>
	/// Each pack checks its price against cash before deducting, so pack 2 with 300 cash leaves 80
	/// and adds 50 bullets. Ids outside 1 to 3 do nothing.
	/// </summary>
	public void PurchaseBulletPackWithCoins(int id)
    {
        switch (id)
        {
            case 1://100 coins, 20 bullets
                {
                    if (PlayerPrefs.GetInt("totalCash", 0) >= 100)
                    {
                        PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) - 100);
                        PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets", 0) + 20);
						PlayerPrefs.Save();
						UpdateAllValues();
                    }
                    break;
                }
            case 2://220 coins, 50 bullets
                {
                    if (PlayerPrefs.GetInt("totalCash", 0) >= 220)
                    {
                        PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) - 220);
                        PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets", 0) + 50);
						PlayerPrefs.Save();
						UpdateAllValues();
                    }
                    break;
                }
			case 3://460 coins, 100 bullets
                {
                    if (PlayerPrefs.GetInt("totalCash", 0) >= 460)
                    {
                        PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) - 460);
                        PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets", 0) + 100);
						PlayerPrefs.Save();
						UpdateAllValues();
                    }
                    break;
                }
        }
    }
	/// <summary>
	/// Works like the bullet packs, adding health packs instead.
	/// </summary>
	public void PurchaseHealthPackWithCoins(int id)
    {
        switch (id)
        {
            case 1:     //100 coins, 1 health pack
                {
                    if (PlayerPrefs.GetInt("totalCash", 0) >= 100)
                    {
                        PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) - 100);
                        PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks", 0) + 1);
						PlayerPrefs.Save();
						UpdateAllValues();
                    }
                    break;
                }
            case 2:     //290 coins, 3 health pack
                {
                    if (PlayerPrefs.GetInt("totalCash", 0) >= 290)
                    {
                        PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) - 290);
                        PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks", 0) + 3);
						PlayerPrefs.Save();
						UpdateAllValues();
                    }
                    break;
                }
            // 480 coins, 5 health packs.
            case 3:
                {
                    if (PlayerPrefs.GetInt("totalCash", 0) >= 480)
                    {
                        PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) - 480);
                        PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks", 0) + 5);
						PlayerPrefs.Save();
						UpdateAllValues();
                    }
                    break;
                }
        }
    }
	public void UpdateAllValues()
    {
        playerCash.text = "" + PlayerPrefs.GetInt("totalCash", 0);
		bulletCount.text = "" + PlayerPrefs.GetInt("TotalBullets", 0);
		shop_CashCount.text = "" + PlayerPrefs.GetInt("totalCash",0);
		healthPackCount.text = "" + PlayerPrefs.GetInt("HealthPacks", 0);
		gemCount.text = "" + PlayerPrefs.GetInt("Gems", 0);
    }
	/// <summary>
	/// Saves on every slider change; Start reads the value back with a default of 80.
	/// </summary>
	public void SenstivitySliderValueChanged()
    {
		PlayerPrefs.SetFloat("Senstivity", senstivitySlider.value);
		PlayerPrefs.Save();
    }
	/// <summary>
	/// Fills the stats sliders for vehicle id. Ids without a case leave the sliders unchanged, so
	/// each new vehicle needs a case here.
	/// </summary>
	public void SetSliderValues(int id)
    {
        switch (id)
        {
            case 0:
                {
					isSemiAutomatic.isOn = false;
					fireRateSlider.value = 0.019999996f;
					zoomSlider.value = 10;
					boltTimeSlider.value = 0.099999964f;
					reloadTimeSlider.value = 0.20000005f;
                    break;
                }
            case 1:
                {
                    isSemiAutomatic.isOn = false;
                    fireRateSlider.value = 0.019999996f;
                    zoomSlider.value = 20;
                    boltTimeSlider.value = 0.29999995f;
                    reloadTimeSlider.value = 0.5f;
                    break;
                }
            case 2:
                {
                    isSemiAutomatic.isOn = false;
                    fireRateSlider.value = 0.049999997f;
                    zoomSlider.value = 30;
                    boltTimeSlider.value = 0.45f;
                    reloadTimeSlider.value = 0.9000001f;
                    break;
                }
            case 3:
                {
                    isSemiAutomatic.isOn = true;
                    fireRateSlider.value = 0.049999997f;
                    zoomSlider.value = 40;
                    boltTimeSlider.value = 0.39999998f;
                    reloadTimeSlider.value = 1;
                    break;
                }
			case 4:
                {
                    isSemiAutomatic.isOn = true;
                    fireRateSlider.value = 0.06999999f;
                    zoomSlider.value = 48;
                    boltTimeSlider.value = 0.39999998f;
                    reloadTimeSlider.value = 1.2f;
                    break;
                }
        }

    }
	/// <summary>
	/// Credits cash by product id and sets isInappDone; an unknown id changes nothing and skips the
	/// refresh.
	/// </summary>
	public void OnPurchaseSuccessful(string purchasedProduct)
    {
        switch (purchasedProduct)
        {
            case "purchase_1":
                {
                    PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + 2000);
					PlayerPrefs.SetInt("isInappDone", 1);
					PlayerPrefs.Save();
					UpdateAllValues();
					break;
                }
            case "purchase_2":
                {
                    PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + 6400);
					PlayerPrefs.SetInt("isInappDone", 1);
					PlayerPrefs.Save();
					UpdateAllValues();
					break;
                }
            case "purchase_3":
                {
                    PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + 16000);
					PlayerPrefs.SetInt("isInappDone", 1);
					PlayerPrefs.Save();
					UpdateAllValues();
					break;
                }
        }
    }
	/// <summary>
	/// Works only while online: opens the page, schedules one gem after one second and saves the
	/// flag so CheckLikeButton hides the button on later starts.
	/// </summary>
	public void LikeUsOnFacebook()
	{
		if (stats.isInternetWorking)
		{
			Application.OpenURL("fb://page/000000000000000");
			StartCoroutine(GiveGemsToPlayer(1, 1));
			PlayerPrefs.SetInt("isFacebookLiked", 1);
			PlayerPrefs.Save();
			facebookLikeButton.SetActive(false);
			RefreshCash();
		}
	}

	/// <summary>
	/// Same flow as LikeUsOnFacebook, using the isTwitterLiked flag.
	/// </summary>
	public void FollowUsOnTwitter()
	{
		if (stats.isInternetWorking)
		{
			Application.OpenURL("https://twitter.com/ExampleStudio");
			StartCoroutine(GiveGemsToPlayer(1, 1));
			PlayerPrefs.SetInt("isTwitterLiked", 1);
			PlayerPrefs.Save();
			twitterLikeButton.SetActive(false);
			RefreshCash();
		}
	}

	/// <summary>
	/// Same flow as LikeUsOnFacebook, using the isYouTubeLiked flag.
	/// </summary>
	public void SubScribeOnYouTube()
	{
		if (stats.isInternetWorking)
		{
			Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
			StartCoroutine(GiveGemsToPlayer(1, 1));
			PlayerPrefs.SetInt("isYouTubeLiked", 1);
			PlayerPrefs.Save();
			youtubeLikeButton.SetActive(false);
			RefreshCash();
		}
	}
	/// <summary>
	/// Adds one gem after the wait and shows the popup; Unity stops the coroutine if this object is
	/// disabled or destroyed first, and then no gem is given.
	/// </summary>
	public IEnumerator GiveGemsToPlayer(int ammount,float seconds)
	{
		yield return new WaitForSeconds(seconds);
		PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems", 0) + 1);
		PlayerPrefs.Save();
		earnedGemPopup.SetActive(true);
		RefreshCash();
	}
	/// <summary>
	/// Hides each social button whose flag is non-zero, so each of these rewards can be collected
	/// once.
	/// </summary>
	public void CheckLikeButton()
    {
        if (PlayerPrefs.GetInt("isFacebookLiked", 0) != 0)
        {
			facebookLikeButton.SetActive(false);
        }
        if (PlayerPrefs.GetInt("isTwitterLiked", 0) != 0)
        {
			twitterLikeButton.SetActive(false);
        }
        if (PlayerPrefs.GetInt("isYouTubeLiked", 0) != 0)
        {
			youtubeLikeButton.SetActive(false);
        }
		RefreshCash();
    }
	public void PlayClickSound()
    {
		clickSoundPlayer.PlayOneShot(clickSound);
    }
	/// <summary>
	/// Shows exactly one of the login and logout buttons, based on GPGSScript.CheckIfLoggedIn.
	/// </summary>
	public void CheckIfPlayServicesLoggedIn()
    {
		playServicesLogoutButton.SetActive(GPGSScript.CheckIfLoggedIn());
		playServicesLoginButton.SetActive(!GPGSScript.CheckIfLoggedIn());
    }
	public void SettingsButtonPressed()
    {

    }
	public void PlayServicesLoginButtonPressed()
    {
		GPGSScript.AuthenticateUser();
    }
	/// <summary>
	/// Swaps the buttons at once instead of waiting for the next three-second poll.
	/// </summary>
	public void PlayServicesLogOutButtonPressed()
    {
		GPGSScript.SignOutOfServices();
        playServicesLogoutButton.SetActive(false);
        playServicesLoginButton.SetActive(true);
    }
	public void ShowLeaderboard()
    {
        GPGSScript.ShowLeaderboardsDefaultUI();
    }
	public void ShowAchievements()
    {
        GPGSScript.ShowAchievementsDefaultUI();
    }
	/// <summary>
	/// Credits the wheel result held in stats.prizeValue (1 to 8) and fills the result popup. Any
	/// other value credits nothing but still refreshes the counters and opens the popup with its
	/// previous text.
	/// </summary>
	public void GivePrize()
    {
        switch (stats.prizeValue)
        {
            case 1:
                {
                    PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + 150);
					PlayerPrefs.Save();
					prizeWinText.text = "150 X ";
					prizeIconPlaceholder.sprite = prizeIcons[0];
                    break;
                }
            case 2:
                {
                    PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + 50);
					PlayerPrefs.Save();
					prizeWinText.text = "50 X ";
					prizeIconPlaceholder.sprite = prizeIcons[0];
                    break;
                }
            case 3:
                {
                    PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets", 0) + 20);
					PlayerPrefs.Save();
					prizeWinText.text = "20 X ";
					prizeIconPlaceholder.sprite = prizeIcons[1];
                    break;
                }
			case 4:
				{
					PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks", 0) + 2);
					PlayerPrefs.Save();
					prizeWinText.text = "2 X ";
					prizeIconPlaceholder.sprite = prizeIcons[2];
					break;
				}
			case 5:
				{
					PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash", 0) + 100);
					PlayerPrefs.Save();
					prizeWinText.text = "100 X ";
					prizeIconPlaceholder.sprite = prizeIcons[0];
					break;
				}
			case 6:
				{
					PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems", 0) + 2);
					PlayerPrefs.Save();
					prizeWinText.text = "2 X ";
					prizeIconPlaceholder.sprite = prizeIcons[3];
					break;
				}
			case 7:
				{
					PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks", 0) + 1);
					PlayerPrefs.Save();
					prizeWinText.text = "1 X ";
					prizeIconPlaceholder.sprite = prizeIcons[2];
					break;
				}
			case 8:
				{
					PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets", 0) + 35);
					PlayerPrefs.Save();
					prizeWinText.text = "35 X ";
					prizeIconPlaceholder.sprite = prizeIcons[1];
					break;
				}
        }
		UpdateAllValues();
        // The popup is the parent object of the prize icon.
        prizeIconPlaceholder.transform.parent.gameObject.SetActive(true);
    }

	/// <summary>
	/// Counts 24 hours from the saved LastOpened time as diff = last + 24h − now. For example, last
	/// opened at 10:00 and now 13:30 the same day gives 20h 30m 0s, shown as "20:30:0" because the
	/// fields are not zero-padded.
	/// </summary>
	private void TimerUpdate()
    {
        if (PlayerPrefs.GetInt("LastOpened_Year",-1)!=-1)
        {
            // Rebuilt from its fields to drop fractions of a second, so both times compare at
            // whole-second precision.
            DateTime CurrentTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            // Once LastOpened_Year is set, the six LastOpened keys must form a valid date, because
            // the DateTime constructor throws on out-of-range values.
            DateTime LastTime = new DateTime(PlayerPrefs.GetInt("LastOpened_Year"), PlayerPrefs.GetInt("LastOpened_Month"), PlayerPrefs.GetInt("LastOpened_Day"), PlayerPrefs.GetInt("LastOpened_Hours"), PlayerPrefs.GetInt("LastOpened_Minutes"), PlayerPrefs.GetInt("LastOpened_Seconds"));
            TimeSpan diff = LastTime.AddHours(24).Subtract(CurrentTime);
            // The wheel counts as still waiting while any time is left.
            if (diff.TotalSeconds > 0)
            {
               
            }
            else if (PlayerPrefs.GetInt("CanSpin", 1) == 0)
            {
                // After the 24 hours have passed, spinning is enabled again unless the
                // Communicator reports a spin already taken.
                if (!stats.didSpin)
                {
                    PlayerPrefs.SetInt("CanSpin", 1);
                    PlayerPrefs.Save();
                }
            }
            // The countdown shows only while spinning is locked; otherwise the label reads
            // 00:00:00.
            if(PlayerPrefs.GetInt("CanSpin",1)==0)
            {

                remainingTimeForPrizewheel.text = diff.Hours + ":" + diff.Minutes + ":" + diff.Seconds;
            }
            else
            {
                remainingTimeForPrizewheel.text = "00:00:00";
            }
        }
        else
        {
            remainingTimeForPrizewheel.text = "00:00:00";
        }

    }
	/// <summary>
	/// Swaps the main menu for the wheel only when CanSpin is 1 or missing.
	/// </summary>
	public void DailyRewardButtonPressed()
    {
        if(PlayerPrefs.GetInt("CanSpin",1)==1)
        {
			mainmenuPanel_1.SetActive(false);
			spinwheelPanel.SetActive(true);
            spinwheelObjects.SetActive(true);
			mainMenuBackground.SetActive(false);
        }
	}
	/// <summary>
	/// Loads a scene by build index through the legacy Application.LoadLevel.
	/// </summary>
	IEnumerator LoadLevelWithDelay(float seconds, int sceneId)
    {
		yield return new WaitForSeconds(seconds);
		Application.LoadLevel(sceneId);
    }
	IEnumerator EnableInAppObjectWithDelay(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		inappObject.SetActive(true);
	}
	/// <summary>
	/// Shows help on the first call only; the HelpShown flag blocks later calls.
	/// </summary>
	public void ShowHelpMenu()
    {
		if(PlayerPrefs.GetInt("HelpShown",0)==0)
        {
            helpMenu.SetActive(true);
			PlayerPrefs.SetInt("HelpShown", 1);
			PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Sets hasRated, which keeps Start from showing the rate panel again.
    /// </summary>
    public void OpenRateURL()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.PedalToMetalDriftRacing");
        PlayerPrefs.SetInt("hasRated", 1);
        PlayerPrefs.Save();
    }
	/// <summary>
	/// Sets the same hasRated flag as OpenRateURL without opening the store.
	/// </summary>
	public void NeverRate()
    {
        PlayerPrefs.SetInt("hasRated", 1);
        PlayerPrefs.Save();
    }
	public void Privacy()
	{
		Application.OpenURL("http://studio.example/p/privacy-policy.html");
	}
}
