// Stand-in for the UI tween component TweenScale: while enabled it scales its object from `from`
// to `to` over `duration` seconds, then disables itself; ResetToBeginning rewinds it.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
	float factor;

	public void ResetToBeginning()
	{
		factor = 0f;
		transform.localScale = from;
	}

	void Update()
	{
		factor = duration > 0f ? System.Math.Min(1f, factor + Time.deltaTime / duration) : 1f;
		transform.localScale = from + (to - from) * factor;
		if (factor >= 1f) enabled = false;
	}
}
