using UnityEngine;

public class PowerUpRotate : MonoBehaviour 
{
	void OnEnable()
	{
		// Rotates 180° about local z back and forth endlessly; re-enabling adds no second tween, as
		// iTween drops one identical to a tween the object still holds.
		iTween.RotateBy (gameObject, iTween.Hash ("z", 180.0f, "looptype", "pingPong", "speed", 20.0f, "islocal", true));
	}
}
