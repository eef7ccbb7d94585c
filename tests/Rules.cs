/*
 * Exercises game rules through running scenes and saved preferences: level locks, best times and
 * stars, capped lives, where the info panel opens, goal counting, pause timing and the ad counter.
 * Tests enter the map or a level through inherited helpers, then drive objects by name and assert
 * on static state, text or positions.
 */
using System;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

// The rules the jobs rest on: saved progress, lives, the panel's place, goals, pause and ads.
public class Rules : Play {

	// What MainLevel.levelComplete records for a level finished in this time.
	static void Finish (float time) {
		// The timer is set first so recording and star saving see this time.
		Timer.time = time;
		PlayersInfos.recordBestTime ();
		PlayersInfos.saveStarsNumbers ();
	}

	[Fact]
	public void PlayersInfosKeepsLocksBestTimesStarsAndLives () {
		Engine.Start ("Part");
		Assert.True (PlayersInfos.isLocked ("Level5"));
		PlayersInfos.setLocked ("Level5", false);
		Assert.False (PlayersInfos.isLocked ("Level5"));
		PlayersInfos.setLocked ("Level5", true);
		Assert.True (PlayersInfos.isLocked ("Level5"));

		Assert.Equal ("No time!", PlayersInfos.getBestTime ("Part"));
		Finish (14.5f);
		// 14.5 s shows as 0:14:50 and 5 s as 0:05:00.
		Assert.Equal ("0:14:50", PlayersInfos.getBestTime ("Part"));
		MainLevel.bestScoreIsBeaten = false;
		// A slower 75.25 s keeps the 14.5 s record and its 2 stars.
		Finish (75.25f);
		Assert.False (MainLevel.bestScoreIsBeaten);
		Assert.Equal ("0:14:50", PlayersInfos.getBestTime ("Part"));
		Assert.Equal (2, PlayersInfos.getNumberOfStars ("Part"));
		Finish (5);
		Assert.True (MainLevel.bestScoreIsBeaten);
		Assert.Equal ("0:05:00", PlayersInfos.getBestTime ("Part"));
		Assert.Equal (3, PlayersInfos.getNumberOfStars ("Part"));

		Assert.Equal ("00", PlayersInfos.getNumberLifes ());
		PlayerPrefs.SetInt ("lifes", 7);
		Assert.Equal ("07", PlayersInfos.getNumberLifes ());
	}

	/// <summary>
	/// Thresholds are exclusive: 9.99 s earns 3 stars, exactly 10 s earns 2.
	/// </summary>
	[Theory]
	[InlineData (9.99f, 3)]
	[InlineData (10f, 2)]
	[InlineData (15f, 1)]
	[InlineData (20f, 0)]
	public void StarsComeFromTheTimeBy10_15And20Seconds (float time, int stars) {
		Timer.time = time;
		Assert.Equal (stars, PlayersInfos.calculateStarNumbers ());
	}

	[Fact]
	public void LivesStayWithinZeroAndTenAndTheNotificationCountsTheMissingOnes () {
		ToMap ();
		Life life = Get<Life> ("Lifes");
		// Adding 3 stops at ten; four uses then leave 6.
		life.addLifes (3);
		Assert.Equal (10, life.getLifes ());
		life.consumeLife ();
		life.consumeLife ();
		life.consumeLife ();
		// Output is read once before the fourth use, whose notification is then matched.
		Output ();
		life.consumeLife ();
		Assert.Contains ("notification 1 in 2000 s", Output ());
		Assert.Equal ("06", Text ("Lifes"));
		PlayerPrefs.SetInt ("lifes", 0);
		// Using a life at zero leaves zero.
		life.consumeLife ();
		Assert.Equal (0, life.getLifes ());
	}

	[Fact]
	public void ASavedTimeStillToComeCreditsNoLife () {
		PlayerPrefs.SetInt ("lifes", 4);
		// The next life is due 1200 s ahead, so the count stays 4.
		PlayerPrefs.SetString ("nextTimeLife", DateTime.Now.ToUniversalTime ().AddSeconds (1200).ToString ());
		ToMap ();
		Assert.Equal ("04", Text ("Lifes"));
	}

	[Theory]
	[InlineData (1f, -3f, -1f, -2.17f)]
	[InlineData (-2.5f, 0f, -0.5f, -0.83f)]
	public void PanelGoesBesideTheButtonByColumnAndRow (float x, float y, float panelX, float panelY) {
		ToMap ();
		Find ("ButtonLevel2").transform.position = new Vector3 (x, y, 0);
		Click ("ButtonLevel2");
		AssertAt (panelX, panelY, "root_infoLevel");
	}

	[Fact]
	public void OneGoalOfTwoDoesNotCompleteTheLevel () {
		ToLevel ();
		// Only the last goal is reached, so a star remains and the timer runs.
		Find ("Ball").transform.position = UnityEngine.Object.FindObjectsOfType<Goal> ().Last ().transform.position;
		Wait (0.1f);
		Assert.True (Find ("etoile") != null);
		Assert.False (MainLevel.isLevelComplete);
		Assert.True (Timer.isStarted);
	}

	[Fact]
	public void PauseWaitsForGoAndForTheButtonsToShow () {
		ToMap ();
		Click ("ButtonLevel2");
		Click ("root_infoLevel");
		Wait (2);
		// Two seconds in, pause is ignored; 2.5 s later the second click pauses.
		Click ("pauseButton");
		Assert.False (MainLevel.isPaused);
		Wait (2.5f);
		Click ("pauseButton");
		Click ("pauseButton");
		Assert.True (MainLevel.isPaused);
	}

	[Fact]
	public void EveryThirdEndLevelAdShowsTheNextButton () {
		ToLevel ();
		Ads.ShowEndLevelAd ();
		Ads.ShowEndLevelAd ();
		Assert.Equal (2, Ads.nbPlayWithoutAds);
		// Below three plays the button stays at (-7, 0); the third resets the count.
		AssertAt (-7, 0, "Next_button");
		Ads.ShowEndLevelAd ();
		Assert.Equal (0, Ads.nbPlayWithoutAds);
		AssertAt (0, -1, "Next_button");
	}
}
