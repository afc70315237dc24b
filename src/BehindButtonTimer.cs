/*
 * Drains a power-up timer image. Each enable refills it and starts a coroutine that lowers
 * fillAmount every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BehindButtonTimer : MonoBehaviour {

	public Image powerUpTimer;

	public float currentDuration;

	public float decreaseFillamount;

	void OnEnable () 
	{
		powerUpTimer.fillAmount = 1;
		StartCoroutine(ReducePowerUpTimer());
	}
	
	IEnumerator ReducePowerUpTimer()
	{
		while(true)
		{
			// The step is per frame, not per second: with 0.01 and 5 it drops 0.002 a frame and
			// empties after 500 frames.
			powerUpTimer.fillAmount -= decreaseFillamount / currentDuration;
			yield return 0;
		}
	}
}
