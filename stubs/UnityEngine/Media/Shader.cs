// Part of the stand-in for the Unity engine: a shader asset (nothing is drawn).
namespace UnityEngine
{
	public class Shader : Object
	{
	}
}
