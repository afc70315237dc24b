/*
 * Drives a screen that shows the player's coins, gems and multiplier beside a row of buyable
 * achievement entries. All state lives in the singleton's shared playerDetailsDict, where numbers
 * are kept as strings and run through int.Parse on each read, so a missing or non-numeric entry
 * throws. On enable it resets the scroll, hides the main menu, sets each achievement entry from
 * the stored flags and refreshes the caches. A purchase through UnlockAchievementBuy spends coins
 * or gems, flags the achievement, raises the multiplier by one and serializes the whole dictionary
 * to storage under "PlayerGameDetails".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardUIManager : MonoBehaviour
{

    /// <summary>
    /// Fetched in the field initializer, so the singleton must exist when Unity constructs this
    /// component; every read and write below goes through its playerDetailsDict.
    /// </summary>
    Singleton gameManager = Singleton.GetInstance();



    public GameObject mainMenu;

    public GameObject leaderboardContent;
    public ScrollRect leaderboardScroll;

    public ScrollRect myScrollRect;

    public GameObject backButtonAnimate;
    public GameObject myRankButtonAnimate;
    public GameObject titleAnimate;

    /// <summary>
    /// Cached copies of Coins and GemsCollected. UnlockAchievementBuy checks prices against these
    /// and subtracts from them, then writes the result back into the dictionary, so they have to be
    /// refreshed by UpdateCoinsInUI and UpdateGemsInUI before any purchase is judged.
    /// </summary>
    private int playerCurrentCoinCount;
    private int playerCurrentGemsCount;
    public Text playerCoinsText;
    public Text playerGemsText;
    public Text playerMultiplierText;
    public Text lowPopupText;
    /// <summary>
    /// Indexed 0 to 12 in the same order as the keys in UpdateUnclockStatus, from Runner at 0 to
    /// FifteenDays at 12. Each element needs a MissionUnlocker component, and the list must hold at
    /// least 13 items or the indexing below throws.
    /// </summary>
    public List<GameObject> unlockAchievement;
    public List<GameObject> unlockAchievementBuyBtn;

    /// <summary>
    /// Shared failure popup for both currencies; lowPopupText is rewritten before each showing to
    /// say which currency was short.
    /// </summary>
    public GameObject gemsLowPopUp;

    /// <summary>
    /// Runs each time the screen is shown. The three Update calls at the end are what fill the coin
    /// and gem caches that UnlockAchievementBuy relies on, so purchases are only judged correctly
    /// after this has run.
    /// </summary>
    private void OnEnable()
    {

        // A vertical normalized position of 1 is the top of the scroll view, so the list always
        // opens at its first entry.
        myScrollRect.verticalNormalizedPosition = 1;
        leaderboardContent.transform.localPosition = new Vector3(0, 0, 0);

        mainMenu.SetActive(false);

        // Shows the cached gem count, which on the first enable is still 0; UpdateGemsInUI at the
        // end of this method overwrites it with the stored value.
        playerGemsText.text = playerCurrentGemsCount.ToString();

        // A flag of 1 hides every entry outright; any other number falls back to setting each
        // entry one by one from its own stored status.
        int unlockAllFlag = int.Parse((string)(gameManager.playerDetailsDict["UnlockAllAchievement"]));
        if (unlockAllFlag == 1)
        {
            UnlockAllAchievementFromDict();
        }
        else
        {
            UpdateUnclockStatus();
        }


        UpdateMultiplierXInUI();
        UpdateCoinsInUI();
        UpdateGemsInUI();

    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Returns to the main menu at once, skipping the reverse animation in
    /// LeaderBoardScreenReverseAnimate, and resets the scroll so the next visit also opens at the
    /// top.
    /// </summary>
    public void BackButtonClicked()
    {
        myScrollRect.verticalNormalizedPosition = 1;
        mainMenu.SetActive(true);
        MainMenuUIManager.Instance.leaderboardScreen.SetActive(false);
    }

    /// <summary>
    /// Plays the three reverse exit animations, waits 0.6 seconds, then makes the same screen
    /// switch as BackButtonClicked.
    /// </summary>
    IEnumerator LeaderBoardScreenReverseAnimate()
    {
        backButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Back_Button_Rev");
        myRankButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Leaderboard_MyRankButton_Rev");
        titleAnimate.transform.GetComponent<Animator>().Play("Anim_Leaderboard_Title_Rev");
        // realtimeSinceStartup ignores Time.timeScale, so the 0.6 second wait still ends while the
        // game is paused.
        float pauseEndTime = Time.realtimeSinceStartup + .6f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            // Yielding 0 resumes the coroutine on the next frame, so the deadline is checked once
            // per frame.
            yield return 0;
        }
        mainMenu.SetActive(true);
        MainMenuUIManager.Instance.leaderboardScreen.SetActive(false);
    }

    /// <summary>
    /// Reloads the coin cache from the dictionary and shows it. This also brings the label in line
    /// with a cache that a purchase just reduced.
    /// </summary>
    public void UpdateCoinsInUI()
    {
        playerCurrentCoinCount = int.Parse((string)(gameManager.playerDetailsDict["Coins"]));
        playerCoinsText.text = playerCurrentCoinCount.ToString();
    }
    public void UpdateGemsInUI()
    {
        playerCurrentGemsCount = int.Parse((string)(gameManager.playerDetailsDict["GemsCollected"]));
        playerGemsText.text = playerCurrentGemsCount.ToString();
    }
    /// <summary>
    /// Raises the stored multiplier by one and saves the whole dictionary. For example, a stored
    /// "2" becomes "3" and the label reads "3X". Each successful purchase calls this once, so each
    /// bought achievement adds one to the multiplier.
    /// </summary>
    public void UpdateMultiplierInUI()
    {
        int currentMultiplier = int.Parse((string)(gameManager.playerDetailsDict["MultiplierValue"]));
        currentMultiplier++;
        playerMultiplierText.text = currentMultiplier.ToString() + "X";
        gameManager.playerDetailsDict["MultiplierValue"] = currentMultiplier.ToString();
        // The whole player dictionary is serialized, so any coin, gem or achievement change the
        // caller already wrote into it is saved here too.
        string playerDetailsJson = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", playerDetailsJson);
    }

    /// <summary>
    /// Display-only counterpart of UpdateMultiplierInUI: it shows the stored value without changing
    /// or saving it.
    /// </summary>
    public void UpdateMultiplierXInUI()
    {
        int currentMultiplier = int.Parse((string)(gameManager.playerDetailsDict["MultiplierValue"]));
        playerMultiplierText.text = currentMultiplier.ToString() + "X";
    }

    /// <summary>
    /// One-shot unlock of every entry. If the flag is already 1 it returns without changing
    /// anything. Otherwise it hides all entries and saves the flag as "1", after which OnEnable
    /// takes the hide-all path. No currency is deducted here.
    /// </summary>
    public void UnlockAllAchievementValues()
    {
        int unlockAllFlag = int.Parse((string)(gameManager.playerDetailsDict["UnlockAllAchievement"]));

        if (unlockAllFlag == 1)
        {
            return;
        }
        foreach (GameObject missionButtons in unlockAchievement)
        {
            missionButtons.SetActive(false);
        }


        unlockAllFlag = 1;
        gameManager.playerDetailsDict["UnlockAllAchievement"] = unlockAllFlag.ToString();
        string playerDetailsJson = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", playerDetailsJson);
    }

    /// <summary>
    /// Hides every entry without touching the dictionary; OnEnable uses it when the stored flag is
    /// already 1.
    /// </summary>
    public void UnlockAllAchievementFromDict()
    {
        foreach (GameObject missionButtons in unlockAchievement)
        {
            missionButtons.SetActive(false);
        }
    }


    /// <summary>
    /// Sets the 13 entries from the Achievements table, key by key, in the fixed index order of
    /// unlockAchievement. A status of exactly 1 unlocks an entry and any other number locks it, so
    /// a status of 2, for example, shows as locked.
    /// </summary>
    public void UpdateUnclockStatus()
    {

        int unlockStatus = GetAchievementUnclockStatus("Runner");
        if (unlockStatus == 1)
        {
            unlockAchievement[0].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[0].GetComponent<MissionUnlocker>().LockThis();
        }


        unlockStatus = GetAchievementUnclockStatus("Jogger");
        if (unlockStatus == 1)
        {
            unlockAchievement[1].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[1].GetComponent<MissionUnlocker>().LockThis();
        }


        unlockStatus = GetAchievementUnclockStatus("StarGuru");
        if (unlockStatus == 1)
        {
            unlockAchievement[2].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[2].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("Hurdler");
        if (unlockStatus == 1)
        {
            unlockAchievement[3].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[3].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("Marathoner");
        if (unlockStatus == 1)
        {
            unlockAchievement[4].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[4].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("Collector");
        if (unlockStatus == 1)
        {
            unlockAchievement[5].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[5].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("Grabber");
        if (unlockStatus == 1)
        {
            unlockAchievement[6].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[6].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("Nab");
        if (unlockStatus == 1)
        {
            unlockAchievement[7].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[7].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("GemsCollector");
        if (unlockStatus == 1)
        {
            unlockAchievement[8].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[8].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("Bauble");
        if (unlockStatus == 1)
        {
            unlockAchievement[9].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[9].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("FiveDays");
        if (unlockStatus == 1)
        {
            unlockAchievement[10].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[10].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("TenDays");
        if (unlockStatus == 1)
        {
            unlockAchievement[11].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[11].GetComponent<MissionUnlocker>().LockThis();
        }

        unlockStatus = GetAchievementUnclockStatus("FifteenDays");
        if (unlockStatus == 1)
        {
            unlockAchievement[12].GetComponent<MissionUnlocker>().UnlockThis();
        }
        else
        {
            unlockAchievement[12].GetComponent<MissionUnlocker>().LockThis();
        }


        int tempValue = int.Parse((string)(gameManager.playerDetailsDict["UpgradedAllPowerUps"]));


    }

    /// <summary>
    /// Reads from the nested "Achievements" table, which must be stored as an IDictionary of
    /// integer strings. An absent key or non-numeric text makes the parse throw rather than return
    /// 0.
    /// </summary>
    public int GetAchievementUnclockStatus(string achievementName)
    {
        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
        int currentUnlockStatus = int.Parse((string)(achievementsDict[achievementName]));
        return currentUnlockStatus;
    }
    /// <summary>
    /// Reads an achievement's price from the nested "AchievementsUnlock" table, the same table
    /// UnlockAchievementBuy reads inline.
    /// </summary>
    public int GetAchievementUnclockGemsValue(string achievementName)
    {
        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
        int currentUnlockValue = int.Parse((string)(achievementsDict[achievementName]));
        return currentUnlockValue;
    }

    /// <summary>
    /// btnID runs from 1 to 13 and maps to index btnID minus 1 and to the matching key. IDs 1 to 3
    /// spend coins and 4 to 13 spend gems; any other ID does nothing. Nothing here checks whether
    /// the achievement is already unlocked, so a repeat call charges again and raises the
    /// multiplier again.
    /// </summary>
    public void UnlockAchievementBuy(int btnID)

    {
        switch (btnID)
        {
            case 1:
                {
                    // "AchievementsUnlock" holds prices, while "Achievements" holds the 0 or 1
                    // status flags written further down.
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["Runner"]));
                    // The comparison uses greater-or-equal, so an exact balance succeeds and
                    // leaves 0; for example, 500 coins and a price of 500 passes and leaves 0.
                    if (playerCurrentCoinCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentCoinCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[0].GetComponent<MissionUnlocker>().UnlockThis();

                        // The reduced balance has to be in the dictionary before the saves below,
                        // since they serialize the dictionary rather than the cache.
                        gameManager.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        // The old status is parsed even though it is overwritten at once, so the
                        // existing entry must still be integer text or this throws.
                        int achievementStatus = int.Parse((string)(achievementsDict["Runner"]));
                        achievementStatus = 1;
                        achievementsDict["Runner"] = achievementStatus.ToString();

                        // UpdateMultiplierInUI both raises the multiplier and saves,
                        // UpdateGemsInDict saves again, and UpdateCoinsInUI re-reads Coins so the
                        // label shows the reduced balance.
                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateCoinsInUI();

                        // Reports the unlock with the same 1-based ID and key used to select this
                        // case.
                        SocialAll.Instance.CallAchievement(1, "Runner");


                    }
                    else
                    {
                        // Coin-priced entries show the CAPS wording; gem-priced cases from 4
                        // onward say GEMS.
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n CAPS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }


                break;

            case 2:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same flow as case 1, with the Jogger key and index 1.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["Jogger"]));
                    if (playerCurrentCoinCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentCoinCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[1].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["Jogger"]));
                        achievementStatus = 1;
                        achievementsDict["Jogger"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateCoinsInUI();

                        SocialAll.Instance.CallAchievement(2, "Jogger");

                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n CAPS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 3:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same flow as case 1, with the StarGuru key and index 2; this is the last
                    // coin-priced entry.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["StarGuru"]));
                    if (playerCurrentCoinCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentCoinCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[2].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["StarGuru"]));
                        achievementStatus = 1;
                        achievementsDict["StarGuru"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateCoinsInUI();
                        SocialAll.Instance.CallAchievement(3, "StarGuru");

                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n CAPS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 4:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["Hurdler"]));
                    // From this case on, the price is checked against the gem cache, and the
                    // result is written to "GemsCollected" instead of "Coins".
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        // For example, 500 gems and a price of 300 leaves a cache of 200, which is
                        // stored as "200" two lines below.
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[3].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["Hurdler"]));
                        achievementStatus = 1;
                        achievementsDict["Hurdler"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        // Gem purchases refresh the gem label instead of the coin label; the coin
                        // cache and the coin label stay as they were.
                        UpdateGemsInUI();
                        SocialAll.Instance.CallAchievement(4, "Hurdler");

                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 5:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same gem flow as case 4, with the Marathoner key and index 4.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["Marathoner"]));
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[4].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["Marathoner"]));
                        achievementStatus = 1;
                        achievementsDict["Marathoner"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateGemsInUI();

                        SocialAll.Instance.CallAchievement(5, "Marathoner");
                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 6:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same gem flow, with the Collector key and index 5.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["Collector"]));
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[5].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["Collector"]));
                        achievementStatus = 1;
                        achievementsDict["Collector"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateGemsInUI();

                        SocialAll.Instance.CallAchievement(6, "Collector");
                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 7:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same gem flow, with the Grabber key and index 6.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["Grabber"]));
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[6].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["Grabber"]));
                        achievementStatus = 1;
                        achievementsDict["Grabber"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateGemsInUI();

                        SocialAll.Instance.CallAchievement(7, "Grabber");
                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 8:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same gem flow, with the Nab key and index 7.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["Nab"]));
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[7].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["Nab"]));
                        achievementStatus = 1;
                        achievementsDict["Nab"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateGemsInUI();

                        SocialAll.Instance.CallAchievement(8, "Nab");
                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 9:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // "GemsCollector" is an achievement key, separate from the "GemsCollected"
                    // currency key written below.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["GemsCollector"]));
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[8].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["GemsCollector"]));
                        achievementStatus = 1;
                        achievementsDict["GemsCollector"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateGemsInUI();

                        SocialAll.Instance.CallAchievement(9, "GemsCollector");
                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }
                }
                break;
            case 10:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same gem flow, with the Bauble key and index 9.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["Bauble"]));
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[9].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["Bauble"]));
                        achievementStatus = 1;
                        achievementsDict["Bauble"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateGemsInUI();
                        SocialAll.Instance.CallAchievement(10, "Bauble");
                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 11:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same gem flow, with the FiveDays key and index 10.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["FiveDays"]));
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[10].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["FiveDays"]));
                        achievementStatus = 1;
                        achievementsDict["FiveDays"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateGemsInUI();

                        SocialAll.Instance.CallAchievement(11, "FiveDays");
                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 12:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same gem flow, with the TenDays key and index 11.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["TenDays"]));
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[11].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["TenDays"]));
                        achievementStatus = 1;
                        achievementsDict["TenDays"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateGemsInUI();

                        SocialAll.Instance.CallAchievement(12, "TenDays");
                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;
            case 13:
                {
                    IDictionary unlockStatusDict = (IDictionary)(gameManager.playerDetailsDict["AchievementsUnlock"]);
                    // Same gem flow, with the FifteenDays key and the last index, 12.
                    int achievementUnlcokValue_Temp = int.Parse((string)(unlockStatusDict["FifteenDays"]));
                    if (playerCurrentGemsCount >= achievementUnlcokValue_Temp)
                    {
                        playerCurrentGemsCount -= achievementUnlcokValue_Temp;

                        unlockAchievement[12].GetComponent<MissionUnlocker>().UnlockThis();


                        gameManager.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();

                        IDictionary achievementsDict = (IDictionary)(gameManager.playerDetailsDict["Achievements"]);
                        int achievementStatus = int.Parse((string)(achievementsDict["FifteenDays"]));
                        achievementStatus = 1;
                        achievementsDict["FifteenDays"] = achievementStatus.ToString();



                        UpdateMultiplierInUI();
                        UpdateGemsInDict();
                        UpdateGemsInUI();
                        SocialAll.Instance.CallAchievement(13, "FifteenDays");
                    }
                    else
                    {
                        lowPopupText.text = "YOU DON'T HAVE ENOUGH \n GEMS TO UNLOCK !!";
                        gemsLowPopUp.SetActive(true);
                    }

                }
                break;

        }
    }

    /// <summary>
    /// Saves the whole player dictionary, whatever changed in it; nothing here is limited to gems.
    /// </summary>
    public void UpdateGemsInDict()
    {
        string playerDetailsJson = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", playerDetailsJson);
    }

    /// <summary>
    /// Closes the failure popup opened by an unaffordable purchase.
    /// </summary>
    public void GemsLowPopUpClose()
    {
        gemsLowPopUp.SetActive(false);
    }
}
