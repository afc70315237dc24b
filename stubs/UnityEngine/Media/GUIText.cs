// Part of the stand-in for the Unity engine: the legacy GUIText keeps its text.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
