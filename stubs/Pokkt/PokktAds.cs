// Stand-in for the Pokkt SDK's Unity plugin: config, caching and showing rewarded and non-rewarded
// ads by screen name, and the gratified and closed events. A cache makes the screen's ad ready;
// showing it uses it up and, on the next frame, reports a rewarded ad gratified and then any ad
// closed, as the SDK reports after the ad has played. No network, no ad.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pokkt {
    public static class PokktAds {
        public static event Action<string> AdGratifiedEvent;
        public static event Action<string> AdClosedEvent;

        static readonly HashSet<string> cached = new HashSet<string>();

        public static void SetPokktConfig(string appId, string securityKey) {
        }

        public static void CacheRewarded(string screenName) {
            cached.Add(screenName);
        }

        public static void CacheNonRewarded(string screenName) {
            cached.Add(screenName);
        }

        public static bool IsAdCached(string screenName) {
            return cached.Contains(screenName);
        }

        public static void ShowRewarded(string screenName) {
            Show(screenName, true);
        }

        public static void ShowNonRewarded(string screenName) {
            Show(screenName, false);
        }

        static void Show(string screenName, bool rewarded) {
            if (!cached.Remove(screenName)) {
                return;
            }
            EngineHost.Post(() => {
                if (rewarded && AdGratifiedEvent != null) {
                    AdGratifiedEvent(screenName);
                }
                if (AdClosedEvent != null) {
                    AdClosedEvent(screenName);
                }
            });
        }
    }
}
