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
			// Uses maximumDeltaTime, a constant, so spin per frame is fixed and varies with frame
			// rate.
			transform.Rotate (Vector3.up, wheelRotationSpeed * Time.maximumDeltaTime);
			yield return 0;
		}
	}

}
