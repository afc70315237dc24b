using UnityEngine;

public class PowerUpRotate : MonoBehaviour 
{
	void OnEnable()
	{
		// Rotates 180° about local z back and forth endlessly; re-enabling adds another tween.
		iTween.RotateBy (gameObject, iTween.Hash ("z", 180.0f, "looptype", "pingPong", "speed", 20.0f, "islocal", true));
	}
}
