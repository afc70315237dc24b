// Part of the stand-in for the Unity engine: a material keeps its shader and main texture.
namespace UnityEngine
{
	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
	}
}
