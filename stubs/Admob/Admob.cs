// Stand-in for the AdMob plug-in (admob.Admob): no ad network. Loading makes an ad ready and
// reports "onAdLoaded"; showing reports it opened and closed, a rewarded video rewarded first.
using UnityEngine;

namespace admob
{
	public delegate void AdmobEventHandler(string eventName, string msg);

	public class Admob
	{
		static Admob instance;
		bool interstitialReady, videoReady;

		public event AdmobEventHandler bannerEventHandler;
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
			interstitialReady = true;
			Raise(interstitialEventHandler, "onAdLoaded");
		}

		public void showInterstitial()
		{
			if (!interstitialReady) return;
			interstitialReady = false;
			Debug.Log("Admob: interstitial shown");
			Raise(interstitialEventHandler, "onAdOpened");
			Raise(interstitialEventHandler, "onAdClosed");
		}

		public void loadRewardedVideo(string adUnitId)
		{
			videoReady = true;
			Raise(rewardedVideoEventHandler, "onAdLoaded");
		}

		public void showRewardedVideo()
		{
			if (!videoReady) return;
			videoReady = false;
			Debug.Log("Admob: rewarded video shown");
			Raise(rewardedVideoEventHandler, "onAdOpened");
			Raise(rewardedVideoEventHandler, "onRewardedVideoStarted");
			Raise(rewardedVideoEventHandler, "onRewarded");
			Raise(rewardedVideoEventHandler, "onAdClosed");
		}

		static void Raise(AdmobEventHandler handler, string eventName)
		{
			if (handler != null) handler(eventName, string.Empty);
		}
	}
}
