/*
 * Checks how drift points are earned, banked and lost in level 0. Going by the test names, the
 * first two drive numbers are per-wheel slip and the third is speed: one wheel at 0.35 or a speed
 * of 45 earns nothing, while 0.5 on both wheels at 60 earns about 100 points a second. Points bank
 * into DriftScoreText only after 3 s without drifting.
 */
using Xunit;

public class DriftTests
{
	[Fact]
	public void DriftPointsShowAndAreBankedAfterThreeSecondsWithoutDrift ()
	{
		Play.Start ();
		Play.Level (0, "drive 0.5 -0.5 60", "wait 1");
		Assert.Equal ("100", Play.Text ("DriftPointsText"));
		Play.Run ("drive 0 0 60", "wait 2.9");
		Assert.Equal ("0", Play.Text ("DriftScoreText"));
		Play.Run ("wait 0.2");
		Assert.Equal ("101", Play.Text ("DriftScoreText"));
		Assert.Equal ("1", Play.Text ("DriftPointsText"));
	}

	[Fact]
	public void OneSlippingWheelOrSpeed45EarnNothing ()
	{
		Play.Start ();
		Play.Level (0, "drive 0.5 0.35 60", "wait 1");
		Assert.Equal ("0", Play.Text ("DriftPointsText"));
		Play.Run ("drive 0.5 0.5 45", "wait 1");
		Assert.Equal ("0", Play.Text ("DriftPointsText"));
	}

	[Fact]
	public void ChainedDriftsRaiseTheMultiplier ()
	{
		Play.Start ();
		// The second drift begins within 3 s of the first ending, so it chains and the multiplier
		// becomes 2 x. After banking, the multiplier falls back to 1 x.
		Play.Level (0, "drive 0.5 0.5 60", "wait 1", "drive 0 0 0", "wait 1", "drive 0.5 0.5 60", "wait 0.02");
		Assert.Equal ("2 x", Play.Text ("MultiplierText"));
		Assert.Equal ("102", Play.Text ("DriftTotalText"));
		Play.Run ("wait 0.98", "drive 0 0 0", "wait 3.1");
		Assert.Equal ("1 x", Play.Text ("MultiplierText"));
		Assert.Equal ("403", Play.Text ("DriftScoreText"));
		Play.Run ("drive 0.5 0.5 60", "wait 0.02");
		Assert.Equal ("1 x", Play.Text ("MultiplierText"));
	}

	[Fact]
	public void ACrashDropsTheUnbankedPoints ()
	{
		Play.Start ();
		// The crash comes after the drift has ended but before the 3 s banking, so the expected
		// banked score is 3 rather than about 100.
		Play.Level (0, "drive 0.5 0.5 60", "wait 1", "drive 0 0 0", "crash", "wait 3.1");
		Assert.Equal ("3", Play.Text ("DriftScoreText"));
	}
}
