// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV4): no service; the session start
// and each logged event are printed.
using UnityEngine;

public class GoogleAnalyticsV4
{
	static GoogleAnalyticsV4 instance;

	public static GoogleAnalyticsV4 getInstance()
	{
		if (instance == null) instance = new GoogleAnalyticsV4();
		return instance;
	}

	public void StartSession()
	{
		Debug.Log("Google Analytics: session started");
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("Google Analytics event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
