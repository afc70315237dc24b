/*
 * Shows or hides the achievement object and its full-screen mask together: an achievement click
 * toggles both, and any other button hides both.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchivementSubMenuSelecter : MonoBehaviour {

	#region public variable 

	public GameObject achieveButton;
	public GameObject fullMaskButton;
	public List<GameObject> remainingButtonList;

	#endregion

	// Use this for initialization
	void Start () {
	
	}

	public void OnAchieveBtnClick()
	{
		ShowAchieveSubMenu ();
	}

	public void OtherButtonClick()
	{
		achieveButton.SetActive(false);
		fullMaskButton.SetActive(false);
	}
	void ShowAchieveSubMenu()
	{
		// Only the achievement object's state is read, and the mask is set to match it, so the two
		// stay in step.
		if(achieveButton.activeSelf)
		{
			achieveButton.SetActive(false);
			fullMaskButton.SetActive(false);
		}
		else
		{
			achieveButton.SetActive(true);
			fullMaskButton.SetActive(true);
		}
	}
}
