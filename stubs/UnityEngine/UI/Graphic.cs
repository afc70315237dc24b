// Part of the stand-in for the Unity engine: the base of UI graphics, keeping their colour; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}
}
