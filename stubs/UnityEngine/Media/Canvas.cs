// Part of the stand-in for the Unity engine: a UI canvas (nothing is drawn).
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
	}
}
