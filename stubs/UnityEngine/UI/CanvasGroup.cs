// Part of the stand-in for the Unity engine: a canvas group keeps its alpha.
namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}
}
