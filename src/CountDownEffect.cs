/*
 * Animates one countdown digit. On enable it scales the object up fourfold over 0.6 seconds, with
 * the tween ignoring timescale. DisableObj then either shows the next digit or, after the last
 * one, restores time and re-enables pause and touch input.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDownEffect : MonoBehaviour {

	public int nextNo;

	public Button pauseButton;

	Vector3 initialScale;

	void OnEnable()
	{
		// ScaleBy multiplies the current scale, so this saved value is restored before hiding;
		// otherwise each reuse would grow the digit further.
		initialScale = gameObject.transform.localScale;
		iTween.ScaleBy(gameObject, iTween.Hash("x", 4f, "y", 4f, "easetype", "linear", "ignoretimescale", true, "time", 0.6f,"oncomplete","DisableObj"));
	}

	void DisableObj()
	{
		// nextNo indexes GameplayUIManager's CountdownNos: 0 to 3 chain to another digit, and 4 or
		// more end the countdown.
		if(nextNo < 4)
		{
			GameplayUIManager.Instance.CountdownNos[nextNo].SetActive(true);
		}
		else if(nextNo >= 4)
		{
			Time.timeScale = 1;

			pauseButton.interactable = true;
			TouchController.Instance.isInputsDisabled = false;
		}

		gameObject.transform.localScale = initialScale;
		gameObject.SetActive(false);
	}
}
