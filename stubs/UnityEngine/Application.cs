// Part of the stand-in for the Unity engine: Application and Screen; the browser and the network are the host's.
namespace UnityEngine
{
	public static class Application
	{
		internal static NetworkReachability reachability = Reachability();

		internal static NetworkReachability Reachability()
		{
			switch (System.Environment.GetEnvironmentVariable("RUNNER_INTERNET"))
			{
				case "none": return NetworkReachability.NotReachable;
				case "carrier": return NetworkReachability.ReachableViaCarrierDataNetwork;
				default: return NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		/// <summary>
		/// Fixed in this stub; Unity gives the version set in the player settings, and the device's
		/// own language below.
		/// </summary>
		public static string version { get { return "1.0"; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return reachability; } }
		public static string loadedLevelName { get { return SceneManagement.SceneManager.activeName; } }

		public static void OpenURL(string url) { System.Console.WriteLine("OpenURL " + url); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage { English }

	public static class Screen
	{
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}
}
