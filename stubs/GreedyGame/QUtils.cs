// Stand-in for the Q.Utils helpers shipped with the GreedyGame SDK: debug logging and putting a
// texture on an Image (nothing is drawn here, so the image keeps its sprite).
using UnityEngine;
using UnityEngine.UI;

namespace Q.Utils
{
	public static class QDebug
	{
		public static void Log(string message)
		{
			Debug.Log(message);
		}
	}

	public static class CommonUtils
	{
		public static void CreateImageSprite(Image image, Texture2D texture)
		{
		}
	}
}
