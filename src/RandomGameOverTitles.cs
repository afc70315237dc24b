/*
 * When enabled, this hides the gameplay UI and sets the title to one of sixteen game-over lines,
 * picked again at random each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomGameOverTitles : MonoBehaviour {

  public Text gameOverText;


	public GameObject GamePlayUI;

	void OnEnable () {
		GamePlayUI.SetActive (false);

    // The integer form of Random.Range excludes its upper bound, so this returns 1 to 16. Each
    // value has exactly one case, so the text is always replaced. To add a line, add a case and
    // raise the upper bound to the new count plus one.
    switch(Random.Range(1,17)) {

      case 1 :
      gameOverText.text = "It’s time for Hangover now!";
      break;

      case 2 :
      gameOverText.text = "Go Home… you’re too drunk!";
      break;

      case 3 :
      gameOverText.text = "Enjoy booze time in hospital!";
      break;

      case 4 :
      gameOverText.text = "...and you say you are Booze Guru";
      break;

      case 5 :
      gameOverText.text = "Don’t drink when you can’t run!";
      break;

      case 6 :
      gameOverText.text = "Next time bring your helmet";
      break;

      case 7 :
      gameOverText.text = "Lucky you didn’t die!";
      break;

      case 8 :
      gameOverText.text = "You need Saline, not Booze!";
      break;

      case 9 :
      gameOverText.text = "Better luck next run!";
      break;

      case 10 :
      gameOverText.text = "How will you run with a pluster now?";
      break;

      case 11 :
      gameOverText.text = "Hope you are not a quitter?!";
      break;

      case 12 :
      gameOverText.text = "Hey be careful… this is not a joke!";
      break;

      case 13 :
      gameOverText.text = "Was it a bad luck or bad run??";
      break;

      case 14 :
      gameOverText.text = "Don’t want a loser tag… do you?";
      break;

      case 15 :
      gameOverText.text = "Is that your best?";
      break;

      case 16 :
      gameOverText.text = "Don’t cry… just try!!!";
      break;
    }



	}
}
