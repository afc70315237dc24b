// Stand-in for the Facebook SDK (Facebook.Unity.FB): no network. Init succeeds; login and share
// succeed at once through their callbacks when online and fail with an error offline; login state
// is kept until LogOut. Each call is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IShareResult : IResult { }

	class Result : ILoginResult, IShareResult
	{
		public string Error { get; private set; }
		public bool Cancelled { get { return false; } }

		// Success when online; offline, the network error the SDK reports.
		public static Result Now()
		{
			bool online = Application.internetReachability != NetworkReachability.NotReachable;
			return new Result { Error = online ? null : "No network connection" };
		}
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }

		internal static void ResetStandIn() { IsInitialized = IsLoggedIn = false; }

		public static void Init(InitDelegate onInitComplete = null)
		{
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			Result result = Result.Now();
			IsLoggedIn = result.Error == null;
			Debug.Log(IsLoggedIn ? "Facebook: logged in" : "Facebook: login failed, " + result.Error);
			if (callback != null) callback(result);
		}

		public static void LogOut()
		{
			IsLoggedIn = false;
			Debug.Log("Facebook: logged out");
		}

		public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			Result result = Result.Now();
			Debug.Log(result.Error == null ? "Facebook: shared " + contentURL + " " + contentTitle : "Facebook: share failed, " + result.Error);
			if (callback != null) callback(result);
		}
	}
}
