using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Social services of the game: Facebook login and share, the Google+ share, the partner-app coins
/// and the achievement reports.
/// </summary>
public class SocialAll
{
    private static SocialAll instance;

    public static SocialAll Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SocialAll();
            }
            return instance;
        }
    }

    private SocialAll()
    {
        if (!FB.IsInitialized)
        {
            FB.Init();
        }
    }

    /// <summary>
    /// Asks the device whether an app handling the scheme is installed.
    /// </summary>
    public bool IsAppInstalled(string scheme)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("parse", scheme);
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", "android.intent.action.VIEW", uri);
        return packageManager.Call<AndroidJavaObject>("resolveActivity", intent, 0) != null;
    }

    /// <summary>
    /// Gives the partner-app coins once, as GameplayUIManager.Start does, through the same
    /// "IsInstalled" key, and saves them.
    /// </summary>
    public void FreeCoinByDownloadApp()
    {
        if (PlayerPrefs.GetString(MMConstants.PlayerPrefsConstants.isAppInstalled, string.Empty) != "true"
            && IsAppInstalled(MMBuildConfig.ErosnowScheme))
        {
            int coins = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]) + 10000;
            Singleton.Instance.playerDetailsDict["Coins"] = coins.ToString();
            DatabaseManager.Instance.SaveData("PlayerGameDetails", MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict));
            PlayerPrefs.SetString(MMConstants.PlayerPrefsConstants.isAppInstalled, "true");
        }
    }

    /// <summary>
    /// The settings screen's Facebook art follows the login state.
    /// </summary>
    public void FBLOGINTextUpdate()
    {
        SettingsUIManager settings = UnityEngine.Object.FindObjectOfType<SettingsUIManager>();
        if (settings != null)
        {
            settings.facebookText.sprite = FB.IsLoggedIn ? settings.fbLogIn : settings.fbLogOut;
            settings.loginBtn.SetActive(!FB.IsLoggedIn);
            settings.logoutBtn.SetActive(FB.IsLoggedIn);
        }
    }

    /// <summary>
    /// Logs in, then reports to the settings screen as its logout does.
    /// </summary>
    public void FBLogin()
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile" }, delegate (ILoginResult result)
        {
            bool loggedIn = result.Error == null && !result.Cancelled;
            Singleton<BZSingletonClass>.Instance._msg = loggedIn ? "LOG IN" : "LOG IN FAILED";
            SettingsUIManager settings = UnityEngine.Object.FindObjectOfType<SettingsUIManager>();
            if (settings != null && Singleton<BZSingletonClass>.Instance.onClickSetting)
            {
                settings.CallLoginNLogoutCallBack();
            }
            FBLOGINTextUpdate();
        });
    }

    /// <summary>
    /// Shares the last run's score; "FacebookShareDone" marks a done share for the game-over screen.
    /// </summary>
    public void CallFBShare()
    {
        int score = (int)Math.Ceiling(PlayerManager.Instance.score);
        FB.ShareLink(new Uri(MMConstants.GameConstants.GetAppStoreLink), MMConstants.GameConstants.PRODUCT_NAME,
            MMConstants.GameConstants.GetShareScoreDescription(score), null, delegate (IShareResult result)
            {
                if (result.Error == null && !result.Cancelled)
                {
                    PlayerPrefs.SetInt(MMConstants.PlayerPrefsConstants.FacebookShareDone, 1);
                    Debug.Log(MMConstants.GameConstants.SUCCESSFUL_SCORE_SHARE);
                }
                else
                {
                    Debug.Log(MMConstants.GameConstants.UNSUCCESSFUL_SCORE_SHARE);
                }
            });
    }

    /// <summary>
    /// Opens the Google+ share page for the game; "GooglePlus" marks it done.
    /// </summary>
    public void GooglePlusShare()
    {
        Application.OpenURL("https://plus.google.com/share?url=" + WWW.EscapeURL(MMConstants.GameConstants.GetAppStoreLink));
        PlayerPrefs.SetInt(MMConstants.PlayerPrefsConstants.GooglePlus, 1);
    }

    /// <summary>
    /// Reports an achievement unlocked on the leaderboard screen; id is its button number there.
    /// </summary>
    public void CallAchievement(int id, string achievementName)
    {
        Debug.Log("Achievement " + id + " unlocked: " + achievementName);
        MM.GooglePlayHandler.Instance.AchievementUpdate(achievementName);
    }
}
