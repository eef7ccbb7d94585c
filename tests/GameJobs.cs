/*
 * Drives the game through the Play helpers, starting fresh in each test. A scene starts with
 * Engine.Start, and taps, the Escape key and timed waits move it on. The asserts read back texts,
 * positions, animator states, PlayerPrefs and the game's static fields. Calling Output () before
 * an action drops what was printed so far, so the next Output () holds only what that action
 * printed. Most tests reach their scene through ToMap or ToLevel, so they depend on the menu's
 * Play button and the map's button names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

// One test a job of the game, played from the menu as a player does.
public class GameJobs : Play {

	[Fact]
	public void MenuStartUnlocksLevelsAndEscapeQuits () {
		Engine.Start ("Menu");
		// The short wait lets the menu's start-up run; since the base constructor cleared
		// PlayerPrefs and static fields, these are first-launch values: three plays, world1,
		// levels 1 to 30 open and 31 locked.
		Wait (0.1f);
		Assert.Equal (3, Ads.maxPlays);
		Assert.Equal ("world1", PlayerPrefs.GetString ("currentWorld"));
		Assert.False (PlayersInfos.isLocked ("Level1"));
		Assert.False (PlayersInfos.isLocked ("Level30"));
		Assert.True (PlayersInfos.isLocked ("Level31"));
		Assert.True (Find ("root_Lifes") == null);
		Engine.Key (KeyCode.Escape);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void PlayLoadsTheMapAfterTheCurtain () {
		Engine.Start ("Menu");
		Click ("Play");
		// At 0.8 s the menu is still loaded and at 1.1 s the map is, so the load falls in between;
		// the map then shows the ten lives of a first start.
		Wait (0.8f);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Wait (0.3f);
		Assert.Equal ("ChooseLevel", Application.loadedLevelName);
		Assert.Equal ("10", Text ("Lifes"));
	}

	[Fact]
	public void MusicAndSoundSwitches () {
		Engine.Start ("Menu");
		// The source is fetched once, before the taps; each tap on music toggles both its playing
		// and the no_music child.
		AudioSource music = Get<AudioSource> ("Music");
		Click ("music");
		Assert.False (music.isPlaying);
		Assert.True (Find ("music/no_music") != null);
		Click ("music");
		Assert.True (music.isPlaying);
		Assert.True (Find ("music/no_music") == null);
		Click ("sound");
		Assert.False (MusicControl.isSoundEnabled);
		Assert.True (Find ("sound/sound_on") == null);
		// Clearing the output here lets the last assert show that, with sound off, the robot tap
		// prints nothing.
		Output ();
		Click ("robot");
		Assert.Equal ("", Output ());
	}

	[Fact]
	public void RobotIsAngryOnTheThirdTapAndHappyAgainLater () {
		Engine.Start ("Menu");
		Output ();
		Click ("robot");
		Click ("robot");
		Click ("robot");
		// Empty lines are dropped, so the three taps must print exactly these three sounds in this
		// order.
		Assert.Equal (new[] { "sound happy", "sound happy", "sound angry" }, Output ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
		Wait (3.1f);
		Assert.Equal ("happy", Get<AudioSource> ("robot").clip.name);
	}

	/// <summary>
	/// Colours of the info panel's three star sprites in order; a counted star is white, the others
	/// grey.
	/// </summary>
	static Color[] Stars () => new[] { "star", "star (1)", "star (2)" }.Select (s => Get<SpriteRenderer> (s).color).ToArray ();

	[Fact]
	public void LevelButtonShowsItsPanelAndALockedOneRefuses () {
		// PlayerPrefs were emptied by the base constructor, so Level2 has only these: best time
		// 75.5 s and two stars.
		PlayerPrefs.SetFloat ("Level2BestTime", 75.5f);
		PlayerPrefs.SetInt ("Level2Stars", 2);
		ToMap ();
		Click ("ButtonLevel2");
		AssertAt (-1, -0.83f, "root_infoLevel");
		// 75.5 s shows as 1:15:50: one minute, 15 seconds, 50 hundredths.
		Assert.Equal ("1:15:50", Text ("BestTime"));
		Assert.Equal (new[] { Color.white, Color.white, Color.grey }, Stars ());
		Wait (0.5f);
		AssertAt (1, 0, "Ball");
		Click ("ButtonLevel1");
		AssertAt (-0.5f, -2.17f, "root_infoLevel");
		Assert.Equal ("0:00:00", Text ("BestTime"));
		Assert.Equal (new[] { Color.grey, Color.grey, Color.grey }, Stars ());
		Output ();
		// Level31 is locked, so its tap only prints not_enabled and the panel stays where Level1's
		// tap placed it.
		Click ("ButtonLevel31");
		Assert.Equal ("sound not_enabled", Output ().Trim ());
		AssertAt (-0.5f, -2.17f, "root_infoLevel");
	}

	[Fact]
	public void ClickCatcherHidesThePanel () {
		ToMap ();
		Click ("ButtonLevel2");
		Wait (0.6f);
		Click ("ClickCatcher");
		// One tap on the catcher sets both animators to hide; 0.6 s later the panel reports hidden
		// and sits at (-7, 0).
		Assert.Equal ("hide", Get<Animator> ("infoLevel").state);
		Assert.Equal ("hide", Get<Animator> ("root_info").state);
		Wait (0.6f);
		Assert.True (Get<infoLevel> ("infoLevel").isHidden);
		AssertAt (-7, 0, "root_infoLevel");
	}

	[Fact]
	public void WorldArrowsMoveBetweenWorlds () {
		ToMap ();
		// Arrows are found by "root/child" path, since each world's child has the same name
		// arrowWorld.
		Click ("root_arrowWorld1To2/arrowWorld");
		// After 1.1 s the move is done: world2's two arrows are active and world1's arrow is not.
		Wait (1.1f);
		Assert.Equal ("world2", PlayerPrefs.GetString ("currentWorld"));
		Assert.True (Find ("root_arrowWorld2To1/arrowWorld") != null);
		Assert.True (Find ("root_arrowWorld2To3/arrowWorld") != null);
		Assert.True (Find ("root_arrowWorld1To2/arrowWorld") == null);
		Click ("root_arrowWorld2To1/arrowWorld");
		Wait (1.1f);
		Assert.Equal ("world1", MainCamera.currentWorld);
		Assert.True (Find ("root_arrowWorld1To2/arrowWorld") != null);
	}

	[Fact]
	public void EscapeOnTheMapGoesBackToTheMenu () {
		ToMap ();
		Engine.Key (KeyCode.Escape);
		Wait (1.1f);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.False (Engine.quit);
	}

	[Fact]
	public void LevelStartsWithTheCountdownThenTheTimer () {
		ToMap ();
		Click ("ButtonLevel2");
		Click ("root_infoLevel");
		Wait (1.1f);
		Assert.Equal ("Level2", Application.loadedLevelName);
		var shown = new List<string> ();
		// Records the countdown text whenever it changes, skipping steps where it is absent or
		// empty, so each shown value appears once.
		for (int i = 0; i < 240; i++) {
			Engine.Step ();
			string count = Find ("CountDown") == null ? "" : Text ("CountDown");
			if (count != "" && shown.LastOrDefault () != count)
				shown.Add (count);
		}
		Assert.Equal (new[] { "3", "2", "1", "Go!" }, shown);
		Assert.True (Timer.isStarted);
		Assert.NotEqual ("", Text ("Timer"));
	}

	[Fact]
	public void MagnetPullsTheBallThroughEveryGoalAndHomeKeepsTheLife () {
		ToLevel ();
		// Level3 is locked first, so its unlock below can only come from finishing Level2.
		PlayersInfos.setLocked ("Level3", true);
		Output ();
		Click ("Magnet");
		Assert.Equal (Color.white, Get<SpriteRenderer> ("Magnet").color);
		Assert.Equal ("magnet", Get<Animator> ("Magnet").state);
		Assert.Contains ("sound on", Output ());
		Wait (8);
		Assert.True (Find ("root_laserParticle(Clone)") != null);
		Assert.Equal (2, UnityEngine.Object.FindObjectsOfType<etoile> ().Length);
		Assert.True (MainLevel.isLevelComplete);
		Assert.False (PlayersInfos.isLocked ("Level3"));
		Assert.Equal (3, PlayersInfos.getNumberOfStars ("Level2"));
		Assert.NotEqual ("No time!", PlayersInfos.getBestTime ("Level2"));
		Assert.Equal ("Stop", Get<Animator> ("Timer").state);
		Assert.True (Find ("BestScoreText") != null && Find ("starEndLevel (2)") != null);
		AssertAt (0, -1, "Next_button");
		AssertAt (0, -3.91f, "Home_button");
		// Winning spends no life: the map still shows 10.
		HomeLeaves ("10");
	}

	// Home goes back to the map, leaving this many lives.
	static void HomeLeaves (string lifes) {
		Click ("Home_button");
		Wait (1.1f);
		Assert.Equal ("ChooseLevel", Application.loadedLevelName);
		Assert.Equal (lifes, Text ("Lifes"));
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void LosingShowsTryAgainAndHomeSpendsALife (bool onBlock) {
		ToLevel ();
		// Either the ball is put on the block or the second magnet is switched on; both must end
		// in a loss within 3 s.
		if (onBlock)
			Find ("Ball").transform.position = Find ("Block").transform.position;
		else
			Click ("Magnet (1)");
		Output ();
		Wait (3);
		Assert.Equal ("Try again", Text ("YouLooseText"));
		Assert.False (Timer.isStarted);
		Assert.All (UnityEngine.Object.FindObjectsOfType<Goal> (), g => Assert.False (g.GetComponent<Animator> ().enabled));
		Assert.Contains ("sound awww", Output ());
		AssertAt (0, -1, "Restart_button");
		// A loss costs a life, so Home shows 09.
		HomeLeaves ("09");
	}

	[Fact]
	public void PauseKeepsTheMotionAndRestartSpendsALife () {
		ToLevel ();
		Click ("Magnet");
		Wait (0.5f);
		Rigidbody2D body = Get<Rigidbody2D> ("Ball");
		Click ("pauseButton");
		Assert.Equal ("Paused", Text ("YouLooseText"));
		Assert.False (Timer.isStarted);
		// Pausing zeroes the body's velocity but keeps it in the Ball component with an upward y;
		// Escape after 0.6 s puts back the same value.
		Assert.Equal (Vector2.zero, body.velocity);
		Vector2 stored = Get<Ball> ("Ball").velocity;
		Assert.True (stored.y > 0);
		Assert.True (Get<Magnet> ("Magnet").paused);
		Wait (0.6f);
		Engine.Key (KeyCode.Escape);
		Assert.Equal (stored, body.velocity);
		Assert.False (Get<Magnet> ("Magnet").paused);
		Assert.True (Timer.isStarted);
		Wait (0.6f);
		Click ("pauseButton");
		Wait (0.6f);
		Output ();
		// Restart spends a life at once (10 to 09) and prints a 500 s notification; 0.3 s later
		// one play without ads is counted, and a second later a new countdown shows with the ball
		// still.
		Click ("Restart_button");
		Assert.Equal ("09", Text ("Lifes"));
		Assert.Contains ("notification 1 in 500 s", Output ());
		Wait (0.3f);
		Assert.Equal (1, Ads.nbPlayWithoutAds);
		Wait (1);
		Assert.True (Find ("root_CountDown/CountDown") != null);
		Assert.Equal (Vector2.zero, Get<Rigidbody2D> ("Ball").velocity);
	}

	[Fact]
	public void ElapsedPeriodsAreCreditedAtStart () {
		PlayerPrefs.SetInt ("lifes", 5);
		// The next-life time is a UTC time 1200 s in the past, in DateTime's default string form.
		PlayerPrefs.SetString ("nextTimeLife", DateTime.Now.ToUniversalTime ().AddSeconds (-1200).ToString ());
		ToMap ();
		// Two whole periods at start; the saved time, moved on by them, is still past, so one more.
		Assert.Equal ("08", Text ("Lifes"));
	}

	/// <summary>
	/// Zero lives, with the next one 400 s away, so a level opens on the no-lives page and not the
	/// countdown.
	/// </summary>
	static void NoLives () {
		PlayerPrefs.SetInt ("lifes", 0);
		PlayerPrefs.SetString ("nextTimeLife", DateTime.Now.ToUniversalTime ().AddSeconds (400).ToString ());
	}

	[Fact]
	public void NoLivesOffersThePageWhichGivesFiveLives () {
		NoLives ();
		ToLevel ();
		Assert.Equal ("No more life !", Text ("YouLooseText"));
		AssertAt (0, -1, "Video_button");
		AssertAt (0, 1.93f, "FB_button");
		AssertAt (0, -3.91f, "Home_button");
		Assert.True (Find ("root_CountDown/CountDown") == null);
		Output ();
		Click ("FB_button");
		Wait (0.6f);
		// The FB tap opens an https link and marks the like; after the next wait there are five
		// lives and a countdown.
		Assert.Contains ("open URL https://", Output ());
		Assert.True (PlayersInfos.hasLikedFB ());
		Wait (1.1f);
		Assert.Equal ("05", Text ("Lifes"));
		Assert.True (Find ("root_CountDown/CountDown") != null);
	}

	[Fact]
	public void WatchingTheVideoGivesFiveLives () {
		NoLives ();
		// With the like already saved, the FB button stays at (-7, 0) and is not offered.
		PlayersInfos.setLikedFB (true);
		ToLevel ();
		AssertAt (-7, 0, "FB_button");
		Output ();
		Click ("Video_button");
		Wait (1);
		Assert.Contains ("ad shown in zone rewardedVideoZone", Output ());
		Assert.Equal ("05", Text ("Lifes"));
		Assert.True (Find ("root_CountDown/CountDown") != null);
	}

	[Fact]
	public void TutorialThenLevel1AndTheNextLevel () {
		ToLevel ("ButtonLevel1");
		Assert.Equal ("Level1", Application.loadedLevelName);
		Assert.True (Find ("root_CountDown") == null);
		Click ("Tutorial1Label");
		Wait (0.6f);
		Assert.StartsWith ("Activate BLACKHOLES", Text ("TutoText"));
		Assert.True (Find ("root_arrow (1)/arrow") == null && Find ("root_arrow (2)/arrow") != null);
		// A label tap at the BLACKHOLES step leaves the text there; the magnet tap moves it on.
		Click ("Tutorial1Label");
		Wait (0.6f);
		Assert.StartsWith ("Activate BLACKHOLES", Text ("TutoText"));
		Click ("Magnet");
		Wait (0.6f);
		Assert.StartsWith ("When Bob", Text ("TutoText"));
		foreach (string text in new[] { "Be careful!", "the progress bar", "You know the basics" }) {
			Click ("Tutorial1Label");
			Wait (0.6f);
			Assert.StartsWith (text, Text ("TutoText"));
			// Each step comes with a label tap, and arrow (3) shows on the Be careful! step alone.
			Assert.Equal (text == "Be careful!", Find ("root_arrow (3)/arrow") != null);
		}
		Click ("Tutorial1Label");
		Wait (1.6f);
		Assert.False (Tutorial1.isActive);
		Wait (3.2f);
		Click ("Magnet");
		Wait (9);
		Assert.True (MainLevel.isLevelComplete);
		// Next counts one play without ads, then Level2 is loaded about a second later.
		Click ("Next_button");
		Wait (0.6f);
		Assert.Equal (1, Ads.nbPlayWithoutAds);
		Wait (1);
		Assert.Equal ("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void GoToLevelLoadsLevel1AtOnce () {
		ToMap ();
		// No wait follows the tap, so Level1 is loaded by the tap itself.
		Click ("GoToLevel");
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void UfoGunAndLaserParticles () {
		ToLevel ();
		Transform ball = Find ("Ball").transform, ufo = Find ("ufo").transform, gun = Find ("gun").transform;
		float distance = (ufo.position - ball.position).magnitude;
		Wait (2);
		// The ufo must be over one unit closer to the ball after 2 s, and the gun must aim within
		// 1 degree of it.
		Assert.True ((ufo.position - ball.position).magnitude < distance - 1);
		Assert.True (Vector3.Angle (gun.forward, ball.position - gun.position) < 1);
		Assert.True (Find ("root_bullet(Clone)") != null);
		Click ("Magnet (1)");
		Output ();
		Wait (3);
		Assert.Contains ("Destroyyyyyyyyyyyyyyyyyy!!", Output ());
	}

	[Fact]
	public void MapGunFacesTheBallAndHideClosesThePanel () {
		ToMap ();
		Transform gun = Find ("gun").transform, ball = Find ("Ball").transform;
		Assert.True (Vector3.Angle (gun.forward, ball.position - gun.position) < 1);
		Click ("Hide");
		// Hide clears the panel animator's selectLevel flag.
		Assert.False (Get<Animator> ("root_panel").GetBool ("selectLevel"));
	}
}
