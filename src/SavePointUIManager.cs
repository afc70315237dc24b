/*
 * Runs the save-checkpoint popup. OnEnable caches the coin count from the shared player dictionary
 * and plays the opening animations. Yes saves the game through PlayerManager and then writes the
 * coin count back and saves the dictionary; No only closes. Both play reverse animations and turn
 * the animators off after 0.5 seconds of real time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using MiniJSON;

public class SavePointUIManager : MonoBehaviour {

Singleton gameManager = Singleton.GetInstance ();
int playerCurrentCoinCount, saveCheckpointsCoins;
public Text saveCheckpointsCoinsText;
public GameObject glowImage;
public GameObject background, popUpContents;

void OnEnable () {
UpdateCoinsInUI();
glowImage.SetActive(true);
// The animators are enabled again here because the closing coroutine turns them off.
background.transform.GetComponent<Animator>().enabled = true;
background.transform.GetComponent<Animator>().Play("Anim_GamePause_BG");
popUpContents.transform.GetComponent<Animator>().enabled = true;
popUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_SaveCheckpoint");
}

public void SaveCheckpointYesButtonClicked () {
  PlayerManager.Instance.SaveGameDetails();
  UpdateCoinsInDict();
  background.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
  popUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_SaveCheckpoint_Rev");
  StartCoroutine("AnimateSaveCheckPointPopRev");
}
public void SaveCheckpointNoButtonClicked () {
  background.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
  popUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_SaveCheckpoint_Rev");
  StartCoroutine("AnimateSaveCheckPointPopRev");
}

   IEnumerator AnimateSaveCheckPointPopRev()
      {
        float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
        yield return 0;

        }
        background.transform.GetComponent<Animator>().enabled = false;
        popUpContents.transform.GetComponent<Animator>().enabled = false;

      }

/// <summary>
/// This subtracts from the count cached when the popup opened, stores it as a string and saves the
/// dictionary. It then reloads the cache from the dictionary. Example: a cache of 500 and a cost of
/// 50 store "450".
/// </summary>
public void UpdateCoinsInDict(){
  playerCurrentCoinCount -= saveCheckpointsCoins;
  Singleton.Instance.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();
  string serializedPlayerDetails = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
  DatabaseManager.Instance.SaveData("PlayerGameDetails", serializedPlayerDetails);
UpdateCoinsInUI();
}

public void UpdateCoinsInUI () {
  playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
}

}
