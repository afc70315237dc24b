// Stand-in for the Flurry analytics plug-in (KHD.FlurryAnalytics, KHD.FlurryAnalyticsHelper):
// no service; each logged event is printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace KHD
{
	public class FlurryAnalytics
	{
		static FlurryAnalytics instance;

		public static FlurryAnalytics Instance
		{
			get
			{
				if (instance == null) instance = new FlurryAnalytics();
				return instance;
			}
		}

		/// <summary>
		/// Ignored in this stub; the real plug-in passes the version on to Flurry.
		/// </summary>
		public void SetAppVersion(string version) { }

		public void LogEvent(string eventName)
		{
			Debug.Log("Flurry event: " + eventName);
		}

		public void LogEventWithParameters(string eventName, Dictionary<string, string> parameters)
		{
			Debug.Log("Flurry event: " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
		}
	}

	public class FlurryAnalyticsHelper : MonoBehaviour
	{
	}
}
