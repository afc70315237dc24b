// Part of the stand-in for the Unity engine: a sprite asset (nothing is drawn).
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
