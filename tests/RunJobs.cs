/*
 * Plays each job of a run end to end through the shared Game helpers. Tests start a run or the
 * menu, press keys, swipe, click named handlers and wait. They then check the player's position,
 * HUD texts, saved values and manager fields. At reads the current player's world position: lanes
 * along x, height along y and distance along z, all in world units.
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using Xunit;
using UnityEngine;
using static Game;

/// <summary>
/// The jobs played in the run (DESIGN.md, "The jobs").
/// </summary>
public class RunJobs
{
	static Vector3 At (PlayerManager run) => run.currentPlayer.transform.position;

	/// <summary>
	/// First throws when no object has the name, so a renamed object fails the test at the lookup.
	/// </summary>
	static GameObject Find (string name) => EngineHost.AllObjects ().First (o => o.name == name);

	[Fact] // 6
	public void PlayStartsARunAfterTheIntro ()
	{
		PlayerManager run = Run ();
		Assert.Equal (MMConstants.Scene.GameplayScene, Scene);
		float z = At (run).z;
		Do ("wait 1");
		// One second of running moves the player between 50 and 100 units forward.
		Assert.InRange (At (run).z - z, 50, 100);
		Assert.True (int.Parse (Shown ("Score")) > 0);
	}

	[Fact] // 7
	public void KeysAndSwipesChangeLaneJumpAndSlide ()
	{
		PlayerManager run = Run (false);
		Do ("key LeftArrow", "wait 0.5");
		// Lanes sit 4.13 apart with the middle one at 0, compared to one decimal place.
		Assert.Equal (-4.13f, At (run).x, 1);
		Do ("swipe right", "wait 0.5");
		Assert.Equal (0f, At (run).x, 1);
		Do ("swipe up", "wait 0.2");
		Assert.True (At (run).y > 0.5f);
		Do ("wait 1.5", "key DownArrow", "wait 0.1");
		Assert.True (run.playerControllerObjRef.characterController.height < 2);
	}

	[Fact] // 8
	public void CoinsOnTheHudFillTheBarForSuperSkates ()
	{
		PlayerManager run = Run ();
		Assert.Equal (0f, GameplayUIManager.Instance.powerFill.fillAmount);
		// The tutorial run reaches the skates on its own, and the prompt then names them.
		Until (() => run.isBikemode);
		Assert.Equal ("(Super Shoes active)\\nEnjoy an awesome experience!", Shown ("TutorialText"));
		Until (() => At (run).z > 420);
		// By z 420 the run holds 35 coins, shown on the HUD, and the distance text matches the
		// after field.
		Assert.Equal (35, run.coinCount);
		Assert.Equal ("35", Shown ("Coins"));
		Assert.Equal (run.after.ToString (), Shown ("Distance"));
		Do ("swipe up", "wait 0.3");  // on the skates: the wheelie, in slow motion, not a jump
		Assert.True (run.isBikeWheeling);
		Assert.Equal (0.4f, Time.timeScale);
		Assert.True (At (run).y < 0.5f);
		Do ("key RightArrow");  // out of the obstacles' lane: the ride ends as the bar runs out
		Until (() => !run.isBikemode);
	}

	[Fact] // 8
	public void LeavingTheSkatesJustBeforeAnObstacleSparesThePlayer ()
	{
		PlayerManager run = Run (false);
		Until (() => At (run).z > 880);  // on the skates, the cone at 900 ahead
		Assert.True (run.isBikemode);
		Do ("key M", "wait 1");  // off them by the debug key: the moment after it is safe
		Assert.False (run.isDead);
		// Alive and past 920 means the cone at 900 was passed after the skates ended.
		Assert.True (At (run).z > 920);
	}

	[Fact] // 9
	public void APowerUpPlacedOnTheTrackIsPickedUp ()
	{
		PlayerManager run = Run (false);
		GameObject[] placed = PowerUpManager.Instance.powerUpHolder.Cast<Transform> ().Select (t => t.gameObject)
			.Where (o => o.activeSelf).OrderBy (o => o.transform.position.z).ToArray ();
		// Sorted by z, the active power-ups before 800 are the first piece's two. The nearer one
		// sits in the right lane at x 4.13, which the right arrow reaches.
		Assert.Equal (2, placed.Count (o => o.transform.position.z < 800));  // the first track piece's two, both shields
		GameObject power = placed[0];
		Assert.Equal ("Shield(Clone)", power.name);
		Assert.Equal (4.13f, power.transform.position.x, 2);  // moved onto a lane
		Do ("key RightArrow");
		Until (() => At (run).z > power.transform.position.z);
		// Passing the pickup's z deactivates it and starts the shield effect and the timer bar.
		Assert.False (power.activeSelf);
		Assert.True (Active ("ShieldEffectMale") && Active ("PowerUpBar"));
		Assert.False (Active ("GreedyFloatAd"));  // the timer bar takes its place
	}

	[Fact] // 10
	public void GemsArePickedUpAndAddedToTheSavedOnes ()
	{
		Menu ();
		Give ("TutorialStatus", "0");
		// 10 saved gems plus 3 picked up in the right lane before z 480 give 13.
		Give ("GemsCollected", "10");
		Do ("click MainMenuUIManager.PlayButtonClicked");
		Until (() => PlayerManager.Instance != null && PlayerManager.Instance.isPlaying);
		PlayerManager run = PlayerManager.Instance;
		Do ("key RightArrow");
		Until (() => At (run).z > 480);
		Assert.Equal ("13", Saved["GemsCollected"]);
	}

	[Fact] // 11
	public void AVehicleDrivesOffAsThePlayerNearsAndKillsOnCrash ()
	{
		PlayerManager run = Run (false);
		GameObject[] cars = EngineHost.AllObjects ().Where (o => o.GetComponent<VehicleMovement> () != null && o.activeInHierarchy).ToArray ();
		// Each active vehicle's starting z is kept so the killer's movement can be measured.
		float[] placed = cars.Select (c => c.transform.position.z).ToArray ();
		Do ("key LeftArrow");
		Until (() => run.isDead, 60);
		Assert.False (run.isBikemode);
		// The killer is the vehicle within 10 units of the player in z and on the left side (x <
		// 0). It must have moved more than 5 units past its starting z.
		int killer = System.Array.FindIndex (cars, c => Mathf.Abs (c.transform.position.z - At (run).z) < 10 && c.transform.position.x < 0);
		Assert.True (killer >= 0);
		Assert.True (cars[killer].transform.position.z > placed[killer] + 5);
	}

	[Fact] // 12
	public void ANewLifeByVideoRevivesThePlayer ()
	{
		PlayerManager run = Crash ();
		// Without adFree the crash leads to the new life: the text shows, the player is alive
		// within 5 s, then covers over 100 units in 5 s.
		Until (() => Shown ("NewLifeText") == "You have won a New Life", 5);
		Until (() => !run.isDead, 5);
		float z = At (run).z;
		Do ("wait 5");
		Assert.True (At (run).z > z + 100);
	}

	[Fact] // 12
	public void InTheTutorialACrashRevivesAtOnceAndACarStillKills ()
	{
		PlayerManager run = Run ();
		Find ("TutorialEnd").SetActive (false);  // the tutorial goes on past its prompts
		Until (() => run.isDead);  // the first obstacle after the skates
		Until (() => !run.isDead, 5);  // back before the last prompt, with no popup
		Do ("key LeftArrow");
		Until (() => run.isDead);  // the car parked in the left lane
		// The car's kill comes between z 1400 and 1600, after the tutorial's own revive.
		Assert.InRange (At (run).z, 1400, 1600);
	}

	[Fact] // 13
	public void GameOverBanksCoinsAndSavesTheHighScore ()
	{
		PlayerManager run = Crash (adFree: true);
		Until (() => Active ("ReviveScreen"), 5);
		run.coinCount = 12;
		Give ("Coins", "100");
		Do ("click PlayerLoseUIManager.ReviveAndPlayNo", "wait 1");
		// A second UpdateGemsInDict leaves the saved gems as they were, so gems are added only
		// once.
		object gems = Saved["GemsCollected"];
		Do ("click PlayerLoseUIManager.UpdateGemsInDict");
		Assert.Equal (gems, Saved["GemsCollected"]);
		// The saved best is the score rounded up, so a score of 600.2 would save 601.
		int score = (int)System.Math.Ceiling (run.score);
		Assert.True (score > 500);
		Assert.Equal (score.ToString (), Saved["HighScore"]);
		Assert.Equal (score.ToString (), Shown ("Best"));
		// 100 banked plus the 12 set on the run gives 112.
		Assert.Equal ("112", Saved["Coins"]);
		Do ("press SaveCheckpointButton");
		Assert.True (Active ("SaveCheckpointPopUp"));
		Do ("click PlayerLoseUIManager.MainMenuScreen", "wait 3");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact] // 14
	public void PauseStopsTheRunAndResumeCountsDown ()
	{
		PlayerManager run = Run (false);
		Do ("key Escape", "wait 0.1", "press SettingsButton");
		Assert.Equal ("SETTINGS", Shown ("PauseSettingsTitle"));
		Assert.Null (Shown ("PauseTitle"));
		Do ("press BackButton");
		Assert.Equal ("PAUSED", Shown ("PauseTitle"));
		float z = At (run).z;
		Do ("wait 2");
		// While paused the player stays at the same z for two seconds.
		Assert.Equal (z, At (run).z);
		Do ("press ResumeButton", "wait 0.1", "key D");  // a key in the countdown leaves its tween alone
		Assert.Equal ("3", Shown ("Countdown"));
		Assert.Null (Shown ("PauseTitle"));
		Do ("wait 5");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (At (run).z > z + 50);
		Give ("Coins", "700");
		// RestData from the paused settings resets the data. The 700 coins drop to 0, the main
		// menu title shows and the time scale is back to 1.
		Do ("key Escape", "wait 0.1", "press SettingsButton", "click SettingsUIControllerGamePlay.RestData", "wait 1.5");
		Assert.Equal ("MAIN MENU", Shown ("Title"));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("0", Singleton.Instance.playerDetailsDict["Coins"]);
	}

	[Fact] // 15
	public void TutorialPromptsAndItsSavedEnd ()
	{
		PlayerManager run = Run ();
		// A tutorial run saves status 1 at start, and 0 once past its last prompt by z 330.
		Assert.Equal ("1", Saved["TutorialStatus"]);
		Until (() => At (run).z > 45);
		Assert.Equal ("Swipe\\nLeft or Right\\nto change lane", Shown ("TutorialText"));
		Until (() => At (run).z > 330);
		Assert.Equal ("You are ready now,\\ngo Munna!", Shown ("TutorialText"));
		Assert.Equal ("0", Saved["TutorialStatus"]);
	}

	[Fact] // 16
	public void FifthDayOfTheStreakAndTheTenthSessionsRateUs ()
	{
		Menu ();
		Give ("OpenedAppForFirstTime", "2");
		// Yesterday's date is written in invariant format and is read back under another culture
		// while play starts.
		Give ("OldDate", System.DateTime.Now.AddDays (-1).ToString (CultureInfo.InvariantCulture));
		((IDictionary)Singleton.Instance.playerDetailsDict["DailyAchievementCheck"])["DayCount"] = "4";
		((IDictionary)Singleton.Instance.playerDetailsDict["RateUsCheck"])["RateUsCount"] = "9";
		// Day count 4 and rate-us count 9 are one short each, so this play makes the fifth day and
		// the tenth session. The multiplier goes from 3 to 4, and the rate prompt holds time at 0.
		Give ("MultiplierValue", "3");
		CultureInfo region = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo ("th-TH");  // the device's region changed since the date was kept
		Do ("click MainMenuUIManager.PlayButtonClicked", "wait 2");
		CultureInfo.CurrentCulture = region;
		Assert.Equal ("5", ((IDictionary)Saved["DailyAchievementCheck"])["DayCount"]);
		Assert.Equal ("1", ((IDictionary)Saved["Achievements"])["FiveDays"]);
		Assert.Equal ("4", Saved["MultiplierValue"]);
		Assert.Equal ("4X", Shown ("Multiplier"));
		Assert.Equal (4, PlayerManager.Instance.multiplier);
		Assert.Equal ("Rate us?", Shown ("RateUsText"));
		Assert.Equal (0f, Time.timeScale);
		Do ("click GameplayUIManager.CloseRateUsPopUp", "wait 5");
		Assert.Equal ("1", Saved["RateUsStatus"]);
		Assert.True (int.Parse (Shown ("Score")) > 0);  // closing the prompt lets the run go on
		Assert.Contains ("Played game for 5 days", Shown ("Achievement"));
		Do ("click GameplayUIManager.HomeButton", "wait 3", "click MainMenuUIManager.PlayButtonClicked", "wait 2");
		Assert.Equal ("5", ((IDictionary)Saved["DailyAchievementCheck"])["DayCount"]);  // the same day again: the streak holds
	}

	[Fact] // 17
	public void CheckpointSavedInPauseIsLoadedFromTheMenu ()
	{
		PlayerManager run = Run (false);
		// The checkpoint is saved from the pause menu a second into the run. Its z and coins are
		// read right away as the values the load must restore.
		Do ("wait 1", "key Escape", "wait 0.1", "click SavePointUIManager.SaveCheckpointYesButtonClicked");
		float z = At (run).z;
		int coins = run.coinCount;
		Assert.True (PlayerPrefs.HasKey ("SavedGameDetails"));
		Do ("click GameplayUIManager.HomeButton", "wait 3");
		Assert.Equal ("MainMenu", Scene);
		Do ("click MainMenuUIManager.LoadCheckPointClicked", "wait 0.2");
		Assert.Equal (MMConstants.Scene.GameplayScene, Scene);
		Assert.Equal (z, At (PlayerManager.Instance).z, 0);
		Assert.Equal (coins, PlayerManager.Instance.coinCount);
	}

	[Fact] // 18
	public void ResultsScreenShowsTheRunAndBanksItsCoins ()
	{
		PlayerManager run = Run ();
		Do ("wait 3");
		Give ("Coins", "100");
		// Activating the results screen banks 100 + coinCount; showing it again for the same run
		// leaves that total unchanged.
		Find ("ResultsScreen").SetActive (true);
		Assert.Equal (run.coinCount.ToString (), Shown ("ResultCoins"));
		Assert.Equal ("0%", Shown ("ResultAccuracy"));
		Assert.Equal ((100 + run.coinCount).ToString (), Saved["Coins"]);
		Find ("ResultsScreen").SetActive (false);
		Find ("ResultsScreen").SetActive (true);  // shown again for the same run
		Assert.Equal ((100 + run.coinCount).ToString (), Saved["Coins"]);
	}

	[Fact] // 24
	public void VolumesSetInTheMenuPlayInTheRun ()
	{
		Menu ();
		Do ("click ButtonSoundPlayer.PlaySound");
		Assert.True (Object.FindObjectOfType<ButtonSoundPlayer> ().mainMenuAudioSource.isPlaying);
		Do ("click MainMenuUIManager.SettingsButtonClicked");
		// The music volume of 0.25 lands on the sound manager's source and the sound volume of 0.5
		// on the Boy source.
		Do ("slide MusicVolume 0.25", "slide SoundVolume 0.5", "click SettingsUIManager.BackButtonClicked");
		Do ("click MainMenuUIManager.PlayButtonClicked");
		Until (() => PlayerManager.Instance != null && PlayerManager.Instance.isPlaying);
		AudioSource music = SoundManeger.Instance.GetComponent<AudioSource> ();
		Assert.Equal (0.25f, music.volume);
		Assert.True (music.isPlaying);
		Assert.Equal (0.5f, Find ("Boy").GetComponent<AudioSource> ().volume);
		Assert.Same (Find ("Boy").GetComponent<PlayerSoundManager> (), SoundManeger.Instance.playerSoundManager);
		Do ("swipe up", "wait 0.1");
		Assert.Equal ("jumpSoundBoy", Find ("Boy").GetComponent<AudioSource> ().lastPlayed.name);
	}

	[Fact] // 25
	public void CameraTakesASideViewOnASprintAndStandsBackOnTheSkates ()
	{
		PlayerManager run = Run (false);
		Animator side = CamController.Instance.sideViewAnim;
		Behaviour blur = Find ("SideViewCamera").GetComponent<BlurEffect> ();
		Do ("key LeftArrow", "key H", "wait 0.5");  // the sprint, out of the coins that would end it with the skates
		Assert.True (side.enabled && blur.enabled);
		Until (() => !side.enabled, 7);
		Assert.False (blur.enabled || run.isSprites);
		// After the sprint the main camera sits 12 units behind the player, and on the skates it
		// stands back to 16.
		Assert.Equal (At (run).z - 12, Find ("MainCamera").transform.position.z, 1);
		Do ("key F", "wait 0.1");  // the skates
		Assert.Equal (At (run).z - 16, Find ("MainCamera").transform.position.z, 1);
	}
}
