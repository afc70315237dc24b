// Stand-in for the Audience Network SDK's InterstitialAd: no ad network. LoadAd makes the ad ready
// and reports InterstitialAdDidLoad on the next frame; Show uses a ready ad up and reports the
// impression (InterstitialAdWillLogImpression) on the next frame, as the SDK reports later.
using UnityEngine;

namespace AudienceNetwork
{
	public delegate void FBInterstitialAdBridgeCallback();
	public delegate void FBInterstitialAdBridgeErrorCallback(string error);

	public class InterstitialAd
	{
		readonly string placementId;
		bool loaded;

		public FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
		public FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;
		public FBInterstitialAdBridgeCallback InterstitialAdWillLogImpression;
		public FBInterstitialAdBridgeCallback InterstitialAdDidClick;

		public InterstitialAd(string placementId)
		{
			this.placementId = placementId;
		}

		public void Register(GameObject gameObject) { }

		public void LoadAd()
		{
			EngineHost.Post(() =>
			{
				loaded = true;
				if (InterstitialAdDidLoad != null) InterstitialAdDidLoad();
			});
		}

		public bool Show()
		{
			if (!loaded) return false;
			loaded = false;
			Debug.Log("AudienceNetwork: interstitial shown (" + placementId + ")");
			EngineHost.Post(() =>
			{
				if (InterstitialAdWillLogImpression != null) InterstitialAdWillLogImpression();
			});
			return true;
		}

		public void Dispose()
		{
			loaded = false;
		}
	}
}
