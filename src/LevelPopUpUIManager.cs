/*
 * Button handlers for a level pop-up; closing hides it by deactivating its GameObject.
 */
using UnityEngine;

public class LevelPopUpUIManager : MonoBehaviour
{
    public void ContinueCheckpointButtonClicked()
	{
	}
	
	public void RestartButtonClicked()
	{
	}
	
	public void CloseButtonClicked()
	{
		gameObject.SetActive(false);
	}
}
