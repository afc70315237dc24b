// Part of the stand-in for the Unity engine: a camera (nothing is drawn).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
	}
}
