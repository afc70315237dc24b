// Part of the stand-in for the Unity engine: a renderer keeps its material; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();

		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}
	}
}
