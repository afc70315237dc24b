// Part of the stand-in for the Unity engine: UnityEngine.Social, the sign-in stand-in for Google Play
// games. Sign-in succeeds; a report made while signed in succeeds, is printed and is kept; one made
// before sign-in fails.
using System;
using System.Collections.Generic;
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
				authenticated = true;
				Debug.Log("Social: signed in");
				if (callback != null)
					callback(true);
			}
		}

		static readonly LocalUser user = new LocalUser();

		// What was reported, for the host: the last progress per achievement id, the last score per board.
		public static readonly Dictionary<string, double> reportedProgress = new Dictionary<string, double>();
		public static readonly Dictionary<string, long> reportedScores = new Dictionary<string, long>();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!SignedIn(callback))
				return;
			reportedProgress[achievementID] = progress;
			Debug.Log("Social: progress " + achievementID + " " + progress);
			if (callback != null)
				callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!SignedIn(callback))
				return;
			reportedScores[board] = score;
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
			reportedProgress.Clear();
			reportedScores.Clear();
		}
	}
}
