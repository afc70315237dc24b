/*
 * Keeps BGCanvas active exactly while this component is enabled.
 */
using UnityEngine;

public class BGEnableDisabler : MonoBehaviour {

	public GameObject BGCanvas;

	void OnEnable()
	{
		BGCanvas.SetActive(true);
	}


	void OnDisable()
	{
		BGCanvas.SetActive(false);
	}
}
