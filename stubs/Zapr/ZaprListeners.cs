// Stand-in for the Zapr ad SDK's listener interfaces, implemented by the game's Zapr ad wrapper.
public interface IZaprInterstitialAdListener
{
	void onInterstitialAdReady();
	void onInterstitialAdShown();
	void onInterstitialAdClicked();
	void onInterstitialAdClosed();
	void onInterstitialAdError(string message);
}

public interface IZaprAdStatusListener
{
	void onAdAlreadyLoaded(string adUnitId);
	void onAdRequestBlocked(int code, string message);
}
