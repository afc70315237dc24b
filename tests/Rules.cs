/*
 * Checks single game rules one branch at a time through the shared Game helpers. Each test opens
 * the menu or crashes a run, sets values with Give or on manager fields, and clicks named
 * handlers. It then asserts on saved values, shown texts, active objects and manager fields.
 * Theories put their rows on either side of a rule, so a shifted threshold or a missing branch
 * fails one row.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using UnityEngine;
using static Game;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class Rules
{
	[Fact]
	public void RevivePriceRisesWithTheReviveCount ()
	{
		// adFree: true is what brings up the revive screen these tests read; the plain Crash () in
		// RunJobs reaches the video new life instead.
		Crash (adFree: true);
		Until (() => Active ("ReviveScreen"), 5);
		Assert.Equal ("500", Shown ("ReviveCost"));
		// Keys are revive counts and values coin costs: the price doubles from 500 up to 4000, and
		// a count of 0 is priced like a count of 4.
		var prices = new Dictionary<int, int> { { 1, 500 }, { 2, 1000 }, { 3, 2000 }, { 4, 4000 }, { 0, 4000 } };
		foreach (var price in prices)
		{
			// Setting the field directly lets CoinCost be read for each count without buying a
			// revive.
			PlayerControllerMove.Instance.reviveNPlayCount = price.Key;
			Assert.Equal (price.Value, GameplayUIManager.Instance.CoinCost ());
		}
	}

	[Theory]
	[InlineData ("500", true, "0")]
	[InlineData ("499", false, "499")]
	public void PayingCoinsToReviveNeedsThePrice (string coins, bool revived, string left)
	{
		PlayerManager run = Crash (adFree: true);
		Until (() => Active ("ReviveScreen"), 5);
		// The rows sit on either side of the 500 price. With 500 coins the player is revived and
		// the coins drop to 0. With 499 the player stays dead, keeps 499 and sees the low-coin
		// text.
		Give ("Coins", coins);
		Do ("click PlayerLoseUIManager.ReviveAndPlayYes", "wait 5");
		Assert.Equal (left, Saved["Coins"]);
		Assert.Equal (!revived, run.isDead);
		Assert.Equal (!revived, Active ("LowCoinText"));
		Assert.Equal (revived ? 1 : 0, PlayerPrefs.GetInt ("PlayerReviveCount"));
		// The in-run count starts at 1 and the saved count at 0, so one paid revive reads 2 and 1.
		Assert.Equal (revived ? 2 : 1, PlayerControllerMove.Instance.reviveNPlayCount);
	}

	[Theory]
	[InlineData ("10", "600")]          // a higher score (the run to the first obstacle) is saved
	[InlineData ("100000", "100000")]   // a lower one keeps the saved best
	public void GameOverSavesOnlyAHigherScore (string best, string expected)
	{
		Crash (adFree: true);
		Until (() => Active ("ReviveScreen"), 5);
		// Given after the crash and before the game over, so this is the best the run's score is
		// compared against.
		Give ("HighScore", best);
		Do ("click PlayerLoseUIManager.ReviveAndPlayNo");
		Assert.Equal (expected, Saved["HighScore"]);
		Assert.Equal (expected, Shown ("Best"));
	}

	[Fact]
	public void ACheckpointLoadedAfterAGameOverBanksItsCoinsOnce ()
	{
		PlayerManager run = Crash (adFree: true);
		Until (() => Active ("ReviveScreen"), 5);
		Give ("Coins", "200");
		run.coinCount = 35;
		// The order is end the run, save its checkpoint, then load it; ending the run banks 200 +
		// 35 = 235.
		Do ("click PlayerLoseUIManager.ReviveAndPlayNo", "click PlayerLoseUIManager.SaveCheckpointYesButtonClicked", "click PlayerLoseUIManager.LoadCheckpoint", "wait 0.2");
		Assert.Equal ("235", Saved["Coins"]);
		PlayerManager loaded = PlayerManager.Instance;
		Assert.Equal (35, loaded.coinCount);
		Until (() => loaded.isDead);
		Until (() => Active ("ReviveScreen"), 5);
		Do ("click PlayerLoseUIManager.ReviveAndPlayNo");
		// The loaded run starts with the 35 already banked, so its game over adds only its own
		// coinCount to 200 and does not count the 35 twice.
		Assert.Equal ((200 + loaded.coinCount).ToString (), Saved["Coins"]);
	}

	[Fact]
	public void InterstitialShowsOnceInThreeUnlessAlwaysOrAdFree ()
	{
		Menu ();
		MM.AdManager ads = MM.AdManager.Instance;
		var num = new List<int> ();
		var shown = new List<bool> ();
		// Counts the ad networks holding a loaded interstitial; a show uses one up, so a drop in
		// this count marks a shown ad.
		System.Func<int> ready = () => new[] { ads.FacebookAd, ads.GoogleAd, ads.PokktAd, ads.ZaprAd }.Count (a => a.IsInterstitialReady);
		for (int i = 0; i < 7; i++)
		{
			ads.LoadInterstitialAd ();
			Do ("wait 0.1");  // the networks report their loads on the next frame
			int before = ready ();
			Assert.Equal (4, before);
			// Only the seventh call passes true as the second argument.
			ads.ShowInterstitialAd (r => { }, i == 6);
			num.Add (PlayerPrefs.GetInt ("num"));
			shown.Add (ready () < before);
			Do ("wait 0.1");
		}
		// The counter cycles 2, 3, 0 and an ad shows on each call that sets it to 2, once in
		// three. The seventh call shows while the counter stays 0.
		Assert.Equal (new[] { 2, 3, 0, 2, 3, 0, 0 }, num);
		Assert.Equal (new[] { true, false, false, true, false, false, true }, shown);
		bool? result = null;
		// With ads removed the callback gets false and the counter stays 0.
		BuyRemoveAds ();
		ads.ShowInterstitialAd (r => result = r);
		Assert.Equal (false, result);
		Assert.Equal (0, PlayerPrefs.GetInt ("num"));
	}

	[Theory]
	[InlineData (new double[] { 0 }, false)]
	[InlineData (new double[] { 0, 0 }, false)]
	[InlineData (new double[] { -1 }, true)]
	[InlineData (new double[] { -1, 0 }, false)]
	[InlineData (new double[] { -40 }, true)]   // another month
	[InlineData (new double[] { -366 }, true)]  // another year
	public void DailyBonusIsDueUnlessTakenToday (double[] claims, bool due)
	{
		Menu ();
		Testing testing = EngineHost.AllObjects ().Select (o => o.GetComponent<Testing> ()).First (t => t != null);
		foreach (double day in claims)
		{
			testing.addDays = day;
			Do ("click Testing.OnClickAddDailyBonus");
		}
		// Any row with a claim today (day 0) is not due; rows with only earlier claims are due.
		Assert.Contains ("OnClickCheckDailyBonus " + due, Do ("click Testing.OnClickCheckDailyBonus"));
		// The saved bonus deserializes as a map of maps of lists, and the list lengths summed
		// count the stored claim days. These must equal the distinct days given, so {0, 0} stores
		// 1 and {-1, 0} stores 2.
		int days = ((IDictionary)MiniJSON.Json.Deserialize (PlayerPrefs.GetString ("MMDailyBonus"))).Values.Cast<IDictionary> ()
			.SelectMany (m => m.Values.Cast<IList> ()).Sum (d => d.Count);
		Assert.Equal (claims.Distinct ().Count (), days);
	}

	[Theory]
	[InlineData (3, "1999", "0", false, "YOU DON'T HAVE ENOUGH \\n CAPS TO UNLOCK !!")]
	[InlineData (4, "9999", "5", true, null)]
	[InlineData (9, "0", "29", false, "YOU DON'T HAVE ENOUGH \\n GEMS TO UNLOCK !!")]
	public void AchievementsCostCoinsOrGems (int button, string coins, string gems, bool unlocked, string message)
	{
		Menu ();
		Give ("Coins", coins);
		Give ("GemsCollected", gems);
		// Buttons up to 3 cost coins and later ones cost gems. 1999 coins fall short for button 3
		// and 29 gems for button 9. Button 4 spends all 5 gems, keeps the 9999 coins and raises
		// the multiplier from 1 to 2.
		Do ("click MainMenuUIManager.LeaderboardButtonClicked", "click LeaderBoardUIManager.UnlockAchievementBuy " + button);
		IDictionary details = Singleton.Instance.playerDetailsDict;
		Assert.Equal (message, Shown ("LowMessage"));
		Assert.Equal (!unlocked, Active ("Mission" + button + "Unlock"));
		Assert.Equal (unlocked ? "2" : "1", details["MultiplierValue"]);
		Assert.Equal (unlocked ? "0" : button <= 3 ? coins : gems, button <= 3 ? details["Coins"] : details["GemsCollected"]);
		Assert.Equal (button <= 3 ? "0" : coins, button <= 3 ? details["GemsCollected"] : details["Coins"]);
		if (unlocked)
			Assert.Equal (MiniJSON.Json.Serialize (details), PlayerPrefs.GetString ("PlayerGameDetails"));
	}

	[Theory]
	[InlineData ("6", 20)]
	[InlineData ("7", 0)]  // past the highest level
	public void MagnetDurationByUpgradeLevel (string level, int seconds)
	{
		Menu ();
		((IDictionary)Singleton.Instance.playerDetailsDict["Upgrades"])["Magnet"] = level;
		Do ("click MainMenuUIManager.PlayButtonClicked");
		Until (() => PlayerManager.Instance != null && PlayerManager.Instance.isPlaying);
		Do ("key K", "wait 0.1");
		Assert.Equal (seconds, Singleton.Instance.magnetDurationValue);
		Do ("wait 4");  // the timer bar shows the part of that duration still left
		// After about 4.1 s a 20 s magnet leaves 1 - 4.1 / 20 = 0.795, which is 0.8 to one
		// decimal. A 0 s magnet gives minus infinity, clamped to 0.
		Assert.Equal (System.Math.Max (0, 1 - 4.1f / seconds), GameplayUIManager.Instance.powerUpFillImage.fillAmount, 1);
	}

	[Theory]
	[InlineData (null, null, null, 5f)]
	[InlineData ("true", "true", "true", 5f)]
	[InlineData ("false", "true", "true", 2.5f)]
	[InlineData ("false", "false", "true", 1.66f)]
	[InlineData ("false", "false", "false", 1.25f)]
	public void BikeBarIncrementFollowsTheLastRide (string init, string quit, string restart, float increment)
	{
		Menu ();
		// A null row leaves the three prefs unset, which gives the same 5 as three true flags.
		if (init != null)
		{
			PlayerPrefs.SetString ("BikeRideInit", init);
			PlayerPrefs.SetString ("BikeRideQuit", quit);
			PlayerPrefs.SetString ("BikeRideRestart", restart);
		}
		Do ("click MainMenuUIManager.PlayButtonClicked");
		Until (() => PlayerManager.Instance != null);
		// Each false flag, starting from the init one, lowers the increment: 2.5, then 1.66, then
		// 1.25.
		Assert.Equal (increment, PlayerManager.Instance.bikeBarIncrementValue);
	}

	[Fact]
	public void APaidPurchaseAddsItsCoinsAndAPaidRemoveAdsIsRestored ()
	{
		Menu ();
		// Both products are marked purchased before the store opens, so the consumable buy
		// succeeds and the restore finds the remove-ads one.
		OnePF.OpenIAB.SetPurchased ("com.lorrevio.munnamichael.coins");
		OnePF.OpenIAB.SetPurchased ("com.lorrevio.munnamichael.removeads");
		Do ("click MainMenuUIManager.StoreButtonClicked", "wait 0.5", "click OpenIABTest.PurchaseConsum com.lorrevio.munnamichael.coins", "wait 0.2");
		Assert.Equal ("AWESOME! PURCHASE SUCCESSFUL!", Shown ("StoreMessage"));
		Assert.Equal ("5000", Saved["Coins"]);
		Assert.Equal ("5000", Shown ("StoreCoins"));
		Do ("wait 3", "click OpenIABTest.OnRestoreButtonClicked", "wait 0.2");
		Assert.Equal (1, PlayerPrefs.GetInt ("RemoveAds"));
	}

	[Theory]
	[InlineData ("erosnow://", "10000", "true")]
	[InlineData ("", "0", "false")]
	public void PartnerCoinsWhenThePartnerAppIsInstalled (string apps, string coins, string installed)
	{
		Install ();
		// Set between Install and Launch: one listed app grants 10000 coins and stores IsInstalled
		// as true, and an empty list grants none.
		System.Environment.SetEnvironmentVariable ("RUNNER_INSTALLED_APPS", apps);
		Launch ();
		Do ("wait 20", "click MainMenuUIManager.PlayButtonClicked", "wait 1");
		Assert.Equal (coins, Singleton.Instance.playerDetailsDict["Coins"]);
		Assert.Equal (installed, PlayerPrefs.GetString ("IsInstalled"));
	}

	[Fact]
	public void OfflineNoFloatAdShowsAndAShareFails ()
	{
		Menu ("none");
		Assert.False (Active ("FloatAdButton"));
		// 0 is the status the tutorial saves at its end (see TutorialPromptsAndItsSavedEnd).
		Give ("TutorialStatus", "0");
		Do ("click MainMenuUIManager.PlayButtonClicked");
		Until (() => PlayerManager.Instance != null && PlayerManager.Instance.isPlaying);
		Assert.Contains ("SHARE WAS UNSUCCESSFUL", Do ("click PlayerLoseUIManager.fbShareButton"));
		Assert.False (PlayerPrefs.HasKey ("FacebookShareDone"));
	}

	[Fact]
	public void ASprintAfterACutShortTequilaLastsItsTime ()
	{
		PlayerManager run = Run (false);
		// The skates cut the tequila's side view short: its pending end event must not end the next sprint.
		Do ("key J", "wait 5", "key F", "wait 1", "key H", "wait 3.5");
		// After the 3.5 s wait the sprint and its side view are both still on, so the tequila's
		// earlier end event did not stop them.
		Assert.True (run.isSprites && CamController.Instance.sideViewAnim.enabled);
		Do ("wait 3");  // the 4 s or 6 s sprint ends by its own event
		Assert.False (run.isSprites);
	}
}
