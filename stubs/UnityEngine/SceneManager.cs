// Part of the stand-in for the Unity engine: UnityEngine.SceneManagement; a scene is whatever the host
// registered under its name, built at the end of the frame in which it is loaded.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		internal static string activeName = "";

		public static Scene GetActiveScene() { return new Scene { name = activeName }; }

		public static void LoadScene(string sceneName) { EngineHost.RequestLoad(sceneName, null); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation();
			EngineHost.RequestLoad(sceneName, op);
			return op;
		}
	}
}
