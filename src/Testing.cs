/*
 * Unity test component whose public methods serve as button handlers for exercising daily-bonus
 * bookkeeping and several ad networks, logging each outcome to the console. Start logs the time
 * left until the next midnight in several TimeSpan forms. The daily-bonus handlers query
 * eligibility, record a collection at the current time or a time shifted by addDays, and delete
 * the stored record, all through the static DailyBonus calls. The ad handlers pick a network from
 * AdManager.Instance by integer code and pass the two logging callbacks at the end to every show
 * call.
 */
using System;
using MM;
using UnityEngine;

public class Testing : MonoBehaviour
{
    /// <summary>
    /// Day offset used by OnClickAddDailyBonus; being a double, 0.5 shifts the recorded time by
    /// twelve hours, and -1 records the collection as yesterday at the same clock time.
    /// </summary>
    public double addDays;
    void Start()
    {
        // Tomorrow's midnight minus now, so at 18:00 this is six hours.
        TimeSpan ts = DateTime.Today.AddDays(1).Subtract(DateTime.Now);

        TimeSpan ts1 = System.TimeSpan.FromSeconds(ts.TotalMilliseconds);

        Debug.Log(ts);
        Debug.Log(ts1);

        Debug.Log(ts.TotalMilliseconds);
        Debug.Log(ts.Milliseconds);
        Debug.Log(ts1.Milliseconds);

        Debug.Log(ts.TotalSeconds);
        Debug.Log(ts1.TotalSeconds);

        Debug.Log(ts.Seconds);
    }

    public void OnClickCheckDailyBonus()
    {
        Q.Utils.QDebug.Log("OnClickCheckDailyBonus " + DailyBonus.IsElligibleForDailyBonus());
    }

    public void OnClickAddDailyBonus()
    {
        DateTime dt = new DateTime();
        dt = DateTime.Now;
        // Zero leaves the collection time at the current moment; any other value shifts it from
        // now.
        if (addDays != 0)
            dt = DateTime.Now.AddDays(addDays);

        Debug.Log(dt);

        DailyBonus.DailyBonusCollected(dt);
    }

    public void OnClickDeleteDailyBonus()
    {
        Debug.Log("OnClickDeleteDailyBonus");

        DailyBonus.RemoveDB();
    }

    /// <summary>
    /// Parameterless overloads go straight to Vungle, the same network that code 3 selects in the
    /// integer versions.
    /// </summary>
    public void LoadAd()
    {
        AdManager.Instance.VungleAd.LoadVideoAd();
    }

    public void ShowAd()
    {
        AdManager.Instance.VungleAd.ShowVideoAd(VideoResultHandleAction);
    }

    /// <summary>
    /// Video codes are 0 Google, 1 Pokkt, 2 Unity, 3 Vungle and 100 Zapr; any value not listed
    /// loads nothing.
    /// </summary>
    public void LoadAd(int val)
    {
        switch (val)
        {
            case 0:
                AdManager.Instance.GoogleAd.LoadVideoAd();
                break;

            case 1:
                AdManager.Instance.PokktAd.LoadVideoAd();
                break;

            case 2:
                AdManager.Instance.UnityAd.LoadVideoAd();
                break;

            case 3:
                AdManager.Instance.VungleAd.LoadVideoAd();
                break;

            case 100:
                AdManager.Instance.ZaprAd.LoadVideoAd();
                break;
        }
    }

    /// <summary>
    /// Interstitial codes differ from the video ones: 0 Google, 1 Facebook, 2 Pokkt and 100 Zapr,
    /// so the same number can mean different networks here.
    /// </summary>
    public void LoadIntAd(int val)
    {
        switch (val)
        {
            case 0:
                AdManager.Instance.GoogleAd.LoadInterstitialAd();
                break;

            case 1:
                AdManager.Instance.FacebookAd.LoadInterstitialAd();
                break;

            case 2:
                AdManager.Instance.PokktAd.LoadInterstitialAd();
                break;

            case 3:
                break;

            case 100:
                AdManager.Instance.ZaprAd.LoadInterstitialAd();
                break;
        }
    }

    /// <summary>
    /// Uses the same code table as LoadAd(int), so pass the code that was used to load.
    /// </summary>
    public void ShowAd(int val)
    {
        switch (val)
        {
            case 0:
                AdManager.Instance.GoogleAd.ShowVideoAd(VideoResultHandleAction);
                break;

            case 1:
                AdManager.Instance.PokktAd.ShowVideoAd(VideoResultHandleAction);
                break;

            case 2:
                AdManager.Instance.UnityAd.ShowVideoAd(VideoResultHandleAction);
                break;

            case 3:
                AdManager.Instance.VungleAd.ShowVideoAd(VideoResultHandleAction);
                break;

            case 100:
                AdManager.Instance.ZaprAd.ShowVideoAd(VideoResultHandleAction);
                break;
        }
    }

    public void ShowIntAd(int val)
    {
        switch (val)
        {
            case 0:
                AdManager.Instance.GoogleAd.ShowInterstitialAd(HandleAction);
                break;

            case 1:
                AdManager.Instance.FacebookAd.ShowInterstitialAd(HandleAction);
                break;

            case 2:
                AdManager.Instance.PokktAd.ShowInterstitialAd(HandleAction);
                break;

            case 3:
                break;

            case 100:
                AdManager.Instance.ZaprAd.ShowInterstitialAd(HandleAction);
                break;
        }
    }

    /// <summary>
    /// Receives the bool status reported by the interstitial show calls.
    /// </summary>
    void HandleAction(bool status)
    {
        Debug.Log("HandleAction " + status);
    }

    /// <summary>
    /// Receives the video outcome and the reward coin count from each video show call; both log
    /// lines share the HandleAction prefix.
    /// </summary>
    void VideoResultHandleAction(AdManager.VideoResult result, int rewardCoins)
    {
        Debug.Log("HandleAction " + result);
        Debug.Log("HandleAction " + rewardCoins);
    }
}
