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
        VungleCallbacks.Post(() => {
            if (onAdFinishedEvent != null) {
                onAdFinishedEvent(placementId, new AdFinishedEventArgs { IsCompletedView = true });
            }
        });
    }
}

/// <summary>The plugin's reports arrive on the main thread a frame later.</summary>
internal class VungleCallbacks : MonoBehaviour {
    static VungleCallbacks instance;
    readonly List<Action> pending = new List<Action>();

    internal static void Post(Action report) {
        if (instance == null) {
            GameObject go = new GameObject("VungleCallbacks");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<VungleCallbacks>();
        }
        instance.pending.Add(report);
    }

    void Update() {
        Action[] reports = pending.ToArray();
        pending.Clear();
        foreach (Action report in reports) {
            report();
        }
    }
}
