/*
 * Switches one mission entry between its locked and unlocked look. Locking tints both texts with
 * lockedColor and shows the lock image and pay-to-unlock button. Unlocking gives the title and
 * subtitle their own colors and hides both objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionUnlocker : MonoBehaviour 
{

	public Text thisMissionName;

	public Text thisMissionSubName;
	
	public Color lockedColor;

	public Color unlockedMissionColor;

	public Color unlockedSubMissionColor;

	public GameObject lockImage;

	public GameObject payUnlockButton;

	public void LockThis()
	{
		thisMissionName.color = lockedColor;
		thisMissionSubName.color = lockedColor;

		lockImage.SetActive(true);
		payUnlockButton.SetActive(true);
	}

	public void UnlockThis()
	{
		thisMissionName.color = unlockedMissionColor;
		thisMissionSubName.color = unlockedSubMissionColor;

		lockImage.SetActive(false);
		payUnlockButton.SetActive(false);
	}
}
