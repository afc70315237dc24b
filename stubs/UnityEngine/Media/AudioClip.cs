// Part of the stand-in for the Unity engine: an audio clip asset (no samples).
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
