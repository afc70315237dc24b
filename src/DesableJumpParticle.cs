/*
 * Hides its GameObject waitTime seconds after each time it is enabled.
 */
using UnityEngine;
using System.Collections;

public class DesableJumpParticle : MonoBehaviour 
{
	public float waitTime;

	void OnEnable()
	{
		StartCoroutine (Desable ());
	}

	IEnumerator Desable()
	{
		yield return new WaitForSeconds (waitTime);
		gameObject.SetActive (false);
	}
}
