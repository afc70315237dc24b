// Stand-in for the Facebook SDK (Facebook.Unity.FB): no network. Init, login and share succeed at
// once through their callbacks; login state is kept until LogOut. Each call is printed.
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
		public string Error { get { return null; } }
		public bool Cancelled { get { return false; } }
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
			IsLoggedIn = true;
			Debug.Log("Facebook: logged in");
			if (callback != null) callback(new Result());
		}

		public static void LogOut()
		{
			IsLoggedIn = false;
			Debug.Log("Facebook: logged out");
		}

		public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			Debug.Log("Facebook: shared " + contentURL + " " + contentTitle);
			if (callback != null) callback(new Result());
		}
	}
}
