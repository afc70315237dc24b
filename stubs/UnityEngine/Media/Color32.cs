// Part of the stand-in for the Unity engine: an RGBA colour with byte components.
namespace UnityEngine
{
	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}
}
