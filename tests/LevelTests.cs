/*
 * Checks the driving level: start position, timer, completion and failure, cash rewards, pause,
 * continues, settings, the in-level shop, hit overlays, free-mode ads and the leaderboard. Level 0
 * lasts 60 s and needs 500 points. A result appears 3 s after time runs out, and level 99 is
 * endless mode with no time limit.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests
{
	static GameController Game => Play.Script<GameController> ();

	/// <summary>
	/// 6 s of drifting followed by 57.5 s idle gives 63.5 s in total, past level 0's 60 s and its 3
	/// s delay, and enough points to complete it.
	/// </summary>
	static string[] CompleteLevel0 = { "drive 0.5 0.5 60", "wait 6", "drive 0 0 0", "wait 57.5" };

	[Fact]
	public void TheLevelStartsWithTheChosenVehicleAndStoredSettings ()
	{
		Play.Start ();
		// "Unlocked12" lets the Coupe (vehicle 1, after one right arrow) start level 1, so the car
		// is expected at z 100 with 69 of 70 s left. ControlType 1 selects tilt steering.
		foreach ((string key, int value) in new [] { ("Unlocked12", 1), ("isMusicOn", 0), ("isShadow", 1), ("isBloom", 1), ("ControlType", 1) })
			PlayerPrefs.SetInt (key, value);
		string output = Play.Menu ("MainMenuScript.RightArrowPressed", "MainMenuScript.LevelButtonPressed 1", "wait 1.1");
		GameObject car = GameObject.FindGameObjectWithTag ("Player");
		Assert.Equal (("Coupe(Clone)", 100f), (car.name, car.transform.position.z));
		Assert.True (Play.Shown ("Level1"));
		Assert.Equal ("69", Play.Text ("TimeText"));
		Assert.Equal ((0f, false), (Game.music.volume, Game.musicToggle.isOn));
		Assert.Equal (LightShadows.Hard, Game.directionalLight.shadows);
		Assert.True (Play.Script<BloomOptimized> ().enabled && Game.bloomToggle.isOn);
		Assert.True (RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.Contains ("Ad: interstitial cached", output);
	}

	[Fact]
	public void EndlessModeStartsAtTheFirstStartAndNeverRunsOutOfTime ()
	{
		Play.Start ();
		// Endless mode starts at z 0, and after 70 s it shows neither a fail nor a complete panel.
		Play.Menu ("MainMenuScript.LevelButtonPressed 99", "wait 1.1", "drive 0.5 0.5 60", "wait 1");
		Assert.Equal (0f, GameObject.FindGameObjectWithTag ("Player").transform.position.z);
		Assert.Equal ("100", Play.Text ("DriftPointsText"));
		Play.Run ("drive 0 0 0", "wait 70");
		Assert.True (Play.Shown ("HUD"));
		Assert.False (Play.Shown ("LevelFailedPanel") || Play.Shown ("LevelCompletePanel"));
	}

	[Fact]
	public void TimeUpWithEnoughPointsCompletesTheLevelThreeSecondsLater ()
	{
		Play.Start ();
		// At exactly 60 s the HUD is gone and no panel is up yet; the complete panel appears
		// within the next 3.8 s.
		Play.Level (0, "drive 0.5 0.5 60", "wait 6", "drive 0 0 0", "wait 54");
		Assert.False (Play.Shown ("HUD") || Play.Shown ("LevelCompletePanel"));
		string output = Play.Run ("wait 3.8");
		int points = int.Parse (Play.Text ("CompletePointsText"));
		Assert.True (points >= 500);
		// A first completion pays 1000 plus a tenth of the points: 640 points would give 1064.
		Assert.Equal (1000 + points / 10 + "", Play.Text ("CompleteCashText"));
		Assert.Equal ((1000 + points / 10, 1), (Play.Pref ("totalCash"), Play.Pref ("Unlocked12")));
		Assert.True (Play.Shown ("Money2xButton"));
		Assert.Contains ("Ad: level complete interstitial", output);
	}

	[Fact]
	public void TimeUpShortOfPointsFailsTheLevelWithItsCash ()
	{
		Play.Start ();
		// 3 s of drifting gives 303 points, short of 500, so the level fails. The test expects 220
		// cash credited and the game frozen with timeScale 0.
		string output = Play.Level (0, "drive 0.5 0.5 60", "wait 3", "drive 0 0 0", "wait 57");
		Assert.True (Play.Shown ("LevelFailedPanel") && Play.Shown ("ContinueButton"));
		Assert.False (Play.Shown ("HUD"));
		Assert.Equal (("303", "220"), (Play.Text ("FailedPointsText"), Play.Text ("FailedCashText")));
		Assert.Equal (220, Play.Pref ("totalCash"));
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("Ad: game over interstitial", output);
	}

	[Fact]
	public void ExactlyTheRequiredPointsCompleteTheLevel ()
	{
		Play.Start ();
		// The speed and duration are tuned to land on exactly 500 points, which shows the
		// requirement is inclusive.
		Play.Level (0, "drive 0.5 0.5 46", "wait 9.94", "drive 0 0 0", "wait 53");
		Assert.Equal ("500", Play.Text ("CompletePointsText"));
	}

	[Fact]
	public void TheFirstCompletionPaysMoreThanLaterOnes ()
	{
		Play.Start ();
		Play.Level (0, CompleteLevel0);
		// Cash is zeroed so that the stored total holds only the second payment, 500 plus a tenth
		// of the points.
		PlayerPrefs.SetInt ("totalCash", 0);
		Play.Run ("GameController.RestartButtonPressed", "wait 0.02");
		Play.Run (CompleteLevel0);
		int points = int.Parse (Play.Text ("CompletePointsText"));
		Assert.Equal ((500 + points / 10).ToString (), Play.Text ("CompleteCashText"));
		Assert.Equal (500 + points / 10, Play.Pref ("totalCash"));
	}

	[Fact]
	public void PauseStopsTheTimerUntilResume ()
	{
		Play.Start ();
		// The five paused seconds do not count: the timer reads 58 while paused and 57 one second
		// after resuming. A normal level shows no pause interstitial.
		string output = Play.Level (0, "wait 1", "GameController.PauseButtonPressed", "wait 5");
		Assert.True (Play.Shown ("PausePanel"));
		Assert.Equal ("58", Play.Text ("TimeText"));
		Play.Run ("GameController.ResumeButtonPressed", "wait 1");
		Assert.False (Play.Shown ("PausePanel"));
		Assert.Equal ("57", Play.Text ("TimeText"));
		Assert.DoesNotContain ("Ad: pause interstitial", output);
	}

	[Fact]
	public void HomeRestartAndNextLevelLoadTheirScenes ()
	{
		Play.Start ();
		// Restart from the pause panel sets timeScale back to 1. NextLevel stores currentLevel 1,
		// and Home loads scene 1.
		Play.Level (0, "wait 10", "GameController.PauseButtonPressed", "GameController.RestartButtonPressed", "wait 1.1");
		Assert.Equal (("58", 1f), (Play.Text ("TimeText"), Time.timeScale));
		Play.Run ("GameController.NextLevelPressed", "wait 0.1");
		Assert.Equal (1, Play.Pref ("currentLevel"));
		Assert.True (Play.Shown ("Level1"));
		Play.Run ("GameController.HomeButtonPressed", "wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void AFailedLevelContinuesByVideoOrTwoGems ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("Unlocked12", 1);
		// After 71 s level 1 (70 s) has failed. With no gems, the gem continue opens the video
		// panel instead.
		Play.Level (1, "wait 71", "GameController.ContinueUsingGemPressed");
		Assert.True (Play.Shown ("ContinueVideoPanel"));
		GameObject car = GameObject.FindGameObjectWithTag ("Player");
		car.transform.position = new Vector3 (5, 0, 50);
		// The car is moved first so the test can see the continue put it back at level 1's start,
		// z 100, with the full time restored and no cash paid.
		Play.Run ("GameController.ContinueUsingRewardedVideoPressed", "wait 1");
		Assert.Equal ((0, 100f, 1f), (Play.Pref ("totalCash"), car.transform.position.z, Time.timeScale));
		Assert.Equal ("69", Play.Text ("TimeText"));
		Assert.True (Play.Shown ("HUD") && !Play.Shown ("LevelFailedPanel") && !Play.Shown ("PausePanel"));
		PlayerPrefs.SetInt ("Gems", 3);
		// With 3 gems a gem continue costs 2, leaving 1.
		Play.Run ("wait 70", "GameController.ContinueUsingGemPressed", "wait 1");
		Assert.Equal ((1, 1f), (Play.Pref ("Gems"), Time.timeScale));
		Assert.True (Play.Shown ("HUD") && !Play.Shown ("LevelFailedPanel"));
	}

	[Fact]
	public void TheDoubleBonusVideoDoublesTheCompletionCash ()
	{
		Play.Start ();
		Play.Level (0, CompleteLevel0);
		int bonus = int.Parse (Play.Text ("CompleteCashText"));
		// The method name is used as it stands; argument 3 doubles the completion cash, both on
		// screen and in storage, and hides the double-bonus button.
		Play.Run ("GameController.ShowRewardedVidelAd 3");
		Assert.Equal ((2 * bonus).ToString (), Play.Text ("CompleteCashText"));
		Assert.Equal (2 * bonus, Play.Pref ("totalCash"));
		Assert.False (Play.Shown ("Money2xButton"));
	}

	[Fact]
	public void LevelSettingsAreStoredAndApplied ()
	{
		Play.Start ();
		Play.Level (0, "GameController.TiltControls");
		// ControlType is 0 for on-screen controls, 1 for tilt and 2 for the steering wheel,
		// matching the two steering flags.
		Assert.Equal ((false, true, 1), (RCC_Settings.Instance.useSteeringWheelForSteering, RCC_Settings.Instance.useAccelerometerForSteering, Play.Pref ("ControlType")));
		Play.Run ("GameController.SteeringWheelControls");
		Assert.Equal ((true, false, 2), (RCC_Settings.Instance.useSteeringWheelForSteering, RCC_Settings.Instance.useAccelerometerForSteering, Play.Pref ("ControlType")));
		Play.Run ("GameController.OnScreenControls");
		Assert.Equal ((false, false, 0), (RCC_Settings.Instance.useSteeringWheelForSteering, RCC_Settings.Instance.useAccelerometerForSteering, Play.Pref ("ControlType")));
		Play.Run ("GameController.PauseButtonPressed", "set MusicToggle off", "GameController.SetMusic", "set ShadowsToggle on", "GameController.SetShadows",
			"set BloomToggle on", "GameController.SetBloom", "set SensitivitySlider 30", "GameController.SenstivitySliderValueChanged");
		Assert.Equal ((0, 1, 1), (Play.Pref ("isMusicOn"), Play.Pref ("isShadow"), Play.Pref ("isBloom")));
		// Sensitivity is stored as a float under "Senstivity" and also copied into the shared
		// Communicator.
		Assert.Equal ((30f, 30f), (PlayerPrefs.GetFloat ("Senstivity"), Communicator.GetInstance ().senstivityValue));
		Assert.Equal ((0f, LightShadows.Hard, true), (Game.music.volume, Game.directionalLight.shadows, Play.Script<BloomOptimized> ().enabled));
	}

	[Fact]
	public void TheLevelShopSellsPacksAndAHealthPackHealsOrOpensTheShop ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("totalCash", 250);
		Play.Level (0, "GameController.ShowShop");
		Assert.True (Play.Shown ("ShopPanel") && Play.Shown ("PausePanel"));
		Assert.Equal ("250", Play.Text ("ShopCashText"));
		Play.Run ("GameController.PurchaseBulletPackWithCoins 1", "GameController.PurchaseHealthPackWithCoins 1");
		// 250 cash buys bullet pack 1 and health pack 1 together for 200, leaving 50 and raising
		// bullets from 80 to 100; with 50 left, the second round buys nothing.
		Assert.Equal (("50", "1", "100"), (Play.Text ("ShopCashText"), Play.Text ("HealthPacksText"), Play.Text ("BulletsText")));
		Play.Run ("GameController.PurchaseHealthPackWithCoins 1", "GameController.PurchaseBulletPackWithCoins 1");
		Assert.Equal ((50, 1, 100), (Play.Pref ("totalCash"), Play.Pref ("HealthPacks"), Play.Pref ("TotalBullets")));
		Game.shopPanel.SetActive (false);
		// Using a health pack at full health opens the shop and keeps the pack. At 40 health it
		// restores 100, spends the pack and clears the damage overlay.
		Play.Run ("GameController.ResumeButtonPressed", "GameController.UseHealthPack");
		Assert.True (Play.Shown ("ShopPanel"));
		Assert.Equal (1, Play.Pref ("HealthPacks"));
		Communicator.GetInstance ().targetHealth = 40;
		Play.Run ("GameController.ResumeButtonPressed", "wait 0.02");
		Assert.True (Game.damageOverlay.color.a > 0);
		Play.Run ("GameController.UseHealthPack");
		Assert.Equal ((0, 100f, 0f), (Play.Pref ("HealthPacks"), Communicator.GetInstance ().targetHealth, Game.damageOverlay.color.a));
	}

	[Fact]
	public void HitsAreAnnouncedCountedAndMarkedOnAFreeOverlay ()
	{
		Play.Start ();
		string output = Play.Level (0, "GameController.AnnounceHeadShot", "GameController.BodyShot", "GameController.Hit");
		Assert.Contains ("Sound headshot", output);
		Assert.Equal ((1, 1), (Play.Pref ("Headshots"), Play.Pref ("kills")));
		Assert.True (Game.headshotsTextOnHUD.gameObject.GetComponent<Animation> ().isPlaying && Game.killsTextOnHUD.gameObject.GetComponent<Animation> ().isPlaying);
		Assert.Equal ((1f, 0f), (Game.clawOverlays [0].clawImage.color.a, Game.clawOverlays [1].clawImage.color.a));
		Play.Run ("GameController.Hit");
		Assert.Equal (1f, Game.clawOverlays [1].clawImage.color.a);
		// After 1.1 s both claw marks have faded, so the next hit marks the first overlay again.
		Play.Run ("wait 1.1", "GameController.Hit");
		Assert.Equal ((1f, 0f), (Game.clawOverlays [0].clawImage.color.a, Game.clawOverlays [1].clawImage.color.a));
	}

	[Fact]
	public void FreeModeCountsDownToAVideoAfter180SecondsThenEvery300 ()
	{
		Play.Start ();
		// Timeline: entry at 1.1 s; nothing at 181.1 s; countdown at 4 by 182.6 s and at 0 by
		// 186.6 s; rewarded video with reason 2 by 187.6 s; the next countdown is hidden at 480.6
		// s and shown at 482.6 s.
		Play.Menu ("MainMenuScript.LevelButtonPressed 99", "wait 1.1", "wait 180");
		Assert.False (Play.Shown ("AdNotificationPanel"));
		Play.Run ("wait 1.5");
		Assert.Equal ("Ad in ... 4", Play.Text ("AdNotificationText"));
		Play.Run ("wait 4");
		Assert.Equal ("Ad in ... 0", Play.Text ("AdNotificationText"));
		Assert.Contains ("Ad: rewarded video, reason 2", Play.Run ("wait 1"));
		Assert.False (Play.Shown ("AdNotificationPanel"));
		Play.Run ("wait 293");
		Assert.False (Play.Shown ("AdNotificationPanel"));
		Play.Run ("wait 2");
		Assert.True (Play.Shown ("AdNotificationPanel"));
	}

	[Fact]
	public void InterstitialsShowOnPauseInEndlessModeAndNotAfterAPurchase ()
	{
		Play.Start ();
		// A pause in endless mode shows an interstitial. A stored isInappDone of 1 suppresses the
		// game-over ad.
		Assert.Contains ("Ad: pause interstitial", Play.Menu ("MainMenuScript.LevelButtonPressed 99", "wait 1.1", "GameController.PauseButtonPressed"));
		Play.Start ();
		PlayerPrefs.SetInt ("isInappDone", 1);
		Assert.DoesNotContain ("Ad: game over", Play.Level (0, "wait 61"));
	}

	[Fact]
	public void PointsArePostedToTheLeaderboard ()
	{
		Play.Start ();
		Play.Menu ("MainMenuScript.PlayServicesLoginButtonPressed", "MainMenuScript.LevelButtonPressed 0", "wait 1.1");
		Play.Run (CompleteLevel0);
		string points = Play.Text ("CompletePointsText");
		// After sign-in, the completed level's points are expected under the "drift_points"
		// leaderboard.
		Assert.Contains ("drift_points: " + points, Play.Run ("GameController.HomeButtonPressed", "wait 0.1", "MainMenuScript.ShowLeaderboard"));
	}
}
