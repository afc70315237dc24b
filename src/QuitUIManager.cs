/*
 * Button handlers for the quit dialog, each of which only writes a log line.
 */
using UnityEngine;

public class QuitUIManager : MonoBehaviour {


	public void SaveCheckpointButtonClicked () {
    Debug.Log("SaveCheckpointButtonClicked() Called");
  }

  public void YesButtonClicked () {
    Debug.Log("YesButtonClicked() Called");
  }

  public void CloseButtonClicked () {
    Debug.Log("CloseButtonClicked() Called");
  }
}
