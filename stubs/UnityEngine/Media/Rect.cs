// Part of the stand-in for the Unity engine: a rectangle by position and size.
namespace UnityEngine
{
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}
}
