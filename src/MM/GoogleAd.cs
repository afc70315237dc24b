/*
 * Connects the AdMob plugin singleton to the IMMAd calls that AdManager makes for interstitials
 * and rewarded videos. Readiness is read from the plugin on each query. Start initialises the
 * plugin with the banner and interstitial units, and the rewarded unit is passed on every load.
 * Show calls store the caller's callback in a field, and the plugin's string-named events,
 * received while the component is enabled, report through that field. If no ad is ready, a show
 * call reports at once and starts a new load.
 */
using UnityEngine;
using admob;
using System;

namespace MM {
    public class GoogleAd : MonoBehaviour, IMMAd {
        #region Private members
        float deltaTime = 0.0f;

        const string banner_ad_unit = "YOUR_ADMOB_BANNER_AD_UNIT";
        const string interstitial_ad_unit = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT";
        const string reward_video_unit = "YOUR_ADMOB_REWARD_VIDEO_AD_UNIT";
        const string banner_ad_unit_ixrimex = "YOUR_ADMOB_BANNER_AD_UNIT_PARTNER";
        const string interstitial_ad_unit_ixrimex = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_PARTNER";
        const string reward_video_unit_ixrimex = "YOUR_ADMOB_REWARD_VIDEO_AD_UNIT_PARTNER";
        /// <summary>
        /// Holds the single-use wrapper built in ShowInterstitialAd, and is null once the caller
        /// has had its result.
        /// </summary>
        Action<bool> interstitialcallbackHandler;
        /// <summary>
        /// Cleared only by onRewarded. After a close without a reward it stays set until the next
        /// ShowVideoAd replaces it.
        /// </summary>
        Action<AdManager.VideoResult, int> mVideoRewardCallback = null;
        #endregion

        /// <summary>
        /// No local loaded flag is kept: both properties ask the plugin on every read, so they give
        /// its state at the moment of the call.
        /// </summary>
        public bool IsInterstitialReady { get { return Admob.Instance().isInterstitialReady(); } }
        public bool IsVideoReady { get { return Admob.Instance().isRewardedVideoReady(); } }

        private enum AdType {
            Banner,
            Interstitial,
            VideoRewards
        }

        /// <summary>
        /// Each ad type has a partner unit for ixriMex builds. The empty string is returned only
        /// for a value outside the three types.
        /// </summary>
        private string GetAdId(AdType ad) {
            switch (ad) {
                case AdType.Banner:
                    return MMBuildConfig.Is9GamesBuild ? banner_ad_unit_ixrimex : banner_ad_unit;
                case AdType.Interstitial:
                    return MMBuildConfig.Is9GamesBuild ? interstitial_ad_unit_ixrimex : interstitial_ad_unit;
                case AdType.VideoRewards:
                    return MMBuildConfig.Is9GamesBuild ? reward_video_unit_ixrimex : reward_video_unit;
            }
            return string.Empty;
        }
        /// <summary>
        /// Paired with OnDisable, so a disabled component gets no events and re-enabling adds each
        /// handler only once.
        /// </summary>
        void OnEnable() {
            Admob.Instance().bannerEventHandler += BannerEventHandler;
            Admob.Instance().interstitialEventHandler += InterstitialEventHandler;
            Admob.Instance().rewardedVideoEventHandler += VideoEventHandler;
        }

        void Start() {
            Admob.Instance().setTesting(MMBuildConfig.IsAdTestMode);
            // Only the banner and interstitial units are given here; the rewarded unit goes to
            // each loadRewardedVideo call instead.
            Admob.Instance().initAdmob(GetAdId(AdType.Banner), GetAdId(AdType.Interstitial));
        }

        void OnDisable() {
            Admob.Instance().bannerEventHandler -= BannerEventHandler;
            Admob.Instance().interstitialEventHandler -= InterstitialEventHandler;
            Admob.Instance().rewardedVideoEventHandler -= VideoEventHandler;
        }

        /// <summary>
        /// Loads the interstitial ad.
        /// </summary>
        public void LoadInterstitialAd() {
            Admob.Instance().loadInterstitial();
        }

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        /// <param name="callback">Callback : <code>callback(bool status)</code></param>
        public void ShowInterstitialAd(Action<bool> callback) {
            // Stored so the events below can report to the caller, once: the first report clears
            // it, as in FacebookAd.
            interstitialcallbackHandler = status => {
                interstitialcallbackHandler = null;
                if (callback != null) {
                    callback(status);
                }
            };
            if (Admob.Instance().isInterstitialReady()) {
                Admob.Instance().showInterstitial();
            } else {
                // The wrapper reports false at once and clears itself, so events from the load
                // started below reach no caller until the next show.
                if (interstitialcallbackHandler != null) {
                    interstitialcallbackHandler(false);
                }
                Admob.Instance().loadInterstitial();
            }
        }

        public void LoadVideoAd() {
            Admob.Instance().loadRewardedVideo(GetAdId(AdType.VideoRewards));
        }

        /// <summary>
        /// Replaces any earlier video callback. When no video is ready, the caller gets Cancelled
        /// rather than Failed, with 0 coins, and a new load is started.
        /// </summary>
        public void ShowVideoAd(Action<AdManager.VideoResult, int> callback) {
            mVideoRewardCallback = callback;
            if (Admob.Instance().isRewardedVideoReady()) {
                Admob.Instance().showRewardedVideo();
            } else {
                if (mVideoRewardCallback != null) {
                    mVideoRewardCallback(AdManager.VideoResult.Cancelled, 0);
                }
                Admob.Instance().loadRewardedVideo(GetAdId(AdType.VideoRewards));
            }
        }
        void BannerEventHandler(string eventName, string msg) {
        }

        /// <summary>
        /// onAdLoaded and onAdOpened report nothing, while onAdClosed and every other event name
        /// report true. Only the first report reaches the caller, because the wrapper clears
        /// itself.
        /// </summary>
        void InterstitialEventHandler(string eventName, string msg) {
            switch (eventName) {
                case "onAdLoaded":
                    break;
                case "onAdOpened":
                    break;
                case "onAdClosed":
                    if (interstitialcallbackHandler != null) {
                        interstitialcallbackHandler(true);
                    }
                    break;
                default:
                    if (interstitialcallbackHandler != null) {
                        interstitialcallbackHandler(true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Event names that are not listed are ignored, and so are the three empty cases.
        /// </summary>
        void VideoEventHandler(string eventName, string msg) {
            switch (eventName) {
                case "onAdLoaded":
                    break;
                case "onAdOpened":
                    break;
                case "onRewardedVideoStarted":
                    break;
                // The coin count is always 0 here, so the caller decides the reward amount.
                // Closing a video before its reward reports Cancelled.
                case "onRewarded":
                    if (mVideoRewardCallback != null) {
                        mVideoRewardCallback(AdManager.VideoResult.Complete, 0);
                        mVideoRewardCallback = null;
                    }
                    break;
                case "onAdClosed":
                    if (mVideoRewardCallback != null) {
                        mVideoRewardCallback(AdManager.VideoResult.Cancelled, 0);
                    }
                    break;
            }
        }
    }
}
