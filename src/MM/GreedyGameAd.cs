/*
 * Starts the GreedyGame agent from Awake and exposes its state through statics. Awake stores the
 * component as the static instance, keeps it across scenes and passes a GreedyAgentListener to the
 * agent's init. The listener's callbacks write that state back: availability goes into a static
 * flag and load progress into the instance's field. The instance field is assigned before init
 * runs. The static methods pass float unit requests straight to the agent.
 */
using UnityEngine;
using GreedyGame.Runtime;
using UnityEngine.UI;

namespace MM {
    public class GreedyGameAd : MonoBehaviour {
        private static bool isGreedyReady = false;
        private static GreedyGameAd instance;
        private GlobalConfig mGlobalConfig;
        private float progress;

        public static bool IsGreedyGameReady { get { return isGreedyReady; } }
        public float GreedyProgress { get { return progress; } }
        public static GreedyGameAd Instance {
            get {
                return instance;
            }
        }

        void Awake() {
            instance = this;
            DontDestroyOnLoad(gameObject);
            InitAd();
        }

        // Use this for initialization
        void Start() {

        }

        void InitAd() {
            GreedyGameAgent.Instance.init(new GreedyAgentListener());
        }

        //Sample method to initiate float Ad for f_id
        public static void showFloat(string f_id) {
            GreedyGameAgent.Instance.fetchFloatUnit(f_id);
        }

        //Sample method to remove float unit.
        public static void removeFloatAd(string FloatUnit) {
            GreedyGameAgent.Instance.removeFloatUnit(FloatUnit);
        }

        //To remove all float units
        public static void removeAllFloatAds() {
            GreedyGameAgent.Instance.removeAllFloatUnits();
        }


        public class GreedyAgentListener : IAgentListener {
            public void onAvailable() {
                GreedyGameAd.isGreedyReady = true;
            }

            public void onUnavailable() {
                GreedyGameAd.isGreedyReady = false;
            }

            public void onFound() {
                Debug.Log("Greedy Agent OnFound");
            }

            /// <summary>
            /// The int progress is stored as a float. IsGreedyGameReady stays false until
            /// onAvailable is called.
            /// </summary>
            public void onProgress(int progress) {
                GreedyGameAd.instance.progress = progress;
            }

            public void onError(string message) {
            }
        }
    }
}
