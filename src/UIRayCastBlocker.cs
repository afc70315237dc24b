/*
 * While this object is enabled, the GraphicRaycaster on each listed canvas is switched off so that
 * canvas ignores pointer input; disabling this object switches them all back on.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIRayCastBlocker : MonoBehaviour {

	#region public variable

	public List<Canvas> blockCanvases;

	#endregion

	void OnEnable()
	{
		for(int i = 0; i < blockCanvases.Count; i++)
		{
			blockCanvases[i].GetComponent<GraphicRaycaster>().enabled = false;
		}
	}

	void OnDisable()
	{
		for(int i = 0; i < blockCanvases.Count; i++)
		{
			blockCanvases[i].GetComponent<GraphicRaycaster>().enabled = true;
		}
	}
}
