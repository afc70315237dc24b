// Part of the stand-in for the Unity engine: a UI raw image (its colour is kept by Graphic).
namespace UnityEngine.UI
{
	public class RawImage : Graphic
	{
	}
}
