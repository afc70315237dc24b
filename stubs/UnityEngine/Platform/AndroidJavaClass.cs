// Part of the stand-in for the Unity engine: the Android bridge (a Java class, for its static
// members). This is the device: see AndroidJavaObject.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
