using UnityEngine;
using AudienceNetwork;

namespace MM {
    /// <summary>
    /// Interstitial only. IsVideoReady is always false, so AdManager never picks this network for
    /// video, and the video methods do nothing.
    /// </summary>
    public class FacebookAd : MonoBehaviour, IMMAd{
        private InterstitialAd interstitialAd;
        private bool isLoaded;
        private System.Action<bool> interstitialcallbackHandler;

        private const string Facebook_Placement_ID = "YOUR_FACEBOOK_PLACEMENT_ID";
        private const string Facebook_Placement_ID_ixriMex = "YOUR_FACEBOOK_PLACEMENT_ID_PARTNER";

        public bool IsInterstitialReady { get { return isLoaded; }}
        public bool IsVideoReady { get { return false;}}

        // Use this for initialization
        void Start () {
            InitAd();
        }

        #region Facebook Ads Logic
        /// <summary>
        /// ixriMex builds use the partner placement. It is read only once, in InitAd from Start,
        /// so the build flag must be set by then.
        /// </summary>
        private string GetAdId {
            get {
                return MMBuildConfig.Is9GamesBuild ? Facebook_Placement_ID_ixriMex : Facebook_Placement_ID;
            }
        }

        public void InitAd() {
            interstitialAd = new InterstitialAd(GetAdId);
            interstitialAd.Register(gameObject);

            // Set delegates for InterstitialAd interactions
            interstitialAd.InterstitialAdDidLoad = InterstitialAdDidLoadHandler;
            interstitialAd.InterstitialAdDidFailWithError = InterstitialAdDidFailWithErrorHandler;
            interstitialAd.InterstitialAdWillLogImpression = InterstitialAdWillLogImpressionHandler;
            interstitialAd.InterstitialAdDidClick = InterstitialAdDidClickHandler;
        }

        /// <summary>
        /// Loads the interstitial ad.
        /// </summary>
        public void LoadInterstitialAd() {
            interstitialAd.LoadAd();
        }

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        /// <param name="callback">Callback : <code>callback(bool status)</code></param>
        public void ShowInterstitialAd(System.Action<bool> callback) {
            // Stored so the delegates below can report to the caller, once: the first report
            // clears it. Each show replaces the previous caller.
            interstitialcallbackHandler = status => {
                interstitialcallbackHandler = null;
                if (callback != null) {
                    callback(status);
                }
            };
            if (isLoaded) {
                interstitialAd.Show();
                // Cleared right away so IsInterstitialReady stops offering an ad that has already
                // been shown.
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

        public void ShowVideoAd(System.Action<AdManager.VideoResult, int> callback) {

        }

        /// <summary>
        /// Releases the SDK's interstitial object when this component goes away.
        /// </summary>
        void OnDestroy() {
            if (interstitialAd != null)
                interstitialAd.Dispose();
        }

        #region InterstitialAd Delegates
        private void InterstitialAdDidLoadHandler() {
            isLoaded = true;
            if (interstitialcallbackHandler != null) {
                interstitialcallbackHandler(true);
            }
        }

        private void InterstitialAdDidFailWithErrorHandler(string error) {
            isLoaded = false;
            if (interstitialcallbackHandler != null) {
                interstitialcallbackHandler(false);
            }
        }

        private void InterstitialAdWillLogImpressionHandler() {
            isLoaded = false;
            if (interstitialcallbackHandler != null) {
                interstitialcallbackHandler(true);
            }
        }

        private void InterstitialAdDidClickHandler() {
            isLoaded = false;
            if (interstitialcallbackHandler != null) {
                interstitialcallbackHandler(false);
            }
        }
        #endregion
        #endregion
    }
}
