using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine is one static global state: the tests run one at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Shared setup: a fresh install with its own PlayerPrefs file, the program's start with the
/// example's scene builders, and the example's own commands to play.
/// </summary>
public static class Game
{
	static StringWriter output = new StringWriter ();

	/// <summary>A new device: its own PlayerPrefs file, online, no purchase, no partner app.</summary>
	public static void Install (string internet = "wifi")
	{
		Environment.SetEnvironmentVariable ("RUNNER_INSTALLED_APPS", null);
		Environment.SetEnvironmentVariable ("RUNNER_PLAYERPREFS", Path.Combine (Path.GetTempPath (), "runner-tests-" + Guid.NewGuid () + ".json"));
		Environment.SetEnvironmentVariable ("RUNNER_INTERNET", internet);
		Environment.SetEnvironmentVariable ("RUNNER_SEED", "1");
		OnePF.OpenIAB.ClearPurchases ();
	}

	/// <summary>The program starts (again) on the device's PlayerPrefs, at the given scene.</summary>
	public static void Launch (string scene = MMConstants.Scene.SplashScreen)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		EngineHost.Reset ();
		// Plain statics the game keeps across scenes start empty with a new process.
		Singleton.Instance = null;
		typeof (MainMenuUIManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Scenes.RegisterAll ();
		SceneManager.LoadScene (scene);
		EngineHost.Step ();
	}

	/// <summary>Runs command lines as typed on stdin; returns what they printed.</summary>
	public static string Do (params string[] lines)
	{
		int start = output.GetStringBuilder ().Length;
		foreach (string line in lines)
			Commands.Execute (line);
		return output.ToString ().Substring (start);
	}

	/// <summary>The text of the active Text object with that name, as the `screen` command shows it; null if none.</summary>
	public static string Shown (string name)
	{
		string line = Do ("screen").Split ('\n').Select (l => l.TrimEnd ('\r')).FirstOrDefault (l => l.StartsWith (name + ": "));
		return line == null ? null : line.Substring (name.Length + 2);
	}

	public static bool Active (string name) => EngineHost.AllObjects ().Any (o => o.name == name && o.activeInHierarchy);

	public static string Scene => SceneManager.GetActiveScene ().name;

	/// <summary>The saved player details (PlayerPrefs "PlayerGameDetails").</summary>
	public static IDictionary Saved => (IDictionary)MiniJSON.Json.Deserialize (PlayerPrefs.GetString ("PlayerGameDetails"));

	/// <summary>Sets player details in memory as a device holding them would have them loaded.</summary>
	public static void Give (string key, string value) => Singleton.Instance.playerDetailsDict[key] = value;

	/// <summary>A fresh install started and left to reach the main menu.</summary>
	public static void Menu (string internet = "wifi")
	{
		Install (internet);
		Launch ();
		Do ("wait 20");
	}

	/// <summary>From the menu (ad-free: remove-ads bought first in the store), Play (the tutorial on or, as after a first game, off): runs until the intro hands over.</summary>
	public static PlayerManager Run (bool tutorial = true, bool adFree = false)
	{
		Menu ();
		if (adFree)
			BuyRemoveAds ();
		if (!tutorial)
			Give ("TutorialStatus", "0");
		Do ("click MainMenuUIManager.PlayButtonClicked");
		Until (() => PlayerManager.Instance != null && PlayerManager.Instance.isPlaying);
		return PlayerManager.Instance;
	}

	/// <summary>Plays frames until the condition holds (at most the given seconds).</summary>
	public static void Until (Func<bool> done, float seconds = 30)
	{
		for (int i = 0; i < seconds * 30 && !done (); i++)
			EngineHost.Step ();
		Xunit.Assert.True (done (), "waited " + seconds + " s");
	}

	/// <summary>The user has paid for remove-ads (the billing stand-in's only way to a purchase) and buys it in the menu's store.</summary>
	public static void BuyRemoveAds ()
	{
		OnePF.OpenIAB.SetPurchased ("com.lorrevio.munnamichael.removeads");
		Do ("click MainMenuUIManager.StoreButtonClicked", "wait 0.5", "click OpenIABTest.PurchaseConsum com.lorrevio.munnamichael.removeads", "wait 0.2", "click StoreUIManager.BackButtonClicked");
	}

	/// <summary>A run without the tutorial: keeps out of the coins in the left lane, then steps back in front of the first obstacle.</summary>
	public static PlayerManager Crash (bool adFree = false)
	{
		PlayerManager run = Run (false, adFree);
		Do ("key LeftArrow");
		Until (() => run.currentPlayer.transform.position.z > 520);
		Do ("key RightArrow");
		Until (() => run.isDead);
		return run;
	}
}
