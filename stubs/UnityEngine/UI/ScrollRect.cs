// Part of the stand-in for the Unity engine: a UI scroll view keeps its vertical position.
namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		public float verticalNormalizedPosition;
	}
}
