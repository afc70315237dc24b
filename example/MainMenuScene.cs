/*
 * Builds the main menu scene from code. Build makes the database and sound objects, then a canvas
 * carrying MainMenuUIManager and the menu panel with its character and level selectors. It hands
 * the manager to BuildSettings, BuildLeaderboard and Store; each makes one screen and stores it
 * back on the manager. Each of these screens starts inactive, and Title gives each one its own
 * label to swap with the menu title. The loading screen comes last, with a blocker that lists the
 * menu canvas.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The main menu: the menu panel with character and level choice, and the screens its buttons open
/// (settings, leaderboard, store) and the loading screen that starts a run.
/// </summary>
public static class MainMenuScene
{
	/// <summary>
	/// Thirteen mission names, one for each leaderboard row and in row order: Mission1 gets the
	/// first.
	/// </summary>
	static readonly string[] missions = { "Runner", "Jogger", "StarGuru", "Hurdler", "Marathoner", "Collector", "Grabber",
		"Nab", "GemsCollector", "Bauble", "FiveDays", "TenDays", "FifteenDays" };

	public static void Build ()
	{
		Obj<DatabaseManager> ("DatabaseManager");

		// Sounds: the music is on the SoundManeger's own object; button taps share one source.
		SoundManeger sound = Obj<SoundManeger> ("SoundManager");
		// The music source sits on SoundManeger's own object and is later handed to the settings
		// screen as bgMusic.
		AudioSource music = sound.gameObject.AddComponent<AudioSource> ();
		sound.selectMusicAudioSource = Obj<AudioSource> ("SelectMusic", sound.transform);
		sound.buttonTapAudio = Obj<AudioSource> ("ButtonTap", sound.transform);
		sound.playButtonAudioSource = Obj<AudioSource> ("PlayButtonSound", sound.transform);
		// The button-sound player shares the tap source made just above.
		Obj<ButtonSoundPlayer> ("ButtonSoundPlayer").mainMenuAudioSource = sound.buttonTapAudio;
		Obj<Testing> ("Testing");

		Transform canvas = Obj<Canvas> ("MenuCanvas").transform;
		// The raycaster lets the menu canvas take clicks; the loading screen later lists this same
		// Canvas.
		canvas.gameObject.AddComponent<GraphicRaycaster> ();
		MainMenuUIManager ui = canvas.gameObject.AddComponent<MainMenuUIManager> ();
		canvas.gameObject.AddComponent<Resolution> ().iPad = Obj ("iPadLayout", canvas, false);
		GameObject title = Label ("Title", canvas, "MAIN MENU").gameObject;
		GameObject menu = ui.mainMenu = Obj ("MainMenu", canvas);

		BGMainMenuUIManager bg = menu.AddComponent<BGMainMenuUIManager> ();
		bg.boyCharacterButton = Obj ("BoyCharacterButton", menu.transform);
		bg.ladyCharacterButton = Obj ("LadyCharacterButton", menu.transform);

		AchivementSubMenuSelecter achieve = Obj<AchivementSubMenuSelecter> ("AchievementMenu", menu.transform);
		achieve.achieveButton = Label ("AchieveSubMenu", achieve.transform, "ACHIEVEMENTS").gameObject;
		// The achievements label starts hidden, and the full mask is created inactive.
		achieve.achieveButton.SetActive (false);
		achieve.fullMaskButton = Obj ("FullMask", achieve.transform, false);

		// Character choice: the chosen character's label shows.
		RonnieController ronnie = Obj<RonnieController> ("CharacterSelection", menu.transform);
		ronnie.maleCharacter = Label ("Boy", ronnie.transform, "BOY").gameObject;
		ronnie.femaleCharacter = Label ("Female", ronnie.transform, "FEMALE").gameObject;
		ronnie.nextBtn = Obj ("NextButton", ronnie.transform);
		ronnie.previousBtn = Obj ("PreviousButton", ronnie.transform);
		ronnie.playerSelectionArrowAnimator = Obj<Animator> ("SelectionArrow", ronnie.transform);
		// Three spawn points at world x -10, 0 and 10. Point sets the world position, not the
		// local one.
		ronnie.spawnPointLeft = Point ("SpawnLeft", ronnie.transform, -10);
		ronnie.spawnPointCenter = Point ("SpawnCenter", ronnie.transform, 0);
		ronnie.spawnPointRight = Point ("SpawnRight", ronnie.transform, 10);

		// Level carousel: four slides, the first at the center.
		LevelSelectionImageController levels = Obj<LevelSelectionImageController> ("LevelSelection", menu.transform);
		levels.gameObject.AddComponent<LevelSelectionUIManager> ();
		levels.spawnPointLeft = Point ("SpawnLeft", levels.transform, -10);
		levels.spawnPointCenter = Point ("SpawnCenter", levels.transform, 0);
		levels.spawnPointRight = Point ("SpawnRight", levels.transform, 10);
		levels.levelList = new List<GameObject> ();
		for (int i = 1; i <= 4; i++)
			levels.levelList.Add (Point ("Level" + i, levels.transform, i == 1 ? 0 : 10).gameObject);

		// The level popup (continue from the checkpoint, restart, close); nothing in the code opens it.
		Obj<LevelPopUpUIManager> ("LevelPopUp", levels.transform, false);

		FloatAd ("GreedyFloatUnit", menu.transform);

		// The menu title and music source are passed so the settings screen can toggle the title
		// and hold the music.
		BuildSettings (ui, canvas, menu, title, sound, music);
		BuildLeaderboard (ui, canvas, menu, title);
		ui.store = Store (canvas, menu, ui).gameObject;
		Title (ui.store, canvas, title, "STORE");

		ui.loadingScreen = Obj ("LoadingScreen", canvas, false);
		LoadMainMenu loader = ui.loadingScreen.AddComponent<LoadMainMenu> ();
		// While loading, the menu takes no clicks.
		ui.loadingScreen.AddComponent<UIRayCastBlocker> ().blockCanvases = new List<Canvas> { canvas.GetComponent<Canvas> () };
		loader.loadingBar = Obj<Slider> ("LoadingBar", ui.loadingScreen.transform);
		Label ("LoadingText", ui.loadingScreen.transform, "LOADING...");
	}

	/// <summary>
	/// Builds the settings screen, plus the background canvas that BGEnableDisabler is given.
	/// </summary>
	static void BuildSettings (MainMenuUIManager ui, Transform canvas, GameObject menu, GameObject title, SoundManeger sound, AudioSource music)
	{
		SettingsUIManager settings = Obj<SettingsUIManager> ("Settings", canvas, false);
		ui.settings = settings.gameObject;
		Transform t = settings.transform;
		settings.mainMenu = menu;
		// Behind the settings, the background canvas: its image fits the screen's height.
		BackgroundChangeImage background = Obj<BackgroundChangeImage> ("BGCanvas", null, false);
		background.gameObject.AddComponent<Canvas> ();
		background.backgroundImage = Obj<Image> ("Background", background.transform).gameObject;
		background.ipadBackgroundImage = Art<Sprite> ("iPadBackground");
		background.iphoneBackgroundImage = Art<Sprite> ("iPhoneBackground");
		settings.gameObject.AddComponent<BGEnableDisabler> ().BGCanvas = background.gameObject;
		settings.bgMusic = music;
		settings.buttonTap = sound.buttonTapAudio;
		Title (settings.gameObject, canvas, title, "SETTINGS");
		settings.SettingsPanel = Obj ("SettingsPanel", t);
		Transform panel = settings.SettingsPanel.transform;
		settings.musicOnImage = Label ("MusicOn", panel, "MUSIC ON").gameObject;
		settings.musicOffImage = Label ("MusicOff", panel, "MUSIC OFF").gameObject;
		settings.musicOffImage.SetActive (false);
		settings.sfxOnImage = Label ("SoundOn", panel, "SOUND ON").gameObject;
		settings.sfxOffImage = Label ("SoundOff", panel, "SOUND OFF").gameObject;
		settings.sfxOffImage.SetActive (false);
		settings.tutorialOnImage = Label ("TutorialOn", panel, "TUTORIAL ON").gameObject;
		settings.tutorialOffImage = Label ("TutorialOff", panel, "TUTORIAL OFF").gameObject;
		settings.loginBtn = Label ("LoginButton", panel, "FACEBOOK LOGIN").gameObject;
		settings.logoutBtn = Label ("LogoutButton", panel, "FACEBOOK LOGOUT").gameObject;
		// The volume sliders start full; moving one runs its handler.
		settings.musicVolume = Obj<Slider> ("MusicVolume", panel);
		settings.musicVolume.value = 1;
		// The slider's value is not passed on; OnMusicVolumeChanged is called with no arguments,
		// and the same holds for the sound slider.
		settings.musicVolume.onValueChanged.AddListener (value => settings.OnMusicVolumeChanged ());
		settings.soundVolume = Obj<Slider> ("SoundVolume", panel);
		settings.soundVolume.value = 1;
		settings.soundVolume.onValueChanged.AddListener (value => settings.OnSoundVolumeChanged ());
		settings.backButton = Obj ("BackButton", t);
		// The terms and credits panels are labels that start hidden; the terms contents start
		// inactive under them.
		settings.TNCPanel = Label ("TNCPanel", t, "TERMS & CONDITIONS").gameObject;
		settings.TNCPanel.SetActive (false);
		settings.TNCContents = Obj ("TNCContents", settings.TNCPanel.transform, false);
		settings.infoPanel = Label ("InfoPanel", t, "CREDITS").gameObject;
		settings.infoPanel.SetActive (false);
		settings.musicSelectionPopUp = Obj ("MusicSelection", t, false);
		Transform musics = settings.musicSelectionPopUp.transform;
		settings.musicOneText = Label ("Music1", musics, "MUSIC 1");
		settings.musicTwoText = Label ("Music2", musics, "MUSIC 2");
		settings.musicThreeText = Label ("Music3", musics, "MUSIC 3");
		settings.musicFourText = Label ("Music4", musics, "MUSIC 4");
		settings.musicFiveText = Label ("Music5", musics, "MUSIC 5");
		settings.waiting_BG = Obj ("Waiting", t, false);
		settings.popUp = Obj ("PopUp", t, false);
		// The message popup carries a TweenScale and a ResetTween, and starts inactive.
		settings.popUp.AddComponent<TweenScale> ();
		settings.popUp.AddComponent<ResetTween> ();
		settings.errorText = Label ("Message", settings.popUp.transform);
	}

	/// <summary>
	/// Builds the leaderboard screen and one MissionUnlocker row per mission name, collecting the
	/// rows in unlockAchievement in the same order.
	/// </summary>
	static void BuildLeaderboard (MainMenuUIManager ui, Transform canvas, GameObject menu, GameObject title)
	{
		LeaderBoardUIManager board = Obj<LeaderBoardUIManager> ("Leaderboard", canvas, false);
		ui.leaderboardScreen = board.gameObject;
		Transform t = board.transform;
		Title (board.gameObject, canvas, title, "LEADERBOARD");
		board.mainMenu = menu;
		board.playerCoinsText = Label ("Coins", t);
		board.playerGemsText = Label ("Gems", t);
		board.playerMultiplierText = Label ("Multiplier", t);
		board.gemsLowPopUp = Obj ("LowPopUp", t, false);
		board.lowPopupText = Label ("LowMessage", board.gemsLowPopUp.transform);
		// Row i unlocks achievement i+1; an unlocked row hides its UNLOCK button.
		board.unlockAchievement = new List<GameObject> ();
		for (int i = 0; i < missions.Length; i++)
		{
			// Rows are named Mission1 to Mission13, numbered from i + 1.
			MissionUnlocker row = Obj<MissionUnlocker> ("Mission" + (i + 1), t);
			row.thisMissionName = Label ("Mission" + (i + 1) + "Name", row.transform, missions[i]);
			row.thisMissionSubName = Label ("Mission" + (i + 1) + "Sub", row.transform);
			row.lockImage = Obj ("Lock", row.transform);
			row.payUnlockButton = Label ("Mission" + (i + 1) + "Unlock", row.transform, "UNLOCK").gameObject;
			board.unlockAchievement.Add (row.gameObject);
		}
	}

	/// <summary>
	/// While a screen shows, its own title replaces the menu's.
	/// </summary>
	static void Title (GameObject screen, Transform canvas, GameObject menuTitle, string text)
	{
		// The screen's title label is parented to the canvas, not to the screen, and starts
		// hidden. The menu title is the only object in the deactivate list.
		TittleToggler toggler = screen.AddComponent<TittleToggler> ();
		toggler.ActivateObjects = new List<GameObject> { Label (screen.name + "Title", canvas, text).gameObject };
		toggler.ActivateObjects[0].SetActive (false);
		toggler.DeactivateObjects = new List<GameObject> { menuTitle };
	}

	/// <summary>
	/// Creates a child and sets its world position to (x, 0, 0), then returns its transform.
	/// </summary>
	static Transform Point (string name, Transform parent, float x)
	{
		Transform point = Obj (name, parent).transform;
		point.position = new Vector3 (x, 0, 0);
		return point;
	}
}
