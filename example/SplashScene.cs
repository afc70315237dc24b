using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The first scene: the kept managers, then the logo, the second splash, the intro video and the
/// loading screen with the dancing player, which loads the main menu.
/// </summary>
public static class SplashScene
{
	public static void Build ()
	{
		Obj<DatabaseManager> ("DatabaseManager");
		Obj<MM.AdManager> ("MM_AdManager");
		MM.AnalyticsManager analytics = Obj<MM.AnalyticsManager> ("MM_AnalyticsManager");
		analytics.googleAnalyticsV4Prefab = Obj ("GAv4");
		Obj<MM.GreedyGameAd> ("GreedyGameAd");
		Obj<SocialManager> ("SocialManager");

		Transform canvas = Obj<Canvas> ("SplashCanvas").transform;
		MunnaMichael.SplashScreen splash = Obj<MunnaMichael.SplashScreen> ("SplashScreen", canvas);
		Image logo = Obj<Image> ("Logo", canvas);
		logo.gameObject.AddComponent<CanvasGroup> ();
		Label ("LogoText", logo.transform, "LOGO");
		Image splash2 = Obj<Image> ("Splash2Image", canvas);
		splash2.gameObject.AddComponent<CanvasGroup> ();
		Label ("Splash2Text", splash2.transform, "SPLASH");
		MediaPlayerCtrl video = Obj<MediaPlayerCtrl> ("VideoPlayer", canvas);
		video.m_strFileName = "Intro.mp4";
		Set (splash, "logo", logo);
		Set (splash, "splash2Image", splash2);
		Set (splash, "blackBackground", Obj<Image> ("BlackBackground", canvas));
		Set (splash, "easyMediaPlayer", video);
		Set (splash, "displayMedia", Obj<RawImage> ("DisplayMedia", canvas, false));

		// The loading screen: the player dances while the main menu loads.
		GameObject loading = Obj ("LoadingScreen", canvas, false);
		splash.loadingScreen = loading;
		LoadMainMenu loader = loading.AddComponent<LoadMainMenu> ();
		loading.AddComponent<Splashscreen> ();
		loader.loadingBar = Obj<Slider> ("LoadingBar", loading.transform);
		Label ("LoadingText", loading.transform, "LOADING...");
		PlayerIntroVideoRandom player = Obj<PlayerIntroVideoRandom> ("IntroPlayer", loading.transform);
		player.playerAnimator = player.gameObject.AddComponent<Animator> ();
		player.audioSource = player.gameObject.AddComponent<AudioSource> ();
		loader.playerIntroVideoRandom = player;
		EngineHost.AddClipEvent (player.playerAnimator, "idealDance", 4f, "DanceComplete");
	}
}
