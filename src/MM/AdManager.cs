/*
 * Gives the game one place to load and show interstitial and rewarded video ads across six network
 * components, each implementing IMMAd. The singleton is reached through Instance, which builds a
 * persistent GameObject on first use, and Awake then adds the network components to it. Load calls
 * fan out to the networks. Each show call picks one ready network and hands it the caller's
 * callback, so that network reports the result, possibly later. A PlayerPrefs counter under "num"
 * spaces ordinary interstitials, and the "RemoveAds" key turns interstitials off while rewarded
 * videos stay on.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MM {
    /// <summary>
    /// Single entry point for all ad networks. Interstitials are picked at random among the ready
    /// networks, and rewarded videos by a fixed priority. In IsCyvilioBuild the network components
    /// are never added, so the IMMAd fields stay null and every method that uses them checks that
    /// flag first.
    /// </summary>
    public class AdManager : MonoBehaviour{

        /// <summary>
        /// Set by whichever Awake runs first; any later copy of the component destroys its own
        /// GameObject.
        /// </summary>
        private static AdManager instance;

        /// <summary>
        /// Passed to ShowVideoAd callbacks together with a coin count. AdManager itself only
        /// reports Failed with 0 coins; the other values come from the chosen network.
        /// </summary>
        public enum VideoResult {
            Cancelled,
            Failed,
            Complete
        };
        //interstitial ads
        [HideInInspector]
        public IMMAd ZaprAd;
        [HideInInspector]
        public IMMAd UnityAd;
        [HideInInspector]
        public IMMAd FacebookAd;
        [HideInInspector]
        public IMMAd GoogleAd;
        [HideInInspector]
        public IMMAd VungleAd;
        [HideInInspector]
        public IMMAd PokktAd;

        public static AdManager Instance {
            get {
                return InitInstance();
            }
        }

        /// <summary>
        /// Unity runs Awake inside AddComponent for an active object, so the new component has
        /// already set instance and added the networks before this assignment, which stores the
        /// same reference again.
        /// </summary>
        public static AdManager InitInstance() {
            if(instance == null) {
                GameObject adManagerGameobject = new GameObject("MM_AdManager");
                instance = adManagerGameobject.AddComponent<AdManager>();
                DontDestroyOnLoad(adManagerGameobject);
            }
            return instance;
        }

        private void Awake() {
            if(instance == null) {
                instance = this;
                if(!MMBuildConfig.IsCyvilioBuild){
                    InitAds();
                }
                DontDestroyOnLoad(gameObject);
            } else {
                DestroyImmediate(gameObject);
            }
        }

        private void OnEnable() {
        }

        // Use this for initialization
        void Start() {

        }

        void OnDisable() {

        }

        /// <summary>
        /// All networks live on the AdManager's own GameObject and share its DontDestroyOnLoad
        /// lifetime; their own Start methods run after this Awake.
        /// </summary>
        private void InitAds() {
            ZaprAd = gameObject.AddComponent<ZaprAd>();
            UnityAd = gameObject.AddComponent<UnityAd>();
            FacebookAd = gameObject.AddComponent<FacebookAd>();
            GoogleAd = gameObject.AddComponent<GoogleAd>();
            VungleAd = gameObject.AddComponent<VungleAd>();
            PokktAd = gameObject.AddComponent<PokktAd>();
        }

        /// <summary>
        /// Loads the interstitial ad.
        /// </summary>
        public void LoadInterstitialAd() {
            // Only the four networks that GetRandomInterstialAd can pick are asked to load here;
            // UnityAd and VungleAd are used only for videos.
            if (MMBuildConfig.IsCyvilioBuild || PlayerPrefs.HasKey("RemoveAds"))
                return;

            GoogleAd.LoadInterstitialAd();
            FacebookAd.LoadInterstitialAd();
            PokktAd.LoadInterstitialAd();
            ZaprAd.LoadInterstitialAd();

            // Seeding the counter at 0 means the next ordinary ShowInterstitialAd call tries to
            // show an ad.
            if(!PlayerPrefs.HasKey("num")) {
                PlayerPrefs.SetInt("num", 0);
            }
        }

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        public void ShowInterstitialAd(System.Action<bool> callback, bool alwaysShow = false) {
            // The callback is invoked on every path without a null check, so callers must pass
            // one. These early exits return before the counter update below, so calls made offline
            // or with ads removed do not use up a turn.
            if (MMBuildConfig.IsCyvilioBuild || PlayerPrefs.HasKey("RemoveAds")) {
                callback(false);
                return;
            } else if(!InternetConnection.Check) {
                callback(false);
                return;
            } else if(PlayerPrefs.GetInt("num", 0) == 0 || alwaysShow) {
                if(!alwaysShow) {
                    PlayerPrefs.SetInt("num", 1);
                }
                IMMAd currentRandomAd = GetRandomInterstialAd();
                if(currentRandomAd != null) {
                    currentRandomAd.ShowInterstitialAd(callback);
                } else {
                    callback(false);
                }
            } else {
                callback(false);
            }
            // With alwaysShow false the counter moves through 0, 2, 3. A call at 0 tries an ad and
            // the counter goes to 1 and then 2. At 2 no ad is shown and it becomes 3. At 3 it
            // becomes 4 and wraps to 0. So the first of every three ordinary calls tries to show
            // an ad.
            if(!alwaysShow) {
                if(PlayerPrefs.GetInt("num", 0) != 0) {
                    PlayerPrefs.SetInt("num", PlayerPrefs.GetInt("num") + 1);
                    if(PlayerPrefs.GetInt("num") > 3) {
                        PlayerPrefs.SetInt("num", 0);
                    }
                } else {
                    PlayerPrefs.SetInt("num", 0);
                }
            }
        }

        /// <summary>
        /// Loads the video ads.
        /// </summary>
        public void LoadVideoAd() {
            // RemoveAds is not checked, so rewarded videos keep loading after ads are removed; a
            // network that already holds a ready video is not asked again.
            if(MMBuildConfig.IsCyvilioBuild)
                return;

            if(!GoogleAd.IsVideoReady) {
                GoogleAd.LoadVideoAd();
            }
            if(!UnityAd.IsVideoReady) {
                UnityAd.LoadVideoAd();
            }
            if(!VungleAd.IsVideoReady){
                VungleAd.LoadVideoAd();
            }
            if(!PokktAd.IsVideoReady) {
                PokktAd.LoadVideoAd();
            }
            if(!ZaprAd.IsVideoReady) {
                ZaprAd.LoadVideoAd();
            }
        }

        /// <summary>
        /// Show Video Ads.
        /// </summary>
        /// <param name="callback">Returns result status and number of coins to reward.</param>
        public void ShowVideoAd(System.Action<VideoResult, int> callback) {
            // Each early failure reports Failed with 0 coins at once; otherwise the chosen network
            // calls the callback itself.
            if(MMBuildConfig.IsCyvilioBuild){
                callback(VideoResult.Failed, 0);
            } else if(!InternetConnection.Check) {
                callback(VideoResult.Failed, 0);
            } else {
                IMMAd videoAd = GetVideoAd();
                if(videoAd != null) {
                    videoAd.ShowVideoAd(callback);
                } else {
                    callback(VideoResult.Failed, 0);
                }
            }
        }

        private int GetRandomInterstitial() {
            List<int> interstitialAd = new List<int>();

            if(FacebookAd.IsInterstitialReady) {
                interstitialAd.Add(0);
            }
            if(GoogleAd.IsInterstitialReady) {
                interstitialAd.Add(1);
            }
            if(PokktAd.IsInterstitialReady) {
                interstitialAd.Add(2);
            }
            if(ZaprAd.IsInterstitialReady) {
                interstitialAd.Add(3);
            }

            if(interstitialAd == null || interstitialAd.Count == 0)
                return -1;
            else
                return interstitialAd[UnityEngine.Random.Range(0, interstitialAd.Count)];
        }

        private int GetRandomRewardVideo() {
            List<int> rewardVideoAd = new List<int>();

            if(PokktAd.IsVideoReady) {
                rewardVideoAd.Add(4);
            }
            if(UnityAd.IsVideoReady) {
                rewardVideoAd.Add(1);
            }
            if(GoogleAd.IsVideoReady) {
                rewardVideoAd.Add(2);
            }
            if(VungleAd.IsVideoReady) {
                rewardVideoAd.Add(3);
            }
            if(ZaprAd.IsVideoReady) {
                rewardVideoAd.Add(0);
            }

            if(rewardVideoAd == null || rewardVideoAd.Count == 0)
                return -1;
            else
                return rewardVideoAd[UnityEngine.Random.Range(0, rewardVideoAd.Count)];
        }

        /// <summary>
        /// Picks uniformly among the ready networks, because Random.Range with int arguments
        /// excludes the upper bound. With Google and Zapr ready, each is returned half the time.
        /// Returns null when none is ready.
        /// </summary>
        private IMMAd GetRandomInterstialAd() {
            List<IMMAd> interstitialAd = new List<IMMAd>();

            if(FacebookAd.IsInterstitialReady) {
                interstitialAd.Add(FacebookAd);
            }
            if(GoogleAd.IsInterstitialReady) {
                interstitialAd.Add(GoogleAd);
            }
            if(PokktAd.IsInterstitialReady) {
                interstitialAd.Add(PokktAd);
            }
            if(ZaprAd.IsInterstitialReady) {
                interstitialAd.Add(ZaprAd);
            }

            if(interstitialAd == null || interstitialAd.Count == 0)
                return null;
            else
                return interstitialAd[UnityEngine.Random.Range(0, interstitialAd.Count)];
        }

        /// <summary>
        /// Checks Zapr, Unity, Google, Vungle, Pokkt in that order and returns the first ready one,
        /// so a network is used only while every network before it has no video.
        /// </summary>
        private IMMAd GetVideoAd() {
            if(ZaprAd.IsVideoReady) {
                return ZaprAd;
            }
            if(UnityAd.IsVideoReady) {
                return UnityAd;
            }
            if(GoogleAd.IsVideoReady) {
                return GoogleAd;
            }
            if(VungleAd.IsVideoReady) {
                return VungleAd;
            }
            if(PokktAd.IsVideoReady) {
                return PokktAd;
            }
            return null;
        }
        
        /// <summary>
        /// Checks if any video is ready to play
        /// </summary>
        public bool IsAnyVideoAdAvailable() {
            // Uses the same priority walk as ShowVideoAd, so true means that ShowVideoAd would
            // find a network now if its internet check also passes.
            if(GetVideoAd() == null)
                return false;
            else
                return true;
        }
    }
}
