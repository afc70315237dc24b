// Part of the stand-in for the Unity engine: the Java classes of the Android device that the game
// reaches through AndroidJavaObject: the current activity, its package manager, Uri and Intent. An
// app is installed when the setting RUNNER_INSTALLED_APPS (its URL schemes, comma-separated, such
// as "erosnow://") names the scheme of the intent's address; none is when it is unset.
using System;

namespace UnityEngine.AndroidDevice
{
	class UnityPlayer
	{
		public static readonly Activity currentActivity = new Activity();
	}

	class Activity
	{
		public PackageManager getPackageManager() { return new PackageManager(); }
	}

	class Uri
	{
		public string scheme;

		public static Uri parse(string text) { return new Uri { scheme = text.Split(':')[0] }; }
	}

	class Intent
	{
		public readonly Uri data;

		public Intent(string action, Uri data) { this.data = data; }
	}

	class ResolveInfo
	{
	}

	class PackageManager
	{
		public ResolveInfo resolveActivity(Intent intent, int flags)
		{
			string[] installed = (Environment.GetEnvironmentVariable("RUNNER_INSTALLED_APPS") ?? "").Split(',');
			return Array.Exists(installed, app => app.Trim().Split(':')[0] == intent.data.scheme) ? new ResolveInfo() : null;
		}
	}
}
