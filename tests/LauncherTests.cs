/*
 * Checks the launcher scene. The first launch grants 80 bullets and one spin only when these keys
 * are not already stored, and Play moves to scene 1. The language id picks an entry of
 * localizedTexts, and the click sound is played by name.
 */
using UnityEngine;
using Xunit;

public class LauncherTests
{
	[Fact]
	public void FirstLaunchGrants80BulletsAndASpinOnce ()
	{
		Play.Start ("wait 0.1");
		Assert.Equal (80, Play.Pref ("TotalBullets"));
		Assert.Equal (1, Play.Pref ("CanSpin"));
		PlayerPrefs.SetInt ("TotalBullets", 5);
		PlayerPrefs.SetInt ("CanSpin", 0);
		Engine.LoadScene (0);
		Play.Run ("wait 0.1");
		Assert.Equal (5, Play.Pref ("TotalBullets"));
		Assert.Equal (0, Play.Pref ("CanSpin"));
	}

	[Fact]
	public void PlayOpensTheMainMenu ()
	{
		Play.Start ("LauncherScript.PlayButtonPressed", "wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("80", Play.Text ("BulletsText"));
	}

	[Fact]
	public void ArabicIsShownThroughTheFixerAtSceneStartOrOnRequest ()
	{
		// Setting id 14 alone leaves "PLAY" in place. The text changes only on SetLanguageTextAuto
		// or when the scene loads again, and the expected string differs from the stored entry
		// because it passes through the fixer.
		Play.Start ("wait 0.1", "LauncherScript.SetLanguageId 14");
		Assert.Equal ("PLAY", Play.Text ("PlayText"));
		Play.Run ("LanguageScript.SetLanguageTextAuto");
		Assert.Equal ("بعلا", Play.Text ("PlayText"));
		Play.Run ("LauncherScript.SetLanguageId 13", "LanguageScript.SetLanguageTextAuto");
		Assert.Equal ("PLAY", Play.Text ("PlayText"));
		Play.Run ("LauncherScript.SetLanguageId 14");
		Engine.LoadScene (0);
		Play.Run ("wait 0.1");
		Assert.Equal ("بعلا", Play.Text ("PlayText"));
	}

	[Fact]
	public void ButtonsPlayTheClickSound ()
	{
		Play.Start ();
		Assert.Contains ("Sound click", Play.Run ("LauncherScript.PlaySound"));
		Assert.Contains ("Sound click", Play.Menu ("MainMenuScript.PlayClickSound"));
	}
}
