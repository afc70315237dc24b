using UnityEngine;
using UnityEngine.Advertisements;
using System;

namespace MM {
    /// <summary>
    /// Rewarded video only, through Unity Ads. The SDK keeps its placements ready once initialized,
    /// so loading here is initializing once. IsInterstitialReady is always false and the
    /// interstitial methods do nothing.
    /// </summary>
    public class UnityAd : MonoBehaviour, IMMAd {
        private const string Unity_Game_ID = "YOUR_UNITY_ADS_GAME_ID";
        private const string Rewarded_Placement_ID = "rewardedVideo";

        Action<AdManager.VideoResult, int> mVideoRewardCallback = null;

        public bool IsInterstitialReady { get { return false; } }
        public bool IsVideoReady { get { return Advertisement.IsReady(Rewarded_Placement_ID); } }

        public void LoadInterstitialAd() {

        }

        public void ShowInterstitialAd(Action<bool> callback) {

        }

        public void LoadVideoAd() {
            if (!Advertisement.isInitialized) {
                Advertisement.Initialize(Unity_Game_ID, MMBuildConfig.IsAdTestMode);
            }
        }

        public void ShowVideoAd(Action<AdManager.VideoResult, int> callback) {
            mVideoRewardCallback = callback;
            if (Advertisement.IsReady(Rewarded_Placement_ID)) {
                ShowOptions options = new ShowOptions();
                options.resultCallback = HandleShowResult;
                Advertisement.Show(Rewarded_Placement_ID, options);
            } else {
                if (mVideoRewardCallback != null) {
                    mVideoRewardCallback(AdManager.VideoResult.Failed, 0);
                }
                LoadVideoAd();
            }
        }

        /// <summary>
        /// The coin count is always 0 here, so the caller decides the reward amount.
        /// </summary>
        void HandleShowResult(ShowResult result) {
            if (mVideoRewardCallback == null)
                return;
            switch (result) {
                case ShowResult.Finished:
                    mVideoRewardCallback(AdManager.VideoResult.Complete, 0);
                    break;
                case ShowResult.Skipped:
                    mVideoRewardCallback(AdManager.VideoResult.Cancelled, 0);
                    break;
                case ShowResult.Failed:
                    mVideoRewardCallback(AdManager.VideoResult.Failed, 0);
                    break;
            }
        }
    }
}
