/*
 * Builds the whole gameplay scene from code. Build makes the managers and the two cameras, calls
 * BuildUI for the canvas screens, then makes both characters and the sound manager, and ends with
 * BuildTrack for the world. Each helper below creates one kind of object, wires its component
 * fields to the children it creates, and returns it so the caller can store it in a manager. Some
 * objects are created inactive and switched on after their fields are filled; the characters are
 * left for PlayerManager to activate. Every helper uses the same layer constants and lane offset,
 * so a layer set on a collider always matches the mask that looks for it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The gameplay scene (MMConstants.Scene.GameplayScene): the managers, the HUD and its panels, the intro and side-view
/// cameras, the two characters and a straight track: a long floor with lanes at x = -4.13, 0 and 4.13,
/// coins, gems, power-ups, obstacles and vehicles named as the code expects, and tutorial triggers.
/// Objects are made in the order their Awake needs: PlayerManager before the characters, sounds and
/// track pieces that read PlayerManager.Instance at once.
/// </summary>
public static class GameplayScene
{
	/// <summary>
	/// Layer numbers for the character, for anything it can crash into, and for the MoveCar box
	/// each character carries. Masks below are built as 1 &lt;&lt; layer: 1 &lt;&lt; 9 = 512
	/// selects layer 9 alone.
	/// </summary>
	const int PlayerLayer = 8, ObstacleLayer = 9, MoveCarLayer = 10;
	/// <summary>
	/// The side lanes sit at x = -4.13 and +4.13, around the middle lane at 0.
	/// </summary>
	const float Lane = 4.13f;

	/// <summary>
	/// The order of steps matters. PlayerManager must exist before the characters, and the
	/// characters before SoundManeger, which takes their PlayerSoundManager components. BuildUI
	/// runs before BuildTrack, which needs the GameplayUIManager it returns.
	/// </summary>
	public static void Build ()
	{
		Obj<DatabaseManager> ("DatabaseManager");
		Obj<TouchController> ("TouchController");
		// Kept so its PlayerCharacter array can be filled once both characters exist.
		PlayerManager players = Obj<PlayerManager> ("PlayerManager");

		// The intro camera (BankAnimationController and the follow script on the animated object), and
		// under it the side-view camera whose animator plays the tequila, sprint, rolling-jump and
		// wheelie views.
		GameObject cameraObject = Obj ("MainCamera");
		// The intro camera starts 6 up and 12 behind the origin, where the track begins.
		cameraObject.transform.position = new Vector3 (0, 6, -12);
		cameraObject.AddComponent<Camera> ();
		Animator introAnimator = cameraObject.AddComponent<Animator> ();
		BankAnimationController bank = cameraObject.AddComponent<BankAnimationController> ();
		bank.camera_Animator = introAnimator;
		// A root object, made inactive and handed to the bank controller as a placement.
		bank.beerChartPlacementObject = Obj ("BeerChartPlacement", null, false);
		cameraObject.AddComponent<SmoothFollow> ();
		// Both start clips, one per character, get the same three events at 1 s, 2.5 s and 2.6 s.
		// GameStart therefore always fires a tenth of a second before startAnimationDisableEvent.
		foreach (string start in new[] { "StartMaleCharacter", "StartLadyCharacter" })
		{
			EngineHost.AddClipEvent (introAnimator, start, 1f, "OnDoorAnimationPlay");
			EngineHost.AddClipEvent (introAnimator, start, 2.5f, "GameStart");
			EngineHost.AddClipEvent (introAnimator, start, 2.6f, "startAnimationDisableEvent");
		}
		// The pivot hangs under the intro camera and has its own Animator. The side view hangs
		// from the pivot, so it follows both.
		Animator pivotAnimator = Obj<Animator> ("CameraPivot", cameraObject.transform);
		GameObject sideView = Obj ("SideViewCamera", pivotAnimator.transform);
		sideView.AddComponent<Camera> ();
		Animator sideViewAnim = sideView.AddComponent<Animator> ();
		// The Animator and both blur effects start disabled, so the side view stays still and
		// unblurred until something enables them.
		sideViewAnim.enabled = false;
		sideView.AddComponent<BlurEffect> ().enabled = false;
		sideView.AddComponent<MotionBlur> ().enabled = false;
		sideView.AddComponent<CamController> ().sideViewAnim = sideViewAnim;
		// A slow sway, and a tilt on a side jump (the lane keys A and D), a dip and a lift on S and W.
		CameraWobble wobble = sideView.AddComponent<CameraWobble> ();
		wobble.shakeAmount = 0.005f;
		wobble.speed = 1;
		wobble._shakeAmount = 0.02f;
		wobble._speed = 60;
		SideViewEvents (sideViewAnim);
		// CameraController gets the three camera parts built above: the intro camera, the pivot
		// animator and the side-view object.
		CameraController cameraController = Obj<CameraController> ("CameraController");
		cameraController.CameraObject = cameraObject;
		cameraController.pivotAnimator = pivotAnimator;
		cameraController.childCamController = sideView;

		// Built before the characters and passed to BuildTrack, which puts the tutorial triggers
		// under the manager's tutorialAsset.
		GameplayUIManager ui = BuildUI (sideView);

		GameObject boy = Character ("Boy"), lady = Character ("Lady");
		// Index 0 is the boy and index 1 the lady. soundsType below keeps the same order, so
		// soundsType[0] belongs to PlayerCharacter[0].
		players.PlayerCharacter = new[] { boy, lady };
		// Built only after both characters exist, because it takes their PlayerSoundManager
		// components.
		SoundManeger sounds = Obj<SoundManeger> ("SoundManager");
		sounds.gameObject.AddComponent<AudioSource> ();
		sounds.soundsType = new[] { boy.GetComponent<PlayerSoundManager> (), lady.GetComponent<PlayerSoundManager> () };
		// Start picks the chosen one; a blank one here would take PlayerSoundManager.Instance.
		sounds.playerSoundManager = sounds.soundsType[0];

		// The intro camera's transform is passed on for the auditorium.
		BuildTrack (boy, lady, cameraObject.transform, ui);
	}

	/// <summary>
	/// The clips of the side view: each ends with the event that gives the camera back.
	/// </summary>
	static void SideViewEvents (Animator side)
	{
		// Each tequila clip ends in DisableTequilaAnimEvent at its own length, 6 s or 8 s.
		// TequilaReset fires its event almost at once, at 0.1 s.
		EngineHost.AddClipEvent (side, "Tequila", 6f, "DisableTequilaAnimEvent");
		EngineHost.AddClipEvent (side, "Anim_Tequila_8sec", 8f, "DisableTequilaAnimEvent");
		EngineHost.AddClipEvent (side, "TequilaReset", 0.1f, "DisableResetMainCamEvent");
		// Both sprint clips fire SprintAnimTempEvent at 0.3 s, then DisableSprintAnimEvent at
		// their end: 6 s for Sprint and 4 s for Anim_Spirit_4sec.
		EngineHost.AddClipEvent (side, "Sprint", 0.3f, "SprintAnimTempEvent");
		EngineHost.AddClipEvent (side, "Sprint", 6f, "DisableSprintAnimEvent");
		EngineHost.AddClipEvent (side, "Anim_Spirit_4sec", 0.3f, "SprintAnimTempEvent");
		EngineHost.AddClipEvent (side, "Anim_Spirit_4sec", 4f, "DisableSprintAnimEvent");
		// The left and right jump views share one timing. Slow motion starts at 0, the time scale
		// changes at 0.1 s, and slow motion ends at 0.6 s.
		foreach (string jump in new[] { "AnimRightSideView", "AnimLeftSideView" })
		{
			EngineHost.AddClipEvent (side, jump, 0f, "SlowMotionRollingJumpStartEvent");
			EngineHost.AddClipEvent (side, jump, 0.1f, "JumpAnimationTimeScaleChangeEvent");
			EngineHost.AddClipEvent (side, jump, 0.6f, "EndSlowMotionEvent");
		}
		// Both wheelie views change the time scale at 0.1 s and end the wheelie slow motion at 0.8
		// s.
		foreach (string wheelie in new[] { "BikeWheeliLeft", "BikeWheeliRight" })
		{
			EngineHost.AddClipEvent (side, wheelie, 0.1f, "SlowMotionBikeWheeliTimeScaleChangeEvent");
			EngineHost.AddClipEvent (side, wheelie, 0.8f, "EndSlowMotionWheeliEvent");
		}
	}

	/// <summary>
	/// A character, inactive: PlayerManager activates the one chosen in the menu.
	/// </summary>
	static GameObject Character (string name)
	{
		// Made inactive, so the components added below do not wake until the character is switched
		// on, by which time every field is set.
		GameObject go = Obj (name, null, false);
		Transform t = go.transform;
		go.layer = PlayerLayer;
		CharacterController mover = go.AddComponent<CharacterController> ();
		// With the controller's default height of 2, a centre at y = 1 puts the capsule between y
		// = 0 and 2. That leaves its feet on the floor, whose top is at y = 0.
		mover.center = new Vector3 (0, 1, 0);
		// One AudioSource serves both the movement script and the PlayerSoundManager added further
		// down.
		AudioSource audio = go.AddComponent<AudioSource> ();
		PlayerControllerMove player = go.AddComponent<PlayerControllerMove> ();
		player.characterController = mover;
		player.animator = go.AddComponent<Animator> ();
		Set (player, "playerAudioSource", audio);
		player.footStepSound = new[] { new AudioClip { name = "FootStep" } };
		player.PlayerMesh = Obj<Renderer> ("Mesh", t);
		// Only layer 9 counts for the character's checks; both obstacles and vehicles are put on
		// that layer.
		player.layerMask = 1 << ObstacleLayer;
		// The ray point sits 1 up, at the capsule's middle height.
		player.animalRayPoint = Obj ("RayPoint", t).transform;
		player.animalRayPoint.localPosition = new Vector3 (0, 1, 0);
		player.pivot = Obj ("Pivot", t).transform;
		// The bike and every effect start hidden; of these children only the hat and the pivot are
		// made active.
		player.isBike = Obj ("Bike", t, false);
		player.magentCollecter = Obj ("MagnetCollector", t, false);
		player.magnetParticleEffectMale = Obj ("MagnetEffectMale", t, false);
		player.magnetParticleEffectFemale = Obj ("MagnetEffectFemale", t, false);
		// Each character carries both the male and the female version of every effect.
		player.shieldParticleEffectMale = Obj<ShieldParticleEffectRotate> ("ShieldEffectMale", t, false).gameObject;
		player.shieldParticleEffectFemale = Obj<ShieldParticleEffectRotate> ("ShieldEffectFemale", t, false).gameObject;
		player.capsDoublerParticleEffectMale = Obj ("CapsDoublerEffectMale", t, false);
		player.capsDoublerParticleEffectFemale = Obj ("CapsDoublerEffectFemale", t, false);
		player.bonusScoParticleEffectMale = Obj ("BonusScoreEffectMale", t, false);
		player.bonusScoParticleEffectFemale = Obj ("BonusScoreEffectFemale", t, false);
		player.munna_Hat = Obj ("Hat", t);
		player.munna_Hat2 = Obj ("MagnetHat", t, false);
		player.glow = Obj ("HatGlow", t, false);
		player.munna_Jacket = Obj ("Jacket", t, false);
		// What the vehicles' rays look for behind them.
		GameObject moveCar = Obj ("MoveCar", t);
		// This is the only object built on layer 10. Every vehicle, pick-up and gem mask selects
		// layer 10, so each of them reacts to the character through this 1×2×1 trigger.
		moveCar.layer = MoveCarLayer;
		Box (moveCar, new Vector3 (0, 1, 0), new Vector3 (1, 2, 1), true);
		Set (go.AddComponent<PlayerSoundManager> (), "audioSource", audio);
		// The wheel script shares the player's ray point and obstacle mask, and spins the tyres at
		// 90.
		BikeWheelMovement skates = go.AddComponent<BikeWheelMovement> ();
		skates.layerMask = 1 << ObstacleLayer;
		skates.playerRayPoint = player.animalRayPoint;
		skates.wheelRotationSpeed = 90;
		// Both tyres hang under the inactive Bike object, so they show only when the bike does.
		skates.bikeTyres = new[] { Obj ("FrontTyre", player.isBike.transform).transform, Obj ("BackTyre", player.isBike.transform).transform };
		return go;
	}

	/// <summary>
	/// Builds every canvas screen and wires it to GameplayUIManager and the other UI managers. The
	/// side-view object is passed in so the game-over screen can reach its blur.
	/// </summary>
	static GameplayUIManager BuildUI (GameObject sideView)
	{
		Transform canvas = Obj<Canvas> ("GameplayCanvas").transform;

		// The HUD.
		GameplayUIManager ui = Obj<GameplayUIManager> ("GameplayUI", canvas);
		Transform hud = ui.transform;
		ui.gameObject.AddComponent<Animator> ();
		ui.scoreText = Label ("Score", hud, "0");
		ui.DistaceText = Label ("Distance", hud, "0");
		ui.MultiplierText = Label ("Multiplier", hud, "1X");
		ui.coinsText = Label ("Coins", hud, "0");
		ui.gemsText = Obj<Text> ("GemsCounter", hud, false);
		ui.powerBar = Obj<Slider> ("PowerBar", hud);
		// The power bar runs from 0 to 100; its separate fill image starts empty.
		ui.powerBar.maxValue = 100;
		ui.powerBarImage = ui.powerBar.gameObject;
		ui.powerFill = Obj<Image> ("PowerFill", ui.powerBar.transform);
		ui.powerFill.fillAmount = 0;
		ui.powerUPBar = Obj ("PowerUpBar", hud, false);
		ui.powerUpFillImage = Obj<Image> ("PowerUpFill", ui.powerUPBar.transform);
		ui.powerUpIcon = Obj<Image> ("PowerUpIcon", ui.powerUPBar.transform);
		ui.powerUpPercentText = Obj<Text> ("PowerUpPercent", ui.powerUPBar.transform, false);
		// Four icons, always in this order: magnet, shield, caps doubler, bonus score.
		ui.powerUpIcons = new[] { Art<Sprite> ("MagnetIcon"), Art<Sprite> ("ShieldIcon"), Art<Sprite> ("CapsDoublerIcon"), Art<Sprite> ("BonusScoreIcon") };
		ui.greedyFloatAd = FloatAd ("GreedyFloatAd", hud);
		Obj<HUDFPS> ("FPS", hud).easyText = Obj<GUIText> ("FPSText", hud);
		Button pause = Obj<Button> ("PauseButton", hud);
		pause.gameObject.AddComponent<Image> ();
		ui.pauseBtn = pause.gameObject;
		ui.achievementPanel = Obj ("AchievementPanel", hud);
		ui.achievementText = Label ("Achievement", ui.achievementPanel.transform);
		// Four inactive countdown objects share one name and differ only by text. Each nextNo is
		// its index plus one: index 0 shows 3 and points to 1, index 2 shows 1 and points to 3,
		// and GO at index 3 points to 4. All four hold the pause button.
		ui.CountdownNos = new GameObject[4];
		string[] digits = { "3", "2", "1", "GO" };
		for (int i = 0; i < 4; i++)
		{
			CountDownEffect digit = Obj<CountDownEffect> ("Countdown", hud, false);
			digit.gameObject.AddComponent<Text> ().text = digits[i];
			digit.nextNo = i + 1;
			digit.pauseButton = pause;
			ui.CountdownNos[i] = digit.gameObject;
		}
		ui.popUp = Obj ("NoInternetPopUp", hud, false);
		ui.errorText = Label ("NoInternetText", ui.popUp.transform);
		// The tutorial lies over the track: swipes pass through it.
		ui.tutorialImage = Obj<GraphicIgnoreRaycast> ("Tutorial", hud, false).gameObject;
		ui.tutorialText = Label ("TutorialText", ui.tutorialImage.transform);
		ui.tutorialLeftImage = Obj ("TutorialLeft", ui.tutorialImage.transform, false);
		ui.tutorialRightImage = Obj ("TutorialRight", ui.tutorialImage.transform, false);
		ui.tutorialUpImage = Obj ("TutorialUp", ui.tutorialImage.transform, false);
		ui.tutorialDownImage = Obj ("TutorialDown", ui.tutorialImage.transform, false);

		// Revive: the pay-with-coins popup and the free-life popup.
		GameObject revive = Obj ("ReviveScreen", canvas, false);
		ui.GemsSaveLifeUI = revive;
		// Both revive-cost fields refer to one label, so writing either field changes the same
		// text.
		ui.gemsPopupText = ui.gemsPopupText1 = Label ("ReviveCost", revive.transform);
		Label ("ReviveText", revive.transform, "Revive?");
		ReviveScreenUIManager reviveScreen = revive.AddComponent<ReviveScreenUIManager> ();
		// Options1 and its with-ad panel start shown; Options2 and both without-ad panels start
		// hidden.
		reviveScreen.panelOptions1 = Obj ("Options1", revive.transform);
		reviveScreen.panelOptions1WithAd = Obj ("WithAd", reviveScreen.panelOptions1.transform);
		reviveScreen.panelOptions1WithoutAd = Obj ("WithoutAd", reviveScreen.panelOptions1.transform, false);
		reviveScreen.panelOptions2 = Obj ("Options2", revive.transform, false);
		reviveScreen.panelOptions2WithAd = Obj ("WithAd", reviveScreen.panelOptions2.transform);
		reviveScreen.panelOptions2WithoutAd = Obj ("WithoutAd", reviveScreen.panelOptions2.transform, false);
		ui.newLifePopup = Obj<NewLifePopup> ("NewLifePopup", canvas, false);
		ui.newLifePopup.descriptionText = Label ("NewLifeText", ui.newLifePopup.transform);

		// The game-over screen, beside the HUD: showing it hides the HUD.
		PlayerLoseUIManager lose = Obj<PlayerLoseUIManager> ("GameOverScreen", canvas, false);
		Transform l = lose.transform;
		ui.playerLoseScreen = lose.gameObject;
		lose.gameplayScreen = ui.gameObject;
		lose.camControllerBlur = sideView;
		// The game-over screen reuses the revive panels instead of making its own, so both
		// managers switch the same two objects.
		lose.panelOptions1 = reviveScreen.panelOptions1;
		lose.panelOptions2 = reviveScreen.panelOptions2;
		// Six icons, GameOverIcon0 to GameOverIcon5.
		lose.gameOverPlayerIcons = new Sprite[6];
		for (int i = 0; i < 6; i++)
			lose.gameOverPlayerIcons[i] = Art<Sprite> ("GameOverIcon" + i);
		// As with the revive cost, each pair of best and total-score fields shares one label.
		lose.yourBestText = lose.yourBestText1 = Label ("Best", l);
		lose.playerTotalScoreText = lose.playerTotalScoreText1 = Label ("TotalScore", l);
		lose.playerDistanceText = Label ("RunDistance", l);
		lose.playerTimeText = Label ("RunTime", l);
		lose.playerCapsCollectedText = Label ("RunCoins", l);
		lose.playerGemsCollectedText = Label ("RunGems", l);
		lose.playerCoinsText = Label ("SavedCoins", l);
		lose.playerTotalCapsCollectedText = Label ("TotalCoins", l);
		lose.playerTotalGemsCollectedText = Label ("TotalGems", l);
		lose.playerBonusScoreText = Label ("BonusScore", l);
		lose.reviewNPlayPopUpBg = Obj ("ReviveAndPlayPopUp", l, false);
		lose.reviewNPlayPopUpContent = Obj ("Contents", lose.reviewNPlayPopUpBg.transform);
		lose.reviewNPlayCoinsText = Label ("ReviveAndPlayCoins", lose.reviewNPlayPopUpContent.transform);
		lose.saveCheckpointPopUpBg = Obj<Animator> ("SaveCheckpointPopUp", l, false).gameObject;
		lose.saveCheckpointPopUpContent = Obj<Animator> ("Contents", lose.saveCheckpointPopUpBg.transform).gameObject;
		lose.saveCheckPointCoinsText = Label ("SaveCheckpointCoins", lose.saveCheckpointPopUpContent.transform);
		// A click runs the handler first, then shows the popup background whatever the handler
		// did.
		Obj<Button> ("SaveCheckpointButton", l).onClick.AddListener (() => { lose.SaveCheckpointButtonClicked (); lose.saveCheckpointPopUpBg.SetActive (true); });
		// Parented to the canvas, not to the game-over screen, so hiding that screen does not hide
		// this popup.
		lose.lowCoinPopUp = Obj ("LowCoinPopUp", canvas, false);
		Label ("LowCoinText", lose.lowCoinPopUp.transform, "Not enough coins");
		RandomGameOverTitles titles = lose.gameObject.AddComponent<RandomGameOverTitles> ();
		titles.GamePlayUI = ui.gameObject;
		lose.gameOverTitle = Obj ("GameOverTitle", l);
		titles.gameOverText = lose.gameOverTitle.AddComponent<Text> ();

		// The pause panel, with the save-checkpoint popup; Resume hides it and counts down, Settings swaps it for the
		// settings panel, whose Back swaps them again, and Quit for the quit popup.
		GameObject pausePanel = Obj ("PausePanel", canvas, false);
		ui.pauseUI = pausePanel;
		// The game-over manager keeps a reference to the pause panel's PauseUIManager.
		lose.obj = pausePanel.AddComponent<MM.UI.PauseUIManager> ();
		SettingsUIControllerGamePlay settings = Obj<SettingsUIControllerGamePlay> ("PauseSettings", canvas, false);
		// The panel is hidden first, then the countdown starts, then continue is called.
		Obj<Button> ("ResumeButton", pausePanel.transform).onClick.AddListener (() => { pausePanel.SetActive (false); ui.StartCountDown (); ui.CallContinue (); });
		Obj<Button> ("SettingsButton", pausePanel.transform).onClick.AddListener (() => { ui.SettingsButtonClicked (); settings.gameObject.SetActive (true); });
		Button back = Obj<Button> ("BackButton", settings.transform);
		back.onClick.AddListener (() => { settings.BackButtonClicked (); settings.gameObject.SetActive (false); });
		settings.backButton = back.gameObject;
		settings.title = Label ("PauseSettingsTitle", settings.transform, "SETTINGS").gameObject;
		settings.musicOnImage = Label ("PauseMusicOn", settings.transform, "MUSIC ON").gameObject;
		settings.musicOffImage = Label ("PauseMusicOff", settings.transform, "MUSIC OFF").gameObject;
		// Of each on/off pair, only the on label starts visible.
		settings.musicOffImage.SetActive (false);
		settings.sfxOnImage = Label ("PauseSoundOn", settings.transform, "SOUND ON").gameObject;
		settings.sfxOffImage = Label ("PauseSoundOff", settings.transform, "SOUND OFF").gameObject;
		settings.sfxOffImage.SetActive (false);
		settings.musicSelectionPopUp = Obj ("MusicSelection", settings.transform, false);
		Transform music = settings.musicSelectionPopUp.transform;
		settings.musicOneText = Label ("Music1", music, "Track 1");
		settings.musicTwoText = Label ("Music2", music, "Track 2");
		settings.musicThreeText = Label ("Music3", music, "Track 3");
		settings.musicFourText = Label ("Music4", music, "Track 4");
		settings.musicFiveText = Label ("Music5", music, "Track 5");
		Label ("PauseTitle", pausePanel.transform, "PAUSED");
		// The save-checkpoint popup lives inside the pause panel, so hiding the panel hides it
		// too.
		SavePointUIManager savePoint = Obj<SavePointUIManager> ("SaveCheckpoint", pausePanel.transform);
		savePoint.saveCheckpointsCoinsText = Label ("SaveCheckpointText", savePoint.transform, "Save checkpoint?");
		savePoint.background = Obj<Animator> ("Background", savePoint.transform).gameObject;
		savePoint.popUpContents = Obj<Animator> ("Contents", savePoint.transform).gameObject;

		// The quit popup, shown by the pause panel's Quit: its handlers (save checkpoint, yes, close) only log; Close
		// swaps it for the pause panel again.
		QuitUIManager quit = Obj<QuitUIManager> ("QuitPopUp", canvas, false);
		Obj<Button> ("QuitButton", pausePanel.transform).onClick.AddListener (() => { ui.QuitButtonClicked (); quit.gameObject.SetActive (true); });
		Obj<Button> ("CloseButton", quit.transform).onClick.AddListener (() => { quit.CloseButtonClicked (); quit.gameObject.SetActive (false); pausePanel.SetActive (true); });

		ui.rateUsPopUp = Obj<RateUsController> ("RateUsPopUp", canvas, false).gameObject;
		Label ("RateUsText", ui.rateUsPopUp.transform, "Rate us?");

		// The results screen of a finished level.
		PlayerWinUIManager win = Obj<PlayerWinUIManager> ("ResultsScreen", canvas, false);
		win.scoreText = Label ("ResultScore", win.transform);
		win.coinsText = Label ("ResultCoins", win.transform);
		win.accuracyText = Label ("ResultAccuracy", win.transform);
		win.highScoreDetails = Obj ("HighScoreDetails", win.transform);
		win.yourBestText = Label ("ResultBest", win.highScoreDetails.transform);
		win.retryButtonAnimate = Obj<Animator> ("RetryButton", win.transform).gameObject;
		win.nextButtonAnimate = Obj<Animator> ("NextButton", win.transform).gameObject;
		win.homeButtonAnimate = Obj<Animator> ("HomeButton", win.transform).gameObject;
		// buttons holds the same three animated objects as the named fields, in retry, next, home
		// order.
		win.buttons = new[] { win.retryButtonAnimate, win.nextButtonAnimate, win.homeButtonAnimate };
		// Three stars show one after another, and a shine cycles over them.
		ShiningEffect shine = Obj<ShiningEffect> ("Shine", win.transform);
		shine.changingArea = shine.gameObject.AddComponent<Image> ();
		shine.chaningSprites = new List<Sprite> { Art<Sprite> ("Shine1"), Art<Sprite> ("Shine2"), Art<Sprite> ("Shine3") };
		// The shine cycles through three sprites, with a timeDuration of 3.
		shine.timeDuration = 3;
		shine.shiningStars = new List<GameObject> ();
		for (int i = 1; i <= 3; i++)
		{
			GameObject star = Obj<Image> ("Star" + i, win.transform).gameObject;
			star.AddComponent<Animator> ();
			// Star i waits 0.5 × i: stars 1, 2 and 3 wait 0.5, 1 and 1.5.
			star.AddComponent<StarsControll> ().delayTime = 0.5f * i;
			shine.shiningStars.Add (star);
		}

		// One store serves both the HUD and the game-over manager. It is built against the
		// game-over screen and MainMenuUIManager.Instance.
		ui.storeScreen = lose.storeScreen = Store (canvas, lose.gameObject, MainMenuUIManager.Instance).gameObject;

		// The loading screens: home (main menu) and restart.
		ui.mainmenuLoad = Loading ("MainMenuLoading", canvas);
		ui.gameplayLoad = Loading ("GameplayLoading", canvas);
		return ui;
	}

	/// <summary>
	/// Builds an inactive loader with its bar and label, and returns its object for the UI manager
	/// to show later.
	/// </summary>
	static GameObject Loading (string name, Transform canvas)
	{
		LoadMainMenu loader = Obj<LoadMainMenu> (name, canvas, false);
		loader.loadingBar = Obj<Slider> ("LoadingBar", loader.transform);
		Label ("LoadingText", loader.transform, "LOADING...");
		return loader.gameObject;
	}

	/// <summary>
	/// The world: floor, track pieces, the pickups and obstacles along the lanes, tutorial triggers.
	/// </summary>
	static void BuildTrack (GameObject boy, GameObject lady, Transform camera, GameplayUIManager ui)
	{
		// Both lists start empty. By the end of BuildTrack they hold 18 obstacles and 4 vehicles.
		ObstacleManager obstacles = Obj<ObstacleManager> ("ObstacleManager");
		obstacles.staticObstacleList = new List<GameObject> ();
		obstacles.dynamicObstacleList = new List<GameObject> ();

		// Prefabs: kept inactive; the pools and this builder clone them ("Name(Clone)").
		Transform prefabs = Obj ("Prefabs", null, false).transform;
		PowerUpManager powerUps = Obj<PowerUpManager> ("PowerUpManager");
		powerUps.powerUpHolder = Obj ("PowerUps").transform;
		// The prefabs go under the inactive Prefabs parent, so none of them shows or runs there.
		powerUps.magnetPrefab = PowerUp ("Magnet", prefabs);
		powerUps.bonusScorePrefab = PowerUp ("BonusScore", prefabs);
		powerUps.shieldPrefab = PowerUp ("Shield", prefabs);
		powerUps.tequilaPrefab = PowerUp ("Tequila", prefabs);
		powerUps.spritePrefab = PowerUp ("Sprite", prefabs);
		powerUps.capsDoublerPrefab = PowerUp ("CapsDoubler", prefabs);
		powerUps.gemsPrefab = Gem (prefabs);
		powerUps.spawnPercent = 4;
		powerUps.powerPercent = 2;
		powerUps.powerupSegregation = new[] { 10, 20, 30, 40, 50, 60, 70 };

		GameObject floor = Obj ("Floor");
		// A centre z of 3000 and a length of 6200 run the floor from z = -100 to 6100, past the
		// last obstacle at 5700. A centre y of -0.5 with height 1 puts its top at y = 0. A width
		// of 16 spans x -8 to 8, enough to hold all three lanes.
		Box (floor, new Vector3 (0, -0.5f, 3000), new Vector3 (16, 1, 6200), false);

		// Track pieces, each with eight power-up spawn points and two sceneries.
		for (int z = 400; z < 3600; z += 800)
		{
			// z takes 400, 1200, 2000 and 2800, giving four pieces. Each piece is made inactive
			// and only switched on after its PowerPlacer and RandomWorld have their fields, so
			// their Awake finds them set.
			GameObject piece = Obj ("Track", null, false);
			piece.transform.position = new Vector3 (0, 0, z);
			PowerPlacer placer = piece.AddComponent<PowerPlacer> ();
			placer.totalpowerSpawn = new Transform[8];
			for (int i = 0; i < 8; i++)
			{
				placer.totalpowerSpawn[i] = Obj ("PowerSpawn", piece.transform).transform;
				// The spawn points sit every 40 along a piece, at local z 40 to 320. For the first
				// piece that puts them at world z 440 to 720.
				placer.totalpowerSpawn[i].localPosition = new Vector3 (0, 1, 40 * (i + 1));
			}
			RandomWorld world = piece.AddComponent<RandomWorld> ();
			world.pathAMesh = Obj ("PathA", piece.transform);
			world.pathBMesh = Obj ("PathB", piece.transform);
			piece.SetActive (true);
		}

		// Coins: the middle lane up to the first obstacle, then the side lanes.
		Coins (0, 60, 400, 10);
		// Coins includes both ends, so a row of 200 at step 10 holds 21 coins (650, 660, …, 850).
		// The middle row above, 60 to 400, holds 35 and ends before the first obstacle at 600.
		Coins (-Lane, 650, 850, 10);
		Coins (Lane, 950, 1150, 10);
		Coins (-Lane, 1850, 2050, 10);
		// Three gems, 10 apart, in the +x lane.
		foreach (float z in new[] { 450f, 460f, 470f })
			Clone (powerUps.gemsPrefab, Lane, 1, z);
		Clone (powerUps.gemsPrefab, -Lane, 1, 1300);
		Clone (powerUps.capsDoublerPrefab, Lane, 1, 1400);
		Clone (powerUps.tequilaPrefab, -Lane, 1, 1700);
		Clone (powerUps.spritePrefab, Lane, 1, 2300);

		// Obstacles in the middle lane, each under its own holder (a crash hides the holder): a high
		// barricade to slide under, a cone to jump, a thin barricade to go round.
		string[] names = { "BarricadeSlide", "Cone", "BarriacdeThin_Mdl" };
		float[] bottoms = { 1.2f, 0f, 0f }, heights = { 1.8f, 1f, 3f };
		// z runs from 600 to 5700 in steps of 300, making 18 obstacles. i % 3 cycles the kinds:
		// slide at 600, cone at 900, thin at 1200, slide again at 1500.
		for (int i = 0, z = 600; z < 6000; i++, z += 300)
		{
			int kind = i % 3;
			GameObject block = Obj ("Block", null);
			block.transform.position = new Vector3 (0, 0, z);
			GameObject obstacle = Obj (names[kind], block.transform);
			obstacle.tag = "FrontDieObstacles";
			obstacle.layer = ObstacleLayer;
			// The box rises from bottoms[kind] by heights[kind]. The slide barricade's centre is
			// 1.2 + 0.9 = 2.1, so it fills y 1.2 to 3.0 and leaves a gap beneath it; the cone
			// fills 0 to 1. A width of 3 spans x -1.5 to 1.5, clear of the side lanes.
			Box (obstacle, new Vector3 (0, bottoms[kind] + heights[kind] / 2, 0), new Vector3 (3, heights[kind], 1), false);
			obstacles.staticObstacleList.Add (obstacle);
		}

		// Vehicles in the side lanes: they drive off when the player comes within reach behind them.
		GameObject jaguar = Vehicle ("Jaguaar", "CarRayPoint", ObstacleManager.Obstacle.kCar, prefabs);
		GameObject bus = Vehicle ("Bus", "BusRayPoint", ObstacleManager.Obstacle.kBus, prefabs);
		GameObject auto = Vehicle ("Auto", "AutoRayPoint", ObstacleManager.Obstacle.kAuto, prefabs);
		// The clones stand on the floor at y = 0: in the -x lane at 1500 and 2500, and in the +x
		// lane at 2000 and 3100.
		obstacles.dynamicObstacleList.Add (Clone (jaguar, -Lane, 0, 1500));
		obstacles.dynamicObstacleList.Add (Clone (bus, Lane, 0, 2000));
		obstacles.dynamicObstacleList.Add (Clone (auto, -Lane, 0, 2500));
		obstacles.dynamicObstacleList.Add (Clone (jaguar, Lane, 0, 3100));

		// Tutorial triggers across the lanes, shown on the first run only (GameplayUIManager.tutorialAsset).
		ui.tutorialAsset = Obj ("TutorialAsset");
		string[] steps = { "TutorialLeftNRightArrowCall", "TutorialUpArrowCall", "TutorialDownArrowCall", "TutorialMultiplierPowerUpCall",
			"TutorialShieldPowerUpCall", "TutorialCapCollectCall", "TutorialMagnetPowerUpCall", "TutorialEnd" };
		// There are eight triggers, one every 40 from z 40 to 320, all before the first obstacle.
		// Each is 14 wide (x -7 to 7) so it spans all three lanes, and 4 high from the floor.
		for (int i = 0; i < steps.Length; i++)
		{
			GameObject step = Obj (steps[i], ui.tutorialAsset.transform);
			step.tag = "Tutorial";
			step.transform.position = new Vector3 (0, 0, 40 * (i + 1));
			Box (step, new Vector3 (0, 2, 0), new Vector3 (14, 4, 1), true);
		}

		AuditoriumHandler auditorium = Obj<AuditoriumHandler> ("Auditorium");
		auditorium.PlayerCamera = camera;
		Set (auditorium, "auditorium", Obj ("AuditoriumMesh", auditorium.transform).transform);

		// Navajudin by the roadside, facing the oncoming player; he watches the character chosen in the menu.
		NavajudinAnimationHandler navajudin = Obj<NavajudinAnimationHandler> ("Navajudin");
		// Placed at x = 7, beyond the +x lane but inside the floor's edge at 8, and turned 180
		// degrees so he faces down the track toward -z.
		navajudin.transform.position = new Vector3 (7, 0, 900);
		navajudin.transform.rotation = Quaternion.Euler (0, 180, 0);
		Set (navajudin, "animatior", Obj<Animator> ("NavajudinModel", navajudin.transform));
		// Any selection other than "Boy" picks the lady.
		Set (navajudin, "player", (Singleton.GetInstance ().characterSelected == "Boy" ? boy : lady).transform);
		Set (navajudin, "rotationSpeed", 0.5f);
		Set (navajudin, "distance", 40f);
	}

	/// <summary>
	/// Builds a pick-up prefab: a 2×2×2 trigger around its centre, plus a ray point whose mask is
	/// layer 10, the layer of the character's MoveCar box.
	/// </summary>
	static GameObject PowerUp (string name, Transform parent)
	{
		GameObject go = Obj (name, parent);
		// A pick-up looks ahead along its lane: once the player is past it, it switches off.
		PowerUpMainClass powerUp = go.AddComponent<PowerUpMainClass> ();
		powerUp.rayPoint = Obj ("RayPoint", go.transform).transform;
		powerUp.layerMask = 1 << MoveCarLayer;
		go.AddComponent<PowerUpRotate> ();
		Box (go, Vector3.zero, new Vector3 (2, 2, 2), true);
		return go;
	}

	/// <summary>
	/// Works like PowerUp, but with a narrower 1.5×2×1.5 trigger and no rotation script. The
	/// sparkle starts hidden and the mesh shown.
	/// </summary>
	static GameObject Gem (Transform parent)
	{
		GameObject go = Obj ("Gems", parent);
		Box (go, Vector3.zero, new Vector3 (1.5f, 2, 1.5f), true);
		PowerUpGemsMainClass gem = go.AddComponent<PowerUpGemsMainClass> ();
		gem.gemsParent = Obj ("GemMesh", go.transform);
		gem.gemsParticleEffect = Obj ("GemSparkle", go.transform, false);
		gem.rayPoint = Obj ("RayPoint", go.transform).transform;
		gem.layerMask = 1 << MoveCarLayer;
		return go;
	}

	/// <summary>
	/// A 2.5×2.5×5 trigger standing on the floor (centre y 1.25 is half its height). It is on
	/// obstacle layer 9, so the character's mask finds it.
	/// </summary>
	static GameObject Vehicle (string name, string rayPointName, ObstacleManager.Obstacle type, Transform parent)
	{
		GameObject go = Obj (name, parent);
		go.layer = ObstacleLayer;
		Box (go, new Vector3 (0, 1.25f, 0), new Vector3 (2.5f, 2.5f, 5), true);
		go.AddComponent<AudioSource> ().clip = Art<AudioClip> (name + "Engine");
		Transform rayPoint = Obj (rayPointName, go.transform).transform;
		// At local z -2.6 the ray point sits 0.1 behind the box's rear face at -2.5, outside the
		// vehicle's own collider.
		rayPoint.localPosition = new Vector3 (0, 1, -2.6f);
		VehicleMovement vehicle = go.AddComponent<VehicleMovement> ();
		vehicle.rayPoint = rayPoint;
		vehicle.layerMask = 1 << MoveCarLayer;
		vehicle.obstacleType = type;
		// The movement script and the sound script both use a reach of 40 and look for layer 10
		// from the same ray point.
		vehicle.rayDetection = 40;
		vehicle.maxMovementSpeed = 20;
		vehicle.wheelRotationSpeed = 360;
		DynamicObstacleSoundManager pass = go.AddComponent<DynamicObstacleSoundManager> ();
		pass.vehicleFrountRayPoint = rayPoint;
		pass.layerMask = 1 << MoveCarLayer;
		pass.rayDetection = 40;
		return go;
	}

	/// <summary>
	/// Each call makes its own Coins parent at the origin. If from is greater than to, the row
	/// stays empty. Coins are placed by world position, so the parent does not shift them.
	/// </summary>
	static void Coins (float x, float from, float to, float step)
	{
		Transform row = Obj ("Coins").transform;
		for (float z = from; z <= to; z += step)
		{
			GameObject coin = Obj ("Coin", row);
			coin.tag = "Coin";
			coin.transform.position = new Vector3 (x, 1, z);
			Box (coin, Vector3.zero, new Vector3 (1, 1, 1), true);
		}
	}

	/// <summary>
	/// Instantiates the prefab with no parent, at the scene root, then moves it there. The clone
	/// keeps the prefab's own active flag, so it shows even though the prefab's parent is inactive.
	/// </summary>
	static GameObject Clone (GameObject prefab, float x, float y, float z)
	{
		GameObject go = Object.Instantiate (prefab);
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>
	/// Adds a box collider with the given local centre and size, sets it as a trigger or solid, and
	/// returns it.
	/// </summary>
	static BoxCollider Box (GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}
}
