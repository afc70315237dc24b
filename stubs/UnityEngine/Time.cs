// Part of the stand-in for the Unity engine: Time on a simulated clock (one frame = 1/30 s of real time).
namespace UnityEngine
{
	public static class Time
	{
		internal static float scale = 1f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}
	}
}
