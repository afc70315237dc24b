// Part of the stand-in for the Unity engine: a UI text keeps what it shows.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
	}
}
