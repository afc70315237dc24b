// Part of the stand-in for the Unity engine: a 2D texture; there is no screen to read, so its
// PNG encoding is empty.
namespace UnityEngine
{
	public enum TextureFormat { RGB24 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

		internal Texture2D() { }

		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		public byte[] EncodeToPNG() { return new byte[0]; }
	}
}
