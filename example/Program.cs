/*
 * Starts the game in the splash scene, then feeds lines from standard input to Commands.Execute
 * one at a time until input ends or a quit command arrives. Execute strips comments, splits each
 * line into words and dispatches on the first word. It can advance time, press keys, raise swipes,
 * press buttons, move sliders, pause or resume, or print the active Text components. Click
 * resolves Type.Method by reflection in the assembly that defines MMConstants and calls the method
 * on a live component of that type.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads the first one and runs the commands typed on stdin.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.RegisterAll ();
		SceneManager.LoadScene (MMConstants.Scene.SplashScreen);
		EngineHost.Step ();
		string line;
		// A null line means input has closed; that leaves the loop and reaches the Quit below. A
		// quit command returns here instead, because Execute has already called Quit.
		while ((line = Console.ReadLine ()) != null)
		{
			if (!Commands.Execute (line))
				return;
		}
		EngineHost.Quit ();
	}
}

/// <summary>
/// The host's commands, one a line, as DESIGN.md lists them. Execute returns false on quit.
/// </summary>
public static class Commands
{
	static readonly Assembly game = typeof (MMConstants).Assembly;

	/// <summary>What only the billing SDK calls, never a button: `click` refuses them.</summary>
	static readonly string[] billingCallbacks = { "OpenIABTest.RemoveAdSuccessCallback", "OpenIABTest.InPurchaseDone",
		"OpenIABTest.ConsumeSuccessCallback", "OpenIABTest.RestoreDone", "OpenIABTest.WynkAfterRestore",
		"OpenIABTest.InAppProductReceiveiOS", "StoreUIManager.AfterPurchaseSuccessed" };

	public static bool Execute (string line)
	{
		// Everything from the first '#' is dropped, so "wait 1 # pause" runs "wait 1", and a line
		// that is only a comment gives no words.
		int hash = line.IndexOf ('#');
		if (hash >= 0)
			line = line.Substring (0, hash);
		// A null separator array splits on any whitespace, and runs of spaces leave no empty
		// words.
		string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		// The rest of the line is rejoined with single spaces, so "press Play   Now" looks for an
		// object named "Play Now".
		string arg = words.Length > 1 ? string.Join (" ", words.Skip (1)) : null;
		switch (words[0])
		{
			case "wait":
				float seconds;
				// The invariant culture makes "0.5" parse the same on every locale; a negative
				// time is rejected.
				if (arg == null || !float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
					Console.WriteLine ("bad number: " + arg);
				else
					EngineHost.Run (seconds);
				break;
			case "key":
				KeyCode key;
				if (arg == null || !Enum.TryParse (arg, true, out key))
					Console.WriteLine ("unknown key: " + arg);
				else
					EngineHost.PressKey (key);
				break;
			case "swipe":
				EasyTouch.SwipeType swipe;
				// Enum.TryParse also accepts numbers and any other member name, so the word must
				// also be one of these four directions, compared case-insensitively.
				if (arg == null || !Enum.TryParse (arg, true, out swipe) || !new[] { "left", "right", "up", "down" }.Contains (arg.ToLowerInvariant ()))
					Console.WriteLine ("unknown swipe: " + arg);
				else
					EasyTouch.RaiseSwipe (swipe);
				break;
			case "click":
				// The second word is the target and the rest is its argument; "click" alone passes
				// "", which fails the dot check.
				Click (words.Length > 1 ? words[1] : "", words.Length > 2 ? string.Join (" ", words.Skip (2)) : null);
				break;
			case "press":
				Button button = Active<Button> (arg);
				if (button == null || !button.interactable)
					Console.WriteLine ("no active button: " + arg);
				else
					button.onClick.Invoke ();
				break;
			case "slide":
				// With any count other than three words, slider is null and the || short-circuits,
				// so words[2] is never read.
				Slider slider = words.Length == 3 ? Active<Slider> (words[1]) : null;
				float value;
				if (slider == null || !float.TryParse (words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
					Console.WriteLine ("usage: slide NAME VALUE (an active slider)");
				else
					slider.value = value;
				break;
			case "background":
				EngineHost.SetPaused (true);
				break;
			case "foreground":
				EngineHost.SetPaused (false);
				break;
			case "screen":
				foreach (GameObject go in EngineHost.AllObjects ().ToList ())
					if (go.activeInHierarchy)
						foreach (Text text in go.GetComponents<Text> ())
							Console.WriteLine (go.name + ": " + (text.text ?? "").Replace ("\n", "\\n"));
				break;
			case "quit":
				EngineHost.Quit ();
				return false;
			default:
				Console.WriteLine ("unknown command: " + words[0]);
				break;
		}
		return true;
	}

	/// <summary>The component on the active object of that name, if any.</summary>
	static T Active<T> (string name) where T : Component
	{
		return EngineHost.AllObjects ().Where (go => go.name == name && go.activeInHierarchy).Select (go => go.GetComponent<T> ()).FirstOrDefault (c => c != null);
	}

	/// <summary>
	/// What a button wired to Type.Method does: calls that public method of the game's script on its
	/// active, enabled instance. The billing SDK's callbacks are refused.
	/// </summary>
	static void Click (string target, string arg)
	{
		int dot = target.LastIndexOf ('.');
		// The last dot splits the target, so "MM.AdManager.Show" gives type "MM.AdManager"; no
		// dot, a leading dot or a trailing dot is rejected.
		if (dot <= 0 || dot == target.Length - 1)
		{
			Console.WriteLine ("usage: click Type.Method [arg]");
			return;
		}
		string typeName = target.Substring (0, dot), methodName = target.Substring (dot + 1);
		// A full-name match wins; otherwise the first type with that short name is taken.
		Type type = game.GetTypes ().FirstOrDefault (t => t.FullName == typeName)
			?? game.GetTypes ().FirstOrDefault (t => t.Name == typeName);
		if (type == null || !typeof (MonoBehaviour).IsAssignableFrom (type))
		{
			Console.WriteLine ("unknown type: " + typeName);
			return;
		}
		int count = arg == null ? 0 : 1;
		MethodInfo method = null;
		// The walk stops at the first base type outside the game's assembly, so MonoBehaviour's
		// own methods are never found. DeclaredOnly makes the nearest declaring type win.
		for (Type t = type; t != null && t.Assembly == game && method == null; t = t.BaseType)
			method = t.GetMethods (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
				.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length == count);
		if (method == null)
		{
			Console.WriteLine ("unknown method: " + typeName + "." + methodName + (count == 0 ? "()" : "(arg)"));
			return;
		}
		if (billingCallbacks.Contains (method.DeclaringType.Name + "." + method.Name))
		{
			Console.WriteLine ("refused: " + method.DeclaringType.Name + "." + method.Name + " is the billing SDK's callback, no button's");
			return;
		}
		object[] args = new object[count];
		if (count == 1)
		{
			Type p = method.GetParameters ()[0].ParameterType;
			try
			{
				// Enums parse by name, ignoring case; other types use Convert, e.g. "2.5" becomes
				// 2.5f for a float parameter.
				args[0] = p.IsEnum ? Enum.Parse (p, arg, true) : Convert.ChangeType (arg, p, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				Console.WriteLine ("bad argument for " + p.Name + ": " + arg);
				return;
			}
		}
		// The enabled instance on an active object; else, as a button's listener would, any instance.
		Component[] all = EngineHost.AllObjects ().SelectMany (go => go.GetComponents<Component> ()).Where (type.IsInstanceOfType).ToArray ();
		Component instance = all.FirstOrDefault (c => c.gameObject.activeInHierarchy && ((Behaviour)c).enabled) ?? all.FirstOrDefault ();
		// A static method runs even when no instance exists.
		if (instance == null && !method.IsStatic)
		{
			Console.WriteLine ("no " + type.Name + " in the scene");
			return;
		}
		try
		{
			method.Invoke (method.IsStatic ? null : instance, args);
		}
		catch (TargetInvocationException e)
		{
			// The method's own exception is printed instead of ending the command loop.
			Console.WriteLine ("Exception: " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
		}
	}
}
