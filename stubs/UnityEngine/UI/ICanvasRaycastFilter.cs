// Part of the stand-in for the Unity engine: a filter a UI element may give to clicks on it.
namespace UnityEngine
{
	public interface ICanvasRaycastFilter
	{
	}
}
