using UnityEngine;
using System.Collections;

public class ShieldParticleEffectRotate : MonoBehaviour 
{
	public int wheelRotationSpeed = 1;
	
	void OnEnable()
	{
		StartCoroutine (UpdateRayCast ());
	}

    IEnumerator UpdateRayCast()
	{
		while (true) {
			// Scaled by the frame time, so the spin is wheelRotationSpeed degrees a second.
			transform.Rotate (Vector3.up, wheelRotationSpeed * Time.deltaTime);
			yield return 0;
		}
	}

}
