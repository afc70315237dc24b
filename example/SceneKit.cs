using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helpers the scene builders share: create an object under a parent, with components.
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
}
