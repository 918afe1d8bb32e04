using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using System;

/// <summary>
/// Level controller for the driving scene. stats.gameState is 0 while driving, 1 when paused, 2
/// when time is up or the level is complete, and 3 when the level has failed. Most settings and
/// balances persist in PlayerPrefs.
/// </summary>
public class GameController : MonoBehaviour
{

    #region RCC Settings
    private RCC_Settings RCCSettingsInstance;
    /// <summary>
    /// Looks up RCC_Settings.Instance once and reuses it for every later control change.
    /// </summary>
    private RCC_Settings RCCSettings
    {
        get
        {
            if (RCCSettingsInstance == null)
            {
                RCCSettingsInstance = RCC_Settings.Instance;
            }

            return RCCSettingsInstance;
        }
    }
    #endregion

    public	Communicator 				stats;
	public	GameObject					player;					//Reference to our PLAYER object in the Game Scene

	public	Transform[]					startPositions;			//We will update this position when user clicks on continue by rewarded video ad

	public	int							level;

	//Buttons
	public	GameObject					HUD;					//HUD object with GameplayWrapper
	public GameObject camera_1;

	public	GameObject					finishLineParticles;	//Confetti that shows when user has finished the level

	public	Text						timeRemaining;			//Text that shows time remaining in seconds, will be updated every frame
	public	GameObject					levelCompletePanel;		//Level Complete panel will be shown when user finishes the level with all points
	public	Text						levelCompletionText;	//Text that shows total points, will be updated once when level finished panel is shown
	public	Text						cashBonusText;			//Text that shows cash bonus, will be updated once when level finished panel is shown
	public	Text						totalKills;				//Text that shows total kills, will be updated once when level finished panel is shown
	public	Text						totalHeadShots;			//Text that shows total headshots, will be updated once when level finished panel is shown
	public	GameObject					levelFailedPanel;		//Game over panel will be shown when time is up, health is gone or required points are not reached
	public	Text						levelFailedText;		//Text that shows the reason for game over, will be updated once when panel is opened.
	public GameObject					continueButton;			//Button that we click to enable continue by reward video ad

	public	float						timeRemainingValue;		//Time remaining value, same as in timeRemaining text but with float value

	public	float[]						levelTimes;				//Time for each level
	public	GameObject[] 				vehicles;				//All vehicles available
	public	GameObject[]				vehiclesFinishParticles;//Different confetti for each vehicle, will be shown depening on selected vehicle from shop

	public	GameObject					adsObject;				//gameobject holding the ads integration, found by tag; can be null so it is searched for again in Update
	public	GameObject					pausePanel;

	public	AudioSource					music;					//Background music for gameplay

	public	Toggle						musicToggle;			//musicToggle in settings ui
	public	Toggle						shadowsToggle;			//shadowsToggle in settings ui
	public	Toggle						bloomToggle;			//Toggle to set bloom on or off

	public	Slider						senstivitySlider;		//senstivigty slider in settings ui
	public	Light						directionalLight;		//directional light whose shadows are switched on or off

	//Buttons end
	public	Slider						healthBar;				//health bar 

	public	Text						killsTextOnHUD;			//kills text on hud when user is in game
	public	Text						headshotsTextOnHUD;		//headshots text on hud when user is in game
	public	Text						currentClipCountText;	//current clip count text
	public	Text						totalBulletCountText;	//total bullet counts text left

	public	Text						totalCash;				//total cash user have	
	public	Text						totalHealthPacks;		//user can buy health packs to heat them self to full up if required

	public	Text						cashBonushText_GameOver;//cash text on game over panel

	public	Text						headshotsText_GameOver;	//headshots text on game over panel
	public	Text						killsText_GameOver;		//kills text on game over panel

	public	GameObject					shopPanel;				//shop panel object

	public	Image						damageOverlay;			//damage overlay image

	public	Animation					healthButton;

	public	Animation					addBulletsButton;		//animation that shows on add bullets to clip button

	Color								tempColor;

	public	BloomOptimized				bloomScript;

	public	AudioSource					headShotAnnouncer;

	public	ClawAlphaValueChanger[]		clawOverlays;			//will hold 2 overlays and each will have a script that changes its alpha value, we will then reference those scripts and place claw marks
	public	GameObject 					continueUsingVideoPanel;	//continue using 1 gem or video on game over panel
	int									tempCash;				//temp holder of cash whether user has finished a level or game over now 
	public	GameObject 					money2xButton;			//multiply money by 2 button

	float								pauseStartTime;			//when user pauses the gap is stored from this time

	public GameObject					lowAmmoText;

	public	string						leaderboardId;			//play services leaderboard that the level's points are posted to

	#region TempHolders
	bool								finishCalled;			//a bool to hold, if levelcomplete panel is showing up or not
	#endregion


	#region Public stuffs
	public	GameObject[]				levels;					//holds all levels and activates one at runtime depending on currentLevel value from playerprefs
	public	int[]						requiredPoints;			//points required to complete each level
	#endregion

	#region TempStuffs
	int tempDirection = 1;
	public float						musicDefaultVolume = 0.3f;
	#endregion

	void Awake ()
	{
		// Both stored values are used as array indices, so they must be within the lengths of
		// vehicles and startPositions; endless level 99 starts at startPositions [0].
		player = (GameObject)Instantiate(vehicles [PlayerPrefs.GetInt ("selectedVehicleId",0)], startPositions [PlayerPrefs.GetInt ("currentLevel", 0) == 99 ? 0 : PlayerPrefs.GetInt ("currentLevel", 0)].position, Quaternion.identity);//a 3d model of truck is created depening on PlayerSettings
		Debug.Log ("Instantiated");
		// Music defaults to on (1) when the key is absent. Shadows below default to off (0).
		if (PlayerPrefs.GetInt ("isMusicOn", 1) == 1) {												//setting music on or off based on PlayeerSettings
			music.volume = musicDefaultVolume;
			musicToggle.isOn = true;
		}
		else {
			music.volume = 0;
			musicToggle.isOn = false;
		}

		if (PlayerPrefs.GetInt ("isShadow", 0) == 1) {
			directionalLight.shadows = LightShadows.Hard;
			shadowsToggle.isOn = true;
		} 
		else {
			directionalLight.shadows = LightShadows.None;
			shadowsToggle.isOn = false;
		}
	}


	void Start ()
	{
		stats = Communicator.GetInstance ();
		level = PlayerPrefs.GetInt ("currentLevel", 0);
		stats.level = level;

		//level 99 is a endless level, no time and other limitations
		if (level != 99) {
			stats.levelTime = levelTimes [stats.level];
			levels [level].SetActive (true);									//Teleporting to correct level

		} 

		else {
			stats.levelTime = levelTimes [0];									//default time=
		}

		// An absent ControlType key reads as 0, which gives on-screen controls.
		SetControls ();															//set on screen controls or accelerometer or steering wheel based on PlayerSettings
		//if ControlType int in playerprefs is equals to 2 then means controls are from steering wheel
		//if 1 then it is accelerometer
		//if 0 then on screen controls

		if (FindObjectOfType<BloomOptimized> ()) {										//BloomOptimzed is a bloom script
			bloomScript = FindObjectOfType<BloomOptimized> ();
		}


		//setting bloom based on PlayerSettings, sometime due to null references this bloomScript could be null and code will not work
		//so I put a check outside of start, in the update method check the bloomScript is not null
		if (PlayerPrefs.GetInt ("isBloom", 0) == 1) {
			if (bloomScript != null) {
				bloomScript.enabled = true;
				bloomToggle.isOn = true;
			}
		}
		else {
			if (bloomScript != null) {
				bloomScript.enabled = false;
				bloomToggle.isOn = false;
			}
		}


		// Remaining time is levelTime + startTime - timeSinceLevelLoad. With levelTime 120,
		// startTime 2 and current time 50, it is 72.
		stats.startTime = Time.timeSinceLevelLoad;													//setting start time
		if (GameObject.FindGameObjectWithTag ("AdsObject")) {
			adsObject = GameObject.FindGameObjectWithTag ("AdsObject");								//finding ads object if it is not null
		}
		PreloadAds ();																				//preloading ads

		UpdateAllValues ();																			//A method to update all values, actually  wrote it for future use.

		// Baseline tilt reading. Resuming from pause records it again.
		stats.calibrationValue = Input.acceleration.y;												//record initial callibration value, this will be applied when user pause and unpause the game to calibrate tilt controls again.

	}

	/// <summary>
	/// Keeps searching each frame while the bloom script or the ads object is still missing, then
	/// applies the saved bloom setting or preloads ads once one is found.
	/// </summary>
	void Update ()
	{
		//As told in start method, null reference check added here so that if for any reason bloomScript is null, it checks again in every frame.
		if (bloomScript == null) {
			if (FindObjectOfType<BloomOptimized> ()) {
				bloomScript = FindObjectOfType<BloomOptimized> ();
				if (PlayerPrefs.GetInt ("isBloom", 0) == 1) {
					if (bloomScript != null) {
						bloomScript.enabled = true;
						bloomToggle.isOn = true;
					}
				}
				else {
					if (bloomScript != null) {
						bloomScript.enabled = false;
						bloomToggle.isOn = false;
					}
				}
			}
		} 

		//As discussed earlier, we have to make sure that AdsObject is not null or ads will be not shown.
		if (adsObject == null) {
			if (GameObject.FindGameObjectWithTag ("AdsObject")) {
				adsObject = GameObject.FindGameObjectWithTag ("AdsObject");
				PreloadAds ();
			}
		} 
	}




	// Update Main calculations stuffs etc..
	void LateUpdate ()
	{
		// Timer, failure and damage checks run only while driving. Any other state freezes them.
		if (stats.gameState == States.inGame) {
			if (level != 99) {
				// The int cast truncates, so 71.9 seconds shows as "71".
				timeRemaining.text = "" + (int)(stats.levelTime + stats.startTime - Time.timeSinceLevelLoad);	//updating time remaining
				timeRemainingValue = (stats.levelTime + stats.startTime - Time.timeSinceLevelLoad);//setting time value
				if (timeRemainingValue <= 0) {																//Time up, Game Over!
					// Setting the state first stops this branch from running again next frame.
					// FinishLineCrossed then sets the final 2 or 3.
					stats.gameState = 2;
					FinishLineCrossed ();
				}
			}

			// ShowLevelFailedPanel sets state 3, so this fires only once.
			if (stats.targetHealth <= 0) {															//Health is zero, Game Over!
				ShowLevelFailedPanel ();
			}


			if (stats.targetHealth < 100) {														//doing some stuffs in this case, this code will initiate damage overlay image when user got damage, it will be removed when user services with health packs
				tempColor = damageOverlay.color;
				// Alpha moves 10% of the way per frame toward 1 - health/100. At health 40 the
				// target is 0.6, and from 0 the first frame gives 0.06.
				tempColor = new Color (tempColor.r, tempColor.g, tempColor.b, Mathf.Lerp (tempColor.a, 1 - ((stats.targetHealth)/100f), 0.1f));
				damageOverlay.color = tempColor;
			}
		} 
	}

	//This method is called in late update as finish line is crossed
	public void FinishLineCrossed ()
	{
		HUD.SetActive (false);
		// Runs before the comparison below, so the comparison sees the points CalculateFinal
		// leaves in stats.
		player.GetComponent<DriftDetector> ().CalculateFinal ();

		// Reaching exactly the required points counts as complete.
		if (requiredPoints [level] <= stats.totalPoints) {
			stats.gameState = 2;
			// Only the panel is delayed. The time scale is not touched here, so the 3 seconds pass
			// normally.
			StartCoroutine (WaitAndShowLevelComplete (3));
			//Level completed
		} 
		else if (requiredPoints [level] > stats.totalPoints) {
			stats.gameState = 3;
			ShowLevelFailedPanel ();
			//Level failed
		}




	}

	public void PauseButtonPressed ()
	{
		PostScoresToLeaderboards ();
		if (level == 99) {
			ShowPauseMenuAd ();
		}
		stats.gameState = 1;
		pausePanel.SetActive (true);
		// ResumeButtonPressed uses this to shift startTime by the paused gap.
		pauseStartTime = Time.timeSinceLevelLoad;
		Time.timeScale = 0;

	}


	public void ResumeButtonPressed ()
	{
		// Tilt is recalibrated to the current device angle before play continues.
		stats.calibrationValue = Input.acceleration.y;
		Time.timeScale = 1;
		stats.gameState = States.inGame;
		pausePanel.SetActive (false);
		// Moving startTime forward by the gap keeps levelTime + startTime - now where it was when
		// the pause began.
		stats.startTime += Time.timeSinceLevelLoad - pauseStartTime;			//We are increasing, jump increasing manner here because in pause, total time is being decrease as time scale is being set to zero
		//So we are recalculating the start time here, in end of level, we check the time difference between current time and this time to calculate time user took to complete 
		//the level

	}

	public void HomeButtonPressed ()
	{
		Time.timeScale = 1f;
		// The Communicator instance is discarded before the scene changes. Restart and Next do the
		// same.
		stats.DestroyInstance ();
		Application.LoadLevel (1);																//Our main menu scene index is 1
	}

	public void RestartButtonPressed ()
	{
		Time.timeScale = 1;
		stats.DestroyInstance ();
		Application.LoadLevel (Application.loadedLevel);										//Current scene will be loaded again
	}

	public void NextLevelPressed ()
	{
		// Level 9 is treated as the last one. Past it, scene 2 reloads with currentLevel
		// unchanged.
		if (level != 9) {
			PlayerPrefs.SetInt ("currentLevel", stats.level + 1);							//Next level will be loaded, until last level
			PlayerPrefs.Save ();
		}
		Time.timeScale = 1f;
		stats.DestroyInstance ();
		Application.LoadLevel (2);


	}

	public void ContinueUsingRewardedVideoPressed ()
	{
		ShowRewardedVidelAd (2);																//Playing rewarded video, after successful play continue function will be called

	}

	public void ContinueUsingGemPressed ()
	{
		// A continue costs 2 gems. With fewer, only the video panel opens and nothing is deducted.
		if (PlayerPrefs.GetInt ("Gems", 0) >= 2) {												//Continuing using gems, if user has gems, deduct gems and continue, if now shows not enough gems panel

			PlayerPrefs.SetInt ("Gems", PlayerPrefs.GetInt ("Gems", 0)-2);
			PlayerPrefs.Save ();
			RewardedVideoCallbackWithSuccess (2);											//calling success function
		}
		else {
			continueUsingVideoPanel.SetActive (true);
		}
	}

	public IEnumerator WaitAndShowLevelComplete (float seconds)
	{
		yield return new WaitForSeconds (seconds);
		ShowLevelCompletePanel ();														//Level Complete panel will be shown after 3 seconds as the time user has crossed the finish new
	}

	public void ShowLevelCompletePanel ()
	{
		//if user has not purchesed any item inside the game, ad will be initiated
		if (PlayerPrefs.GetInt ("isInappDone", 0) == 0) {
			StartCoroutine (ShowLevelCompleteAd (0.7f));									
		}
		PostScoresToLeaderboards ();
		levelCompletionText.text = "" + stats.totalPoints;									//total points text will show here

		tempCash = 0;								

		// This is string concatenation, not addition: level 3 gives the key "LevelComplete32". Any
		// code reading it must build it the same way.
		if (PlayerPrefs.GetInt ("LevelComplete" + stats.level + 2, 0) == 0) {		//On Completion of each level, a normal amount of cash is given, but on first completion up to 2x cash is given

			// First completion pays 1000 + points/10, for example 2500 points gives 1250. Later
			// completions pay 500 + points/10, which is 750 for the same score.
			tempCash = (int)(1000 + (stats.totalPoints / 10f));
			PlayerPrefs.SetInt ("LevelComplete" + stats.level+2, 1);			//Storing on first completion

			int nextLevel = stats.level + 1;
			// Same concatenation: nextLevel 4 gives "Unlocked42".
			PlayerPrefs.SetInt ("Unlocked" + nextLevel+2, 1);					//Unlocking next level

			PlayerPrefs.Save ();

		} 
		else {
			tempCash = (int)(500 + (stats.totalPoints / 10f));
		}
		cashBonusText.text = "" + tempCash;										//showing total cash available

		totalKills.text = "" + stats.totalKills;								//total kill show here
		totalHeadShots.text = "" + stats.totalHeadshots;						//total headshots show here

		// Cash is banked immediately. The 2x reward later adds tempCash once more instead of
		// replacing it.
		PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + tempCash);		//increasing cash to our main storage
		PlayerPrefs.Save ();

		if (CheckIfRewardedVideoIsAvailable ()) {								//if available, show multiply cash by 2 button so that users can claim double amount of cash
			money2xButton.SetActive (true);
		}

		levelCompletePanel.SetActive (true);									//showing level complete panel



	}


	public void ShowLevelFailedPanel ()
	{
		//if user has not purchased any instit items from shop, Ads will be shown
		if (PlayerPrefs.GetInt ("isInappDone", 0) == 0) {
			StartCoroutine (ShowGameOverAd (0f));
		}
		PostScoresToLeaderboards ();
		tempCash = 0;

		// Failure pays 200 + points/15, so 3000 points gives 400. A continue takes it back.
		tempCash = (int)(200 + (stats.totalPoints / 15f));							//calculating cash

		cashBonushText_GameOver.text = "" + tempCash;

		killsText_GameOver.text = "" + stats.totalPoints;

		PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + tempCash);	//storing cash to main balance
		PlayerPrefs.Save ();

		// State 3 stops LateUpdate from re-running its checks, and timeScale 0 freezes the scene
		// behind the panel.
		stats.gameState = 3;
		Time.timeScale = 0;

		levelFailedText.text = "";

		HUD.SetActive (false);
		levelFailedPanel.SetActive (true);														//Showing levelFailedPanel

		// The continue button is offered only when a rewarded video is ready.
		if (CheckIfRewardedVideoIsAvailable ()) {

			continueButton.SetActive (true);
		} 
		else {
			continueButton.SetActive (false);
		}
	}

	/// <summary>
	/// reason 2 continues a failed level and reason 3 doubles the level-complete cash. Reason 2
	/// does nothing in level 99.
	/// </summary>
	public void RewardedVideoCallbackWithSuccess (int reason)
	{
		if (reason == 2 && level != 99) {													//if reason was to continue in level 1-9, reset everything else done normal manner
			// Removes the failure payout, so a continue cannot bank it twice.
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - tempCash);
			PlayerPrefs.Save ();
			player.transform.position = startPositions [level].position;
			stats.startTime = Time.timeSinceLevelLoad;											//the level's whole time again, or a time-up failure ends it at once
			// 130 is above the 100 cap, so the damage overlay stays idle until health falls below
			// 100 again.
			stats.targetHealth = 130;
			stats.gameState = States.inGame;
			Time.timeScale = 1;

			HUD.SetActive (true);
			levelFailedPanel.SetActive (false);
			pausePanel.SetActive (false);														//opened by ShowRewardedVidelAd while the video ran
		}
		else if (reason == 3 ) {															//multiplying cash to 2x
			Debug.Log ("TempCash in Reason 3 : " + tempCash);
			// The text shows double, and adding tempCash once more makes the stored total double
			// as well.
			cashBonusText.text = "" + (tempCash+tempCash);
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + tempCash);
			PlayerPrefs.Save ();
			money2xButton.SetActive (false);
		}

	}

	/// <summary>
	/// ControlType 0 is on-screen, 1 is tilt and 2 is steering wheel, and SetControls reads the
	/// same mapping. Only one RCC steering flag is ever true.
	/// </summary>
	public void OnScreenControls ()
	{	
		RCCSettings.useSteeringWheelForSteering = false;
		RCCSettings.useAccelerometerForSteering = false;
		PlayerPrefs.SetInt ("ControlType", 0);
		PlayerPrefs.Save ();
	}

	public void TiltControls ()
	{
		RCCSettings.useSteeringWheelForSteering = false;
		RCCSettings.useAccelerometerForSteering = true;
		PlayerPrefs.SetInt ("ControlType", 1);
		PlayerPrefs.Save ();
		//Tilt Controls Set
	}

	public void SteeringWheelControls ()
	{
		RCCSettings.useSteeringWheelForSteering = true;
		RCCSettings.useAccelerometerForSteering = false;
		PlayerPrefs.SetInt ("ControlType", 2);
		PlayerPrefs.Save ();
	}


	public IEnumerator ShowLevelCompleteAd (float seconds)
	{
		yield return new WaitForSeconds (seconds);												//Giving time to fade in animation
		if (adsObject == null) {
			adsObject = GameObject.FindGameObjectWithTag ("AdsObject");//a null reference exception can occur, so ensuring that it is not null
			if (adsObject != null) {
				adsObject.SendMessage ("ShowAdsLevelComplete");										//Calling method that shows ad
			}
		} 
		else {
			adsObject.SendMessage ("ShowAdsLevelComplete");
		}
		// The scene freezes after the ad request, behind the level complete panel.
		Time.timeScale = 0;																			//re-ensuring that time scale is 0

	}

	public IEnumerator ShowGameOverAd (float seconds)
	{
		yield return new WaitForSeconds (seconds);												//Give time to show game over panel
		if (adsObject == null) {
			adsObject = GameObject.FindGameObjectWithTag ("AdsObject");
			if (adsObject != null) {
				adsObject.SendMessage ("ShowAdsGameOver");
			}
		} else {
			adsObject.SendMessage ("ShowAdsGameOver");
		}
	}

	public void ShowPauseMenuAd ()																	//For endless mode only
	{ 
		if (adsObject == null) {
			adsObject = GameObject.FindGameObjectWithTag ("AdsObject");
			if (adsObject != null) {
				adsObject.SendMessage ("ShowAdsOnPauseGame");
			}
		} else {
			adsObject.SendMessage ("ShowAdsOnPauseGame");
		}
	}

	public void PreloadAds ()																	//Preloading ads so that they show asap and don't cause GC
	{ 
		if (adsObject == null) {
			adsObject = GameObject.FindGameObjectWithTag ("AdsObject");
			if (adsObject != null) {
				adsObject.SendMessage ("CacheInterstitialNew");
			}
		} else {
			adsObject.SendMessage ("CacheInterstitialNew");
		}
	}



	public bool CheckIfRewardedVideoIsAvailable ()
	{
		if (adsObject != null) {
			// The tagged object must carry AllAdsIntegrations.
			return adsObject.GetComponent<AllAdsIntegrations> ().HasSRewardedVideo ();				//Checking if reward video is availble or not
		}

		return  false;																				//If for any reason adsObject is null, return false
	}

	public void ShowRewardedVidelAd (int reason)
	{
		// Pausing first freezes play while the video runs. The reason is stored so the reward
		// callback knows what to grant.
		PauseButtonPressed ();
		PlayerPrefs.SetInt ("reasonForAd", reason);													//Recording Reason for which this video is being shown
		PlayerPrefs.Save ();
		adsObject.SendMessage ("ShowRewardedVideo");												//Showing video and if watched completely will call reward callback method and reason is passed in PlayerSettings
	}


	//setting controls according to PlayerPreferences
	public void SetControls ()
	{
		// Values other than 0 to 2 leave the RCC settings as they are.
		switch (PlayerPrefs.GetInt ("ControlType")) {
		case 0:
			OnScreenControls ();
			break;
		case 1:
			TiltControls ();
			break;
		case 2:
			SteeringWheelControls ();
			break;
		}
	}


	//Setting music on or off based on PlayerPreferences
	public void SetMusic ()
	{
		if (musicToggle.isOn) {
			PlayerPrefs.SetInt ("isMusicOn", 1);
			music.volume = musicDefaultVolume;
		} else if (!musicToggle.isOn) {
			PlayerPrefs.SetInt ("isMusicOn", 0);
			music.volume = 0;
		}
		PlayerPrefs.Save ();
	}

	//Setting shadow on or off for directional light based on PlayerSettings
	public void SetShadows ()
	{
		if (shadowsToggle.isOn) {
			directionalLight.shadows = LightShadows.Hard;
			shadowsToggle.isOn = true;
			PlayerPrefs.SetInt ("isShadow", 1);
			PlayerPrefs.Save ();
		} else {
			directionalLight.shadows = LightShadows.None;
			shadowsToggle.isOn = false;
			PlayerPrefs.SetInt ("isShadow", 0);
			PlayerPrefs.Save ();
		}
	}


	//Setting bloom on or off based on PlayerSettings, bloomScript->null reference check is very important for this method
	public void SetBloom ()
	{
		// Without a bloom script, nothing is saved and the toggle is left as it is.
		if (bloomToggle.isOn) {
			if (bloomScript != null) {
				bloomScript.enabled = true;
				bloomToggle.isOn = true;
				PlayerPrefs.SetInt ("isBloom", 1);
				PlayerPrefs.Save ();
			}
		} else {
			if (bloomScript != null) {
				bloomScript.enabled = false;
				bloomToggle.isOn = false;
				PlayerPrefs.SetInt ("isBloom", 0);
				PlayerPrefs.Save ();
			}
		}
	}


	//setting and recording on senstivity slider value changed event
	public void SenstivitySliderValueChanged ()
	{
		PlayerPrefs.SetFloat ("Senstivity", senstivitySlider.value);
		PlayerPrefs.Save ();
		stats.senstivityValue = senstivitySlider.value;
	}


	//Buying bullets with coins on 3 id
	public void PurchaseBulletPackWithCoins (int id)
	{
		// Pack 1 costs 100 for 20 bullets, pack 2 costs 220 for 50, and pack 3 costs 460 for 100.
		// Unknown ids or short cash change nothing.
		switch (id) {
		case 1:
			if (PlayerPrefs.GetInt ("totalCash", 0) >= 100) {
				PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - 100);
				PlayerPrefs.SetInt ("TotalBullets", PlayerPrefs.GetInt ("TotalBullets", 0) + 20);
				PlayerPrefs.Save ();
				UpdateAllValues ();
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("totalCash", 0) >= 220) {
				PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - 220);
				PlayerPrefs.SetInt ("TotalBullets", PlayerPrefs.GetInt ("TotalBullets", 0) + 50);
				PlayerPrefs.Save ();
				UpdateAllValues ();
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("totalCash", 0) >= 460) {
				PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - 460);
				PlayerPrefs.SetInt ("TotalBullets", PlayerPrefs.GetInt ("TotalBullets", 0) + 100);
				PlayerPrefs.Save ();
				UpdateAllValues ();
			}
			break;

		}
	}


	//Buying health packs with coins on 3 id basis
	public void PurchaseHealthPackWithCoins (int id)
	{
		// Pack 1 costs 100 for 1 health pack, pack 2 costs 290 for 3, and pack 3 costs 480 for 5.
		// Unknown ids or short cash change nothing.
		switch (id) {
		case 1:
			if (PlayerPrefs.GetInt ("totalCash", 0) >= 100) {
				PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - 100);
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks", 0) + 1);
				PlayerPrefs.Save ();
				UpdateAllValues ();
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("totalCash", 0) >= 290) {
				PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - 290);
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks", 0) + 3);
				PlayerPrefs.Save ();
				UpdateAllValues ();
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("totalCash", 0) >= 480) {
				PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) - 480);
				PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks", 0) + 5);
				PlayerPrefs.Save ();
				UpdateAllValues ();
			}
			break;

		}
	}

	public void ShowShop ()																		//Showing shop on pausing the game
	{
		totalCash.text = "" + PlayerPrefs.GetInt ("totalCash", 0);
		PauseButtonPressed ();
		shopPanel.SetActive (true);
	}

	public void UseHealthPack ()																//Uses health pack
	{
		// Needs a pack and health below 100. Otherwise, even at full health, the shop opens
		// instead.
		if (PlayerPrefs.GetInt ("HealthPacks", 0) > 0 && stats.targetHealth < 100) {
			PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks", 0) - 1);
			PlayerPrefs.Save ();
			stats.targetHealth = 100;
			UpdateAllValues ();
			ResetDamageOverlay ();
		} else {
			ShowShop ();																		//If player does not have any health pack in storage, it shows shop
		}
	}

	public void UpdateAllValues ()																//A method to update values in one call, discussed it before.
	{
		totalCash.text = "" + PlayerPrefs.GetInt ("totalCash", 0);
		totalHealthPacks.text = "" + PlayerPrefs.GetInt ("HealthPacks", 0);
		totalBulletCountText.text = "" + PlayerPrefs.GetInt ("TotalBullets", 0);
	}

	public void ResetDamageOverlay ()															//Uses to remove the damage overlay that shows up when hit, this method is called when user uses health pack
	{
		// Sets the alpha directly instead of easing it. At health 100 it becomes 0.
		tempColor = new Color (tempColor.r, tempColor.g, tempColor.b, (1 - ((stats.targetHealth)/100f)));
		damageOverlay.color = tempColor;
	}


	public void OnPurchaseSuccessful (string purchasedProduct)									//On in app purchase, add cash to storage
	{
		// Any of these purchases also sets isInappDone, which stops the level-complete and
		// game-over ads.
		switch (purchasedProduct) {
		case "purchase_1":																	//by id to add cash
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + 2000);
			PlayerPrefs.SetInt ("isInappDone", 1);
			PlayerPrefs.Save ();
			UpdateAllValues ();
			break;
		case "purchase_2":
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + 6400);
			PlayerPrefs.SetInt ("isInappDone", 1);
			PlayerPrefs.Save ();
			UpdateAllValues ();
			break;
		case "purchase_3":
			PlayerPrefs.SetInt ("totalCash", PlayerPrefs.GetInt ("totalCash", 0) + 16000);
			PlayerPrefs.SetInt ("isInappDone", 1);
			PlayerPrefs.Save ();
			UpdateAllValues ();
			break;
		}

	}



	public void AnnounceHeadShot ()																//announces headshot and increases animation on hud text
	{		
		headShotAnnouncer.PlayOneShot (headShotAnnouncer.clip);
		// Stop before Play restarts the animation from the beginning on repeated hits.
		headshotsTextOnHUD.gameObject.GetComponent<Animation> ().Stop ();
		headshotsTextOnHUD.gameObject.GetComponent<Animation> ().Play ();

		PlayerPrefs.SetInt ("Headshots", PlayerPrefs.GetInt ("Headshots", 0) + 1);
		PlayerPrefs.Save ();
	}


	public void BodyShot ()
	{
		killsTextOnHUD.gameObject.GetComponent<Animation> ().Stop ();
		killsTextOnHUD.gameObject.GetComponent<Animation> ().Play ();

		PlayerPrefs.SetInt ("kills", PlayerPrefs.GetInt ("kills", 0) + 1);
		PlayerPrefs.Save ();
	}

	public void Hit ()																			//Picks the first free claw overlay and plays its animation that shows it appears and disapperars
	{
		// Only the first free overlay gets a mark. If none are free, the hit shows nothing.
		for (int i = 0; i < clawOverlays.Length; i++) {
			if (clawOverlays [i].canBeUsed) {
				clawOverlays [i].PlaceClawMark ();
				break;
			}
		}

	}

	public void PostScoresToLeaderboards ()
	{
		GPGSScript.PostScoreToLeaderboard (leaderboardId, stats.totalPoints);
	}

	public void UpdateZombieKillsAchievementProgress (int killCount)
	{
	}

	public void UpdateZombieHeadshotsAchievementProgress (int headshots)
	{

	}

	IEnumerator EnableInAppObjectWithDelay (float seconds)
	{		
		yield return new WaitForSeconds (seconds);
	}


	public void CalculateTime ()
	{

	}

}
