using UnityEngine;
using System;

namespace MM {
    /// <summary>
    /// Interstitial only, through ZaprInterstitialAdPlugin. The plugin's Java side answers by
    /// message to the name of the plugin's game object, so the plugin is added to this same object
    /// and its events come back here through the listeners. Zapr has no video: IsVideoReady is
    /// always false and a video show reports Failed.
    /// </summary>
    public class ZaprAd : MonoBehaviour, IMMAd, IZaprInterstitialAdListener, IZaprAdStatusListener {
        private const string Zapr_Ad_Unit_ID = "YOUR_ZAPR_INTERSTITIAL_AD_UNIT";

        private ZaprInterstitialAdPlugin zaprInterstitialAd;
        private bool isLoaded;
        private Action<bool> interstitialcallbackHandler;

        public bool IsInterstitialReady { get { return isLoaded; } }
        public bool IsVideoReady { get { return false; } }

        /// <summary>
        /// The plugin is added in Awake, so a load asked for before Start already finds it.
        /// </summary>
        void Awake() {
            zaprInterstitialAd = gameObject.AddComponent<ZaprInterstitialAdPlugin>();
            zaprInterstitialAd.setTestModeEnabled(MMBuildConfig.IsAdTestMode);
            zaprInterstitialAd.setAdStatusListener(this);
        }

        /// <summary>
        /// Loads the interstitial ad. It is ready once the plugin reports it loaded.
        /// </summary>
        public void LoadInterstitialAd() {
            zaprInterstitialAd.loadInterstitialAd(Zapr_Ad_Unit_ID, this);
        }

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        /// <param name="callback">Callback : <code>callback(bool status)</code></param>
        public void ShowInterstitialAd(Action<bool> callback) {
            interstitialcallbackHandler = callback;
            if (isLoaded) {
                zaprInterstitialAd.showInterstitialAd();
                isLoaded = false;
            } else {
                // With nothing loaded, this reports false at once and starts a load for the next
                // request.
                if (interstitialcallbackHandler != null) {
                    interstitialcallbackHandler(false);
                }
                LoadInterstitialAd();
            }
        }

        public void LoadVideoAd() {

        }

        public void ShowVideoAd(Action<AdManager.VideoResult, int> callback) {
            if (callback != null) {
                callback(AdManager.VideoResult.Failed, 0);
            }
        }

        #region Zapr listeners
        public void onInterstitialAdReady() {
            isLoaded = true;
        }

        public void onInterstitialAdShown() {
        }

        public void onInterstitialAdClicked() {
        }

        public void onInterstitialAdClosed() {
            if (interstitialcallbackHandler != null) {
                interstitialcallbackHandler(true);
            }
        }

        public void onInterstitialAdError(string message) {
            isLoaded = false;
        }

        public void onAdAlreadyLoaded(string adUnitId) {
            isLoaded = true;
        }

        public void onAdRequestBlocked(int code, string message) {
        }
        #endregion
    }
}
