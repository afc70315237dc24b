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
}
