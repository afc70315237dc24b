// Part of the stand-in for the Unity engine: UnityEngine.Social, the sign-in stand-in for Google Play
// games. Sign-in succeeds online and fails offline (RUNNER_INTERNET=none); a report made while signed in
// succeeds and is printed; one made before sign-in fails.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = Application.internetReachability != NetworkReachability.NotReachable;
				Debug.Log(authenticated ? "Social: signed in" : "Social: sign-in failed, no network connection");
				if (callback != null)
					callback(authenticated);
			}
		}

		static readonly LocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!SignedIn(callback))
				return;
			Debug.Log("Social: progress " + achievementID + " " + progress);
			if (callback != null)
				callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!SignedIn(callback))
				return;
			Debug.Log("Social: score " + score + " on " + board);
			if (callback != null)
				callback(true);
		}

		static bool SignedIn(Action<bool> callback)
		{
			if (user.authenticated)
				return true;
			Debug.Log("Social: not signed in, report refused");
			if (callback != null)
				callback(false);
			return false;
		}

		internal static void ResetStandIn()
		{
			user.authenticated = false;
		}
	}
}
