using UnityEngine;
using System;

namespace MM {
    /// <summary>
    /// Rewarded video only, through Vungle. Readiness is asked of the SDK on every call.
    /// IsInterstitialReady is always false and the interstitial methods do nothing.
    /// </summary>
    public class VungleAd : MonoBehaviour, IMMAd {
        private const string Vungle_App_ID = "YOUR_VUNGLE_APP_ID";
        private const string Vungle_Placement_ID = "YOUR_VUNGLE_REWARDED_PLACEMENT_ID";

        Action<AdManager.VideoResult, int> mVideoRewardCallback = null;

        public bool IsInterstitialReady { get { return false; } }
        public bool IsVideoReady { get { return Vungle.isAdvertAvailable(Vungle_Placement_ID); } }

        void OnEnable() {
            Vungle.onAdFinishedEvent += AdFinishedHandler;
        }

        void Start() {
            Vungle.init(Vungle_App_ID);
        }

        void OnDisable() {
            Vungle.onAdFinishedEvent -= AdFinishedHandler;
        }

        public void LoadInterstitialAd() {

        }

        public void ShowInterstitialAd(Action<bool> callback) {

        }

        public void LoadVideoAd() {
            Vungle.loadAd(Vungle_Placement_ID);
        }

        public void ShowVideoAd(Action<AdManager.VideoResult, int> callback) {
            mVideoRewardCallback = callback;
            if (Vungle.isAdvertAvailable(Vungle_Placement_ID)) {
                Vungle.playAd(Vungle_Placement_ID);
            } else {
                if (mVideoRewardCallback != null) {
                    mVideoRewardCallback(AdManager.VideoResult.Failed, 0);
                }
                LoadVideoAd();
            }
        }

        /// <summary>
        /// A completed view is Complete, anything shorter Cancelled. The coin count is always 0.
        /// </summary>
        void AdFinishedHandler(string placementId, AdFinishedEventArgs args) {
            if (mVideoRewardCallback != null) {
                mVideoRewardCallback(args.IsCompletedView ? AdManager.VideoResult.Complete : AdManager.VideoResult.Cancelled, 0);
            }
        }
    }
}
