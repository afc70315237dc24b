// Part of the stand-in for the Unity engine: the legacy Animation; nothing is animated.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public bool Play(string animation)
		{
			return true;
		}
	}
}
