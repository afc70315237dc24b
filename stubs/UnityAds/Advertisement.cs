// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): Initialize, IsReady and Show with a
// result callback. Once initialized every placement is ready; a show reports Finished on the next
// frame, as the SDK reports after the ad has played. No network, no ad.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {
    public enum ShowResult {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode) {
            isInitialized = true;
        }

        public static bool IsReady(string placementId) {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions options) {
            ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
            if (options != null && options.resultCallback != null) {
                Action<ShowResult> callback = options.resultCallback;
                EngineHost.Post(() => callback(result));
            }
        }
    }
}
