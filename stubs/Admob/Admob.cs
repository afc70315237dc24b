// Stand-in for the AdMob plug-in (admob.Admob): no ad network, no banner. A load makes an ad ready
// and reports "onAdLoaded" on the next frame (offline, an interstitial load reports
// "onAdFailedToLoad" instead); showing a ready ad uses it up and reports, on the
// next frame, it opened and closed, a rewarded video rewarded first, as the SDK reports later.
using UnityEngine;

namespace admob
{
	public delegate void AdmobEventHandler(string eventName, string msg);

	public class Admob
	{
		static Admob instance;
		bool interstitialReady, videoReady;

		public event AdmobEventHandler bannerEventHandler { add { } remove { } }
		public event AdmobEventHandler interstitialEventHandler;
		public event AdmobEventHandler rewardedVideoEventHandler;

		internal static void ResetStandIn() { instance = null; }

		public static Admob Instance()
		{
			if (instance == null) instance = new Admob();
			return instance;
		}

		public void setTesting(bool testing) { }

		public void initAdmob(string bannerId, string interstitialId) { }

		public bool isInterstitialReady() { return interstitialReady; }

		public bool isRewardedVideoReady() { return videoReady; }

		public void loadInterstitial()
		{
			bool online = Application.internetReachability != NetworkReachability.NotReachable;
			EngineHost.Post(() =>
			{
				interstitialReady = online;
				Raise(interstitialEventHandler, online ? "onAdLoaded" : "onAdFailedToLoad");
			});
		}

		public void showInterstitial()
		{
			if (!interstitialReady) return;
			interstitialReady = false;
			Debug.Log("Admob: interstitial shown");
			EngineHost.Post(() =>
			{
				Raise(interstitialEventHandler, "onAdOpened");
				Raise(interstitialEventHandler, "onAdClosed");
			});
		}

		public void loadRewardedVideo(string adUnitId)
		{
			EngineHost.Post(() =>
			{
				videoReady = true;
				Raise(rewardedVideoEventHandler, "onAdLoaded");
			});
		}

		public void showRewardedVideo()
		{
			if (!videoReady) return;
			videoReady = false;
			Debug.Log("Admob: rewarded video shown");
			EngineHost.Post(() =>
			{
				Raise(rewardedVideoEventHandler, "onAdOpened");
				Raise(rewardedVideoEventHandler, "onRewardedVideoStarted");
				Raise(rewardedVideoEventHandler, "onRewarded");
				Raise(rewardedVideoEventHandler, "onAdClosed");
			});
		}

		static void Raise(AdmobEventHandler handler, string eventName)
		{
			if (handler != null) handler(eventName, string.Empty);
		}
	}
}
