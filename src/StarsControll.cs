/*
 * Hides this object's Image and Animator on Awake, then turns both back on after delayTime
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StarsControll : MonoBehaviour {

	#region public variable

	public float delayTime;

	#endregion

	void Awake()
	{
		
		gameObject.GetComponent<Image>().enabled = false;
		gameObject.GetComponent<Animator>().enabled = false;
		StartCoroutine(ActivatThis());
	}
	

	IEnumerator ActivatThis()
	{
		// WaitForSeconds uses scaled time, so the wait lasts longer or shorter as Time.timeScale
		// changes.
		yield return new WaitForSeconds(delayTime);
		gameObject.GetComponent<Image>().enabled = true;
		GetComponent<Animator>().enabled = true;

	}
}
