/*
 * Plays the jobs a player does from the splash and the main menu, one xUnit fact each, through the
 * Game helpers. Every fact begins with Install or Menu, so each one starts from a fresh
 * PlayerPrefs file. They share the engine's static state, so they run one at a time. Do types the
 * example's commands and returns what they printed. Shown, Active, Scene and Saved then read the
 * screen text, the live objects and the saved details back for the asserts.
 */
using Xunit;
using UnityEngine;
using static Game;

/// <summary>
/// The jobs played from the splash and the main menu (DESIGN.md, "The jobs").
/// </summary>
public class MenuJobs
{
	[Fact] // 1
	public void SplashLeadsToTheMainMenu ()
	{
		Install ();
		Launch ();
		// Three seconds in, the splash is still active. After 17 more (20 in all, the same wait
		// Game.Menu uses) the main menu is up.
		Do ("wait 3");
		Assert.Equal ("SplashScreen", Scene);
		Do ("wait 17");
		Assert.Equal ("MainMenu", Scene);
		Assert.Equal ("MAIN MENU", Shown ("Title"));
	}

	[Fact] // 2
	public void CharacterChoiceIsKeptForTheNextStart ()
	{
		Menu ();
		Assert.Equal ("BOY", Shown ("Boy"));
		// After two presses and half a second to move, the Boy object is back at x 0, to two
		// decimals. The third press leaves the female choice, which the relaunch must bring back.
		Do ("click RonnieController.NextNPreviousButtonPressed", "click RonnieController.NextNPreviousButtonPressed", "wait 0.5");
		Assert.Equal (0f, Object ("Boy").transform.position.x, 2);
		Do ("click RonnieController.NextNPreviousButtonPressed");
		// Launch restarts on the same PlayerPrefs file because Install is not called again, so
		// only what the game saved survives the restart.
		Launch ();
		Do ("wait 20");
		Assert.Equal ("FEMALE", Shown ("Female"));
		Assert.Null (Shown ("Boy"));
		Do ("click MainMenuUIManager.PlayButtonClicked", "wait 2");
		// playerNumber 1 and the active Lady object are how the run shows that the female choice
		// was kept.
		Assert.Equal (1, PlayerManager.Instance.playerNumber);
		Assert.True (Active ("Lady"));
	}

	[Fact] // 3
	public void SettingsMuteAndResetData ()
	{
		Menu ();
		Do ("click MainMenuUIManager.SettingsButtonClicked", "click SettingsUIManager.VolumeButtonClicked", "click SettingsUIManager.MusicButtonClicked");
		Assert.Equal ("SOUND OFF", Shown ("SoundOff"));
		Assert.Equal ("MUSIC OFF", Shown ("MusicOff"));
		// Sound off is checked in three places: the music source is muted, the listener volume is
		// 0, and IsSoundEnabled is saved as the string false.
		Assert.True (SoundManeger.Instance.GetComponent<AudioSource> ().mute);
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal ("false", PlayerPrefs.GetString ("IsSoundEnabled"));
		Do ("click SettingsUIManager.ChangeMusicType 2");
		// Choosing music 2 changes the green of its own label and leaves Music1 at full green.
		// Both compares are exact on the float.
		Assert.Equal (0.77254903f, Object ("Music2").GetComponent<UnityEngine.UI.Text> ().color.g);
		Assert.Equal (1f, Object ("Music1").GetComponent<UnityEngine.UI.Text> ().color.g);
		Do ("click SettingsUIManager.TutorialButtonClicked", "click SettingsUIManager.CloseButtonClicked", "click MainMenuUIManager.SettingsButtonClicked");
		Assert.Equal ("0", Saved["TutorialStatus"]);  // the toggle is kept when leaving by Close
		Assert.Equal (0, Singleton.Instance.tutorialStatusValue);
		// The coins are given in memory only. If the reset just saved the in-memory details, the
		// saved Coins would read 700 rather than 0.
		Give ("Coins", "700");
		Do ("click SettingsUIManager.RestData", "wait 1.5");
		// The reset deletes the sound key rather than rewriting it, and its 1.5 s wait ends back
		// at the main menu.
		Assert.False (PlayerPrefs.HasKey ("IsSoundEnabled"));
		Assert.Equal ("0", Saved["Coins"]);
		Assert.Equal ("MAIN MENU", Shown ("Title"));
	}

	[Fact] // 4
	public void LeaderboardUnlocksAnAchievementForCoins ()
	{
		Menu ();
		Give ("Coins", "500");  // the price
		Do ("click MainMenuUIManager.LeaderboardButtonClicked");
		Assert.Equal ("UNLOCK", Shown ("Mission1Unlock"));
		// Argument 1 picks the first achievement. Buying it spends exactly the 500 coins given,
		// shows 2X and hides its unlock label.
		Do ("click LeaderBoardUIManager.UnlockAchievementBuy 1");
		Assert.Equal ("0", Shown ("Coins"));
		Assert.Equal ("2X", Shown ("Multiplier"));
		Assert.Null (Shown ("Mission1Unlock"));
		// Saved details keep achievements as a nested dictionary keyed by name, and their values
		// are strings.
		Assert.Equal ("1", ((System.Collections.IDictionary)Saved["Achievements"])["Runner"]);
		Assert.Equal ("0", Saved["Coins"]);
		// The multiplier is read again inside the run, so the unlock must carry over the scene
		// change.
		Do ("click MainMenuUIManager.PlayButtonClicked", "wait 2");
		Assert.Equal ("2X", Shown ("Multiplier"));
	}

	[Fact] // 5
	public void StoreSaysUnpaidWhenBuyingCoins ()
	{
		Menu ();
		// Install cleared every purchase and none was marked paid, so the coins purchase fails.
		Do ("click MainMenuUIManager.StoreButtonClicked", "wait 0.5", "click OpenIABTest.PurchaseConsum com.lorrevio.munnamichael.coins", "wait 0.2");
		Assert.Equal ("OOPS! PURCHASE UNSUCCESSFUL!", Shown ("StoreMessage"));
		// Calling the purchase-done handler directly with 5000 is refused, and the saved coins
		// stay 0.
		Assert.Contains ("refused", Do ("click OpenIABTest.InPurchaseDone 5000"));
		Assert.Equal ("0", Saved["Coins"]);
		Do ("wait 3", "click OpenIABTest.OnRestoreButtonClicked", "wait 0.2");
		// The message is compared with a literal backslash and n, as the screen command prints it,
		// not with a line break.
		Assert.Equal ("YOU HAVE N'T PURCHASED \\n REMOVE ADS!!", Shown ("StoreMessage"));
		Assert.False (PlayerPrefs.HasKey ("RemoveAds"));
	}

	[Fact] // 19
	public void LevelCarouselBringsTheNextLevel ()
	{
		Menu ();
		// Next slides Level2 to x 0 and Level1 to -10 within a second and sets fromGCLevel to 2.
		// Previous brings Level1 back and sets fromLALevel to 1.
		Do ("click LevelSelectionImageController.NextButtonClicked", "wait 1");
		Assert.Equal (0f, Object ("Level2").transform.position.x, 2);
		Assert.Equal (-10f, Object ("Level1").transform.position.x, 2);
		Assert.Equal (2, MainMenuUIManager.Instance.fromGCLevel);
		Do ("click LevelSelectionImageController.PreviousLevel", "wait 1");
		Assert.Equal (0f, Object ("Level1").transform.position.x, 2);
		Assert.Equal (1, MainMenuUIManager.Instance.fromLALevel);
	}

	[Fact] // 20
	public void DailyBonusOncePerDay ()
	{
		Menu ();
		// The check flips to False once the bonus is added and back to True once it is deleted.
		// The result is read from the printed line.
		Assert.Contains ("OnClickCheckDailyBonus True", Do ("click Testing.OnClickCheckDailyBonus"));
		Do ("click Testing.OnClickAddDailyBonus");
		Assert.Contains ("OnClickCheckDailyBonus False", Do ("click Testing.OnClickCheckDailyBonus"));
		Do ("click Testing.OnClickDeleteDailyBonus");
		Assert.Contains ("OnClickCheckDailyBonus True", Do ("click Testing.OnClickCheckDailyBonus"));
	}

	[Fact] // 21
	public void AdsShowAVideoAndAnInterstitial ()
	{
		Menu ();
		// With no argument, the load and show complete within 0.1 s. Arguments 0 and 1 pick other
		// ads in the Testing commands.
		Assert.Contains ("HandleAction Complete", Do ("click Testing.LoadAd", "click Testing.ShowAd", "wait 0.1"));
		// A video watched to the end is rewarded, not cancelled by its close.
		string google = Do ("click Testing.LoadAd 0", "wait 0.1", "click Testing.ShowAd 0", "wait 0.1");
		Assert.Contains ("HandleAction Complete", google);
		Assert.DoesNotContain ("HandleAction Cancelled", google);
		Assert.Contains ("HandleAction True", Do ("click Testing.LoadIntAd 0", "wait 0.1", "click Testing.ShowIntAd 0", "wait 0.1"));
		// A shown ad reports to its caller once, as shown, not again when the next one loads.
		string facebook = Do ("click Testing.LoadIntAd 1", "wait 0.1", "click Testing.ShowIntAd 1", "wait 0.1", "click Testing.LoadIntAd 1", "wait 0.1");
		// Matches counts every HandleAction line, so a single match shows that the reload did not
		// report again.
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (facebook, "HandleAction"));
		Assert.Contains ("HandleAction True", facebook);
		// Shown with nothing loaded: one report that none was shown, none when the load it starts completes.
		string unloaded = Do ("click Testing.ShowIntAd 1", "wait 0.1", "click Testing.ShowIntAd 1", "wait 0.1");
		// The first show uses the ad loaded at the end of the block above and reports True. The
		// second finds nothing loaded and reports False. That gives two reports, the last one
		// False.
		Assert.Equal (2, System.Text.RegularExpressions.Regex.Matches (unloaded, "HandleAction").Count);
		Assert.EndsWith ("HandleAction False", unloaded.Trim ());
		// Offline, with no ad ready: one report that none was shown, none when the load it starts fails.
		Menu ("none");
		string offline = Do ("click Testing.ShowIntAd 0", "wait 0.1");
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (offline, "HandleAction"));
		Assert.Contains ("HandleAction False", offline);
	}

	[Fact] // 22
	public void AnalyticsAndRemindersWhileAway ()
	{
		Menu ();
		Assert.Contains ("TestTopic", Firebase.Messaging.FirebaseMessaging.Topics);
		string away = Do ("background");
		// The 20 seconds match the 20 s that Menu waits before the app goes to the background.
		Assert.Contains ("Flurry event: Play {MaxGameSession=20 Seconds}", away);
		Assert.Contains ("LocalNotification: scheduled 30 in 00:30:00", away);
		// Backgrounding schedules three reminders, and foregrounding clears every one of them.
		Assert.Equal (3, LocalNotification.Scheduled.Count);
		Do ("foreground");
		Assert.Empty (LocalNotification.Scheduled);
	}

	[Fact] // 23
	public void FacebookLoginAndLogoutFromSettings ()
	{
		Menu ();
		// Message shows the action just done. After the login it reads LOG IN and the logout
		// button is shown. Three seconds later a second tap logs out and swaps the buttons back.
		Do ("click MainMenuUIManager.SettingsButtonClicked", "click SettingsUIManager.LoginNLogout", "wait 0.1");
		Assert.Equal ("LOG IN", Shown ("Message"));
		Assert.True (Active ("LogoutButton"));
		Do ("wait 3", "click SettingsUIManager.LoginNLogout", "wait 0.1");
		Assert.Equal ("LOG OUT", Shown ("Message"));
		Assert.False (Facebook.Unity.FB.IsLoggedIn);
		Assert.True (Active ("LoginButton"));
		Assert.False (Active ("LogoutButton"));
	}

	[Fact] // 26
	public void ScreenTitlesTabsAndTheAchievementsSubMenuToggle ()
	{
		Menu ();
		// The sub-menu and the FullMask behind it open together and close together.
		Do ("click AchivementSubMenuSelecter.OnAchieveBtnClick");
		Assert.True (Active ("AchieveSubMenu") && Active ("FullMask"));
		Do ("click AchivementSubMenuSelecter.OtherButtonClick");
		Assert.False (Active ("AchieveSubMenu") || Active ("FullMask"));
		// press raises the named button's onClick listeners, while click calls the named handler
		// directly.
		Do ("click MainMenuUIManager.StoreButtonClicked", "press UpgradesTab");
		Assert.Equal ("STORE", Shown ("StoreTitle"));
		// The store replaces the menu title, so Title is absent until Back restores it.
		Assert.Null (Shown ("Title"));
		Assert.True (Active ("UpgradeContent") && !Active ("CoinsContent"));
		Assert.Equal (73 / 255f, Object ("UpgradesTab").GetComponent<UnityEngine.UI.Image> ().color.r, 3);  // the pressed tab's purple
		Do ("click StoreUIManager.BackButtonClicked");
		Assert.Equal ("MAIN MENU", Shown ("Title"));
		Assert.Null (Shown ("StoreTitle"));
	}

	[Fact] // 27
	public void GreedyFloatUnitShowsItsButtonAndTheAgentStaysForTheMenu ()
	{
		Menu ();
		Assert.True (Active ("GreedyGameAd"));  // started at the splash, kept across scenes
		Assert.True (Active ("FloatAdButton"));  // shown once the unit's texture came
		Assert.Contains ("engagement window for float-1", Do ("press FloatAdButton"));
	}

	[Fact] // 28
	public void OfflineStoreDoesNotCallTheBilling ()
	{
		Install ("none");
		Launch ();
		Assert.Contains ("check inter net connection.....False", Do ("wait 20"));
		// There is no wait after opening the store here. The tap must not reach the billing, so
		// its purchase log line must be absent.
		string tap = Do ("click MainMenuUIManager.StoreButtonClicked", "click OpenIABTest.PurchaseConsum com.lorrevio.munnamichael.coins", "wait 0.2");
		Assert.DoesNotContain ("OpenIAB: purchase", tap);
		Assert.Contains ("check inter net connection.....False", tap);
		Assert.Equal ("NO INTERNET\\nCONNECTION!!", Shown ("StoreMessage"));
		// After 2 s both the waiting overlay and the store message are gone.
		Do ("wait 2");
		Assert.False (Active ("Waiting"));
		Assert.Null (Shown ("StoreMessage"));
	}

	/// <summary>
	/// Returns the first object with that name, active or not. Enumerable.First throws if there is
	/// none, which fails the fact.
	/// </summary>
	static GameObject Object (string name) => System.Linq.Enumerable.First (EngineHost.AllObjects (), o => o.name == name);
}
