/*
 * Builds the end-of-level screen when it is enabled and runs its buttons. OnEnable reads this
 * run's score, coins and hit counts from PlayerManager, shows a best score for the level flagged
 * on MainMenuUIManager, and adds the run's unbanked coins to the shared player dictionary. It then
 * saves that dictionary as JSON through DatabaseManager and shows the buttons one at a time. Each
 * button handler plays a reverse animation on three buttons and waits 0.6 seconds of real time. It
 * then reloads the scene, loads a checkpoint, opens the main menu loader or moves to the next
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class PlayerWinUIManager : MonoBehaviour {
	public Text accuracyText, coinsText, scoreText, yourBestText;
  
  float accuracy, accuracyValue, numOfRightHits, totalNumOfShots;

  Singleton gameManager = Singleton.GetInstance ();
  int playerCurrentCoinCount;

  public GameObject highScoreDetails;
  public GameObject[] buttons;
  public GameObject retryButtonAnimate;
  public GameObject nextButtonAnimate;
  public GameObject homeButtonAnimate;


	void OnEnable () {
    // Only the first matching flag is used. The best shown is the larger of the stored value and
    // this run's score, and the stored value is not updated here. Example: with a stored "120", a
    // score of 95 shows 120 and a score of 150 shows 150. int.Parse throws if the stored string is
    // not a whole number.
    if (MainMenuUIManager.Instance.fromLALevel == 1){
      highScoreDetails.SetActive(true);
      string LAStoredHighScore = (string)Singleton.Instance.playerDetailsDict["LAHighScore"];
      if( int.Parse(LAStoredHighScore) > PlayerManager.Instance.score) {
        yourBestText.text = LAStoredHighScore;
      } else {
        yourBestText.text = PlayerManager.Instance.score.ToString();
      }
    }else if (MainMenuUIManager.Instance.fromGCLevel == 2){
      highScoreDetails.SetActive(true);
      string GCStoredHighScore = (string)Singleton.Instance.playerDetailsDict["GCHighScore"];
      if( int.Parse(GCStoredHighScore) > PlayerManager.Instance.score) {
        yourBestText.text = GCStoredHighScore;
      } else {
        yourBestText.text = PlayerManager.Instance.score.ToString();
      }
    }else if (MainMenuUIManager.Instance.fromGCLevel == 3){
      highScoreDetails.SetActive(true);
      yourBestText.text = (string)Singleton.Instance.playerDetailsDict["AZHighScore"];
      string AZStoredHighScore = (string)Singleton.Instance.playerDetailsDict["AZHighScore"];
      if( int.Parse(AZStoredHighScore) > PlayerManager.Instance.score) {
        yourBestText.text = AZStoredHighScore;
      } else {
        yourBestText.text = PlayerManager.Instance.score.ToString();
      }
    } else{
      highScoreDetails.SetActive(false);
    }

      // Player details keep numbers as strings, so the coin total is parsed before the run's coins
      // are added to it.
      playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);

      scoreText.text = PlayerManager.Instance.score.ToString();
      coinsText.text = PlayerManager.Instance.coinCount.ToString();

      // Both counts are floats, so this is not integer division. Example: 7 hits from 9 shots
      // gives 77.777…; times 100 that rounds to 7778, and divided back it shows "77.78%". Only the
      // case where both counts are zero gets the fixed "0%".
      numOfRightHits = PlayerManager.Instance.noOfRightHits;
      totalNumOfShots = PlayerManager.Instance.totalNoOfShots;
      if(numOfRightHits == 0 && totalNumOfShots == 0) {
        accuracyText.text = "0%";
      }else {
        accuracy = numOfRightHits/totalNumOfShots*100f;
        accuracyValue = Mathf.Round(accuracy*100f)/100f;
        accuracyText.text = accuracyValue.ToString() + "%";
      }

    // This runs on every OnEnable; only the run's coins not banked yet are added, so showing the
    // screen again does not add them a second time.
    playerCurrentCoinCount += PlayerManager.Instance.BankCoins();
    gameManager.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();

    // The whole dictionary is written under "PlayerGameDetails", the same key the character and
    // checkpoint screens save to.
    string serializedPlayerDetails = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
    DatabaseManager.Instance.SaveData("PlayerGameDetails", serializedPlayerDetails);
    
    EnableButtons();
	}
/// <summary>
/// All buttons are hidden first so the coroutine can show them in array order, one every 0.2
/// seconds. WaitForSeconds counts scaled time, so this pace follows Time.timeScale.
/// </summary>
public void EnableButtons(){


	for (int i = 0; i < buttons.Length; i++) {
		buttons [i].gameObject.SetActive (false);
	}
	StartCoroutine ("DoAnimationsForButtons");

}

IEnumerator DoAnimationsForButtons()
{

	for (int i = 0; i < buttons.Length; i++)
	{
		buttons [i].gameObject.SetActive (true);
		yield return new WaitForSeconds(0.2f);

	}



}

	public void RetryGame () {
    StartCoroutine ("DoAnimationsForButtonsInReverse");

  }
    /// <summary>
    /// The wait loop reads Time.realtimeSinceStartup and yields one frame per pass, so the 0.6
    /// seconds still pass when timeScale is 0. The other two button coroutines use the same
    /// pattern.
    /// </summary>
    IEnumerator DoAnimationsForButtonsInReverse()
  {
    retryButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
    nextButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
    homeButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
      float pauseEndTime = Time.realtimeSinceStartup + 0.6f;
      while (Time.realtimeSinceStartup < pauseEndTime)
      {
      yield return 0;

      }

      // Value 1 unpauses and reloads the current scene, and it resets timeScale first because
      // timeScale carries over scene loads. Value 2 loads the checkpoint. Any other value does
      // nothing after the animation.
      if( MainMenuUIManager.Instance.testFromWhichScreen == 1 ) {
        PlayerManager.Instance.Pause (false);
        Time.timeScale = 1f;
        SceneManager.LoadScene (Application.loadedLevelName);
      } else if (MainMenuUIManager.Instance.testFromWhichScreen == 2){
        LoadCheckpoint();
      }


  }

	public void LoadCheckpoint () {
    MainMenuUIManager.Instance.LoadCheckPointClicked();
  }

	public void FacebookShare () {
    Debug.Log("Facebook Share Button Clicked");
  }

  public void MainMenuScreen () {
	StartCoroutine ("AnimateMainMenuScreen");
  }

  IEnumerator AnimateMainMenuScreen()
  {
    retryButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
    nextButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
    homeButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
      float pauseEndTime = Time.realtimeSinceStartup + 0.6f;
      while (Time.realtimeSinceStartup < pauseEndTime)
      {
      yield return 0;

      }
    PlayerManager.Instance.Pause(false);
    Debug.Log("Main Menu Button Clicked");
     Time.timeScale = 1f;
    GameplayUIManager.Instance.mainmenuLoad.SetActive(true);
  }
  public void NextLevel () {
StartCoroutine ("AnimateNextLevel");
  }

  IEnumerator AnimateNextLevel()
  {
    retryButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
    nextButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
    homeButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
      float pauseEndTime = Time.realtimeSinceStartup + 0.6f;
      while (Time.realtimeSinceStartup < pauseEndTime)
      {
      yield return 0;

      }
    Debug.Log("Next Level Button Clicked");
    // The three gameplay scenes form a cycle, and the last one leads back to the first. From any
    // other scene nothing is loaded.
    string levelName = Application.loadedLevelName;
    if(levelName == "MunnaMichael_Game") {
     SceneManager.LoadScene ("GCGamePlay");
    } else if (levelName == "GCGamePlay"){
     SceneManager.LoadScene ("AZGamePlay");
    } else if (levelName == "AZGamePlay") {
     SceneManager.LoadScene ("MunnaMichael_Game");
    }
  }
}
