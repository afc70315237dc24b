// Part of the stand-in for the Unity engine: the raycaster of a canvas (only enabled is kept).
namespace UnityEngine.UI
{
	public class GraphicRaycaster : MonoBehaviour
	{
	}
}
