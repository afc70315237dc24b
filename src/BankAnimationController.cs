/*
 * Runs a level's opening camera sequence. Start locks touch input, shows the placement object and
 * fires the male or female camera trigger. Later calls play the player's reaction and stop the
 * camera animator. GameStart turns on smooth follow and, 0.1 s later, hides the placement object
 * and starts the run.
 */
using UnityEngine;
using System.Collections;

public class BankAnimationController : MonoBehaviour {


	public GameObject beerChartPlacementObject;
	public Animator camera_Animator;

    // Use this for initialization
    public void Start()
    {
        TouchController.Instance.isInputsDisabled = true;
        beerChartPlacementObject.SetActive(true);
        // Any selection other than "Boy" gets the lady trigger.
        if (Singleton.Instance.characterSelected == "Boy")
        {
            camera_Animator.SetTrigger("StartMaleCharacter");
        }
        else
        {
            camera_Animator.SetTrigger("StartLadyCharacter");
        }
    }

    public void OnDoorAnimationPlay()
	{
        PlayerManager.Instance.playerControllerObjRef.animator.SetTrigger("Reaction");
        print("Door Explosion >>>>>>>>>");
    }

    public void startAnimationDisableEvent()
    {
        camera_Animator.enabled = false;
    }



    //Animation Event Methods

    public void GameStart()
    {
        gameObject.SendMessage("EnableSmoothFollowScript");
        StartCoroutine("StartRun");

    }

     IEnumerator StartRun()
    {
        yield return new WaitForSeconds(.1f);
        beerChartPlacementObject.SetActive(false);
        PlayerManager.Instance.playerControllerObjRef.OnStartRun();
    }
}
