// Part of the stand-in for the Unity engine: an RGBA colour with byte components.
namespace UnityEngine
{
	public struct Color32
	{
	}
}
