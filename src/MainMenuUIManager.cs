using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu screen controller. Its buttons open the screens it holds. Instance keeps pointing at
/// the last menu after that scene is gone, so the gameplay scene still reads the run settings kept
/// here (ShouldCountDown, testFromWhichScreen, the level mode).
/// </summary>
public class MainMenuUIManager : MonoBehaviour
{
    private static MainMenuUIManager instance;

    public GameObject mainMenu;
    public GameObject settings;
    public GameObject leaderboardScreen;
    public GameObject store;
    public GameObject loadingScreen;

    /// <summary>
    /// One-shot request for the gameplay countdown when the next run opens.
    /// </summary>
    [HideInInspector]
    public bool ShouldCountDown;
    /// <summary>
    /// How the run was entered: 1 from the menu (retry reloads the level), 2 from a checkpoint
    /// (retry loads the checkpoint again).
    /// </summary>
    [HideInInspector]
    public int fromWhichScreen;
    [HideInInspector]
    public int testFromWhichScreen;
    /// <summary>
    /// Level mode chosen in the level selection: fromLALevel is 1 for mode 1, fromGCLevel is 2 or 3.
    /// </summary>
    [HideInInspector]
    public int fromLALevel;
    [HideInInspector]
    public int fromGCLevel;

    /// <summary>
    /// Compared by reference, not by the engine's null, so a menu destroyed with its scene still
    /// answers. A scene opened without the menu before it gets a blank one.
    /// </summary>
    public static MainMenuUIManager Instance
    {
        get
        {
            if (ReferenceEquals(instance, null))
            {
                instance = new GameObject("MainMenuUIManager").AddComponent<MainMenuUIManager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void PlayButtonClicked()
    {
        fromWhichScreen = 1;
        testFromWhichScreen = 1;
        loadingScreen.SetActive(true);
    }

    public void SettingsButtonClicked()
    {
        settings.SetActive(true);
    }

    public void LeaderboardButtonClicked()
    {
        leaderboardScreen.SetActive(true);
    }

    public void StoreButtonClicked()
    {
        mainMenu.SetActive(false);
        store.SetActive(true);
    }

    /// <summary>
    /// Reads the checkpoint saved by PlayerManager.SaveGameDetails and starts a run that restores it.
    /// </summary>
    public void LoadCheckPointClicked()
    {
        string savedGame = PlayerPrefs.GetString(MMConstants.PlayerPrefsConstants.SavedGameDetails);
        Singleton.GetInstance().savedGameDetail = MiniJSON.Json.Deserialize(savedGame) as IDictionary;
        Singleton.Instance.shouldRestoreGame = Singleton.Instance.savedGameDetail != null;
        fromWhichScreen = 2;
        testFromWhichScreen = 2;
        // The lose and win screens stop time; the new run starts at normal speed.
        Time.timeScale = 1f;
        SceneManager.LoadScene(MMConstants.Scene.GameplayScene);
    }
}
