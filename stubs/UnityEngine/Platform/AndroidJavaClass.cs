// Part of the stand-in for the Unity engine: the Android bridge (a Java class). This is the device:
// calls do nothing and return defaults.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
