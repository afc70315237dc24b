using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using MiniJSON;

/// <summary>
/// Keeps the player details as one JSON string in PlayerPrefs and loads them, with the power-up
/// levels, into Singleton. It sits first in every scene, so its Awake fills both dictionaries before
/// any other script of the scene reads them. It survives scene loads; a copy that comes with a
/// later scene removes itself.
/// </summary>
public class DatabaseManager : MonoBehaviour
{
    private static DatabaseManager instance;

    /// <summary>
    /// Shipped beside the game (src/), copied to the output folder.
    /// </summary>
    private const string PowerupDetailsFile = "PowerupDetails.json";

    public static DatabaseManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("DatabaseManager").AddComponent<DatabaseManager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        // A new install has no saved details yet, so it starts from the defaults.
        if (!PlayerPrefs.HasKey(MMConstants.PlayerPrefsConstants.PlayerGameDetails))
        {
            CreateDefaultPlayerDetails();
        }
        LoadPlayerDetails();
        string powerupJson = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, PowerupDetailsFile));
        Singleton.GetInstance().powerupDetailsDict = Json.Deserialize(powerupJson) as IDictionary;
    }

    public void SaveData(string key, string json)
    {
        PlayerPrefs.SetString(key, json);
        PlayerPrefs.Save();
    }

    public void LoadPlayerDetails()
    {
        string json = PlayerPrefs.GetString(MMConstants.PlayerPrefsConstants.PlayerGameDetails);
        Singleton.GetInstance().playerDetailsDict = Json.Deserialize(json) as IDictionary;
    }

    /// <summary>
    /// Saves the details of a new player. Numbers are kept as strings, as every reader parses them.
    /// </summary>
    public void CreateDefaultPlayerDetails()
    {
        Dictionary<string, object> achievements = new Dictionary<string, object>();
        Dictionary<string, object> achievementsUnlock = new Dictionary<string, object>();
        // Runner, Jogger and StarGuru are bought with coins, the rest with gems.
        string[] names = { "Runner", "Jogger", "StarGuru", "Hurdler", "Marathoner", "Collector", "Grabber",
            "Nab", "GemsCollector", "Bauble", "FiveDays", "TenDays", "FifteenDays" };
        string[] prices = { "500", "1000", "2000", "5", "10", "15", "20", "25", "30", "35", "40", "45", "50" };
        for (int i = 0; i < names.Length; i++)
        {
            achievements[names[i]] = "0";
            achievementsUnlock[names[i]] = prices[i];
        }

        Dictionary<string, object> playerDetails = new Dictionary<string, object>
        {
            { "Coins", "0" },
            { "GemsCollected", "0" },
            { "TutorialStatus", "1" },
            { "SelectedCharacter", "Boy" },
            { "MultiplierValue", "1" },
            { "HighScore", "0" },
            { "GCHighScore", "0" },
            { "AZHighScore", "0" },
            { "LAHighScore", "0" },
            { "OpenedAppForFirstTime", "0" },
            { "OldDate", "" },
            { "DailyAchievementCheck", new Dictionary<string, object> { { "DayCount", "0" } } },
            { "Achievements", achievements },
            { "AchievementsUnlock", achievementsUnlock },
            { "UnlockAllAchievement", "0" },
            { "UpgradedAllPowerUps", "0" },
            { "RateUsStatus", "0" },
            { "RateUsCheck", new Dictionary<string, object> { { "RateUsCount", "0" } } },
            { "Upgrades", new Dictionary<string, object> { { "Tequila", "1" }, { "Magnet", "1" }, { "Shield", "1" },
                { "BonusScore", "1" }, { "CapsDoubler", "1" }, { "Ultra", "1" } } },
            { "Distance", "0" },
            { "Time", "0" },
            { "BonusScore", "0" },
            { "TotalScore", "0" }
        };
        SaveData(MMConstants.PlayerPrefsConstants.PlayerGameDetails, Json.Serialize(playerDetails));
    }
}
