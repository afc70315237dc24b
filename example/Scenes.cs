using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes of the build, by the names the code loads (MMConstants.Scene).
/// </summary>
public static class Scenes
{
	public static void RegisterAll ()
	{
		EngineHost.RegisterScene (MMConstants.Scene.SplashScreen, SplashScene.Build);
		EngineHost.RegisterScene (MMConstants.Scene.MainMenu, MainMenuScene.Build);
		EngineHost.RegisterScene (MMConstants.Scene.GameplayScene, GameplayScene.Build);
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
}
