/*
 * Runs the game-over screen of a run and the revive choices around it. When the component is
 * enabled it reads the run's figures from PlayerManager and GameplayUIManager, banks unbanked
 * coins and raises the scene's stored high score in the shared playerDetailsDict, fills the texts
 * and sends analytics. Most changes to that dictionary are followed by serializing it with
 * MiniJSON and saving it under "PlayerGameDetails", so the dictionary and the saved record move
 * together. Revive is paid in coins or by a completed video ad, with a low-coin popup that can
 * lead to the store. Other handlers cover retry, the main menu, checkpoint saving and social
 * sharing.
 */
using GreedyGame.Runtime;
using MM;
using MM.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerLoseUIManager : MonoBehaviour
{
    public Text yourBestText;
    public Text yourBestText1;
    public Text reviewNPlayCoinsText;
    public Text saveCheckPointCoinsText;

    public Text playerCoinsText;
    public Text playerDistanceText;
    public Text playerTimeText;
    public Text playerCapsCollectedText;
    public Text playerGemsCollectedText;
    public Text playerBonusScoreText;
    public Text playerTotalScoreText;
    public Text playerTotalScoreText1;
    private int highscoreOfLA;
    private int highscoreOfGC;

    private int reviveNPlayCoins;
    private int saveCheckPointCoins;

    private float accuracy;
    private float accuracyValue;
    private float numOfRightHits;
    private float totalNumOfShots;

    public GameObject coinsLowPopUp;
    public GameObject gameplayScreen;
    /// <summary>
    /// Set false once the checkpoint has been saved.
    /// </summary>
    public bool showSavePointButton;



    /// <summary>
    /// Read once when the component is built. This and Singleton.Instance are both used below to
    /// read and write playerDetailsDict, whose values are parsed as integer strings.
    /// </summary>
    private Singleton gameManager = Singleton.GetInstance();

    private int playerCurrentCoinCount;
    private int playerCurrentGemsCount;
    private int playerDistance;
    private int playerTime;
    private int playerCapsCollected;
    private int playerGemsCollected;
    private int playerBonusScore;
    private int playerTotalScore;
    public GameObject rNVButtonDisable;
    public GameObject rNVButtonEnable;

    public GameObject panel;
    public GameObject retryButton;
    public GameObject homeButton;
    public GameObject background;
    public GameObject downloadNowPopUp;

    public GameObject reviewNPlayPopUpBg;
    public GameObject reviewNPlayPopUpContent;

    public GameObject saveCheckpointPopUpBg;
    public GameObject saveCheckpointPopUpContent;

    public GameObject coinsLowPopUpBg;
    public GameObject coinsLowPopUpContent;

    public GameObject storeScreen;

    public PauseUIManager obj;
    public GameObject uiCamera;

    public GameObject fbSharePanel;
    public GameObject twitterSharePanel;
    public GameObject gameOverTitle;

    public GameObject camControllerBlur;

    public Text playerTotalCapsCollectedText;
    public Text playerTotalGemsCollectedText;

    public Image gameOverPlayerIcon;
    /// <summary>
    /// Needs at least six sprites: OnEnable picks index 0 to 2 for the "Boy" character and 3 to 5
    /// otherwise.
    /// </summary>
    public Sprite[] gameOverPlayerIcons;

    public GameObject fbShareCapIcon;
    public GameObject twitterShareCapIcon;
    public GameObject gShareCapIcon;

    public GameObject panelOptions1, panelOptions2;


    private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    private const string TWEET_LANGUAGE = "en";
    /// <summary>
    /// Appended after a newline to the tweet text in URLTwitter. When it is null nothing is
    /// appended, since C# string concatenation treats null as empty.
    /// </summary>
    public static String descriptionParam = null;

    public GameObject lowCoinPopUp;
    /// <summary>
    /// Static, so it is shared by every instance and kept across scene loads. It is set true when a
    /// paid revive fails for lack of coins and false when the revive is declined.
    /// </summary>
    public static bool isFromRevive;

    public Button watchAdButton1;
    public Button watchAdButton2;
    /// <summary>
    /// Counts ads watched to completion since the last ReviveAndPlayNo. At two, both watch-ad
    /// buttons are disabled.
    /// </summary>
    private int watchedAd;

    void OnEnable()
    {
        uiCamera.SetActive(true);
        GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
        if (gameManager.characterSelected == "Boy")
        {
            // Random.Range with int arguments excludes the upper bound, so this picks index 0, 1
            // or 2.
            gameOverPlayerIcon.sprite = gameOverPlayerIcons[UnityEngine.Random.Range(0, 3)];
        }
        else
        {
            // Likewise, this picks index 3, 4 or 5.
            gameOverPlayerIcon.sprite = gameOverPlayerIcons[UnityEngine.Random.Range(3, 6)];
        }

        // A stored share key hides the matching cap icon. The null check on each icon lets the
        // screen work where that icon isn't assigned.
        if (PlayerPrefs.HasKey("FacebookShareDone") && fbShareCapIcon)
        {
            fbShareCapIcon.SetActive(false);
        }
        if (PlayerPrefs.HasKey("TwitterShareDone") && twitterShareCapIcon)
        {
            twitterShareCapIcon.SetActive(false);
        }
        if (PlayerPrefs.HasKey("GooglePlus") && gShareCapIcon)
        {
            gShareCapIcon.SetActive(false);
        }

        // Once the "IsInstalled" preference is "true", the first options panel gives way to the
        // second. The activeSelf check makes this a one-time swap, so the same code in
        // CloseDownLoadPopUp and OnApplicationFocus has no effect once the swap is done.
        if (PlayerPrefs.GetString("IsInstalled", string.Empty) == "true")
        {
            if (panelOptions1.activeSelf == true)
            {
                panelOptions1.SetActive(false);
                panelOptions2.SetActive(true);
            }
        }

        numOfRightHits = PlayerManager.Instance.noOfRightHits;
        totalNumOfShots = PlayerManager.Instance.totalNoOfShots;
        // Both counts are floats, so this is not integer division. For example, 3 hits of 4 shots
        // give 75, and 2 of 3 give 66.666…, which the next line rounds to 66.67 by scaling by 100,
        // rounding and scaling back.
        if (numOfRightHits != 0 || totalNumOfShots != 0)
        {
            accuracy = (numOfRightHits / totalNumOfShots) * 100;
            accuracyValue = Mathf.Round(accuracy * 100F) / 100F;
        }



        // The in-run HUD stays hidden while the lose screen is up.
        GameplayUIManager.Instance.gameObject.SetActive(false);

        // The flag is a one-shot, set on the way in from gameplay. Clearing it first means a later
        // re-enable of this screen takes the else branch and does not bank again.
        if (Singleton.Instance.gameplayScreenToLoseScreen)
        {
            Singleton.Instance.gameplayScreenToLoseScreen = false;
            playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
            // This total is only for display. It adds GameplayUIManager's counter, while the saved
            // total below adds the run's coins not banked yet (PlayerManager.BankCoins), so the
            // two can differ.
            int totalCaps = playerCurrentCoinCount + GameplayUIManager.Instance.coins;
            playerTotalCapsCollectedText.text = totalCaps.ToString();

            playerCurrentGemsCount = int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);
            int totalGems = playerCurrentGemsCount + 0;
            playerTotalGemsCollectedText.text = totalGems.ToString();
            // The value BankCoins returns is added to the stored total, and the new total is
            // written and saved at once. For example, a stored 500 with 40 returned becomes 540.
            playerCurrentCoinCount += PlayerManager.Instance.BankCoins();
            gameManager.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();
            string json = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
            DatabaseManager.Instance.SaveData("PlayerGameDetails", json);
        }
        else
        {
            // Without the flag, only the stored totals are shown, unchanged.
            playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
            playerTotalCapsCollectedText.text = playerCurrentCoinCount.ToString();

            playerCurrentGemsCount = int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);
            playerTotalGemsCollectedText.text = playerCurrentGemsCount.ToString();
        }

        playerCoinsText.text = playerCurrentCoinCount.ToString();

        // Picks the high-score key for the loaded level. Any other level name matches no case, and
        // no high score is updated.
        switch (Application.loadedLevelName)
        {
            case "MunnaMichael_Game":
                {
                    UpdatingScoreInDict("HighScore");
                    break;
                }
            case "GCGamePlay":
                {
                    UpdatingScoreInDict("GCHighScore");
                    break;
                }
            case "AZGamePlay":
                {
                    UpdatingScoreInDict("AZHighScore");
                    break;
                }
        }
        playerCapsCollectedText.text = GameplayUIManager.Instance.coins.ToString();
        playerDistanceText.text = PlayerManager.Instance.after.ToString();
        AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string> //flurry 
        {
            {"MaxDistanceRanInaSingleRun",PlayerManager.Instance.after.ToString()},
        });
        AnalyticsManager.Instance.AddGoogleEvent("Play", PlayerManager.Instance.after.ToString(), "Max distance ran in a single run"); //google 
        playerTimeText.text = PlayerManager.Instance.time;
        playerGemsCollectedText.text = PlayerManager.Instance.Gems.ToString();
        // Scores are rounded up, so 123.2 shows as 124. The same ceiling is applied in the
        // high-score checks and the tweet.
        playerTotalScoreText.text = ((int)Math.Ceiling(PlayerManager.Instance.score)).ToString();

        playerTotalScoreText1.text = ((int)Math.Ceiling(PlayerManager.Instance.score)).ToString();

        /*  Your Best Text Game Lose Screen  */
        if (SceneManager.GetActiveScene().name.Equals("MunnaMichael_Game"))
        {
            // When the switch above matched this scene, UpdatingScoreInDict has already raised
            // HighScore to the run score if it was lower. The stored value is then at least
            // runScore, so the else branch is taken on a new record or a tie.
            string storedHighScore = (string)Singleton.Instance.playerDetailsDict["HighScore"];
            int runScore = (int)Math.Ceiling(PlayerManager.Instance.score);
            if (int.Parse(storedHighScore) > runScore)
            {
                yourBestText.text = storedHighScore;
                yourBestText1.text = storedHighScore;
                // Either way, the leaderboard receives the higher of the two scores.
                GooglePlayHandler.Instance.LeaderboardUpdate(int.Parse(storedHighScore));
            }
            else
            {
                yourBestText.text = (runScore).ToString();
                yourBestText1.text = (runScore).ToString();
                GooglePlayHandler.Instance.LeaderboardUpdate(runScore);
                AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string>
                {
                    {"HighScore",runScore.ToString()},
                });
                AnalyticsManager.Instance.AddGoogleEvent("Play", runScore.ToString(), "High Score");
            }
        }
        // More analytics are sent half a second later from StartInvoke. Invoke finds the method by
        // this string, so renaming that method needs this string changed too.
        Invoke("StartInvoke", 0.5f);
    }

    /// <summary>
    /// Sends the run's powerup count and collected-coin count to both analytics services.
    /// </summary>
    void StartInvoke()
    {
        if (MainMenuUIManager.Instance.testFromWhichScreen == 1)
        {
        }
        else if (MainMenuUIManager.Instance.testFromWhichScreen == 2)
        {
        }

        AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string>
        {
            {"MaxPowerupCollectedInSingleRun",PlayerManager.Instance.totalPowerupCollected.ToString()},
        });
        AnalyticsManager.Instance.AddGoogleEvent("Play", PlayerManager.Instance.totalPowerupCollected.ToString(), "Max Powerup collected in single run"); //google 
        AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string>
        {
            {"MaxCoinsCollectedInSingleRun",GameplayUIManager.Instance.coins.ToString()},
        });
        AnalyticsManager.Instance.AddGoogleEvent("Play", GameplayUIManager.Instance.coins.ToString(), "Max Coins collected in single run"); //google 
    }

    /// <summary>
    /// Replaces the stored best for highScoreKey only when the rounded run score is strictly
    /// higher. Stored "120" with a score of 120.4 gives 121, which is saved; a score of 119.9 gives
    /// 120 and nothing changes. The stored value must be integer text, or int.Parse throws.
    /// </summary>
    void UpdatingScoreInDict(string highScoreKey)
    {
        string bestScore = (string)Singleton.Instance.playerDetailsDict[highScoreKey];
        if (((int)Math.Ceiling(PlayerManager.Instance.score)) > int.Parse(bestScore))
        {
            bestScore = ((int)Math.Ceiling(PlayerManager.Instance.score)).ToString();
            Singleton.Instance.playerDetailsDict[highScoreKey] = bestScore;
            string data = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
            DatabaseManager.Instance.SaveData("PlayerGameDetails", data);
            // PlayerPrefs.Save writes preferences to disk now rather than on quit.
            PlayerPrefs.Save();
            // The dictionary is rebuilt from the JSON just saved, so what is held in memory
            // matches the saved record.
            Singleton.Instance.playerDetailsDict = MiniJSON.Json.Deserialize(data) as IDictionary;
        }
    }

    public void RetryGame()
    {
        // The coroutine runs on this component, so deactivating its GameObject before the delay
        // ends stops the retry.
        StartCoroutine("AnimateRetryButtonReverse");
    }

    IEnumerator AnimateRetryButtonReverse()
    {
        // Waits one second of real time, which keeps passing even while Time.timeScale is 0,
        // unlike scaled waits.
        float pauseEndTime = Time.realtimeSinceStartup + 1f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        // LoadScene takes effect at the end of the frame, so the code below it still runs in this
        // frame. The level being played is loaded once.
        SceneManager.LoadScene(Application.loadedLevelName);
        MainMenuUIManager.Instance.ShouldCountDown = true;
        // Only when testFromWhichScreen is 1 are time and the player unpaused here.
        if (MainMenuUIManager.Instance.testFromWhichScreen == 1)
        {
            Time.timeScale = 1.0f;
            PlayerManager.Instance.Pause(false);
        }
    }

    public void ThiefLoseImageEnable()
    {
    }

    public void LoadCheckpoint()
    {
        // Forwards to MainMenuUIManager, which handles the checkpoint load.
        MainMenuUIManager.Instance.LoadCheckPointClicked();
    }

    #region SAVE_CHECKPOINT_POPUP_BUTTONS
    public void SaveCheckpointButtonClicked()
    {
    }

    public void SaveCheckpointYesButtonClicked()
    {
        // Saves the run details first, then closes the popup and hides the save button. Last,
        // UpdateCoinsInDict writes the coin count back and refreshes the texts.
        PlayerManager.Instance.SaveGameDetails();
        StartCoroutine("AnimateSaveCheckpointPopUpRev");
        showSavePointButton = false;
        UpdateCoinsInDict();
    }

    public void SaveCheckpointNoButtonClicked()
    {
        StartCoroutine("AnimateSaveCheckpointPopUpRev");
    }

    IEnumerator AnimateSaveCheckpointPopUpRev()
    {
        // Plays both reverse animations and waits half a real second so they can finish even if
        // the game is paused. Disabling the Animators afterwards stops them from driving the popup
        // further.
        saveCheckpointPopUpBg.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
        saveCheckpointPopUpContent.transform.GetComponent<Animator>().Play("Anim_LevelFailed_SaveCheckpoint_PopUp_Rev");
        float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        saveCheckpointPopUpBg.transform.GetComponent<Animator>().enabled = false;
        saveCheckpointPopUpContent.transform.GetComponent<Animator>().enabled = false;
    }
    #endregion
    #region UPDATE_COINS_AND_PLAYER_DETAILS

    public void UpdateCoinsInUI()
    {
        // Reloads the texts from playerDetailsDict. Coins, Distance, Time, BonusScore and
        // TotalScore must each be present as integer text, or the cast or int.Parse throws. Caps
        // come from the in-run counter and the second total from the live score, not from the
        // dictionary.
        playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
        playerCoinsText.text = playerCurrentCoinCount.ToString();

        playerDistance = int.Parse((string)Singleton.Instance.playerDetailsDict["Distance"]);
        playerDistanceText.text = playerDistance.ToString();

        playerTime = int.Parse((string)Singleton.Instance.playerDetailsDict["Time"]);
        playerTimeText.text = "Time : " + playerTime.ToString();

        playerCapsCollectedText.text = GameplayUIManager.Instance.coins.ToString();

        playerGemsCollectedText.text = playerGemsCollected.ToString();

        playerBonusScore = int.Parse((string)Singleton.Instance.playerDetailsDict["BonusScore"]);
        playerBonusScoreText.text = "Bonus Score : " + playerBonusScore.ToString();

        playerTotalScoreText1.text = ((int)Math.Ceiling(PlayerManager.Instance.score)).ToString();

        playerTotalScore = int.Parse((string)Singleton.Instance.playerDetailsDict["TotalScore"]);
        playerTotalScoreText.text = playerTotalScore.ToString();
    }

    public void UpdateValuesInDict()
    {
        // Writes the cached fields back as text, the form the int.Parse calls elsewhere read, then
        // persists the whole dictionary. The Coins entry takes playerCapsCollected.
        gameManager.playerDetailsDict["Distance"] = (playerDistance).ToString();
        gameManager.playerDetailsDict["Time"] = (playerTime).ToString();
        gameManager.playerDetailsDict["Coins"] = (playerCapsCollected).ToString();
        gameManager.playerDetailsDict["GemsCollected"] = (playerGemsCollected).ToString();
        gameManager.playerDetailsDict["BonusScore"] = (playerBonusScore).ToString();
        gameManager.playerDetailsDict["TotalScore"] = (playerTotalScore).ToString();
        UpdateCoinsInDictionary();

    }

    public void UpdateCoinsInDictionary()
    {
        // Changes nothing itself; it persists whatever edits were made to the dictionary before
        // the call.
        string json = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", json);
    }
    #endregion

    public void ReviveAndPlayYes()
    {
        // For example, 500 coins against a cost of 300 leave 200, which is stored as text and
        // saved at the end of the method. 250 coins against 300 open the popup instead, and the
        // coins stay as they were.
        int totalCoins = int.Parse((string)gameManager.playerDetailsDict["Coins"]);
        int coinCost = GameplayUIManager.Instance.CoinCost();
        Debug.Log("_total_coin" + totalCoins);
        Debug.Log("_coin_cost" + coinCost);
        // The revive is only paid when the player can afford it, and only then is the game
        // unpaused and the blur and the hiding image removed. Otherwise the low-coin popup opens
        // and isFromRevive marks where it came from.
        if (totalCoins >= coinCost)
        {
            camControllerBlur.GetComponent<BlurEffect>().enabled = false;

            //disable UI Hidden Image
            GameplayUIManager.Instance.hideUIImage.SetActive(false);
            Time.timeScale = 1f;
            totalCoins -= coinCost;
            // Counts revives; MainMenuScreen reports this count as retries.
            PlayerControllerMove.Instance.reviveNPlayCount++;
            gameManager.playerDetailsDict["Coins"] = totalCoins.ToString();
            PlayerManager.Instance.playerControllerObjRef.ReviveAndPlay();
            GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
            GameplayUIManager.Instance.powerBarImage.SetActive(true);
            GameplayUIManager.Instance.pauseBtn.SetActive(true);
            // The count is kept in PlayerPrefs. ++reviveCount stores the new value, so the
            // achievement panel first shows on the 101st revive and again on every revive after
            // it.
            if (PlayerPrefs.HasKey("PlayerReviveCount"))
            {
                int reviveCount = PlayerPrefs.GetInt("PlayerReviveCount");
                PlayerPrefs.SetInt("PlayerReviveCount", ++reviveCount);
                if (reviveCount > 100)
                {
                    GameplayUIManager.Instance.PlayAnimateForAchievementPanel();
                    GameplayUIManager.Instance.achievementText.text = "Dr. Michael!! Revived more than 100 times";
                    GooglePlayHandler.Instance.AchievementUpdate("Dr. Michael");
                }
            }
            else
            {
                PlayerPrefs.SetInt("PlayerReviveCount", 1);
            }
        }
        else
        {
            // Nothing is charged on this path.
            lowCoinPopUp.SetActive(true);
            isFromRevive = true;
        }
        // This runs on both branches, so the multiplier is saved even when the revive could not be
        // paid.
        gameManager.playerDetailsDict["MultiplierValue"] = PlayerManager.Instance.multiplier.ToString();
        string json = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", json);
    }

    public void ReviveAndPlayNo()
    {
        // Declining shows the final lose screen and resets the ad-revive limit for the next time
        // the choice appears.
        GameplayUIManager.Instance.playerLoseScreen.SetActive(true);
        PlayerSoundManager.Instance.PlayGameOverSound();
        GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
        isFromRevive = false;
        gameManager.playerDetailsDict["MultiplierValue"] = PlayerManager.Instance.multiplier.ToString();
        string json = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", json);
        watchAdButton1.interactable = true;
        watchAdButton2.interactable = true;
        watchedAd = 0;
    }

    public void ReviveByWatchingAd()
    {
        // This flag is set before the request and cleared in the callback.
        GameplayUIManager.Instance.addIsPlaying = true;
        AdManager.Instance.ShowVideoAd(ShowVideCallbackHandler);
    }

    private void ShowVideCallbackHandler(AdManager.VideoResult result, int rewardCoins)
    {
        // The flag is cleared before the result is checked, whatever happened. Only Complete
        // revives the player; Cancelled and Failed leave the revive choice as it was. Unlike the
        // paid revive, this path does not touch timeScale, the blur or the hidden-UI image.
        GameplayUIManager.Instance.addIsPlaying = false;
        switch (result)
        {
            case AdManager.VideoResult.Complete:
                {
                    PlayerManager.Instance.playerControllerObjRef.ReviveAndPlay();
                    GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
                    GameplayUIManager.Instance.powerBarImage.SetActive(true);
                    GameplayUIManager.Instance.pauseBtn.SetActive(true);
                    watchedAd++;
                    // The first completed ad leaves the buttons active and the second disables
                    // both, so at most two ad revives happen until ReviveAndPlayNo resets the
                    // count.
                    if (watchedAd >= 2)
                    {
                        watchAdButton1.interactable = false;
                        watchAdButton2.interactable = false;
                    }
                    break;
                }
            case AdManager.VideoResult.Cancelled:
                break;
            case AdManager.VideoResult.Failed:
                break;
        }
    }

    private void WatchingAdCallback(bool result)
    {
        // On success this does the same unpause and UI restore as a paid revive and saves the
        // multiplier. On failure nothing changes.
        if (result)
        {
            camControllerBlur.GetComponent<BlurEffect>().enabled = false;
            GameplayUIManager.Instance.hideUIImage.SetActive(false);
            Time.timeScale = 1f;
            PlayerManager.Instance.playerControllerObjRef.ReviveAndPlay();
            GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
            GameplayUIManager.Instance.powerBarImage.SetActive(true);
            GameplayUIManager.Instance.pauseBtn.SetActive(true);
            gameManager.playerDetailsDict["MultiplierValue"] = PlayerManager.Instance.multiplier.ToString();
            string json = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
            DatabaseManager.Instance.SaveData("PlayerGameDetails", json);
        }
    }

    IEnumerator ResumeAudioListener()
    {
        // WaitForSeconds counts scaled time, so multiplying by timeScale gives about three real
        // seconds for any nonzero scale. At 0.5 it waits 1.5 scaled seconds, which pass in 3 real
        // seconds.
        yield return new WaitForSeconds(Time.timeScale * 3);
        AudioListener.pause = false;
    }

    IEnumerator AnimateReviveAndPlayPopUpRev()
    {
        float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
    }
    #region UPDATE COINS
    public void UpdateCoinsInDict()
    {
        // Writes back the count last set in playerCurrentCoinCount by OnEnable or UpdateCoinsInUI,
        // then saves and refreshes the texts.
        Singleton.Instance.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();
        string json = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", json);
        UpdateCoinsInUI();
    }

    public void UpdateGemsInDict()
    {
        // Writes back the gems count held in playerCurrentGemsCount in the same way, then
        // refreshes the same texts.
        Singleton.Instance.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();
        string json = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", json);
        UpdateCoinsInUI();
    }
    #endregion
    public void CoinsLowPopUpClose()
    {
        // Closing the low-coin popup counts as declining the revive. The lose screen is enabled,
        // and ReviveAndPlayNo saves, plays the game-over sound and resets the ad limit.
        GameplayUIManager.Instance.capsLowPopUp.SetActive(false);
        GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
        lowCoinPopUp.SetActive(false);
        PlayerControllerMove.Instance.EnablePlayerLoseScreen();
        ReviveAndPlayNo();
    }

    #region store
    public void LinkToStore()
    {
        GameplayUIManager.Instance.capsLowPopUp.SetActive(false);
        lowCoinPopUp.SetActive(false);
        GameplayUIManager.Instance.linkToStore = 1;
        UpdateToPurchaseTab();
    }

    void UpdateToPurchaseTab()
    {
        // Opens the store on its coin-purchase list: the coins content is shown and the upgrades
        // content hidden. The upgrade list is scrolled to the top, since a normalized vertical
        // position of 1 is the top, and the purchase list is set to a fixed point.
        GameplayUIManager.Instance.storeScreen.SetActive(true);
        StoreUIManager.Instance.buttonToggler.GetComponent<BtnBGToggler>().OnClickOnthis();
        StoreUIManager.Instance.upgradeContent.SetActive(false);
        StoreUIManager.Instance.coinsContent.SetActive(true);
        StoreUIManager.Instance.purchaseScrollRect.verticalNormalizedPosition = 0.3328134f;
        StoreUIManager.Instance.upgradesScrollRect.verticalNormalizedPosition = 1;
    }
    #endregion
    IEnumerator AnimateCoinsLowPopUpRev()
    {
        // Follows the same reverse-and-wait pattern as the checkpoint popup, but also deactivates
        // coinsLowPopUp before stopping the Animators.
        coinsLowPopUpBg.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
        coinsLowPopUpContent.transform.GetComponent<Animator>().Play("Anim_LevelFailed_CoinsLow_PopUp_Rev");
        float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        coinsLowPopUp.SetActive(false);
        coinsLowPopUpBg.transform.GetComponent<Animator>().enabled = false;
        coinsLowPopUpContent.transform.GetComponent<Animator>().enabled = false;
    }
    #region nav
    public void MainMenuScreen()
    {
        // The return to the menu happens in ShowAdCallback after the interstitial ad, not here.
        // The analytics below are sent right away.
        AdManager.Instance.ShowInterstitialAd(ShowAdCallback, true);
        AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string> //flurry 
        {
            {"MaxRetriesInOverallGame",PlayerControllerMove.Instance.reviveNPlayCount.ToString()},
        });
        AnalyticsManager.Instance.AddGoogleEvent("Play", PlayerControllerMove.Instance.reviveNPlayCount.ToString(), "Max retries in overall game");
        AnalyticsManager.Instance.AddFlurryEvent("GameOver", new Dictionary<string, string>
        {
            {"Home","Clicked"},
        });
        AnalyticsManager.Instance.AddGoogleEvent("GameOver", "Clicked", "Home");
    }

    private void ShowAdCallback(bool args)
    {
        // args is not read, so the player is unpaused, time is restarted and the menu loader is
        // shown whatever the ad reports.
        PlayerManager.Instance.Pause(false);
        Time.timeScale = 1;
        GameplayUIManager.Instance.mainmenuLoad.SetActive(true);
    }
    #endregion
    #region Store
    public void StoreScreen()
    {
        // Swaps the lose screen for the store, opened on its purchase tab.
        GameplayUIManager.Instance.storeScreen.SetActive(true);
        GameplayUIManager.Instance.playerLoseScreen.SetActive(false);
        UpdateToPurchaseTab();
    }
    #endregion
    #region Restart game
    public void RestartGame()
    {
        // Restart goes through the pause screen's handler, so both screens restart the same way.
        obj.RestartButtonClicked();
    }
    #endregion
    #region Facebook related
    public void fbShareButton()
    {
        Debug.Log("fbShareButton Clicked------->" + Facebook.Unity.FB.IsLoggedIn);
        SocialAll.Instance.CallFBShare();
    }
    #endregion
    #region Twitter related

    public void twitterShareButton()
    {
        Debug.Log("twitterShareButton Clicked");
        // The title stays hidden while sharing and is shown again by twitterOk or fbShareOk.
        gameOverTitle.SetActive(false);
        URLTwitter();
    }
    private void URLTwitter()
    {
        // Sets playerTotalScore to the rounded live score, the same figure the lose screen shows.
        // The escaped text goes in the text parameter of the tweet URL, so spaces and line breaks
        // survive in the link.
        playerTotalScore = (int)Math.Ceiling(PlayerManager.Instance.score);
        string tweetText = "Hey! I just achieved " + playerTotalScore + " score in Munna Michael: Run and Dance!\nThink you can beat me?";
        Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(tweetText + "\n" + descriptionParam));
    }
    #endregion
    #region Screenshot related
    IEnumerator TakeScreenshot()
    {
        // ReadPixels must run after rendering, so the coroutine waits for the end of the frame
        // first.
        yield return new WaitForEndOfFrame();
        Debug.Log("fbShareButton Clicked-------2");

        int width = Screen.width;
        // Only the bottom half is captured, since ReadPixels counts from the bottom-left corner.
        // For example, a 1080 by 1920 screen gives a 1080 by 960 image.
        int height = Screen.height / 2;
        gameManager.screenShot = new Texture2D(width, height, TextureFormat.RGB24, false);

        Debug.Log("fbShareButton Clicked-------3");
        Debug.Log("height " + height);
        gameManager.screenShot.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
        Debug.Log("fbShareButton Clicked-------4");
        gameManager.screenShot.Apply();
        Debug.Log("fbShareButton Clicked-------5");
        byte[] screenshot = gameManager.screenShot.EncodeToPNG();

        Debug.Log("fbShareButton Clicked-------6" + screenshot);
        var wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
        Debug.Log("fbShareButton Clicked-------7");
        // The share panel opens once the image is encoded and stored on gameManager.
        fbSharePanel.SetActive(true);
    }

    public void fbShareOk()
    {
        Debug.Log("fbShare Ok Button Clicked");
        SocialAll.Instance.CallFBShare();
        gameOverTitle.SetActive(true);
        fbSharePanel.SetActive(false);

    }
    public void twitterOk()
    {
        Debug.Log("twitter Ok Button Clicked");
        gameOverTitle.SetActive(true);
    }

    #endregion

    //Google Plus Line Share
    public void CallGooglePlus()
    {
        SocialAll.Instance.GooglePlusShare();
    }

    void OnDisable()
    {
        // Unity's overloaded null check also catches a camera that has been destroyed, for example
        // when the scene unloads before this runs.
        if ((uiCamera != null))
        {
            uiCamera.SetActive(false);
        }
    }

    public void ShowDownloadNowPopUp()
    {
        downloadNowPopUp.SetActive(true);
    }

    public void CloseDownLoadPopUp()
    {
        downloadNowPopUp.SetActive(false);
        if (PlayerPrefs.GetString("IsInstalled", string.Empty) == "true")
        {
            if (panelOptions1.activeSelf == true)
            {
                panelOptions1.SetActive(false);
                panelOptions2.SetActive(true);
            }
        }
    }

    void OnApplicationFocus(bool isFocus)
    {
        if (isFocus)
        {
            // On regaining focus, for example after returning from the link opened by
            // LinkToPlayStore, the free-coin check runs. The options panels are then swapped if
            // the install flag is now set.
            SocialAll.Instance.FreeCoinByDownloadApp();
            if (PlayerPrefs.GetString("IsInstalled", string.Empty) == "true")
            {
                if (panelOptions1.activeSelf == true)
                {
                    panelOptions1.SetActive(false);
                    panelOptions2.SetActive(true);
                }
            }
        }
    }

    public void LinkToPlayStore()
    {
        Application.OpenURL(MMBuildConfig.LorrevioStoreLink);


        // Closing the popup here also applies the panel swap if the flag is already set.
        CloseDownLoadPopUp();
    }

    public void CloseCoinsLowPopUp()
    {
        lowCoinPopUp.SetActive(false);
    }

}
