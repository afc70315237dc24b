// Part of the stand-in for the Unity engine: the global listener volume and pause; no sound output.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
