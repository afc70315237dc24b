using System;

namespace MM {
    /// <summary>
    /// One ad network as AdManager sees it. A network without interstitials or without videos
    /// answers false to that IsReady, so AdManager never picks it for that kind.
    /// </summary>
    public interface IMMAd {
        bool IsInterstitialReady { get; }
        bool IsVideoReady { get; }

        void LoadInterstitialAd();

        /// <param name="callback">Callback : <code>callback(bool status)</code></param>
        void ShowInterstitialAd(Action<bool> callback);

        void LoadVideoAd();

        /// <param name="callback">Returns result status and number of coins to reward.</param>
        void ShowVideoAd(Action<AdManager.VideoResult, int> callback);
    }
}
