// Stand-in for the UI tween component TweenScale: nothing is animated, so rewinding does nothing.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
	public void ResetToBeginning() { }
}
