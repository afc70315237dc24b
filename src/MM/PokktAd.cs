/*
 * Shows Pokkt interstitials and rewarded videos and answers each show through the callback the
 * caller passed. If nothing is cached, a show answers failure at once and asks the SDK to cache
 * for the next try. If the show starts, the SDK's close event answers it later. The gratified flag
 * is cleared at each video show and set by the gratify event, and at close it decides whether the
 * video counts as watched.
 */
using UnityEngine;
using Pokkt;
using System;

namespace MM {
    /// <summary>
    /// Interstitials and rewarded videos through Pokkt, each on its own screen. Readiness is asked
    /// of the SDK on every call.
    /// </summary>
    public class PokktAd : MonoBehaviour, IMMAd {
        private const string Pokkt_App_ID = "YOUR_POKKT_APP_ID";
        private const string Pokkt_Security_Key = "YOUR_POKKT_SECURITY_KEY";
        private const string Interstitial_Screen = "YOUR_POKKT_INTERSTITIAL_SCREEN";
        private const string Video_Screen = "YOUR_POKKT_REWARDED_SCREEN";

        private bool videoGratified;
        private Action<bool> interstitialcallbackHandler;
        Action<AdManager.VideoResult, int> mVideoRewardCallback = null;

        public bool IsInterstitialReady { get { return PokktAds.IsAdCached(Interstitial_Screen); } }
        public bool IsVideoReady { get { return PokktAds.IsAdCached(Video_Screen); } }

        /// <summary>
        /// Subscribed only while enabled, matching OnDisable, so a disabled component hears no
        /// close events and its callbacks stay silent.
        /// </summary>
        void OnEnable() {
            PokktAds.AdGratifiedEvent += AdGratifiedHandler;
            PokktAds.AdClosedEvent += AdClosedHandler;
        }

        void Start() {
            PokktAds.SetPokktConfig(Pokkt_App_ID, Pokkt_Security_Key);
        }

        void OnDisable() {
            PokktAds.AdGratifiedEvent -= AdGratifiedHandler;
            PokktAds.AdClosedEvent -= AdClosedHandler;
        }

        public void LoadInterstitialAd() {
            PokktAds.CacheNonRewarded(Interstitial_Screen);
        }

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        /// <param name="callback">Callback : <code>callback(bool status)</code></param>
        public void ShowInterstitialAd(Action<bool> callback) {
            // Only one interstitial callback is kept, so a second show before the first closes
            // replaces it.
            interstitialcallbackHandler = callback;
            if (PokktAds.IsAdCached(Interstitial_Screen)) {
                PokktAds.ShowNonRewarded(Interstitial_Screen);
            } else {
                if (interstitialcallbackHandler != null) {
                    interstitialcallbackHandler(false);
                }
                // Caching after the failure readies the next show, not this one.
                LoadInterstitialAd();
            }
        }

        public void LoadVideoAd() {
            PokktAds.CacheRewarded(Video_Screen);
        }

        public void ShowVideoAd(Action<AdManager.VideoResult, int> callback) {
            mVideoRewardCallback = callback;
            // Cleared before each show so that a gratification left from an earlier video cannot
            // mark this one Complete.
            videoGratified = false;
            if (PokktAds.IsAdCached(Video_Screen)) {
                PokktAds.ShowRewarded(Video_Screen);
            } else {
                if (mVideoRewardCallback != null) {
                    mVideoRewardCallback(AdManager.VideoResult.Failed, 0);
                }
                LoadVideoAd();
            }
        }

        void AdGratifiedHandler(string screenName) {
            // Gratification on the interstitial screen is ignored.
            if (screenName == Video_Screen) {
                videoGratified = true;
            }
        }

        /// <summary>
        /// A video closes as Complete when it was gratified first, otherwise as Cancelled. The
        /// coin count is always 0, so the caller decides the reward amount.
        /// </summary>
        void AdClosedHandler(string screenName) {
            if (screenName == Video_Screen) {
                if (mVideoRewardCallback != null) {
                    // The callback stays stored after this, so a later close of the same screen
                    // calls it again.
                    mVideoRewardCallback(videoGratified ? AdManager.VideoResult.Complete : AdManager.VideoResult.Cancelled, 0);
                }
            } else if (screenName == Interstitial_Screen) {
                if (interstitialcallbackHandler != null) {
                    // An interstitial close reports true whatever the user did.
                    interstitialcallbackHandler(true);
                }
            }
        }
    }
}
