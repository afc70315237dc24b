/*
 * Drives the settings screen. Each time it is enabled it hides the main menu, restores the music
 * and effect volumes from PlayerPrefs (or seeds them from the sliders), and shows the tutorial
 * flag parsed from the shared player details. Its buttons toggle mute, global sound and tutorial
 * state in PlayerPrefs, open and close the terms and info panels, start a Facebook login or logout
 * with a two-second message popup, highlight a music entry and wipe all saved data. Tutorial
 * changes are held in tutorialStatus and Singleton.Instance.tutorialStatusValue until
 * UpdateTutorialStatus saves them. Close, back and play-tutorial each call UpdateTutorialStatus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GreedyGame.Commons;
using GreedyGame.Runtime;
using Type = GreedyGame.Commons.Type;
using PlayerPrefs = UnityEngine.PlayerPrefs;
using Facebook.Unity;

public class SettingsUIManager : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject TNCContent;
    /// <summary>
    /// Set in Awake to the terms content's starting local position. OnEnable moves the content to
    /// the origin rather than back to this value.
    /// </summary>
    public Vector3 prePos;
    public GameObject TNCPanel;
    public GameObject infoPanel;
    public GameObject SettingsPanel;
    public GameObject TNCContents;
    public GameObject infoContents;
    public GameObject musicOnImage;
    public GameObject musicOffImage;
    public GameObject sfxOnImage;
    public GameObject sfxOffImage;
    public GameObject tutorialOnImage;
    public GameObject tutorialOffImage;
    public GameObject arrowImage;
    public GameObject musicButtondEnable;
    public GameObject musicButtondDisable;
    public GameObject backButton;
    public GameObject musicSelectionPopUp;
    public Text musicOneText;
    public Text musicTwoText;
    public Text musicThreeText;
    public Text musicFourText;
    public Text musicFiveText;
    public GameObject titleGlowImage;
    public GameObject buttonsAnimate;
    public GameObject titleAniamte;
    public GameObject loginBtn;
    public GameObject logoutBtn;
    public Slider musicVolume;
    public Slider soundVolume;

    public ScrollRect tncScrollRect;
    public ScrollRect infoScrollRect;
    public GameObject infoContentPanel;
    public AudioSource buttonTap;
    public AudioSource bgMusic;
    public GameObject waiting_BG;
    public Text errorText;
    public GameObject popUp;
	public GameObject fire;
	public GameObject fireMove;

    public Image facebookText;
    public Sprite fbLogOut;
    public Sprite fbLogIn;
    /// <summary>
    /// 1 means the tutorial is on and 0 means off. It mirrors the TutorialStatus entry in player
    /// details, which OnEnable parses and UpdateTutorialStatus writes back as a string.
    /// </summary>
    int tutorialStatus = 1;

    /// <summary>
    /// Fetched once when the component is created. UpdateTutorialStatus writes TutorialStatus
    /// through this reference but serializes Singleton.Instance.playerDetailsDict.
    /// </summary>
    Singleton gameManager = Singleton.GetInstance();

    // added for Cyvilio Issue
    [SerializeField]
    private GameObject normalMainMenuButtons;
    [SerializeField]
    private GameObject cyvilioIssueMainMenuButtons;

    /// <summary>
    /// Highlight for the selected entry in ChangeMusicType; every other entry is set to white.
    /// </summary>
    private Color creamColor = new Color(0.92156863f , 0.77254903f , 0.50980395f);

    void Awake()
    {
        // Captured here because Awake runs before the first OnEnable, which moves this content to
        // the origin.
        prePos = TNCContent.transform.localPosition;
        // The alternate button set replaces the normal one only when both build flags are set;
        // otherwise the scene layout is kept.
        if (MMBuildConfig.IsCyvilioBuild && MMBuildConfig.IsLordaRioIssue)
        {
            normalMainMenuButtons.SetActive(false);
            cyvilioIssueMainMenuButtons.SetActive(true);
        }
    }
    public void OnEnable()
    {
        // Runs on every visit, so the volume sliders and tutorial images are refreshed from stored
        // state each time the screen opens.
        mainMenu.SetActive(false);
        musicSelectionPopUp.SetActive(false);
        arrowImage.SetActive(false);
        TNCContent.transform.localPosition = new Vector3(0, 0, 0);

        // -1 is the missing-key default. A saved value updates both SoundManeger's music source
        // and the slider; otherwise the slider's current value is applied and stored.
        if (PlayerPrefs.GetFloat("musicVolume" ,-1) != -1)
        {
            float musicVolumeGotten = PlayerPrefs.GetFloat("musicVolume", -1);
            Debug.Log(musicVolumeGotten);
            SoundManeger.Instance.GetComponent<AudioSource>().volume = musicVolumeGotten;
            musicVolume.value = musicVolumeGotten;
        }
        else
        {
            float _musicVolume = musicVolume.value;
            SoundManeger.Instance.GetComponent<AudioSource>().volume = _musicVolume;
            PlayerPrefs.SetFloat("musicVolume", _musicVolume);
            Debug.Log(_musicVolume);

        }
        // Same pattern for effects, applied to SoundManeger's selectMusicAudioSource under the
        // soundVolume key.
        if (PlayerPrefs.GetFloat("soundVolume", -1) != -1)
        {
            float sfxVolumeGotten = PlayerPrefs.GetFloat("soundVolume", -1);
            SoundManeger.Instance.selectMusicAudioSource.volume = sfxVolumeGotten;
            soundVolume.value = sfxVolumeGotten;
            Debug.Log(sfxVolumeGotten);
        }
        else
        {
            float _sfxVolume = soundVolume.value;
            SoundManeger.Instance.selectMusicAudioSource.volume = _sfxVolume;
            PlayerPrefs.SetFloat("soundVolume", _sfxVolume);
            Debug.Log(_sfxVolume);
        }
        // Read state of tutorial from player details
        tutorialStatus = int.Parse((string)gameManager.playerDetailsDict["TutorialStatus"]);
        // Any status other than 1 counts as off. Both branches copy the value into
        // Singleton.Instance.tutorialStatusValue.
        if (tutorialStatus == 1)
        {
            tutorialOnImage.SetActive(true);
            tutorialOffImage.SetActive(false);
            Singleton.Instance.tutorialStatusValue = tutorialStatus;
        }
        else
        {
            tutorialOnImage.SetActive(false);
            tutorialOffImage.SetActive(true);
            Singleton.Instance.tutorialStatusValue = tutorialStatus;
        }
        SocialAll.Instance.FBLOGINTextUpdate();
    }
    public void OnMusicVolumeChanged()
    {
        float _musicVolume = musicVolume.value;
        // Live changes go to the inspector-assigned bgMusic source, while OnEnable applies the
        // stored value to SoundManeger's AudioSource; both use the musicVolume key.
        bgMusic.volume = _musicVolume;
        PlayerPrefs.SetFloat("musicVolume", _musicVolume);
    }
    public void OnSoundVolumeChanged()
    {
        float _sfxVolume = soundVolume.value;
        // Live changes go to buttonTap, while OnEnable applies the stored value to
        // selectMusicAudioSource; both use the soundVolume key.
        buttonTap.volume = _sfxVolume;
        PlayerPrefs.SetFloat("soundVolume", _sfxVolume);
    }
    public void MusicButtonClicked()
    {
        // First press seeds the key as "false" (playing), which the check below flips to "true", so
        // the first press on a fresh install mutes.
        if (!PlayerPrefs.HasKey("IsMusicSetToMute"))
        {
            musicOnImage.SetActive(false);
            musicOffImage.SetActive(true);
            PlayerPrefs.SetString("IsMusicSetToMute", "false");
        }
        // The flag is stored as the strings "true" and "false". Anything but "true" counts as
        // playing, so this press mutes.
        if (PlayerPrefs.GetString("IsMusicSetToMute") == "true")
        {
            PlayerPrefs.SetString("IsMusicSetToMute", "false");
            musicOnImage.SetActive(true);
            musicOffImage.SetActive(false);
            // With no SoundManeger present, the preference and images still flip but no source is
            // muted or unmuted.
            if (SoundManeger.Instance != null)
            {
                SoundManeger.Instance.GetComponent<AudioSource>().mute = false;
                SoundManeger.Instance.selectMusicAudioSource.mute = false;
            }
        }
        else
        {
            PlayerPrefs.SetString("IsMusicSetToMute", "true");
            musicOnImage.SetActive(false);
            musicOffImage.SetActive(true);
            if (SoundManeger.Instance != null)
            {
                SoundManeger.Instance.GetComponent<AudioSource>().mute = true;
                SoundManeger.Instance.selectMusicAudioSource.mute = true;
            }
        }
    }

    public void TermsNConditionsOpen()
    {
        // The back button stays hidden while a panel is open; TermsNConditionsClose restores it
        // along with the settings panel.
        backButton.SetActive(false);
        TNCPanel.SetActive(true);
        TNCContents.SetActive(true);
        arrowImage.SetActive(true);
        SettingsPanel.SetActive(false);
    }
    public void InfoOpen()
    {
        backButton.SetActive(false);
        infoPanel.SetActive(true);
        arrowImage.SetActive(true);
        SettingsPanel.SetActive(false);
        MM.AnalyticsManager.Instance.AddFlurryEvent("Settings", new Dictionary<string, string> { { "CreditsButton", "Clicked" } });
        MM.AnalyticsManager.Instance.AddGoogleEvent("Settings", "Clicked", "Credits button", 100L); //Google
    }
    public void TermsNConditionsClose()
    {
        // Closes the terms and info panels together, whichever is open. Both lists are scrolled
        // back to the top (normalized 1 is the top) so the next opening starts there.
        tncScrollRect.verticalNormalizedPosition = 1.0f;
        infoScrollRect.verticalNormalizedPosition = 1.0f;
        TNCPanel.SetActive(false);
        TNCContents.SetActive(false);
        infoPanel.SetActive(false);
        arrowImage.SetActive(false);
        SettingsPanel.SetActive(true);
        backButton.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        // Escape acts as back: from the settings panel it leaves the screen, and from the info
        // panel it closes that panel. The terms panel is not matched by either check.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SettingsPanel.activeInHierarchy)
            {
                BackButtonClicked();
            }
            else if (infoPanel.activeInHierarchy)
            {
                TermsNConditionsClose();
            }
        }
    }
    public void VolumeButtonClicked()
    {
        // A fresh install is seeded as enabled, so the first press disables sound.
        if (!PlayerPrefs.HasKey("IsSoundEnabled"))
        {
            PlayerPrefs.SetString("IsSoundEnabled", "true");
            sfxOnImage.SetActive(true);
            sfxOffImage.SetActive(false);
        }
        if (PlayerPrefs.GetString("IsSoundEnabled") == "true")
        {
            PlayerPrefs.SetString("IsSoundEnabled", "false");
            // AudioListener.volume is global, so this silences every audio source that does not
            // ignore it; the music's source ignores it (SoundManeger) and plays on.
            AudioListener.volume = 0;
            sfxOnImage.SetActive(false);
            sfxOffImage.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetString("IsSoundEnabled", "true");
            AudioListener.volume = 1;
            sfxOnImage.SetActive(true);
            sfxOffImage.SetActive(false);
        }
    }
    /// <summary>
    /// Method to toggle tutorial status
    /// </summary>

    public void TutorialButtonClicked()
    {
        // On first use the flag is seeded as playing and BikeRideInit is set, so the first press
        // turns the tutorial off.
        if (!PlayerPrefs.HasKey("IsTutorialPlaying"))
        {
            if (!PlayerPrefs.HasKey("BikeRideInit"))
            {
                PlayerPrefs.SetString("BikeRideInit", "true");
            }

            PlayerPrefs.SetString("IsTutorialPlaying", "true");
            tutorialOnImage.SetActive(true);
            tutorialOffImage.SetActive(false);

        }
        // The branch depends on the PlayerPrefs flag, while OnEnable's images come from player
        // details. Each press sets both the flag and tutorialStatus to the new state.
        if (PlayerPrefs.GetString("IsTutorialPlaying") == "true")
        {
            PlayerPrefs.SetString("IsTutorialPlaying", "false");
            tutorialOnImage.SetActive(false);
            tutorialOffImage.SetActive(true);
            Debug.Log("OFF");
            // Writing in gameManager
            tutorialStatus = 0;
            Singleton.Instance.tutorialStatusValue = tutorialStatus;
        }
        else
        {
            // BikeRideInit is set whenever the tutorial is turned on.
            if (!PlayerPrefs.HasKey("BikeRideInit"))
            {
                PlayerPrefs.SetString("BikeRideInit", "true");
            }
            PlayerPrefs.SetString("IsTutorialPlaying", "true");
            tutorialOnImage.SetActive(true);
            tutorialOffImage.SetActive(false);
            Debug.Log("ON");
            // Writing in gameManager
            tutorialStatus = 1;
            Singleton.Instance.tutorialStatusValue = tutorialStatus;
        }
    }
    public void PlayTutorial()
    {
        // Forces the tutorial on in PlayerPrefs and in memory, and sets both entry-screen markers
        // on MainMenuUIManager to 1. It then hides this screen, saves the status and shows the
        // loading screen.
        PlayerPrefs.SetString("IsTutorialPlaying", "true");
        PlayerPrefs.SetString("BikeRideInit", "true");
        tutorialStatus = 1;
        Singleton.Instance.tutorialStatusValue = 1;
        MM.AnalyticsManager.Instance.AddFlurryEvent("Settings", new Dictionary<string, string> { { "TutorialButton", "Clicked" } });
        MM.AnalyticsManager.Instance.AddGoogleEvent("Settings", "Clicked","Tutorial button", 100L); //Google
        MainMenuUIManager.Instance.fromWhichScreen = 1;
        MainMenuUIManager.Instance.testFromWhichScreen = 1;
        gameObject.SetActive(false);
        UpdateTutorialStatus();
        MainMenuUIManager.Instance.loadingScreen.SetActive(true);
    }
    void UpdateTutorialStatus()
    {
        // Stored as a string because OnEnable reads it back with a string cast and int.Parse. The
        // whole player-details dictionary is then serialized to JSON and saved under
        // PlayerGameDetails.
        gameManager.playerDetailsDict["TutorialStatus"] = tutorialStatus.ToString();
        string   playerDetailsJson = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", playerDetailsJson);
    }
    public void CloseButtonClicked()
    {
        // Saves first. Outside the MainMenu scene nothing else happens;
        // Application.loadedLevelName is the legacy scene-name property.
        UpdateTutorialStatus();
        if (Application.loadedLevelName == "MainMenu")
        {
            MainMenuUIManager.Instance.settings.SetActive(false);
            mainMenu.SetActive(true);
        }
        else
        {

        }
    }
    public void BackButtonClicked()
    {
        // Saves before leaving, as Close does, so tutorial toggles made on this screen persist.
        UpdateTutorialStatus();
        mainMenu.SetActive(true);
        SoundManeger.Instance.BackButtonPressed();
        if (Application.loadedLevelName == "MainMenu")
        {
            MainMenuUIManager.Instance.settings.SetActive(false);
        }
        else
        {

        }
    }

    IEnumerator SettingsScreenReverseAnimate()
    {
        // Waits half a second of real time, so Time.timeScale has no effect, then shows the main
        // menu and, in MainMenu, hides settings. This matches BackButtonClicked without its save
        // and sound call.
        var pauseEndTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        mainMenu.SetActive(true);
        if (Application.loadedLevelName == "MainMenu")
        {
            MainMenuUIManager.Instance.settings.SetActive(false);
        }
    }

    //Login Part
    public void LoginNLogout()
    {
        // Login logout Call

        Debug.Log("LoginNLogout() Called");
        // Marks the request as coming from settings; CallLoginNLogoutCallBack clears the mark
        // after it shows the message.
        Singleton<BZSingletonClass>.Instance.onClickSetting = true;
        // With no connection the no-internet message shows, then hides the waiting background.
        if (InternetConnection.Check)
        {
            CallLoginNLogout();
        }
        else
        {
            NoInternetConnection();
        }

        // Shown even after a logout's popup has started; the Delay coroutine that logout started
        // hides it two seconds later.
        if (waiting_BG)
        {
            waiting_BG.SetActive(true);
        }
    }
    public void CallLoginNLogout()
    {
        // When logged out, this starts Facebook login and switches the label sprite at once. When
        // logged in, it logs out and shows a "LOG OUT" message through CallLoginNLogoutCallBack.
        if (FB.IsLoggedIn == false)
        {
            SocialAll.Instance.FBLogin();
            facebookText.sprite = fbLogIn;
        }
        else
        {
            FB.LogOut();
            SocialAll.Instance.FBLOGINTextUpdate();
            Singleton<BZSingletonClass>.Instance._msg = "LOG OUT";
            CallLoginNLogoutCallBack();
        }

    }
    public void CallLoginNLogoutCallBack()
    {
        // Shows the message held on BZSingletonClass and hides both fire effects until Delay ends.
        // It then clears the flag and the message so a later call does not reuse them.
        errorText.text = Singleton<BZSingletonClass>.Instance._msg;
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);
        // Started by name. A second call while one is running starts another, and whichever
        // finishes first hides the popup.
        StartCoroutine("Delay");
        Singleton<BZSingletonClass>.Instance.onClickSetting = false;
        Singleton<BZSingletonClass>.Instance._msg = string.Empty;
    }

    //NOINTERNETMESSAGE
    public void NoInternetConnection()
    {
        // Unlike the login path, this shows the waiting background itself before starting the
        // two-second popup.
        waiting_BG.SetActive(true);
        errorText.text = "NO INTERNET\nCONNECTION!!";
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);
        StartCoroutine("Delay");
    }

    IEnumerator Delay()
    {
        // Counts two seconds of real time, so the popup closes even when timeScale is 0.
        // Afterwards the fire effects come back and the text is cleared.
        var delayStartedRealTime = Time.realtimeSinceStartup;
        var resumeTimeRealTime = delayStartedRealTime + 2;
        while (Time.realtimeSinceStartup < resumeTimeRealTime)
        {
            yield return null;
        }
        popUp.SetActive(false);
        waiting_BG.SetActive(false);
        fire.SetActive(true);
        fireMove.SetActive(true);
        errorText.text = string.Empty;
    }
    public void RestData()
    {
        // Order matters: prefs are wiped, the in-memory details emptied, defaults recreated and
        // reloaded, and then, a second later, the MainMenu scene is loaded again.
        PlayerPrefs.DeleteAll();
        gameManager.playerDetailsDict.Clear();
        DatabaseManager.Instance.CreateDefaultPlayerDetails();
        DatabaseManager.Instance.LoadPlayerDetails();
        StartCoroutine(WaitForReload());
    }
    IEnumerator WaitForReload()
    {
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadScene("MainMenu");
    }

    //Music Selection Option
    public void MusicSelectionPopUpEnable()
    {
        backButton.SetActive(false);
        musicSelectionPopUp.SetActive(true);
    }
    public void MusicSelectionPopUpDisable()
    {
        backButton.SetActive(true);
        musicSelectionPopUp.SetActive(false);
    }
    public void ChangeMusicType(int index)
    {
        // Highlights entry index (1–5) in cream and sets the rest to white; any other index leaves
        // all colors unchanged. Only the labels change here; no audio is switched.
        switch (index)
        {
            case 1:
                musicOneText.color = creamColor;
                musicTwoText.color = Color.white;
                musicThreeText.color = Color.white;
                musicFourText.color = Color.white;
                musicFiveText.color = Color.white;
                break;
            case 2:
                musicOneText.color = Color.white;
                musicTwoText.color = creamColor;
                musicThreeText.color = Color.white;
                musicFourText.color = Color.white;
                musicFiveText.color = Color.white;
                break;
            case 3:
                musicOneText.color = Color.white;
                musicTwoText.color = Color.white;
                musicThreeText.color = creamColor;
                musicFourText.color = Color.white;
                musicFiveText.color = Color.white;
                break;
            case 4:
                musicOneText.color = Color.white;
                musicTwoText.color = Color.white;
                musicThreeText.color = Color.white;
                musicFourText.color = creamColor;
                musicFiveText.color = Color.white;
                break;
            case 5:
                musicOneText.color = Color.white;
                musicTwoText.color = Color.white;
                musicThreeText.color = Color.white;
                musicFourText.color = Color.white;
                musicFiveText.color = creamColor;
                break;
        }


    }
}
