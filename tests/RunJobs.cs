using System.Collections;
using System.Linq;
using Xunit;
using UnityEngine;
using UnityEngine.UI;
using static Game;

/// <summary>
/// The jobs played in the run (DESIGN.md, "The jobs").
/// </summary>
public class RunJobs
{
	static Vector3 At (PlayerManager run) => run.currentPlayer.transform.position;

	static GameObject Find (string name) => EngineHost.AllObjects ().First (o => o.name == name);

	[Fact] // 6
	public void PlayStartsARunAfterTheIntro ()
	{
		PlayerManager run = Run ();
		Assert.Equal ("MunnaMichael_Game", Scene);
		float z = At (run).z;
		Do ("wait 1");
		Assert.InRange (At (run).z - z, 50, 100);
		Assert.True (int.Parse (Shown ("Score")) > 0);
	}

	[Fact] // 7
	public void KeysAndSwipesChangeLaneJumpAndSlide ()
	{
		PlayerManager run = Run (false);
		Do ("key LeftArrow", "wait 0.5");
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
		Until (() => run.isBikemode);
		Until (() => At (run).z > 420);
		Assert.Equal (35, run.coinCount);
		Assert.Equal ("35", Shown ("Coins"));
		Assert.Equal (run.after.ToString (), Shown ("Distance"));
		Do ("key RightArrow");  // out of the obstacles' lane: the ride ends as the bar runs out
		Until (() => !run.isBikemode);
	}

	[Fact] // 9
	public void MagnetPullsCoinsFromTheNextLaneForItsTime ()
	{
		PlayerManager run = Run (false);
		Do ("key LeftArrow", "key K", "wait 0.1");
		Assert.True (Active ("MagnetCollector"));
		Until (() => At (run).z > 420);
		Assert.True (run.coinCount >= 30);
		Assert.True (Active ("MagnetCollector"));
		Until (() => !Active ("MagnetCollector"), 10);
	}

	[Fact] // 10
	public void GemsArePickedUpAndAddedToTheSavedOnes ()
	{
		Menu ();
		Give ("TutorialStatus", "0");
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
		float[] placed = cars.Select (c => c.transform.position.z).ToArray ();
		Do ("key LeftArrow");
		Until (() => run.isDead, 60);
		Assert.False (run.isBikemode);
		int killer = System.Array.FindIndex (cars, c => Mathf.Abs (c.transform.position.z - At (run).z) < 10 && c.transform.position.x < 0);
		Assert.True (killer >= 0);
		Assert.True (cars[killer].transform.position.z > placed[killer] + 5);
	}

	[Fact] // 12
	public void ANewLifeByVideoRevivesThePlayer ()
	{
		PlayerManager run = Crash ();
		Until (() => Shown ("NewLifeText") == "You have won a New Life", 5);
		Until (() => !run.isDead, 5);
		float z = At (run).z;
		Do ("wait 5");
		Assert.True (At (run).z > z + 100);
	}

	[Fact] // 13
	public void GameOverBanksCoinsAndSavesTheHighScore ()
	{
		PlayerManager run = Crash (adFree: true);
		Until (() => Active ("ReviveScreen"), 5);
		run.coinCount = 12;
		Give ("Coins", "100");
		Do ("click PlayerLoseUIManager.ReviveAndPlayNo", "wait 1");
		int score = (int)System.Math.Ceiling (run.score);
		Assert.True (score > 500);
		Assert.Equal (score.ToString (), Saved["HighScore"]);
		Assert.Equal (score.ToString (), Shown ("Best"));
		Assert.Equal ("112", Saved["Coins"]);
		Do ("click PlayerLoseUIManager.MainMenuScreen", "wait 3");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact] // 14
	public void PauseStopsTheRunAndResumeCountsDown ()
	{
		PlayerManager run = Run (false);
		Do ("key Escape", "wait 0.1");
		Assert.Equal ("PAUSED", Shown ("PauseTitle"));
		float z = At (run).z;
		Do ("wait 2");
		Assert.Equal (z, At (run).z);
		Do ("click MM.UI.PauseUIManager.ResumeButtonClicked", "wait 0.1");
		Assert.Equal ("3", Shown ("Countdown"));
		Do ("wait 5");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (At (run).z > z + 50);
	}

	[Fact] // 15
	public void TutorialPromptsAndItsSavedEnd ()
	{
		PlayerManager run = Run ();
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
		Give ("OldDate", System.DateTime.Now.AddMinutes (-30).ToString ());
		((IDictionary)Singleton.Instance.playerDetailsDict["DailyAchievementCheck"])["DayCount"] = "4";
		((IDictionary)Singleton.Instance.playerDetailsDict["RateUsCheck"])["RateUsCount"] = "9";
		Do ("click MainMenuUIManager.PlayButtonClicked", "wait 2");
		Assert.Equal ("5", ((IDictionary)Saved["DailyAchievementCheck"])["DayCount"]);
		Assert.Equal ("1", ((IDictionary)Saved["Achievements"])["FiveDays"]);
		Assert.Equal ("Rate us?", Shown ("RateUsText"));
		Assert.Equal (0f, Time.timeScale);
		Do ("click GameplayUIManager.CloseRateUsPopUp", "wait 5");
		Assert.Equal ("1", Saved["RateUsStatus"]);
		Assert.Contains ("Played game for 5 days", Shown ("Achievement"));
	}

	[Fact] // 17
	public void CheckpointSavedInPauseIsLoadedFromTheMenu ()
	{
		PlayerManager run = Run (false);
		Do ("wait 1", "key Escape", "wait 0.1", "click SavePointUIManager.SaveCheckpointYesButtonClicked");
		float z = At (run).z;
		int coins = run.coinCount;
		Assert.True (PlayerPrefs.HasKey ("SavedGameDetails"));
		Do ("click GameplayUIManager.HomeButton", "wait 3");
		Assert.Equal ("MainMenu", Scene);
		Do ("click MainMenuUIManager.LoadCheckPointClicked", "wait 0.2");
		Assert.Equal ("MunnaMichael_Game", Scene);
		Assert.Equal (z, At (PlayerManager.Instance).z, 0);
		Assert.Equal (coins, PlayerManager.Instance.coinCount);
	}

	[Fact] // 18
	public void ResultsScreenShowsTheRunAndBanksItsCoins ()
	{
		PlayerManager run = Run ();
		Do ("wait 3");
		Give ("Coins", "100");
		Find ("ResultsScreen").SetActive (true);
		Assert.Equal (run.coinCount.ToString (), Shown ("ResultCoins"));
		Assert.Equal ("0%", Shown ("ResultAccuracy"));
		Assert.Equal ((100 + run.coinCount).ToString (), Saved["Coins"]);
	}

	[Fact] // 24
	public void VolumesSetInTheMenuPlayInTheRun ()
	{
		Menu ();
		Do ("click MainMenuUIManager.SettingsButtonClicked");
		Find ("MusicVolume").GetComponent<Slider> ().value = 0.25f;
		Find ("SoundVolume").GetComponent<Slider> ().value = 0.5f;
		Do ("click SettingsUIManager.OnMusicVolumeChanged", "click SettingsUIManager.OnSoundVolumeChanged", "click SettingsUIManager.BackButtonClicked");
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
	public void CameraFollowsThePlayer ()
	{
		PlayerManager run = Run ();
		Do ("wait 1");
		Assert.Equal (At (run).z - 12, Find ("MainCamera").transform.position.z, 1);
	}
}
