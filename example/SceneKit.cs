using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helpers the scene builders share: create an object under a parent, with components, and set a
/// serialized field by name.
/// </summary>
public static class SceneKit
{
	public static GameObject Obj (string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent, false);
		if (!active)
			go.SetActive (false);
		return go;
	}

	public static T Obj<T> (string name, Transform parent = null, bool active = true) where T : Component
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	public static Text Label (string name, Transform parent, string text = "")
	{
		Text label = Obj<Text> (name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Sets a serialized field by name, private ones included, as the editor's inspector does.
	/// </summary>
	public static void Set (object target, string field, object value)
	{
		for (System.Type t = target.GetType (); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField (field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (f != null)
			{
				f.SetValue (target, value);
				return;
			}
		}
		throw new System.MissingFieldException (target.GetType ().Name, field);
	}

	/// <summary>Missing art (a sprite, clip, texture): a blank one with its name.</summary>
	public static T Art<T> (string name) where T : Object, new()
	{
		T art = new T ();
		art.name = name;
		return art;
	}

	/// <summary>
	/// A GreedyGame float unit, as both scenes hold one: its image on the object, its button (shown
	/// when the unit's art arrives) a child.
	/// </summary>
	public static GameObject FloatAd (string name, Transform parent)
	{
		MM.GreedyFloatUnitLoader floatAd = Obj<MM.GreedyFloatUnitLoader> (name, parent);
		Set (floatAd, "floatUnit", "float-1");
		Set (floatAd, "floatImage", floatAd.gameObject.AddComponent<Image> ());
		Set (floatAd, "floatButton", Obj<Button> ("FloatAdButton", floatAd.transform, false));
		return floatAd.gameObject;
	}

	/// <summary>
	/// The store screen both scenes hold: the coins and upgrades tabs (each showing its content), billing through OpenIABTest
	/// (its messages in StoreMessage), Back showing `back` again.
	/// </summary>
	public static StoreUIManager Store (Transform canvas, GameObject back, MainMenuUIManager menu)
	{
		StoreUIManager store = Obj<StoreUIManager> ("Store", canvas, false);
		Transform t = store.transform;
		store.mainMenu = back;
		store.coinsText = Label ("StoreCoins", t);

		// The two tabs: each button carries an Image and has its tab image as a child.
		Transform tabs = Obj ("Tabs", t).transform;
		Image coinsTab = Tab ("CoinsTab", tabs), upgradesTab = Tab ("UpgradesTab", tabs);
		store.buttonToggler = coinsTab.transform.parent.gameObject;
		store.coinsContent = Obj ("CoinsContent", t);
		store.upgradeContent = Obj ("UpgradeContent", t, false);
		Toggler (coinsTab, upgradesTab, store.coinsContent, store.upgradeContent);
		Toggler (upgradesTab, coinsTab, store.upgradeContent, store.coinsContent);

		OpenIABTest iab = store.gameObject.AddComponent<OpenIABTest> ();
		// The menu's manager is kept across scenes; a blank one in the gameplay store would take its place.
		iab.checknet = menu;
		iab.waiting_BG = Obj ("Waiting", t, false);
		iab.popUp = Obj ("PopUp", t, false);
		iab.errorText = Label ("StoreMessage", iab.popUp.transform);
		iab.restoreButton = Label ("RestoreButton", t, "RESTORE").gameObject;
		iab.removeAdButton = Label ("RemoveAdsButton", t, "REMOVE ADS").gameObject;
		return store;
	}

	static Image Tab (string name, Transform parent)
	{
		Button button = Obj<Button> (name, parent);
		button.gameObject.AddComponent<Image> ();
		return Obj<Image> (name + "Image", button.transform);
	}

	/// <summary>A tab's toggler; the tab's button recolours both tabs, shows its content and hides the other.</summary>
	static void Toggler (Image mine, Image other, GameObject content, GameObject otherContent)
	{
		BtnBGToggler toggler = mine.transform.parent.gameObject.AddComponent<BtnBGToggler> ();
		toggler.thisBtnImage = mine;
		toggler.otherBtnImage = other;
		mine.transform.parent.GetComponent<Button> ().onClick.AddListener (() => { toggler.OnClickOnthis (); content.SetActive (true); otherContent.SetActive (false); });
	}
}
