/*
 * Runs the in-run HUD: showing the coin count and power bar, pausing, the tutorial prompts, the
 * daily-play streak and achievements, the rate-us prompt and revive prices. Player data comes from
 * Singleton's playerDetailsDict, a tree of dictionaries whose leaves are numeric strings; each
 * change is written back by serializing the whole tree to JSON under "PlayerGameDetails". OnEnable
 * reads that data and settles the streak, Start grants an install bonus and counts toward the
 * rate-us prompt, and Update drains the bike bar and counts the coin display upward each frame.
 * Tutorial steps are coroutines started by name, each gated by a Singleton flag that it clears
 * once shown, so each prompt appears at most once per run of the chain. powerFill's fill amount is
 * shared state: FillPower, VerticalBarIncrease, PowerShot and Update all move it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using MM;
using static MMConstants;
using UnityEngine;
using UnityEngine.UI;

public class GameplayUIManager : MonoBehaviour
{
    /// <summary>
    /// Weapon kinds chosen by activeButton and kept in currentType.
    /// </summary>
    private enum ShootTypes
    {
        kMagnum,
        kBazooka,
        kPowerShot,
        kFireBall,
        kNone
    }

    /// <summary>
    /// Unity runs Awake before OnEnable on the same object, so the references to Instance in
    /// OnEnable already point at this component.
    /// </summary>
    private void Awake()
    {
        GameplayUIManager.Instance = this;
    }

    private void OnEnable()
    {
        AdManager.Instance.LoadInterstitialAd();
        AdManager.Instance.LoadVideoAd();
        GameplayUIManager.Instance.powerUpFillImage.fillAmount = 0f;
        this.playerLoseScreen.SetActive(false);
        Singleton.Instance.gameplayScreenToLoseScreen = true;
        GameplayUIManager.Instance.storeScreen.SetActive(false);
        this.gameplayLoad.SetActive(false);
        this.mainmenuLoad.SetActive(false);
        // The cast and int.Parse throw if the stored value is missing, not a string or not
        // numeric. A value of 1 starts the tutorial; finishing it writes 0.
        this.tutorialStatus =
            int.Parse((string) Singleton.Instance.playerDetailsDict["TutorialStatus"]);
        Singleton.Instance.tutorialStatusValue = this.tutorialStatus;
        // Every step flag is raised here so each prompt can show once; each step lowers its own
        // flag when it shows.
        if (this.tutorialStatus == 1)
        {
            Debug.Log("Play Tutorial");
            this.tutorialAsset.SetActive(true);
            Singleton.Instance.isTutorialLeftNRight = true;
            Singleton.Instance.isTutorialUp = true;
            Singleton.Instance.isTutorialDown = true;
            Singleton.Instance.isTutorialBike = true;
            Singleton.Instance.isTutorialGoodPowerUp = true;
            Singleton.Instance.isTutorialBadPowerUp = true;
            Singleton.Instance.isTutorialBadPowerUpTequila = true;
            Singleton.Instance.isTutorialBikeWheeli = true;
            Singleton.Instance.isTutorialCap = true;
            Singleton.Instance.isTutorialGameStart = true;
            Singleton.Instance.isTutorialShieldPowerUp = true;
            Singleton.Instance.isTutorialMagnetPowerUp = true;
        }
        else
        {
            this.tutorialAsset.SetActive(false);
        }

        // Starting the displayed coins at the player's real count keeps Update from counting up
        // from zero.
        if (PlayerManager.Instance != null)
        {
            this.coins = PlayerManager.Instance.coinCount;
        }

        // Started by name, so renaming the coroutine breaks this call without a compile error.
        base.StartCoroutine("CloseTouchAviodImage");
        this.checkInstalledAppForFirstTime =
            int.Parse(
                (string) this.gameManager.playerDetailsDict[
                    "OpenedAppForFirstTime"]);
        // A stored 0 marks the first launch. It becomes 2 so this branch never runs again, and
        // OldDate gets its first value, which the streak below measures from. Both are saved at
        // once.
        if (this.checkInstalledAppForFirstTime == 0)
        {
            this.checkInstalledAppForFirstTime = 2;
            this.gameManager.playerDetailsDict["OpenedAppForFirstTime"] =
                this.checkInstalledAppForFirstTime.ToString();
            this.gameManager.playerDetailsDict["OldDate"] =
                DateTime.Now.ToString(CultureInfo.InvariantCulture);
            string jsondata =
                Json.Serialize(this.gameManager.playerDetailsDict);
            DatabaseManager.Instance.SaveData("PlayerGameDetails",
                jsondata);
        }

        // The same instant is reused below as the new OldDate, so the next gap is measured from
        // exactly this moment.
        this.currentDate = DateTime.Now;
        string playerOldDate =
            (string) this.gameManager.playerDetailsDict["OldDate"];
        // OldDate is written and read in the invariant culture, so a change of the device's
        // language or region does not change how it reads.
        DateTime oldDateTime =
            DateTime.Parse(playerOldDate, CultureInfo.InvariantCulture);
        TimeSpan timeSpan = this.currentDate - oldDateTime;
        // DayCount is nested inside DailyAchievementCheck and, like the other counters, stored as
        // text.
        IDictionary dailyAchievementDictionary =
            (IDictionary) this.gameManager.playerDetailsDict[
                "DailyAchievementCheck"];
        this.dayCount =
            int.Parse((string) dailyAchievementDictionary["DayCount"]);
        // Streak tracking runs only while this flag is true. Reaching day 15 sets it false, which
        // stops the count from moving for as long as the flag stays false.
        if (Singleton.Instance.fifteenDaysCompleted)
        {
            // The streak advances only when 24 to 48 hours, inclusive, have passed since
            // OldDate, which then moves to now. A longer gap resets it to 0; a shorter one leaves
            // it. For example, a day moves DayCount from 4 to 5.
            if (timeSpan.TotalHours >= 24.0 &&
                timeSpan.TotalHours <= 48.0)
            {
                this.dayCount++;
                this.gameManager.playerDetailsDict["OldDate"] =
                    this.currentDate.ToString(CultureInfo.InvariantCulture);
                Debug.Log("dayCount " + this.dayCount);
                // Milestones are exact: 5, 10 and 15. Each checks its own flag in Achievements, so
                // the bonus is paid once. For example, with DayCount 4 and 30 hours elapsed,
                // DayCount becomes 5, FiveDays goes from "0" to "1", and MultiplierValue goes from
                // "2" to "3", shown as "3X".
                if (this.dayCount == 5)
                {
                    IDictionary achievementsDictionary =
                        (IDictionary) this.gameManager.playerDetailsDict[
                            "Achievements"];
                    this.fiveDays =
                        int.Parse((string) achievementsDictionary["FiveDays"]);
                    if (this.fiveDays == 0)
                    {
                        // The coroutine waits 4 seconds and then reads dayCount, so the milestone
                        // must still be held in the field when it wakes.
                        base.StartCoroutine("CallAchievementAnimation");
                        this.fiveDays = 1;
                        achievementsDictionary["FiveDays"] =
                            this.fiveDays.ToString();
                        // The stored MultiplierValue rises by one; it is shown and saved, and
                        // PlayerManager scores the run with it.
                        int multiplierValue =
                            int.Parse(
                                (string) this.gameManager.playerDetailsDict[
                                    "MultiplierValue"]);
                        multiplierValue++;
                        this.gameManager.playerDetailsDict["MultiplierValue"] =
                            multiplierValue.ToString();
                        GameplayUIManager.Instance.MultiplierText.text =
                            multiplierValue.ToString() + "X";
                        string jsondata =
                            Json.Serialize(
                                this.gameManager.playerDetailsDict);
                        DatabaseManager.Instance.SaveData("PlayerGameDetails",
                            jsondata);
                    }
                }
                else if (this.dayCount == 10)
                {
                    IDictionary achievementsDictionary =
                        (IDictionary) this.gameManager.playerDetailsDict[
                            "Achievements"];
                    this.tenDays =
                        int.Parse((string) achievementsDictionary["TenDays"]);
                    if (this.tenDays == 0)
                    {
                        base.StartCoroutine("CallAchievementAnimation");
                        this.tenDays = 1;
                        achievementsDictionary["TenDays"] = this.tenDays.ToString();
                        int multiplierValue =
                            int.Parse(
                                (string) this.gameManager.playerDetailsDict[
                                    "MultiplierValue"]);
                        multiplierValue++;
                        this.gameManager.playerDetailsDict["MultiplierValue"] =
                            multiplierValue.ToString();
                        GameplayUIManager.Instance.MultiplierText.text =
                            multiplierValue.ToString() + "X";
                        string jsondata =
                            Json.Serialize(
                                this.gameManager.playerDetailsDict);
                        DatabaseManager.Instance.SaveData("PlayerGameDetails",
                            jsondata);
                    }
                }
                else if (this.dayCount == 15)
                {
                    IDictionary achievementsDictionary =
                        (IDictionary) this.gameManager.playerDetailsDict[
                            "Achievements"];
                    this.fifteenDays =
                        int.Parse((string) achievementsDictionary["FifteenDays"]);
                    if (this.fifteenDays == 0)
                    {
                        base.StartCoroutine("CallAchievementAnimation");
                        this.fifteenDays = 1;
                        achievementsDictionary["FifteenDays"] =
                            this.fifteenDays.ToString();
                        int multiplierValue =
                            int.Parse(
                                (string) this.gameManager.playerDetailsDict[
                                    "MultiplierValue"]);
                        multiplierValue++;
                        this.gameManager.playerDetailsDict["MultiplierValue"] =
                            multiplierValue.ToString();
                        GameplayUIManager.Instance.MultiplierText.text =
                            multiplierValue.ToString() + "X";
                        string jsondata =
                            Json.Serialize(
                                this.gameManager.playerDetailsDict);
                        DatabaseManager.Instance.SaveData("PlayerGameDetails",
                            jsondata);
                    }

                    // Cleared on reaching 15 whether or not the award was new, so the streak does
                    // not grow past this day.
                    Singleton.Instance.fifteenDaysCompleted = false;
                }
            }
            else if (timeSpan.TotalHours > 48.0)
            {
                // If the gap is longer than the window the streak restarts from zero, counted
                // from now.
                this.dayCount = 0;
                this.gameManager.playerDetailsDict["OldDate"] =
                    this.currentDate.ToString(CultureInfo.InvariantCulture);
            }
        }

        // This save runs on every enable. It also persists the OldDate changes made above in the
        // branches that award nothing.
        dailyAchievementDictionary["DayCount"] =
            this.dayCount.ToString();
        string playerDetailsJson =
            Json.Serialize(this.gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", playerDetailsJson);
        // The countdown request from the main menu is used once and then cleared.
        if (MainMenuUIManager.Instance.ShouldCountDown)
        {
            this.StartCountDown();
            MainMenuUIManager.Instance.ShouldCountDown = false;
        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the panel and the achievement report are held back
    /// while Time.timeScale is 0. The text and achievement name are picked from dayCount as it
    /// stands when the wait ends.
    /// </summary>
    private IEnumerator CallAchievementAnimation()
    {
        yield return new WaitForSeconds(4f);
        if (this.dayCount == 5)
        {
            this.PlayAnimateForAchievementPanel();
            this.achievementText.text =
                "Mr. Regular!! Played game for 5 days continuously";
            GooglePlayHandler.Instance.AchievementUpdate(
                "Mr. Regular");
        }
        else if (this.dayCount == 10)
        {
            this.PlayAnimateForAchievementPanel();
            this.achievementText.text =
                "Fanatic !! Played game for 10 days continuously";
            GooglePlayHandler.Instance.AchievementUpdate("Fanatic");
        }
        else if (this.dayCount == 15)
        {
            this.PlayAnimateForAchievementPanel();
            this.achievementText.text =
                "Devotee !! Played game for 15 days continuously";
            Singleton.Instance.fifteenDaysCompleted = false;
            GooglePlayHandler.Instance.AchievementUpdate("Devotee");
        }
    }

    /// <summary>
    /// ContextMenu lets this run from the component's Inspector menu, to try the screen animation
    /// outside play flow.
    /// </summary>
    [ContextMenu("Do Something")]
    private void DoSomething()
    {
        this.DoAnimationForGamePlayScreen();
        Debug.Log("Perform operation");
    }

    private IEnumerator CloseTouchAviodImage()
    {
        yield return new WaitForSeconds(3f);
    }

    private void Start()
    {
        // An empty or "false" IsInstalled means the bonus has not been granted yet, so the check
        // repeats on each Start until it succeeds. Once it does, "true" is stored, so the grant
        // happens at most once per PlayerPrefs store.
        if (PlayerPrefs.GetString("IsInstalled", string.Empty) ==
            string.Empty ||
            PlayerPrefs.GetString("IsInstalled", string.Empty) ==
            "false")
        {
            if (SocialAll.Instance.IsAppInstalled(
                MMBuildConfig.ErosnowScheme))
            {
                // Coins are kept as a string. For example, "250" becomes "10250". The total is
                // saved at once, as the flag below is.
                int totalCoins =
                    int.Parse(Singleton.Instance.playerDetailsDict["Coins"]
                        .ToString());
                Debug.Log("_coins " + totalCoins);
                totalCoins += 10000;
                Singleton.Instance.playerDetailsDict["Coins"] =
                    totalCoins.ToString();
                DatabaseManager.Instance.SaveData("PlayerGameDetails",
                    Json.Serialize(Singleton.Instance.playerDetailsDict));
                Debug.Log("_coins " + totalCoins);
                PlayerPrefs.SetString("IsInstalled", "true");
            }
            else
            {
                PlayerPrefs.SetString("IsInstalled", "false");
            }
        }

        // Each Start counts one step toward the rate-us prompt.
        this.CheckForRateUs();
    }

    /// <summary>
    /// While RateUsStatus is "0", each call adds one to RateUsCount. On reaching 10, the popup
    /// shows, time freezes and the count restarts. For example, "9" becomes 10, the popup opens and
    /// "0" is stored, while "3" simply becomes "4". The count is written only into the dictionary
    /// and reaches storage with the next SaveData of that dictionary.
    /// </summary>
    private void CheckForRateUs()
    {
        this.rateUsStatusValue =
            int.Parse((string) this.gameManager.playerDetailsDict[
                "RateUsStatus"]);
        if (this.rateUsStatusValue == 0)
        {
            IDictionary rateUsCheckDict =
                (IDictionary) this.gameManager.playerDetailsDict[
                    "RateUsCheck"];
            this.rateUsCount =
                int.Parse((string) rateUsCheckDict["RateUsCount"]);
            this.rateUsCount++;
            if (this.rateUsCount == 10)
            {
                this.rateUsPopUp.SetActive(true);
                // The game stays frozen until CloseRateUsPopUp sets the time scale back to 1.
                Time.timeScale = 0f;
                this.rateUsCount = 0;
            }

            rateUsCheckDict["RateUsCount"] = this.rateUsCount.ToString();
        }
    }

    /// <summary>
    /// The Animator is enabled before Play, because a disabled Animator does not advance the state
    /// it is told to play.
    /// </summary>
    public void DoAnimationForGamePlayScreen()
    {
        base.transform.GetComponent<Animator>().enabled = true;
        base.transform.GetComponent<Animator>()
            .Play("Anim_Gameplay_Screen_Icons");
    }

    /// <summary>
    /// Zero empties the bar; any other value is read as percent and added. Image.fillAmount is
    /// clamped to the range 0 to 1, so for example 0.9 plus 30 gives 1, not 1.2. A negative value
    /// lowers the bar.
    /// </summary>
    public void FillPower(float value)
    {
        if (value == 0f)
        {
            this.powerFill.fillAmount = 0f;
        }
        else
        {
            this.powerFill.fillAmount += value / 100f;
        }
    }

    public void Update()
    {
        // While the bike bar is active and the game is not paused, the bar drains by bikeDuration
        // percent each frame, so the speed depends on frame rate. With bikeDuration 0.5, a full
        // bar falls by 0.005 per frame and reaches the 0.04 cut-off after about 192 frames.
        if (this._verticalBikeBar != 0f && !PlayerManager.Instance.pause)
        {
            this.powerFill.fillAmount -= this.bikeDuration / 100f;
            // At 4 percent or less the ride ends. The bar is zeroed, PlayerManager is told the bar
            // ran out, and the character returns from skate mode to running.
            if (this.powerFill.fillAmount <= 0.04f)
            {
                this._verticalBikeBar = 0f;
                this.FillPower(0f);
                PlayerManager.Instance.isBikeVerticalBarZero = true;
                PlayerManager.Instance.currentPlayer
                    .GetComponent<CharacterMainClass>()
                    .SkateModeBackToJumpAndRunMode();
            }
        }

        // The display moves at most one coin per frame toward PlayerManager's count and never
        // counts down. For example, going from 100 to 105 takes five frames.
        if (!PlayerManager.Instance.pause)
        {
            this._coinCount = PlayerManager.Instance.coinCount;
            if (this.coins < this._coinCount)
            {
                this.coins++;
            }

            this.coinsText.text = this.coins.ToString();
        }

        // Escape, which is the back button on Android, pauses. PauseButtonClicked does nothing if
        // the game is already paused.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.PauseButtonClicked();
        }
    }

    /// <summary>
    /// The duration argument is ignored. The Ultra level is read from the player's Upgrades, that
    /// level's Duration is looked up, and it is mapped through a fixed table. For example, a level
    /// whose Duration is "12" returns 0.1509. Only 8, 10, 12, 14, 18 and 20 have entries; any other
    /// duration returns 0. The raw seconds are also left in Singleton's ultraDurationValue.
    /// </summary>
    public float GetUltraDuration(float duration)
    {
        IDictionary powerUpDict =
            (IDictionary) this.gameManager.powerupDetailsDict["Ultra"];
        // The number of entries under Ultra is taken as the number of levels.
        this.maximumLevels = powerUpDict.Count;
        IDictionary playerLevels =
            (IDictionary) this.gameManager.playerDetailsDict["Upgrades"];
        this.ultraLevel = int.Parse((string) playerLevels["Ultra"]);
        if (this.maximumLevels != this.ultraLevel)
        {
            this.gameManager.ultraDurationValue =
                int.Parse(this
                    .GetClipCapacityForPowerup("Ultra", this.ultraLevel,
                        "Duration", this.maximumLevels).ToString());
        }
        else
        {
            this.gameManager.ultraDurationValue =
                int.Parse(this
                    .GetClipCapacityForPowerup("Ultra", this.ultraLevel,
                        "Duration", this.maximumLevels).ToString());
        }

        duration = (float) this.gameManager.ultraDurationValue;
        if (duration == 8f)
        {
            duration = 0.332f;
            return duration;
        }

        if (duration == 10f)
        {
            duration = 0.2075f;
            return duration;
        }

        if (duration == 12f)
        {
            duration = 0.1509f;
            return duration;
        }

        if (duration == 14f)
        {
            duration = 0.1185f;
            return duration;
        }

        if (duration == 18f)
        {
            duration = 0.0976f;
            return duration;
        }

        if (duration == 20f)
        {
            duration = 0.083f;
            return duration;
        }

        return 0f;
    }

    /// <summary>
    /// Levels are keyed "Level" plus the number, so level 3 reads "Level3", and the named field is
    /// parsed as an integer. A level above maxLevelNum returns 0 before any lookup. Text that is
    /// not numeric makes int.Parse throw.
    /// </summary>
    public int GetClipCapacityForPowerup(string powerupName,
        int levelNumber, string keyString, int maxLevelNum)
    {
        if (maxLevelNum < levelNumber)
        {
            return 0;
        }

        IDictionary powerupLevels =
            (IDictionary) this.gameManager.powerupDetailsDict[
                powerupName];
        IDictionary levelDetails =
            (IDictionary) powerupLevels["Level" + levelNumber];
        string capacityText = (string) levelDetails[keyString];
        return int.Parse(capacityText);
    }

    /// <summary>
    /// Time scale 0.09 and 0 are handled separately. At 0.09, only the sound is restored. At 0, the
    /// first countdown digit shows, UI processing is flagged as paused, sound is restored and the
    /// component is activated. PlayerPrefs.GetFloat gives 0 when soundVolume was never saved, which
    /// leaves the game silent. At any other time scale, nothing happens.
    /// </summary>
    public void StartCountDown()
    {
        if (Time.timeScale == 0.09f)
        {
            AudioListener.volume =
                PlayerPrefs.GetFloat("soundVolume");
            AudioListener.pause = false;
        }

        if (Time.timeScale == 0f)
        {
            this.CountdownNos[0].SetActive(true);
            GameplayUIManager.Instance.isPauseAllTheUIProcess = true;
            AudioListener.volume =
                PlayerPrefs.GetFloat("soundVolume");
            AudioListener.pause = false;
            base.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Acts only while time is running, so a second press or Escape while paused neither re-pauses
    /// nor logs the analytics events again. Resuming is handled elsewhere.
    /// </summary>
    public void PauseButtonClicked()
    {
        if (Time.timeScale > 0f)
        {
            Time.timeScale = 0f;
            PlayerManager.Instance.Pause(true);
            this.pauseUI.SetActive(true);
            AnalyticsManager.Instance.AddFlurryEvent("GameplayPause",
                new Dictionary<string, string>
                {
                    {
                        "Pause",
                        "Clicked"
                    }
                });
            AnalyticsManager.Instance.AddGoogleEvent("Home", "Clicked",
                "Gameplay Pause", 100L);
        }
    }

    public void SettingsButtonClicked()
    {
        this.pauseUI.SetActive(false);
    }

    public void QuitButtonClicked()
    {
        this.pauseUI.SetActive(false);
    }

    public void CloseSettings()
    {
    }

    public void HomeButton()
    {
        PlayerManager.Instance.playerControllerObjRef.LoadHome();
    }

    /// <summary>
    /// Adds 0.3 percent six times, 0.05 seconds apart: 0.018 of the bar over about 0.35 seconds. It
    /// then stops itself by name, which only works because StopCoroutine with a string affects
    /// coroutines that were started with a string.
    /// </summary>
    private IEnumerator PowerBarSmoothIncrement()
    {
        for (;;)
        {
            yield return new WaitForSeconds(0.05f);
            this.FillPower(0.3f);
            yield return new WaitForSeconds(0.05f);
            this.FillPower(0.3f);
            yield return new WaitForSeconds(0.05f);
            this.FillPower(0.3f);
            yield return new WaitForSeconds(0.05f);
            this.FillPower(0.3f);
            yield return new WaitForSeconds(0.05f);
            this.FillPower(0.3f);
            yield return new WaitForSeconds(0.05f);
            this.FillPower(0.3f);
            yield return new WaitForSeconds(0.05f);
            base.StopCoroutine("PowerBarSmoothIncrement");
        }
    }

    /// <summary>
    /// The value is scaled by PlayerManager's bikeBarIncrementValue and then read as percent. For
    /// example, 10 times 2 adds 0.2 to the bar.
    /// </summary>
    public void VerticalBarIncrease(float powerShotValue)
    {
        powerShotValue *= PlayerManager.Instance.bikeBarIncrementValue;
        this.FillPower(powerShotValue);
        // Skating starts only when the bar is full, the player is grounded and alive, and the bike
        // is not already running. Invoke uses scaled time, so the 0.5-second delay lets the
        // activation sound lead the switch.
        if (this.powerFill.fillAmount >= 1f &&
            PlayerControllerMove.Instance.characterController.isGrounded &&
            !PlayerManager.Instance.isDead &&
            !PlayerManager.Instance.isBikemode)
        {
            SoundManeger.Instance.playerSoundManager.PlaySound(
                "superSkatesActivate");
            base.Invoke("PlaySkate", 0.5f);
        }
    }

    private void PlaySkate()
    {
        PlayerManager.Instance.playerControllerObjRef.PlaySkate();
    }

    /// <summary>
    /// Because the fill is clamped at 1, an overshooting add still hits exactly 1. That arms the
    /// power shot and empties the bar. For example, 0.9 plus 20 clamps to 1 and fires.
    /// </summary>
    public void PowerShot(float powerShotValue, bool shouldZero)
    {
        if (shouldZero)
        {
            this.FillPower(0f);
        }
        else
        {
            this.FillPower(powerShotValue);
        }

        if (this.powerFill.fillAmount == 1f)
        {
            this.activeButton(false, false, false, true);
            this.FillPower(0f);
        }
    }

    public void PowerShotAnimationStop()
    {
    }

    /// <summary>
    /// Priority runs bazooka, fireball, magnum, then power shot; the first true argument wins. If
    /// all are false, currentType is left unchanged.
    /// </summary>
    public void activeButton(bool _activeBazooka, bool _activeFireBall,
        bool _activeMagnum, bool _powerShot)
    {
        if (_activeBazooka)
        {
            this.currentType =
                GameplayUIManager.ShootTypes.kBazooka;
            return;
        }

        if (_activeFireBall)
        {
            this.currentType =
                GameplayUIManager.ShootTypes.kFireBall;
            return;
        }

        if (_activeMagnum)
        {
            this.currentType =
                GameplayUIManager.ShootTypes.kMagnum;
            return;
        }

        if (_powerShot)
        {
            this.currentType =
                GameplayUIManager.ShootTypes.kPowerShot;
        }
    }

    [ContextMenu("Achievement Panel")]
    public void PlayAnimateForAchievementPanel()
    {
    }

    private IEnumerator CloseAchievementPanel()
    {
        yield return new WaitForSeconds(5f);
    }

    /// <summary>
    /// Shows a named step directly, without the flag and alive checks the coroutine chain makes,
    /// and without starting any later step. Only the cap and end steps lower flags here. The
    /// "TutorialEnd" case also raises onTutorialEnd and saves status 0. Unknown names are only
    /// logged.
    /// </summary>
    public void PlayTutorial(string tutorialType)
    {
        Debug.Log("PlayTutorial");
        switch (tutorialType)
        {
            case "TutorialLeftNRightArrowCall":
                this.tutorialImage.SetActive(true);
                this.tutorialText.text = "Swipe\nLeft or Right\nto change lane";
                this.tutorialLeftImage.SetActive(true);
                this.tutorialRightImage.SetActive(true);
                break;
            case "TutorialUpArrowCall":
                this.tutorialImage.SetActive(true);
                this.tutorialText.text = "Swipe\nUp to jump";
                this.tutorialUpImage.SetActive(true);
                break;
            case "TutorialDownArrowCall":
                this.tutorialImage.SetActive(true);
                this.tutorialText.text = "Swipe\nDown to slide";
                this.tutorialDownImage.SetActive(true);
                break;
            case "TutorialMultiplierPowerUpCall":
                Singleton.Instance.tutorialDownSlideValue = 0;
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "Get the\nmultiplier\nto double up the\nscore and coins!";
                break;
            case "TutorialShieldPowerUpCall":
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "Get\nthe Super Hoodie\nto protect yourself\nagainst one hit!";
                break;
            case "TutorialCapCollectCall":
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "Collect coins to fill\nthe handkerchief bar\nto reveal\na super awesome power!";
                Singleton.Instance.isTutorialCap = false;
                break;
            case "TutorialMagnetPowerUpCall":
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "Get\nthe super cool Hat\nto grab all coins\nautomatically!";
                break;
            case "TutorialEnd":
                this.tutorialImage.SetActive(true);
                this.tutorialText.text = "You are ready now,\ngo Munna!";
                Singleton.Instance.isTutorialGameStart = false;
                this.tutorialStatus = 0;
                Singleton.Instance.tutorialStatusValue =
                    this.tutorialStatus;
                this.OnTutorialEnd();
                this.UpdateTutorialStatus();
                break;
            default:
                Debug.LogError("No turorial of such name " + tutorialType);
                break;
        }
    }

    /// <summary>
    /// The null check covers the case where no handler has been attached.
    /// </summary>
    private void OnTutorialEnd()
    {
        if (this.onTutorialEnd != null)
        {
            this.onTutorialEnd();
        }
    }

    /// <summary>
    /// Entry to the tutorial chain. Each step shows once, lowers its own flag and starts the next
    /// by name. The next step first checks that this flag is lowered, waits its PowerUpManager
    /// delay, and then checks again that its own flag is up and the player is alive. The order is
    /// lane change, jump, slide, multiplier, hoodie, coins, hat, end. A death during a wait ends
    /// the chain there and leaves the remaining flags raised.
    /// </summary>
    public void TutorialLeftNRightArrowCall()
    {
        Debug.Log("TutorialLeftNRightArrowCall");
        if (Singleton.Instance.isTutorialLeftNRight &&
            !PlayerManager.Instance.isDead)
        {
            this.tutorialImage.SetActive(true);
            this.tutorialText.text = "Swipe\nLeft or Right\nto change lane";
            this.tutorialLeftImage.SetActive(true);
            this.tutorialRightImage.SetActive(true);
            Singleton.Instance.isTutorialLeftNRight = false;
            base.StartCoroutine("TutorialUpArrowCall");
        }
    }

    /// <summary>
    /// If the lane step has not been shown, the coroutine ends at once without waiting.
    /// </summary>
    private IEnumerator TutorialUpArrowCall()
    {
        Debug.Log("TutorialUpArrowCall");
        if (!Singleton.Instance.isTutorialLeftNRight)
        {
            yield return new WaitForSeconds(
                PowerUpManager.Instance.tutorial_ShowUpArrow);
            if (Singleton.Instance.isTutorialUp &&
                !PlayerManager.Instance.isDead)
            {
                this.tutorialImage.SetActive(true);
                this.tutorialText.text = "Swipe\nUp to jump";
                this.tutorialUpImage.SetActive(true);
                Singleton.Instance.isTutorialUp = false;
                base.StartCoroutine("TutorialDownArrowCall");
            }
        }
    }

    /// <summary>
    /// Runs only after the jump step has lowered isTutorialUp. SwipeUpTutorial lowers that flag
    /// itself before starting this step, so the step can run on a resumed tutorial.
    /// </summary>
    private IEnumerator TutorialDownArrowCall()
    {
        if (!Singleton.Instance.isTutorialUp)
        {
            yield return new WaitForSeconds(
                PowerUpManager.Instance.tutorial_ShowDownArrow);
            if (Singleton.Instance.isTutorialDown &&
                !PlayerManager.Instance.isDead)
            {
                this.tutorialImage.SetActive(true);
                this.tutorialText.text = "Swipe\nDown to slide";
                this.tutorialDownImage.SetActive(true);
                Singleton.Instance.isTutorialDown = false;
                base.StartCoroutine("TutorialGoodPowerUpCall");
            }
        }
    }

    /// <summary>
    /// Runs only after the slide step has lowered isTutorialDown. Showing this step also resets
    /// tutorialDownSlideValue to 0.
    /// </summary>
    private IEnumerator TutorialGoodPowerUpCall()
    {
        if (!Singleton.Instance.isTutorialDown)
        {
            yield return new WaitForSeconds(
                PowerUpManager.Instance.tutorial_ShowMultiplier);
            if (Singleton.Instance.isTutorialGoodPowerUp &&
                !PlayerManager.Instance.isDead)
            {
                Singleton.Instance.tutorialDownSlideValue = 0;
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "Get the\nmultiplier\nto double up the\nscore and coins!";
                Singleton.Instance.isTutorialGoodPowerUp = false;
                base.StartCoroutine("TutorialShieldPowerUpCall");
            }
        }
    }

    private IEnumerator TutorialShieldPowerUpCall()
    {
        if (!Singleton.Instance.isTutorialGoodPowerUp)
        {
            yield return new WaitForSeconds(
                PowerUpManager.Instance.tutorial_ShowShieldHoodie);
            if (Singleton.Instance.isTutorialShieldPowerUp &&
                !PlayerManager.Instance.isDead)
            {
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "Get\nthe Super Hoodie\nto protect yourself\nagainst one hit!";
                Singleton.Instance.isTutorialShieldPowerUp = false;
                base.StartCoroutine("TutorialCapCollectCall");
            }
        }
    }

    /// <summary>
    /// Waits a fixed 6 seconds rather than a PowerUpManager delay. It is gated on the multiplier
    /// step and leads to the tequila step.
    /// </summary>
    private IEnumerator TutorialBadPowerUpCall()
    {
        if (!Singleton.Instance.isTutorialGoodPowerUp)
        {
            yield return new WaitForSeconds(6f);
            if (Singleton.Instance.isTutorialBadPowerUp &&
                !PlayerManager.Instance.isDead)
            {
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "SPIRIT SHOT <color=red>BLURS</color> YOUR WAY,\n BUT ALSO <color=green>DOUBLES</color> THE CAP COUNT!!";
                Singleton.Instance.isTutorialBadPowerUp = false;
                base.StartCoroutine("TutorialBadPowerUpTequilaCall");
            }
        }
    }

    /// <summary>
    /// Waits a fixed 7 seconds once the previous step has lowered isTutorialBadPowerUp, and then
    /// leads to the coin step.
    /// </summary>
    private IEnumerator TutorialBadPowerUpTequilaCall()
    {
        if (!Singleton.Instance.isTutorialBadPowerUp)
        {
            yield return new WaitForSeconds(7f);
            if (Singleton.Instance.isTutorialBadPowerUpTequila &&
                !PlayerManager.Instance.isDead)
            {
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "TEQUILA SHOT <color=red>SPINS</color> YOU,\n BUT ALSO <color=green>DOUBLES</color> THE CAP COUNT!!";
                Singleton.Instance.isTutorialBadPowerUp = false;
                base.StartCoroutine("TutorialCapCollectCall");
            }
        }
    }

    /// <summary>
    /// Gated on the slide step's flag rather than on the step just before it.
    /// </summary>
    private IEnumerator TutorialCapCollectCall()
    {
        if (!Singleton.Instance.isTutorialDown)
        {
            yield return new WaitForSeconds(
                PowerUpManager.Instance.tutorial_ShowCoins);
            if (Singleton.Instance.isTutorialCap &&
                !PlayerManager.Instance.isDead)
            {
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "Collect coins to fill\nthe handkerchief bar\nto reveal\na super awesome power!";
                Singleton.Instance.isTutorialCap = false;
                base.StartCoroutine("TutorialMagnetPowerUpCall");
            }
        }
    }

    private IEnumerator TutorialMagnetPowerUpCall()
    {
        if (!Singleton.Instance.isTutorialGoodPowerUp)
        {
            yield return new WaitForSeconds(
                PowerUpManager.Instance.tutorial_ShowMagnetHat);
            if (Singleton.Instance.isTutorialMagnetPowerUp &&
                !PlayerManager.Instance.isDead)
            {
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "Get\nthe super cool Hat\nto grab all coins\nautomatically!";
                Singleton.Instance.isTutorialMagnetPowerUp = false;
                base.StartCoroutine("TutorialEnd");
            }
        }
    }

    /// <summary>
    /// Unlike PlayTutorial's end case, this raises no onTutorialEnd event. It only lowers the start
    /// flag and saves status 0, so the next OnEnable hides the tutorial assets.
    /// </summary>
    private IEnumerator TutorialEnd()
    {
        if (!Singleton.Instance.isTutorialDown)
        {
            yield return new WaitForSeconds(
                PowerUpManager.Instance.tutorial_End);
            if (Singleton.Instance.isTutorialGameStart &&
                !PlayerManager.Instance.isDead)
            {
                this.tutorialImage.SetActive(true);
                this.tutorialText.text = "You are ready now,\ngo Munna!";
                Singleton.Instance.isTutorialGameStart = false;
                this.tutorialStatus = 0;
                Singleton.Instance.tutorialStatusValue =
                    this.tutorialStatus;
                this.UpdateTutorialStatus();
            }
        }
    }

    /// <summary>
    /// The bike prompt appears only after the coin-bar step has been shown, and only once; the
    /// wheelie prompt follows it.
    /// </summary>
    public void BikeRideCall()
    {
        if (!Singleton.Instance.isTutorialCap &&
            Singleton.Instance.isTutorialBike &&
            !PlayerManager.Instance.isDead)
        {
            this.tutorialImage.SetActive(true);
            this.tutorialText.text =
                "(Super Shoes active)\nEnjoy an awesome experience!";
            Singleton.Instance.isTutorialBike = false;
            base.StartCoroutine("BikeWheeliCall");
        }
    }

    /// <summary>
    /// The wheelie prompt follows 0.55 seconds of scaled time after the bike prompt, if the player
    /// is still alive.
    /// </summary>
    private IEnumerator BikeWheeliCall()
    {
        if (!Singleton.Instance.isTutorialBike)
        {
            yield return new WaitForSeconds(0.55f);
            if (Singleton.Instance.isTutorialBikeWheeli &&
                !PlayerManager.Instance.isDead)
            {
                this.tutorialImage.SetActive(true);
                this.tutorialText.text =
                    "SWIPE UP TO PERFORM A <color=green>WHEELIE!!</color>";
                Singleton.Instance.isTutorialBikeWheeli = false;
            }
        }
    }

    /// <summary>
    /// Writes the status as text and saves the whole player dictionary, not just this field.
    /// </summary>
    private void UpdateTutorialStatus()
    {
        this.gameManager.playerDetailsDict["TutorialStatus"] =
            this.tutorialStatus.ToString();
        string jsondata =
            Json.Serialize(Singleton.Instance.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", jsondata);
    }

    /// <summary>
    /// All arrow images are hidden along with the panel, since each step turns on only its own
    /// arrows.
    /// </summary>
    public void CloseTutorialWindow()
    {
        this.tutorialImage.SetActive(false);
        this.tutorialLeftImage.SetActive(false);
        this.tutorialRightImage.SetActive(false);
        this.tutorialUpImage.SetActive(false);
        this.tutorialDownImage.SetActive(false);
    }

    /// <summary>
    /// Dismissing counts the same as rating: RateUsStatus "1" stops CheckForRateUs from counting
    /// again, and the time scale set to 0 when the popup opened is restored.
    /// </summary>
    public void CloseRateUsPopUp()
    {
        this.rateUsPopUp.SetActive(false);
        Time.timeScale = 1f;
        this.rateUsStatusValue = 1;
        this.gameManager.playerDetailsDict["RateUsStatus"] =
            this.rateUsStatusValue.ToString();
        string jsondata =
            Json.Serialize(Singleton.Instance.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", jsondata);
        this.rateUsPopUp.SetActive(false);
    }

    /// <summary>
    /// The store opens only when online; offline the no-internet message shows. In every case the
    /// popup closes, its RateUsController resuming the game it paused, and the game moves into the
    /// pause menu.
    /// </summary>
    public void RateUsClicked()
    {
        if (InternetConnection.Check)
        {
            this.OnClickRateUsClicked();
        }
        else
        {
            this.NoInternetConnection();
        }

        this.rateUsPopUp.SetActive(false);
        this.PauseButtonClicked();
    }

    /// <summary>
    /// Marks the player as rated right after opening the store link, whether or not they rate.
    /// </summary>
    public void OnClickRateUsClicked()
    {
        Application.OpenURL(GameConstants.GetAppStoreLink);
        this.rateUsStatusValue = 1;
        this.gameManager.playerDetailsDict["RateUsStatus"] =
            this.rateUsStatusValue.ToString();
        string jsondata =
            Json.Serialize(Singleton.Instance.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", jsondata);
    }

    /// <summary>
    /// Hides the fire objects while the message is up; Delay puts everything back after 2 seconds.
    /// </summary>
    public void NoInternetConnection()
    {
        this.waiting_BG.SetActive(true);
        this.errorText.text = "NO INTERNET\nCONNECTION!!";
        this.popUp.SetActive(true);
        this.fire.SetActive(false);
        this.fireMove.SetActive(false);
        base.StartCoroutine("Delay");
    }

    /// <summary>
    /// Counts real time instead of using WaitForSeconds, so the popup still closes while
    /// Time.timeScale is 0.
    /// </summary>
    private IEnumerator Delay()
    {
        float delayStartedRealTime = Time.realtimeSinceStartup;
        float resumeTimeRealTime = delayStartedRealTime + 2f;
        while (Time.realtimeSinceStartup < resumeTimeRealTime)
        {
            yield return null;
        }

        this.popUp.SetActive(false);
        this.waiting_BG.SetActive(false);
        this.fire.SetActive(true);
        this.fireMove.SetActive(true);
        this.errorText.text = string.Empty;
    }

    /// <summary>
    /// Only shows the gameplay loading object.
    /// </summary>
    public void GameRestart()
    {
        this.gameplayLoad.SetActive(true);
    }

    /// <summary>
    /// 2 resumes at the jump step and 1 at the slide step; other values do nothing.
    /// StopAllCoroutines first cancels any pending tutorial step, along with every other coroutine
    /// on this component.
    /// </summary>
    public void ContinueTutorialFromLastPos(int lastPos)
    {
        switch (lastPos)
        {
            case 2:
                base.StopAllCoroutines();
                base.StartCoroutine("SwipeUpTutorial");
                break;
            case 1:
                base.StopAllCoroutines();
                base.StartCoroutine("SlideDownTutorial");
                break;
        }
    }

    /// <summary>
    /// Runs the loop body once and then stops itself by name before its next wait. It resets the
    /// character to Idle, shows the jump prompt and moves the character to z 230.
    /// </summary>
    private IEnumerator SwipeUpTutorial()
    {
        for (;;)
        {
            yield return new WaitForSeconds(0.4f);
            PlayerControllerMove.Instance.animator.SetTrigger("Idle");
            yield return new WaitForSeconds(0.2f);
            this.tutorialText.text = "Swipe Up to jump";
            this.tutorialUpImage.SetActive(true);
            // Lowered before TutorialDownArrowCall starts, because that step's guard needs
            // isTutorialUp to be false.
            Singleton.Instance.isTutorialUp = false;
            base.StartCoroutine("TutorialDownArrowCall");
            this.tutorialImage.SetActive(true);
            Singleton.Instance.tutorialReviveNPlayValue = 1;
            Singleton.Instance.tutorialUpJumpValue = 1;
            // "Boy" selects PlayerCharacter[0]; any other value, including the default "Female",
            // selects [1].
            if (GameplayUIManager.Instance.playerSexSelection == "Boy")
            {
                PlayerManager.Instance.PlayerCharacter[0].transform.position =
                    new Vector3(0f, 0.08f, 230f);
            }
            else
            {
                PlayerManager.Instance.PlayerCharacter[1].transform.position =
                    new Vector3(0f, 0.08f, 230f);
            }

            base.StopCoroutine("SwipeUpTutorial");
        }
    }

    /// <summary>
    /// Same pattern as SwipeUpTutorial, for the slide step at z 420. It lowers isTutorialDown first
    /// so TutorialGoodPowerUpCall's guard passes.
    /// </summary>
    private IEnumerator SlideDownTutorial()
    {
        for (;;)
        {
            yield return new WaitForSeconds(0.4f);
            PlayerControllerMove.Instance.animator.SetTrigger("Idle");
            yield return new WaitForSeconds(0.1f);
            this.tutorialImage.SetActive(true);
            this.tutorialText.text = "Swipe Down to slide";
            this.tutorialDownImage.SetActive(true);
            Singleton.Instance.isTutorialDown = false;
            base.StartCoroutine("TutorialGoodPowerUpCall");
            Singleton.Instance.tutorialReviveNPlayValue = 1;
            Singleton.Instance.tutorialDownSlideValue = 1;
            if (GameplayUIManager.Instance.playerSexSelection == "Boy")
            {
                PlayerManager.Instance.PlayerCharacter[0].transform.position =
                    new Vector3(0f, 0f, 420f);
            }
            else
            {
                PlayerManager.Instance.PlayerCharacter[1].transform.position =
                    new Vector3(0f, 0f, 420f);
            }

            base.StopCoroutine("SlideDownTutorial");
        }
    }

    public void CallContinue()
    {
        base.StartCoroutine("ContinueResume");
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so this delay does not elapse while Time.timeScale is 0.
    /// </summary>
    public IEnumerator ContinueResume()
    {
        yield return new WaitForSeconds(0.3f);
        PlayerManager.Instance.Resume();
    }

    /// <summary>
    /// The revive price follows the revive count: 1 costs 500, 2 costs 1000, 3 costs 2000, and any
    /// other count, including 0 or 4 and above, costs 4000.
    /// </summary>
    public int CoinCost()
    {
        int reviveNPlayCount =
            PlayerControllerMove.Instance.reviveNPlayCount;
        if (reviveNPlayCount == 1)
        {
            return 500;
        }

        if (reviveNPlayCount == 2)
        {
            return 1000;
        }

        if (reviveNPlayCount != 3)
        {
            return 4000;
        }

        return 2000;
    }

    public GameObject mainmenuLoad;

    public GameObject gameplayLoad;

    /// <summary>
    /// Set in Awake; other scripts reach this component through it.
    /// </summary>
    public static GameplayUIManager Instance;

    public Slider powerBar;

    /// <summary>
    /// The bar that FillPower, PowerShot, VerticalBarIncrease and Update all move, with a fill
    /// amount from 0 to 1.
    /// </summary>
    public Image powerFill;

    /// <summary>
    /// Drain per frame in percent of the bar while _verticalBikeBar is non-zero.
    /// </summary>
    public float bikeDuration;

    public GameObject GemsSaveLifeUI;

    public GameObject hideUIImage;

    public GameObject pauseUI;

    public GameObject playerLoseScreen;

    public bool startCount;

    public GameObject powerBarImage;

    public GameObject powerUPBar;

    public GameObject greedyFloatAd;

    public GameObject pauseBtn;

    public Text scoreText;

    public Text DistaceText;

    public Text MultiplierText;

    public Text coinsText;

    public Text gemsText;

    public Text gemsPopupText;

    public Text gemsPopupText1;

    [HideInInspector]
    public int _coinCount;

    [HideInInspector]
    public int _coinCountRCSS;

    /// <summary>
    /// Displayed coin count, which trails _coinCount by one coin per frame.
    /// </summary>
    [HideInInspector]
    public int coins;

    [HideInInspector]
    public float _playerHealthBar;

    [HideInInspector]
    public float _thiefHealthBar;

    /// <summary>
    /// Any non-zero value turns on the drain in Update; Update sets it back to 0 when the bar runs
    /// out.
    /// </summary>
    [HideInInspector]
    public float _verticalBikeBar;

    [HideInInspector]
    public bool isPauseAllTheUIProcess;

    public bool isReloadSoundShouldPlay;

    private GameplayUIManager.ShootTypes currentType;

    public bool isRCSSMode;

    public GameObject storeScreen;

    public GameObject capsLowPopUp;

    public string powers;

    /// <summary>
    /// StartCountDown activates only the first element.
    /// </summary>
    public GameObject[] CountdownNos;

    /// <summary>
    /// Set from Singleton.GetInstance when this component is created. playerDetailsDict and
    /// powerupDetailsDict are read through it.
    /// </summary>
    private Singleton gameManager = Singleton.GetInstance();

    public int maximumLevels;

    public int ultraLevel;

    public int linkToStore;

    public GameObject achievementPanel;

    public Text achievementText;

    private int checkInstalledAppForFirstTime;

    private DateTime currentDate;

    private DateTime oldDate;

    /// <summary>
    /// Kept after OnEnable because CallAchievementAnimation reads it 4 seconds later.
    /// </summary>
    private int dayCount;

    private int maxDays;

    private int fiveDays;

    private int tenDays;

    private int fifteenDays;

    public GameObject powerUpPlacerSpawnPointA;

    public GameObject powerUpPlacerSpawnPointB;

    public Image powerUpFillImage;

    public Text powerUpPercentText;

    public GameObject tutorialImage;

    public GameObject tutorialLeftImage;

    public GameObject tutorialRightImage;

    public GameObject tutorialUpImage;

    public GameObject tutorialDownImage;

    public Text tutorialText;

    public GameObject tutorialAsset;

    public GameObject tutorialBarricade;

    public GameObject tutorialSlideBarricade;

    public GameObject rateUsPopUp;

    [HideInInspector]
    public int rateUsCount;

    [HideInInspector]
    public int rateUsStatusValue;

    public Sprite[] powerUpIcons;

    public Image powerUpIcon;

    public GameObject waiting_BG;

    public Text errorText;

    public GameObject popUp;

    public GameObject fire;

    public GameObject fireMove;

    public NewLifePopup newLifePopup;

    [HideInInspector]
    public bool addIsPlaying;

    public string playerSexSelection = "Female";

    /// <summary>
    /// Raised only by PlayTutorial("TutorialEnd").
    /// </summary>
    public Action onTutorialEnd;

    /// <summary>
    /// OnEnable overwrites this with the stored TutorialStatus; the tutorial's end step sets it to
    /// 0.
    /// </summary>
    private int tutorialStatus = 1;
}
