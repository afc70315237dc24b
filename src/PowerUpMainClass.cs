/*
 * Deactivates its GameObject 200 seconds after each enable. It does so earlier once a 10-unit ray
 * from rayPoint, limited to layerMask, hits an object named MoveCar. Stopping the named Disable
 * coroutine before starting it keeps a single timer running.
 */
using UnityEngine;
using System;
using System.Collections;

public class PowerUpMainClass : MonoBehaviour 
{
	public Transform rayPoint;
	public LayerMask layerMask;

	void OnEnable()
	{
		StopCoroutine ("Disable");
		StartCoroutine ("Disable");
	}


	void OnDisable()
	{
		StopCoroutine ("Disable");
	}
	void LateUpdate()
	{
		RaycastHit hit;
		if(rayPoint && Physics.Raycast(rayPoint.position,rayPoint.forward,out hit,10f,layerMask))
		{
			Debug.DrawRay(transform.position,rayPoint.forward,Color.green);
			
			if(hit.transform.name.Equals("MoveCar"))
			{
				
				StopCoroutine("Disable");
				gameObject.SetActive(false);
			}
		}
	}

	IEnumerator Disable()
	{
		yield return new WaitForSeconds (200f);
		gameObject.SetActive (false);
	}
}
