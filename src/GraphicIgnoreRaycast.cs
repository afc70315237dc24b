/*
 * Makes this UI graphic ignore raycasts, so clicks pass to whatever lies beneath.
 */
using UnityEngine;

public class GraphicIgnoreRaycast : MonoBehaviour,ICanvasRaycastFilter {

	#region ICanvasRaycastFilter implementation

	public bool IsRaycastLocationValid (Vector2 screenPoint, Camera eventCamera)
	{
		return false;
	}

	#endregion

}
