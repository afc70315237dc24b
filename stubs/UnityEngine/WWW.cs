// Part of the stand-in for the Unity engine: WWW, answered from RUNNER_INTERNET on the next frame;
// nothing is sent over the network.
namespace UnityEngine
{
	public class WWW : System.IDisposable
	{
		readonly int frame;
		readonly bool reachable;

		public WWW(string url)
		{
			frame = EngineHost.frameCount;
			reachable = Application.internetReachability != NetworkReachability.NotReachable;
		}

		public bool isDone { get { return EngineHost.frameCount > frame; } }
		public string error { get { return !isDone || reachable ? null : "no internet"; } }

		public void Dispose() { }

		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public class WWWForm
	{
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { }
	}
}
