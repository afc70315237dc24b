/*
 * Holds game-wide settings, tutorial flags, durations and dictionaries in one plain object kept in
 * a static field, so the values outlive scene loads because no scene owns the object. Callers read
 * and write the fields directly, and nothing here checks or coordinates those writes.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Singleton is the class for delivering the data accros all scenes.
/// </summary>
public class Singleton
{
    public int selectedCharacterNum = 1;
    /// <summary>
    /// Each dictionary field stays null until other code assigns it.
    /// </summary>
    public IDictionary localizationMainDict;
    public IDictionary currentDeviceLanguageDict;
    public IDictionary playerDetailsDict;
    public IDictionary powerupDetailsDict;
    public IDictionary savedGameDetail;
    public IDictionary thiefDetailsDict;
    public IDictionary upgradeNcoinsDetailsDict;
    public string characterSelected = "Boy";
    public bool shouldRestoreGame;
    public bool shouldPauseGame;
    public int shieldDurationValue;
    public int magnetDurationValue;
    public int bonusScoreValue;
    public int capsDoublerDurationValue;
    public int spritesDurationValue;
    /// <summary>
    /// The float literal 60f widens to the double 60.0.
    /// </summary>
    public double tournamentRemainingSecond = 60f;
    /// <summary>
    /// Public and writable, so code can replace or clear it; if cleared, GetInstance builds a new
    /// object with every field back at its default.
    /// </summary>
    public static Singleton Instance = null;
    public int tequilaDurationValue;
    public int ultraDurationValue;
    public Texture2D screenShot;
    public bool fifteenDaysCompleted = true;
    public DateTime tournamentEndTime;
    public bool bikeAnimPlaying;
    public bool tequilaAnimPlaying;
    public bool sideViewAnimPlaying;
    public bool sideViewBikeAnimPlaying;
    public bool isSpirintShotAnimPlaying;
    public bool tequilaCollectedSecTime;
    public bool isTutorialLeftNRight;
    public bool isTutorialUp;
    public bool isTutorialDown;
    public bool isTutorialBike;
    public bool isTutorialBikeWheeli;
    public bool isTutorialGoodPowerUp;
    public bool isTutorialBadPowerUp;
    public bool isTutorialBadPowerUpTequila;
    public bool isTutorialShieldPowerUp;
    public bool isTutorialMagnetPowerUp;
    public bool gameplayScreenToLoseScreen = true;
    public bool isTutorialCap = true;
    public int tutorialReviveNPlayValue;
    public int tutorialUpJumpValue;
    public int tutorialDownSlideValue;
    public bool isTutorialGameStart = true;
    public int tutorialStatusValue = 1;
    public int showAds = 1;

    /// <summary>
    /// Creates the object on the first call and returns that same object on later calls while the
    /// field stays set.
    /// </summary>
    public static Singleton GetInstance()
    {
        if (Instance == null)
        {
            Instance = new Singleton();
        }
        return Instance;
    }
}
