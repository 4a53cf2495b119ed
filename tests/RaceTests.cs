/*
 * Plays the race through typed commands, where wait S runs S times 60 frames and any other command
 * runs one. The tests then check the drift score, lap order, clock, rival and saved coins.
 * ScoredDrift is replayed in several tests so that its points and the coins they earn are known.
 */
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	static LapManager Race { get { return (LapManager)Program.scene; } }
	// The drift of the first test: it scores DriftPoints.
	static readonly string[] ScoredDrift = { "wait 0.5", "drift", "wait 2", "straight" };
	const int DriftPoints = 3872;

	[Fact]
	public void AnEndedDriftAddsItsPointsWithTheTierMultiplier()
	{
		Program.Open(1);
		Do("wait 0.5", "drift", "wait 2");
		Assert.Equal("AWESOME", Race.Xstate.text);
		// The drift command's own frame plus the 120 frames of wait 2 make 121 drifting frames,
		// and 121 × 8 gives 968.
		Assert.Equal("+968", Race.TempDriftCounterTxt.text);
		Do("straight");
		// 121 frames of 8 points at x3, plus the base.
		Assert.Equal("You:3872", Race.DriftCounterTxt.text);
		Assert.Equal(Color.green, Race.TempDriftCounterTxt.color);
	}

	[Fact]
	public void ACrashVoidsOnlyTheDriftInProgress()
	{
		Program.Open(1);
		Do("wait 0.5", "drift", "wait 1", "crash", "wait 1", "straight");
		Assert.Equal("You:0", Race.DriftCounterTxt.text);
		Assert.Equal(Color.red, Race.TempDriftCounterTxt.color);
		Assert.Equal("", Race.Xstate.text);
		// After the voided drift, the next clean one scores as usual.
		Do("wait 0.5", "drift", "wait 1", "straight");
		Assert.Equal("You:488", Race.DriftCounterTxt.text);
	}

	[Fact]
	public void ALapCountsOnlyAfterBothSubPointsInOrderAndThenCompletesTheLevel()
	{
		PlayerPrefs.SetInt(GameManager.CoinsCounterKey, 100);
		Program.Open(1);
		Do(ScoredDrift);
		// A Finish before any sub point, or a SubPoint2 without SubPoint first, leaves the lap
		// uncounted.
		Do("pass Finish", "pass SubPoint2", "pass Finish");
		Assert.False(Race.MainCamera.activeSelf);
		Do("pass SubPoint", "pass SubPoint2", "pass Finish");
		Assert.True(Race.MainCamera.activeSelf);
		Assert.False(Race.RccCamera.activeSelf);
		// Integer division: 3872 / 24 is 161, so the total is 261.
		Assert.Equal(100 + DriftPoints / 24, PlayerPrefs.GetInt(GameManager.CoinsCounterKey, 0));
		Assert.False(Race.LevelComplete.activeSelf);
		Do("wait 2");
		Assert.True(Race.LevelComplete.activeSelf);
		Assert.True(Race.Defeated.activeSelf && Race.Congrats.activeSelf);
		Assert.False(Race.Winner.activeSelf || Race.TryAgain.activeSelf);
		Assert.Equal("RivalImage1", Race.Rival.sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("IsLevel3Bought?", 0));
		// The finish stops the clock and ends the race once: another lap or running out of time
		// later changes nothing.
		Do("pass SubPoint", "pass SubPoint2", "pass Finish", "wait 80");
		Assert.Equal(100 + DriftPoints / 24, PlayerPrefs.GetInt(GameManager.CoinsCounterKey, 0));
		Assert.False(Race.Winner.activeSelf || Race.TryAgain.activeSelf);
	}

	[Fact]
	public void TheClockCountsDownFromEightySecondsThenEndsTheRaceAndSavesTheDriftCoins()
	{
		PlayerPrefs.SetInt(GameManager.CoinsCounterKey, 100);
		Program.Open(1);
		Do(ScoredDrift);
		Do("wait 7.5");
		// Open's frame, the 152 frames of ScoredDrift and the 450 frames of wait 7.5 leave a
		// little under 70 seconds; minutes and seconds print unpadded.
		Assert.Equal("1:9:94", Race.TimeTxt.text);
		Do("pass Finish", "pass SubPoint", "pass SubPoint2", "wait 70");
		Assert.False(Race.LevelComplete.activeSelf);
		Do("wait 2");
		Assert.Equal("00:00:000 ", Race.TimeTxt.text);
		Assert.True(Race.LevelComplete.activeSelf);
		Assert.True(Race.Winner.activeSelf && Race.TryAgain.activeSelf);
		Assert.Equal(100 + DriftPoints / 24, PlayerPrefs.GetInt(GameManager.CoinsCounterKey, 0));
		// Crossing the line after the time ran out ends the race no second time.
		Do("pass Finish", "wait 3");
		Assert.False(Race.MainCamera.activeSelf);
		Assert.Equal(100 + DriftPoints / 24, PlayerPrefs.GetInt(GameManager.CoinsCounterKey, 0));
	}

	[Fact]
	public void TheClockCutsSecondsAndHundredthsToWholeNumbers()
	{
		Program.Open(1);
		Engine.Frame(LapManager.MaxFinishTime - 1 / 60f - 10.996f);
		// With 10.996 seconds left, the text reads 10 and 99 rather than rounding up to 11.
		Assert.Equal("0:10:99", Race.TimeTxt.text);
	}

	[Fact]
	public void TheRivalScoresFromEightSecondsEvenInARaceLoadedAgainAfterAFinish()
	{
		Program.Open(1);
		Do("pass Finish", "pass SubPoint", "pass SubPoint2", "pass Finish", "wait 3", "escape");
		Do(ScoredDrift);
		Do("wait 5");
		// The escape reload sets the level clock back to zero, so at about 7.5 seconds the rival
		// has not yet scored.
		Assert.Equal("", Race.RivalDriftCounterTxt.text);
		Do("wait 1");
		Assert.Matches("^Sophia:[1-9][0-9]*$", Race.RivalDriftCounterTxt.text);
		Assert.Equal("1st / 2", Race.LapNoTxt.text);
		// At least 41 gains of 100 or more pass the player's DriftPoints.
		Do("wait 50");
		// The player drops to second once the rival's score is ahead.
		Assert.Equal("2nd / 2", Race.LapNoTxt.text);
	}

	[Fact]
	public void EscapeLoadsTheRaceAgain()
	{
		Program.Open(1);
		var race = Race;
		Do("escape");
		// The old race's loading image is on before the reload replaces the scene with a new
		// LapManager.
		Assert.True(race.LoadImage.activeSelf);
		Assert.NotSame(race, Race);
		Assert.Equal("You:0", Race.DriftCounterTxt.text);
	}
}
