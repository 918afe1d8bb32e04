/*
 * Checks the main menu: stored settings and balances, level and vehicle selection, purchases with
 * cash and in-app products, rewarded videos, social buttons, Play Services sign-in, the daily
 * prize wheel, help and rating. Tests set PlayerPrefs before the menu opens, then read stored keys
 * with Play.Pref and shown objects or texts by name; "screen" appears to list the visible objects
 * and their values.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static MainMenuScript Menu => Play.Script<MainMenuScript> ();

	[Fact]
	public void TheMenuOpensWithStoredSettingsAndBalances ()
	{
		Play.Start ();
		// isShadow 1 gives Soft shadows in the menu, while the level test expects Hard for the
		// same setting. isTwitterLiked hides only FollowButton, and BulletsText shows the
		// launcher's 80.
		foreach ((string key, int value) in new [] { ("isMusicOn", 0), ("isShadow", 1), ("isBloom", 1), ("totalCash", 1234),
			("HealthPacks", 3), ("Gems", 2), ("isTwitterLiked", 1), ("CanSpin", 0) })
			PlayerPrefs.SetInt (key, value);
		PlayerPrefs.SetFloat ("Senstivity", 55);
		string screen = Play.Menu ("screen");
		foreach (string line in new [] { "MusicToggle: off", "ShadowsToggle: on", "BloomToggle: on", "SensitivitySlider: 55", "CashText: 1234",
			"BulletsText: 80", "HealthPacksText: 3", "GemsText: 2", "GiftButton", "LikeButton", "SubscribeButton", "RatePanel" })
			Assert.Contains (line, screen);
		Assert.DoesNotContain ("FollowButton", screen);
		Assert.Equal (0, Menu.music.volume);
		Assert.Equal (LightShadows.Soft, Menu.directionalLight.shadows);
	}

	[Fact]
	public void OnlyUnlockedLevelsLoadAfterTheLoadingPanel ()
	{
		Play.Start ();
		// LevelIdInArray is stored even though level 3 is locked for the first vehicle, so the
		// menu stays loaded and no loading panel appears.
		Play.Menu ("MainMenuScript.SaveLevelIdSequence 4", "MainMenuScript.LevelButtonPressed 3", "wait 1.1");
		Assert.Equal (4, Play.Pref ("LevelIdInArray"));
		Assert.Equal (1, Application.loadedLevel);
		Assert.False (Play.Shown ("LoadingPanel"));
		PlayerPrefs.SetInt ("Unlocked32", 1);
		// With "Unlocked32" set and vehicle 1 chosen, the loading panel is up at 0.9 s and level 3
		// has loaded by 1.1 s.
		Play.Run ("MainMenuScript.RightArrowPressed", "MainMenuScript.LevelButtonPressed 3", "wait 0.9");
		Assert.True (Play.Shown ("LoadingPanel"));
		Play.Run ("wait 0.2");
		Assert.Equal ((2, 3, 1), (Application.loadedLevel, Play.Pref ("currentLevel"), Play.Pref ("selectedVehicleId")));
		Assert.True (Play.Shown ("Level3"));
	}

	[Fact]
	public void ArrowsWrapAndShowPriceBuyAndVideoUnlockForLockedVehicles ()
	{
		Play.Start ();
		string screen = Play.Menu ("MainMenuScript.RightArrowPressed", "screen");
		foreach (string line in new [] { "Coupe", "VehiclePriceText: 2000", "BuyButton", "UnlockVideoButton", "ZoomSlider: 20" })
			Assert.Contains (line, screen);
		Assert.DoesNotContain ("NextButton", screen);
		// Two left arrows from vehicle 1 wrap past 0 to Super, index 4, which costs 15000 and has
		// no video unlock.
		screen = Play.Run ("MainMenuScript.LeftArrowPressed", "MainMenuScript.LeftArrowPressed", "screen");
		foreach (string line in new [] { "Super", "VehiclePriceText: 15000", "BuyButton", "ZoomSlider: 48", "SemiAutomaticToggle: on" })
			Assert.Contains (line, screen);
		Assert.DoesNotContain ("UnlockVideoButton", screen);
		Assert.DoesNotContain ("Coupe", screen);
	}

	[Fact]
	public void BuyingAVehicleTakesItsPrice ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("totalCash", 2500);
		// 2500 minus the Coupe's 2000 leaves 500. The vehicle is marked bought, and Next replaces
		// Buy.
		string screen = Play.Menu ("MainMenuScript.RightArrowPressed", "MainMenuScript.BuyVehicle", "screen");
		Assert.Equal ((500, 1), (Play.Pref ("totalCash"), Play.Pref ("isVehiclePurchased1")));
		Assert.Contains ("CashText: 500", screen);
		Assert.Contains ("NextButton", screen);
		Assert.DoesNotContain ("BuyButton", screen);
	}

	[Fact]
	public void TooLittleCashOrAnUnknownPackChangesNothing ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("totalCash", 99);
		Play.Menu ("MainMenuScript.RightArrowPressed", "MainMenuScript.BuyVehicle", "MainMenuScript.PurchaseBulletPackWithCoins 1",
			"MainMenuScript.PurchaseHealthPackWithCoins 1");
		Assert.Equal ((99, 0, 80, 0), (Play.Pref ("totalCash"), Play.Pref ("isVehiclePurchased1"), Play.Pref ("TotalBullets"), Play.Pref ("HealthPacks")));
		PlayerPrefs.SetInt ("totalCash", 10000);
		// Pack ids 4 and 0 sell nothing, even with 10000 cash.
		Play.Run ("MainMenuScript.PurchaseBulletPackWithCoins 4", "MainMenuScript.PurchaseHealthPackWithCoins 0");
		Assert.Equal ((10000, 80, 0), (Play.Pref ("totalCash"), Play.Pref ("TotalBullets"), Play.Pref ("HealthPacks")));
	}

	[Fact]
	public void MenuVideosGiveCashUnlockTheShownVehicleOrGiveAGem ()
	{
		Play.Start ();
		Play.Menu ("wait 0.1");
		Assert.True (Play.Shown ("FreeCashVideoButton") && Play.Shown ("GemVideoButton"));
		// Reason 0 gives 1000 cash and reason 4 a gem. Reason 1 unlocks the vehicle on screen,
		// index 2 after two right arrows, and not vehicle 1.
		Play.Run ("MainMenuScript.ShowRewardedVideoAd 0");
		Assert.Equal (1000, Play.Pref ("totalCash"));
		Assert.Equal ("1000", Play.Text ("CashText"));
		Assert.True (Play.Shown ("EarnedCoinsPopup"));
		Play.Run ("MainMenuScript.RightArrowPressed", "MainMenuScript.RightArrowPressed", "MainMenuScript.ShowRewardedVideoAd 1");
		Assert.Equal ((0, 1), (Play.Pref ("isVehiclePurchased1"), Play.Pref ("isVehiclePurchased2")));
		Assert.True (Play.Shown ("NextButton"));
		Play.Run ("MainMenuScript.ShowRewardedVideoAd 4");
		Assert.Equal (1, Play.Pref ("Gems"));
		Assert.True (Play.Shown ("EarnedGemPopup"));
	}

	[Fact]
	public void MenuSettingsAreStoredAndApplied ()
	{
		Play.Start ();
		Play.Menu ("MainMenuScript.SetControls 2", "set MusicToggle off", "MainMenuScript.SetMusic", "set ShadowsToggle on", "MainMenuScript.SetShadows",
			"set BloomToggle on", "MainMenuScript.SetBloom", "set SensitivitySlider 40", "MainMenuScript.SenstivitySliderValueChanged");
		Assert.Equal ((2, 0, 1, 1), (Play.Pref ("ControlType"), Play.Pref ("isMusicOn"), Play.Pref ("isShadow"), Play.Pref ("isBloom")));
		Assert.Equal (40, PlayerPrefs.GetFloat ("Senstivity"));
		Assert.Equal (0, Menu.music.volume);
		Assert.Equal (LightShadows.Soft, Menu.directionalLight.shadows);
		Play.Run ("set MusicToggle on", "MainMenuScript.SetMusic");
		// Turning music back on sets the menu volume to 0.5.
		Assert.Equal (0.5f, Menu.music.volume);
	}

	[Fact]
	public void TheShopSellsBulletAndHealthPacksForCash ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("totalCash", 1000);
		Play.Menu ("MainMenuScript.ShowPurchaseUI");
		Assert.Equal ("1000", Play.Text ("ShopCashText"));
		// Bullet pack 2 and health pack 3 cost 700 together: 1000 becomes 300, bullets go from 80
		// to 130 and health packs reach 5.
		Play.Run ("MainMenuScript.PurchaseBulletPackWithCoins 2", "MainMenuScript.PurchaseHealthPackWithCoins 3");
		Assert.Equal ((300, 130, 5), (Play.Pref ("totalCash"), Play.Pref ("TotalBullets"), Play.Pref ("HealthPacks")));
		Assert.Equal ("300", Play.Text ("ShopCashText"));
		Assert.Equal ("5", Play.Text ("HealthPacksText"));
	}

	[Fact]
	public void InAppPurchasesAreCreditedInMenuAndLevel ()
	{
		Play.Start ();
		Play.Menu ();
		// Product "purchase_2" credits 6400 and marks isInappDone. "purchase_3" in the level adds
		// 16000, giving 22400.
		Menu.OnPurchaseSuccessful ("purchase_2");
		Assert.Equal ((6400, 1), (Play.Pref ("totalCash"), Play.Pref ("isInappDone")));
		Assert.Equal ("6400", Play.Text ("CashText"));
		Play.Run ("MainMenuScript.LevelButtonPressed 0", "wait 1.1");
		Play.Script<GameController> ().OnPurchaseSuccessful ("purchase_3");
		Assert.Equal (22400, Play.Pref ("totalCash"));
		Assert.Equal ("22400", Play.Script<GameController> ().totalCash.text);
	}

	[Fact]
	public void SocialButtonsOpenTheirPageAndGiveAGemASecondLater ()
	{
		Play.Start ();
		// The button hides and isFacebookLiked is stored at once, but the gem arrives only about a
		// second later. The button stays hidden after the menu reloads.
		Assert.Contains ("OpenURL fb://page/", Play.Menu ("MainMenuScript.LikeUsOnFacebook"));
		Assert.False (Play.Shown ("LikeButton"));
		Assert.Equal ((1, 0), (Play.Pref ("isFacebookLiked"), Play.Pref ("Gems")));
		Play.Run ("wait 1.1");
		Assert.Equal (1, Play.Pref ("Gems"));
		Assert.True (Play.Shown ("EarnedGemPopup"));
		Engine.LoadScene (1);
		Play.Run ("wait 0.1");
		Assert.False (Play.Shown ("LikeButton"));
	}

	[Fact]
	public void SocialButtonsDoNothingOffline ()
	{
		Play.Start ();
		// Reachability is set before the menu opens. Offline, the social buttons open nothing,
		// stay shown and give no gem, and the gift button is hidden.
		Application.internetReachability = NetworkReachability.NotReachable;
		string output = Play.Menu ("MainMenuScript.FollowUsOnTwitter", "MainMenuScript.SubScribeOnYouTube", "wait 1.1");
		Assert.DoesNotContain ("OpenURL", output);
		Assert.True (Play.Shown ("FollowButton") && Play.Shown ("SubscribeButton"));
		Assert.False (Play.Shown ("GiftButton"));
		Assert.Equal (0, Play.Pref ("Gems"));
	}

	[Fact]
	public void PlayServicesButtonsFollowSignIn ()
	{
		Play.Start ();
		Play.Menu ();
		Assert.True (Play.Shown ("LoginButton") && !Play.Shown ("LogoutButton"));
		// Sign-in state shows after 3 s. After logout, the first ShowAchievements shows nothing
		// and the second shows them.
		Play.Run ("MainMenuScript.PlayServicesLoginButtonPressed", "wait 3");
		Assert.True (Play.Shown ("LogoutButton") && !Play.Shown ("LoginButton"));
		Play.Run ("MainMenuScript.PlayServicesLogOutButtonPressed", "wait 3");
		Assert.True (Play.Shown ("LoginButton") && !Play.Shown ("LogoutButton"));
		Assert.DoesNotContain ("Achievements", Play.Run ("MainMenuScript.ShowAchievements"));
		Assert.Contains ("Achievements", Play.Run ("MainMenuScript.ShowAchievements"));
	}

	/// <summary>
	/// Writes the six LastOpened_ parts from one time, as the wheel's 24-hour check reads them.
	/// </summary>
	static void LastOpened (DateTime time)
	{
		foreach ((string part, int value) in new [] { ("Year", time.Year), ("Month", time.Month), ("Day", time.Day),
			("Hours", time.Hour), ("Minutes", time.Minute), ("Seconds", time.Second) })
			PlayerPrefs.SetInt ("LastOpened_" + part, value);
	}

	/// <summary>
	/// The order cash, bullets, health packs, gems matches prizeIcons in Scenes.
	/// </summary>
	static int[] Balances => new [] { Play.Pref ("totalCash"), Play.Pref ("TotalBullets"), Play.Pref ("HealthPacks"), Play.Pref ("Gems") };

	[Fact]
	public void TheWheelGrantsThePrizeItShowsOncePerDay ()
	{
		Play.Start ();
		Play.Menu ("MainMenuScript.DailyRewardButtonPressed");
		Assert.True (Play.Shown ("SpinWheelPanel") && !Play.Shown ("MainMenuPanel"));
		int[] before = Balances;
		Play.Run ("SpinWheelScript.Spin", "wait 3.1");
		// PrizeText begins with the amount won. Exactly one balance must rise by that amount, and
		// the shown icon must name the same kind.
		int prize = int.Parse (Play.Text ("PrizeText").Split (' ') [0]);
		int[] after = Balances;
		int changed = Enumerable.Range (0, 4).Single (i => after [i] != before [i]);
		Assert.Equal (prize, after [changed] - before [changed]);
		Assert.Equal (new [] { "Cash", "Bullets", "HealthPack", "Gem" } [changed], Menu.prizeIconPlaceholder.sprite.name);
		Assert.Equal (0, Play.Pref ("CanSpin"));
		// A spin 10 s after the last opening grants nothing, and the countdown starts at 23:59.
		LastOpened (DateTime.Now.AddSeconds (-10));
		Play.Run ("SpinWheelScript.Spin", "wait 3.1");
		Assert.Equal (after, Balances);
		Assert.StartsWith ("23:59:", Menu.remainingTimeForPrizewheel.text);
	}

	[Fact]
	public void TheWheelWaitsTheWhole24Hours ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("CanSpin", 0);
		// 19 hours leaves CanSpin at 0; only a full 24 hours sets it back to 1 and shows 00:00:00.
		LastOpened (DateTime.Now.AddHours (-19));
		Play.Menu ();
		Assert.Equal (0, Play.Pref ("CanSpin"));
		LastOpened (DateTime.Now.AddHours (-24));
		Engine.LoadScene (1);
		Play.Run ("wait 0.1");
		Assert.Equal (1, Play.Pref ("CanSpin"));
		Assert.Equal ("00:00:00", Play.Text ("PrizeWheelTimeText"));
	}

	[Fact]
	public void HelpShowsOnceAndRatingEndsTheRatePanel ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("CanSpin", 0);
		Play.Menu ("MainMenuScript.ShowHelpMenu");
		Assert.True (Play.Shown ("HelpMenu") && Play.Shown ("RatePanel"));
		Menu.helpMenu.SetActive (false);
		// The help menu shows only the first time. After OpenRateURL, the rate panel no longer
		// appears when the menu reloads.
		string output = Play.Run ("MainMenuScript.ShowHelpMenu", "MainMenuScript.Privacy", "MainMenuScript.ShowMoreGames", "MainMenuScript.ShowMainMenuAd",
			"MainMenuScript.OpenRateURL");
		Assert.False (Play.Shown ("HelpMenu"));
		foreach (string line in new [] { "OpenURL http://studio.example/p/privacy-policy.html", "Ad: more apps", "Ad: main menu interstitial",
			"OpenURL https://play.google.com/store/apps/details?id=" })
			Assert.Contains (line, output);
		Engine.LoadScene (1);
		Play.Run ("wait 0.1");
		Assert.False (Play.Shown ("RatePanel"));
	}

	[Fact]
	public void NeverRateEndsTheRatePanel ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("CanSpin", 0);
		// NeverRate also stops the rate panel on the next menu load.
		Play.Menu ("MainMenuScript.NeverRate");
		Engine.LoadScene (1);
		Play.Run ("wait 0.1");
		Assert.False (Play.Shown ("RatePanel"));
	}

	[Fact]
	public void TheMenuImageMovesToItsTarget ()
	{
		Play.Start ();
		Play.Menu ();
		// Scenes starts MenuImage at 0.5 and targets 1, so reaching (1, 1, 1) shows the motion has
		// completed.
		Vector3 scale = GameObject.Find ("MenuImage").transform.localScale;
		Assert.Equal ((1f, 1f, 1f), (scale.x, scale.y, scale.z));
	}
}
