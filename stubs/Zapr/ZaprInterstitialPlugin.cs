// Stand-in for the Zapr SDK's Java class com.redbricklane.zapr.unity.banner.ZaprInterstitialPlugin,
// reached through the Android bridge (AndroidJavaObject): no ad network. A load answers on the next
// frame by message to the game object it names, as the SDK does: loaded when online, failed
// offline. Showing a loaded ad uses it up and reports it shown, then closed, on the next frame.
using System.Linq;
using UnityEngine;

namespace Zapr
{
	class ZaprInterstitialPlugin
	{
		string gameObjectName;
		bool loaded;

		public void loadInterstitialAd(object activity, string adUnitId, string gameObjectName)
		{
			this.gameObjectName = gameObjectName;
			bool online = Application.internetReachability != NetworkReachability.NotReachable;
			EngineHost.Post(() =>
			{
				loaded = online;
				Send(online ? "onZaprInterstitialAdLoaded" : "onZaprFailedToLoadInterstitialAd", online ? adUnitId : "No network");
			});
		}

		public void showInterstitialAd()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("Zapr: interstitial shown");
			EngineHost.Post(() =>
			{
				Send("onZaprInterstitialAdShown", "");
				Send("onZaprInterstitialAdClosed", "");
			});
		}

		void Send(string methodName, string message)
		{
			GameObject target = EngineHost.AllObjects().FirstOrDefault(o => o.name == gameObjectName && o.activeInHierarchy);
			if (target != null) target.SendMessage(methodName, message);
		}
	}
}
