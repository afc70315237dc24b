/*
 * Wraps a Java interstitial ad plugin through Unity's Android bridge: Awake fetches the current
 * Unity activity and creates the plugin object. The setters only store options in fields, and
 * loadInterstitialAd pushes them to the plugin just before requesting an ad, so options must be
 * set before loading to take effect. The load also passes this GameObject's name, and the private
 * one-string methods forward ad events to the interstitial listener or the ad status listener when
 * one is set.
 */
using System;
using UnityEngine;
public class ZaprInterstitialAdPlugin : MonoBehaviour {
private AndroidJavaObject activityContext = null;
private AndroidJavaObject zaprInterstitialPlugin = null;
private bool isTestMode = false;
private IZaprInterstitialAdListener listener;
private IZaprAdStatusListener mAdStatusListener;
private GameObject gameObj;
private String gameObjName;
private String customAdServerUrl;
/// <summary>
/// Sent on every load, even if never changed.
/// </summary>
private String backgroundColor = "#DD000000";
/// <summary>
/// -1 marks the age as unset.
/// </summary>
private int userAge = -1;
private String userGender;
private bool permissionRequestEnabled = false;
void Awake(){
	AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
	jc.Dispose();
	// Created in Awake, so calls on this component before Awake would reach a null plugin.
	zaprInterstitialPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.banner.ZaprInterstitialPlugin");
}
public void loadInterstitialAd(String adUnitId, IZaprInterstitialAdListener interstitialListener){
this.listener = interstitialListener;
// With a null unit id the listener is still stored, but nothing is sent to the plugin and no error
// is reported.
if(adUnitId != null)
	{
	String gameObjectName = this.gameObject.name;
	// Test mode and permission requests are sent only when true.
	if (isTestMode == true)
	{
		zaprInterstitialPlugin.Call("setTestModeEnabled", isTestMode);
	}
	if (customAdServerUrl != null)
	{
		zaprInterstitialPlugin.Call("setAdServerUrl", customAdServerUrl);
	}
	if (permissionRequestEnabled == true)
	{
		zaprInterstitialPlugin.Call("setPermissionRequestEnabled", permissionRequestEnabled);
	}
	// Sent when either part is set; with only a gender the age goes across as -1.
	if (userAge > 0 || userGender != null)
	{
		zaprInterstitialPlugin.Call("setUserInfo", userAge, userGender);
	}
	zaprInterstitialPlugin.Call("setBackgroundColor", backgroundColor);
	zaprInterstitialPlugin.Call("loadInterstitialAd", activityContext, adUnitId, gameObjectName);
	}
	else{  
	}
}
public void setAdStatusListener(IZaprAdStatusListener adStatusListener){
	this.mAdStatusListener = adStatusListener;

}

public void showInterstitialAd(){
	zaprInterstitialPlugin.Call("showInterstitialAd");
}

public void destroy(){
		if (zaprInterstitialPlugin != null)
		{
			zaprInterstitialPlugin.Call("destroyInterstitialAd");
		}
}

public void setLogLevel(String logLevel){
	if (logLevel != null)
	{
		logLevel = logLevel.ToLower();
		// Matching is case-insensitive, so "DEBUG" is passed on as "debug"; any other level is
		// dropped silently.
		if (logLevel.Equals("verbose") || logLevel.Equals("debug") || logLevel.Equals("info") || logLevel.Equals("warn") || logLevel.Equals("error") || logLevel.Equals("none"))
	{
			zaprInterstitialPlugin.Call("setLogLevel", logLevel);
		}
	}
}

public void setTestModeEnabled(bool enableTestMode){
	this.isTestMode = enableTestMode;
}

public void setAdServerUrl(String adServerUrl){
	this.customAdServerUrl = adServerUrl;
}

public void setInterstitialAdBackgroundColor(String colorString){
	this.backgroundColor = colorString;
}

public void enableRuntimePermissionRequest(bool enable){
	this.permissionRequestEnabled = enable;
}

public void setUserInfo(int age, String gender) {
	// Only ages 1 to 119 are accepted; an out-of-range age or a null gender keeps the earlier
	// value.
	if (age > 0 && age < 120)
	{
		this.userAge = age;
	}
	if (gender != null)
	{
		this.userGender = gender;
	}
}


private void onZaprInterstitialAdLoaded(String message){
		if (listener != null)
		{
			listener.onInterstitialAdReady();
		}
}
private void onZaprInterstitialAdShown(String message){
		if (listener != null)
		{
			listener.onInterstitialAdShown();
		}
}
private void onZaprInterstitialAdClicked(String message){
		if (listener != null)
		{
			listener.onInterstitialAdClicked();
		}
}
private void onZaprInterstitialAdClosed(String message){
	if (listener != null)
	{
		listener.onInterstitialAdClosed();
	}
}
/// <summary>
/// The plugin's message is passed on as the error text.
/// </summary>
private void onZaprFailedToLoadInterstitialAd(String message){
	if (listener != null)
	{
		listener.onInterstitialAdError(message);
	}
}

private void onZaprAdAlreadyLoaded(String adUnitId){
	if (mAdStatusListener != null)
	{
		mAdStatusListener.onAdAlreadyLoaded(adUnitId);
	}
}
private void onZaprAdRequestBlocked(String response){
	if (mAdStatusListener != null)
	{
		// Expects "code|text", so "3|limit" becomes onAdRequestBlocked(3, "limit"); a non-numeric
		// code makes Int32.Parse throw, and a missing separator makes the index fail.
		String[] messageArray = response.Split('|');
		mAdStatusListener.onAdRequestBlocked(Int32.Parse(messageArray[0]), messageArray[1]);
	}
}
}
