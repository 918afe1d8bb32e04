// The game's three scenes, built in code as the scene files would hold them: 0 launcher, 1 main
// menu, 2 driving level. Art and sound are blank placeholders; the values are this example's own.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	/// <summary>
	/// Indexed together with vehiclePrices: vehicle i costs vehiclePrices[i], so both arrays must
	/// keep the same order and length. Index 0 costs nothing and is the only vehicle object made
	/// active in MainMenu.
	/// </summary>
	public static readonly string[] vehicleNames = { "Hatchback", "Coupe", "Muscle", "Sport", "Super" };
	public static readonly int[] vehiclePrices = { 0, 2000, 4000, 8000, 15000 };
	/// <summary>
	/// Indexed together with requiredPoints, one entry per level: level 0 has 60 s and needs 500
	/// points. levelTimes.Length also sets how many start positions and level objects Level builds.
	/// </summary>
	public static readonly float[] levelTimes = { 60, 70, 80, 90, 100, 110, 120, 130, 140, 150 };
	public static readonly int[] requiredPoints = { 500, 800, 1100, 1400, 1700, 2000, 2300, 2600, 2900, 3200 };

	/// <summary>
	/// The numbers given here are the scene indices the rest of the program loads; the tests read
	/// Application.loadedLevel as 1 in the menu and 2 in a level.
	/// </summary>
	public static void Register ()
	{
		Engine.RegisterScene (0, Launcher);
		Engine.RegisterScene (1, MainMenu);
		Engine.RegisterScene (2, Level);
	}

	/// <summary>
	/// A null parent leaves the object at the scene root. SetActive runs after parenting, so an
	/// object made with active false starts hidden whatever its parent's state.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		if (parent)
			g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Always creates a fresh object for the component and never adds to an existing one. Callers
	/// reach that object through the component's gameObject.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() => Make (name, parent, active).AddComponent<T> ();

	static Text Label (string name, GameObject parent, string text = "")
	{
		Text label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// The source sits at the scene root, and its clip carries only a name. The tests search the
	/// output for that name, as in "Sound click".
	/// </summary>
	static AudioSource Sound (string name, string clip)
	{
		AudioSource source = Add<AudioSource> (name);
		source.clip = new AudioClip { name = clip };
		return source;
	}

	/// <summary>
	/// Red with alpha 0, so the image is invisible until something raises its alpha. The level
	/// tests expect alpha above 0 once health drops to 40.
	/// </summary>
	static Image Overlay (string name, GameObject parent)
	{
		Image image = Add<Image> (name, parent);
		image.color = new Color (1, 0, 0, 0);
		return image;
	}

	/// <summary>
	/// Every scene builds one of these, tagged so it can be found by tag.
	/// </summary>
	static void AdsObject ()
	{
		Add<AllAdsIntegrations> ("Ads").gameObject.tag = "AdsObject";
	}

	/// <summary>
	/// The PlayText label the tests read is the Text on the same object as LanguageScript.
	/// localizedTexts holds 15 entries, and index 14 is the only one that is not "PLAY"; that is
	/// the id the language test selects.
	/// </summary>
	static void Launcher ()
	{
		GameObject canvas = Make ("Canvas");
		Add<LauncherScript> ("Launcher").clickSoundSource = Sound ("ClickSound", "click");
		LanguageScript language = Add<LanguageScript> ("PlayText", canvas);
		language.textContainer = language.gameObject.AddComponent<Text> ();
		language.englishFont = new Font { name = "English" };
		language.otherFont = new Font { name = "Other" };
		language.localizedTexts = Enumerable.Repeat ("PLAY", 14).Append ("العب").ToArray ();
		AdsObject ();
	}

	static void MainMenu ()
	{
		GameObject canvas = Make ("Canvas");
		MainMenuScript menu = Add<MainMenuScript> ("MainMenu");
		// The chained assignment stores the panel in the script and also uses it as the parent for
		// the labels and buttons below.
		GameObject main = menu.mainmenuPanel_1 = Make ("MainMenuPanel", canvas);
		menu.mainMenuBackground = Make ("MainMenuBackground", canvas);
		menu.playerCash = Label ("CashText", main);
		menu.bulletCount = Label ("BulletsText", main);
		menu.healthPackCount = Label ("HealthPacksText", main);
		menu.gemCount = Label ("GemsText", main);
		menu.giftButton = Make ("GiftButton", main);
		// Buttons made with active false start hidden; the menu tests expect both video buttons to
		// be shown 0.1 s after the menu opens.
		menu.freeCashWithAdsButton = Make ("FreeCashVideoButton", main, false);
		menu.videoForGemButton = Make ("GemVideoButton", main, false);
		menu.facebookLikeButton = Make ("LikeButton", main);
		menu.twitterLikeButton = Make ("FollowButton", main);
		menu.youtubeLikeButton = Make ("SubscribeButton", main);
		menu.playServicesLoginButton = Make ("LoginButton", main);
		menu.playServicesLogoutButton = Make ("LogoutButton", main, false);
		menu.remainingTimeForPrizewheel = Label ("PrizeWheelTimeText", main, "00:00:00");
		menu.musicToggleButton = Add<Toggle> ("MusicToggle", main);
		menu.shadowsToggle = Add<Toggle> ("ShadowsToggle", main);
		menu.bloomToggle = Add<Toggle> ("BloomToggle", main);
		menu.senstivitySlider = Add<Slider> ("SensitivitySlider", main);
		// MenuImage starts at half scale and targets scale 1. The menu test expects (1, 1, 1) once
		// the menu has opened.
		Lerp_Vector3 lerp = Add<Lerp_Vector3> ("MenuImageMotion");
		lerp.image = Add<Image> ("MenuImage", main).transform;
		lerp.image.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		lerp.to = new Vector3 (1, 1, 1);
		lerp.speed = 1;
		lerp.scale = true;

		GameObject garage = Make ("VehiclePanel", canvas);
		// Select passes each name with its index, so only the first vehicle object starts active.
		// The array order matches vehiclePrices.
		menu.vehicles = vehicleNames.Select ((name, i) => Make (name, garage, i == 0)).ToArray ();
		menu.vehiclePriceValues = vehiclePrices;
		menu.vehiclePrice = Label ("VehiclePriceText", garage);
		// Hidden at the start because the first vehicle, which is shown, costs 0.
		menu.vehiclePrice.gameObject.SetActive (false);
		menu.purchaseButton = Make ("BuyButton", garage, false);
		menu.nextButtonOnVehicleScreen = Make ("NextButton", garage);
		menu.unlockWithAds = Make ("UnlockVideoButton", garage, false);
		menu.fireRateSlider = Add<Slider> ("FireRateSlider", garage);
		menu.zoomSlider = Add<Slider> ("ZoomSlider", garage);
		menu.boltTimeSlider = Add<Slider> ("BoltTimeSlider", garage);
		menu.reloadTimeSlider = Add<Slider> ("ReloadTimeSlider", garage);
		menu.isSemiAutomatic = Add<Toggle> ("SemiAutomaticToggle", garage);

		menu.shopPanel = Make ("ShopPanel", canvas, false);
		menu.shop_CashCount = Label ("ShopCashText", menu.shopPanel);
		// The three amounts only build the label names, such as Cash6400PriceText. Purchases
		// "purchase_2" and "purchase_3" credit 6400 and 16000 in the tests.
		menu.inAppProductPrices = new [] { "2000", "6400", "16000" }.Select (cash => Label ("Cash" + cash + "PriceText", menu.shopPanel)).ToArray ();
		menu.inappObject = Make ("InAppObject", canvas, false);
		menu.earnedCoinsPopup = Make ("EarnedCoinsPopup", canvas, false);
		menu.earnedGemPopup = Make ("EarnedGemPopup", canvas, false);
		menu.ratePanel = Make ("RatePanel", canvas, false);
		menu.helpMenu = Make ("HelpMenu", canvas, false);
		menu.loadingPanel = Make ("LoadingPanel", canvas, false);

		menu.spinwheelPanel = Make ("SpinWheelPanel", canvas, false);
		// Made at the root, not under the canvas, and inactive. The wheel script gets a reference
		// back to the menu.
		menu.spinwheelObjects = Make ("SpinWheel", null, false);
		menu.spinwheelObjects.AddComponent<SpinWheelScript> ().mainMenuScript = menu;
		// The order Cash, Bullets, HealthPack, Gem is the order the wheel test uses to match the
		// changed balance with the icon's sprite name.
		menu.prizeIcons = new [] { "Cash", "Bullets", "HealthPack", "Gem" }.Select (icon => new Sprite { name = icon }).ToArray ();
		GameObject prizePopup = Make ("PrizePopup", canvas, false);
		menu.prizeWinText = Label ("PrizeText", prizePopup);
		menu.prizeIconPlaceholder = Add<Image> ("PrizeIcon", prizePopup);

		menu.music = Sound ("Music", "menu music");
		menu.clickSoundPlayer = Sound ("ClickSound", "click");
		// The click clip is the same object the player's source plays.
		menu.clickSound = menu.clickSoundPlayer.clip;
		menu.directionalLight = Add<Light> ("DirectionalLight");
		AdsObject ();
	}

	/// <summary>
	/// Each vehicle is tagged Player, and its DriftDetector gets two rear wheel colliders made as
	/// children, with multiplier 1.
	/// </summary>
	static GameObject Vehicle (string name)
	{
		GameObject car = Engine.Prefab (name);
		car.tag = "Player";
		DriftDetector drift = car.AddComponent<DriftDetector> ();
		drift.multiplier = 1;
		drift.rearLeft = Add<WheelCollider> ("RearLeftWheel", car);
		drift.rearRight = Add<WheelCollider> ("RearRightWheel", car);
		return car;
	}

	static void Level ()
	{
		GameObject canvas = Make ("Canvas");
		GameController game = Add<GameController> ("GameController");
		// The order follows vehicleNames, so a stored vehicle index picks the matching car and
		// confetti.
		game.vehicles = vehicleNames.Select (Vehicle).ToArray ();
		game.vehiclesFinishParticles = vehicleNames.Select (name => Engine.Prefab (name + "Confetti")).ToArray ();
		// Select runs eagerly through ToArray, so the transforms already exist when the loop below
		// places them.
		game.startPositions = levelTimes.Select ((time, i) => Make ("Start" + i).transform).ToArray ();
		for (int i = 0; i < levelTimes.Length; i++)
			game.startPositions [i].position = new Vector3 (0, 0, 100 * i);
		// Level objects start inactive; the tests expect Level1 or Level3 to be shown once that
		// level has started.
		game.levels = levelTimes.Select ((time, i) => Make ("Level" + i, null, false)).ToArray ();
		game.levelTimes = levelTimes;
		game.requiredPoints = requiredPoints;
		game.leaderboardId = "drift_points";
		game.finishLineParticles = Make ("FinishLineParticles", null, false);
		game.camera_1 = Make ("Camera");
		game.camera_1.AddComponent<BloomOptimized> ();
		game.music = Sound ("Music", "level music");
		game.headShotAnnouncer = Sound ("HeadshotAnnouncer", "headshot");
		game.directionalLight = Add<Light> ("DirectionalLight");

		GameObject hud = game.HUD = Make ("HUD", canvas);
		game.timeRemaining = Label ("TimeText", hud);
		game.killsTextOnHUD = Label ("KillsText", hud);
		// The kills and headshots labels carry an Animation; the hit test checks that both are
		// playing after a hit.
		game.killsTextOnHUD.gameObject.AddComponent<Animation> ();
		game.headshotsTextOnHUD = Label ("HeadshotsText", hud);
		game.headshotsTextOnHUD.gameObject.AddComponent<Animation> ();
		game.currentClipCountText = Label ("ClipText", hud);
		game.totalBulletCountText = Label ("BulletsText", hud);
		game.totalHealthPacks = Label ("HealthPacksText", hud);
		game.healthBar = Add<Slider> ("HealthBar", hud);
		// The health and bullet buttons are Animation components here, not Buttons.
		game.healthButton = Add<Animation> ("HealthButton", hud);
		game.addBulletsButton = Add<Animation> ("AddBulletsButton", hud);
		game.lowAmmoText = Make ("LowAmmoText", hud, false);
		DriftUIManager driftUI = Add<DriftUIManager> ("DriftUI", hud);
		driftUI.totalDriftScore = Label ("DriftScoreText", hud);
		driftUI.multiplierText = Label ("MultiplierText", hud);
		driftUI.currentDriftPointsText = Label ("DriftPointsText", hud);
		// The title label is the only drift label built with fixed text.
		driftUI.driftTitleText = Label ("DriftTitleText", hud, "DRIFT");
		driftUI.currentTotalDriftText = Label ("DriftTotalText", hud);
		game.damageOverlay = Overlay ("DamageOverlay", canvas);
		// Two claw overlays, each a holder with its own invisible child image. A hit marks the
		// first one whose image is clear.
		game.clawOverlays = new [] { "ClawMark0", "ClawMark1" }.Select (name => {
			ClawAlphaValueChanger claw = Add<ClawAlphaValueChanger> (name, canvas);
			claw.clawImage = Overlay (name + "Image", claw.gameObject);
			return claw;
		}).ToArray ();

		GameObject complete = game.levelCompletePanel = Make ("LevelCompletePanel", canvas, false);
		game.levelCompletionText = Label ("CompletePointsText", complete);
		game.cashBonusText = Label ("CompleteCashText", complete);
		game.totalKills = Label ("CompleteKillsText", complete);
		game.totalHeadShots = Label ("CompleteHeadshotsText", complete);
		// The double-bonus button starts hidden; the tests expect it shown on completion and
		// hidden again after the doubling video.
		game.money2xButton = Make ("Money2xButton", complete, false);

		GameObject failed = game.levelFailedPanel = Make ("LevelFailedPanel", canvas, false);
		game.levelFailedText = Label ("FailedText", failed);
		game.cashBonushText_GameOver = Label ("FailedCashText", failed);
		game.killsText_GameOver = Label ("FailedPointsText", failed);
		game.headshotsText_GameOver = Label ("FailedHeadshotsText", failed);
		game.continueButton = Make ("ContinueButton", failed, false);
		// Both continue controls start hidden; the fail test expects ContinueButton shown and the
		// video panel to appear only after a continue is asked for without enough gems.
		game.continueUsingVideoPanel = Make ("ContinueVideoPanel", failed, false);

		// The settings controls reuse the menu's object names; the tests look them up by name in
		// whichever scene is loaded.
		GameObject pause = game.pausePanel = Make ("PausePanel", canvas, false);
		game.musicToggle = Add<Toggle> ("MusicToggle", pause);
		game.shadowsToggle = Add<Toggle> ("ShadowsToggle", pause);
		game.bloomToggle = Add<Toggle> ("BloomToggle", pause);
		game.senstivitySlider = Add<Slider> ("SensitivitySlider", pause);
		game.shopPanel = Make ("ShopPanel", canvas, false);
		// The shop's cash label is named ShopCashText, the same as in the menu.
		game.totalCash = Label ("ShopCashText", game.shopPanel);

		// The ad countdown label sits in a panel that starts hidden.
		Add<FreeModeScript> ("FreeMode").adNotificationText = Label ("AdNotificationText", Make ("AdNotificationPanel", canvas, false));
		AdsObject ();
	}
}
