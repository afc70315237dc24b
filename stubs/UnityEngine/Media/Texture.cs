// Part of the stand-in for the Unity engine: a texture asset (no pixels are drawn).
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
