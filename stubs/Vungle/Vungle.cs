// Stand-in for the Vungle SDK's Unity plugin: init, loadAd, isAdvertAvailable, playAd and the
// onAdFinishedEvent. A load makes the placement available; playing it uses it up and reports a
// completed view on the next frame, as the SDK reports after the ad has played. No network, no ad.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs : EventArgs {
    public bool IsCompletedView { get; set; }
}

public class Vungle {
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;

    static readonly HashSet<string> loaded = new HashSet<string>();

    public static void init(string appId) {
    }

    public static void loadAd(string placementId) {
        loaded.Add(placementId);
    }

    public static bool isAdvertAvailable(string placementId) {
        return loaded.Contains(placementId);
    }

    public static void playAd(string placementId) {
        if (!loaded.Remove(placementId)) {
            return;
        }
        EngineHost.Post(() => {
            if (onAdFinishedEvent != null) {
                onAdFinishedEvent(placementId, new AdFinishedEventArgs { IsCompletedView = true });
            }
        });
    }
}

