/*
 * Runs the side-view camera cutaways for tequila, sprint, rolling-jump slow motion, bike start and
 * bike wheelie. The tequila, rolling-jump and wheelie starters return early while the sideViewAnim
 * animator is enabled, so its enabled flag keeps cutaways from overlapping; each picks one of two
 * triggers at random. The Event methods change Time.timeScale, set flags on Singleton and
 * PlayerManager, and switch drunk and bike sounds. They end by disabling the animator and
 * restoring time scale and touch input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CamController : MonoBehaviour {

    public Animator sideViewAnim;
    public GameObject resetMainCam;
    /// <summary>
    /// Holds the last instance whose Awake ran, so it is only valid after that.
    /// </summary>
    public static CamController Instance;
    public Quaternion originalRotationValue;
    float rotationResetSpeed = 1f;

    void Awake()
    {
        Instance = this;
    }

	void Start () {
		
	}




    void ResetCam()
    {
        if (!sideViewAnim.enabled)
        {
           
            Time.timeScale = 1;
            resetMainCam.transform.localPosition = new Vector3(0, 0, 0);
            // Slerp clamps its factor to 0..1, and the factor here is seconds since start times 1.
            // At Time.time 0.4 the result is 40% of the way from this object's rotation to
            // originalRotationValue. From one second on it is exactly originalRotationValue.
            resetMainCam.transform.rotation = Quaternion.Slerp(transform.rotation, originalRotationValue, Time.time * rotationResetSpeed);

        }         
    }

	// Update is called once per frame
	public void Update () { 

    }


    // =============================SWIPE UP LEFT AND RIGHT ==============================================

    public void EnableTequilaAnim()
    {
        if(sideViewAnim.enabled)
        {
            return;

        }

        // The int overload of Random.Range excludes the upper bound, so this returns 1 or 2, each
        // with an even chance.
        int randomNum = Random.Range(1, 3);
        if (randomNum == 1)
        {         
                sideViewAnim.enabled = true;
                sideViewAnim.SetTrigger("Tequila");       
        }
        else if (randomNum == 2)
        {
            sideViewAnim.enabled = true;
            sideViewAnim.SetTrigger("Anim_Tequila_8sec");
        }
        #region Drunk sound enable  
        // playerNumber 0 gets the boy's drunk sound; any other number gets the girl's.
        if (PlayerManager.Instance.playerNumber == 0)
        {
            PlayerSoundManager.Instance.BoyDrunkSoundEnable();
        }
        else
        {
            PlayerSoundManager.Instance.GirlDrunkSoundEnable();
        }
        #endregion



    }

    /// <summary>
    /// Disabling the animator releases the lock that blocks new cutaways. Clearing
    /// tequilaAnimPlaying keeps ResetMainCam from sending a tequila reset afterwards.
    /// </summary>
    public void DisableTequilaAnimEvent()
    {
        sideViewAnim.enabled = false;                                  
        PlayerControllerMove.Instance.TequilaReset();
        Singleton.Instance.tequilaAnimPlaying = false;

        #region Drunk sound Disable  
        if (PlayerManager.Instance.playerNumber == 0)
        {
            PlayerSoundManager.Instance.BoyDrunkSoundDisable();
        }
        else
        {
            PlayerSoundManager.Instance.GirlDrunkSoundDisable();
        }
        #endregion

    }

    IEnumerator ResetTequila()
    {
        // WaitForSeconds counts scaled time, so slow motion stretches this delay. The tequila
        // replays only if the second-collect flag is still set, and EnableTequilaAnim still
        // declines while the animator is on.
        yield return new WaitForSeconds(0.9f);
        if (Singleton.Instance.tequilaCollectedSecTime)
        {
            EnableTequilaAnim();
        }
    }

    public void SprintAnimTempEvent()
    {
        // Blur turns on only while isSprites is set; the drunk sound below starts either way.
        if(PlayerManager.Instance.isSprites)
        {
            GetComponent<BlurEffect>().enabled = true;
        }

        #region Drunk sound enable  
        if (PlayerManager.Instance.playerNumber == 0)
        {
            PlayerSoundManager.Instance.BoyDrunkSoundEnable();
        }
        else
        {
            PlayerSoundManager.Instance.GirlDrunkSoundEnable();
        }
        #endregion
    }


    public void DisableSprintAnimEvent()
    {
        Debug.Log("SPIRIT ENDED!!");
        sideViewAnim.StopPlayback();
        sideViewAnim.enabled = false;
        GetComponent<BlurEffect>().enabled = false;

        // With both flags cleared, the next sprint cutaway has no blur unless isSprites is set
        // again, and ResetMainCam no longer takes the sprint branch.
        PlayerManager.Instance.isSprites = false;
        Singleton.Instance.isSpirintShotAnimPlaying = false;


        #region Drunk sound Disable  
        if (PlayerManager.Instance.playerNumber == 0)
        {
            PlayerSoundManager.Instance.BoyDrunkSoundDisable();
        }
        else
        {
            PlayerSoundManager.Instance.GirlDrunkSoundDisable();
        }
        #endregion
    }

    public void ResetMainCam()
    {
        // Only one branch runs, checked in the order tequila, sprint, plain side view. If the
        // animator is already off, only the last line of the method runs.
        if (sideViewAnim.enabled)
        {
            if (Singleton.Instance.tequilaAnimPlaying)
            {
                // This branch leaves the animator enabled so the reset trigger can play, unlike
                // the sprint branch, which shuts it off at once.
                sideViewAnim.SetTrigger("TequilaReset");

                Singleton.Instance.tequilaAnimPlaying = false;
                // Clearing this flag also stops a pending ResetTequila from starting the tequila
                // again.
                Singleton.Instance.tequilaCollectedSecTime = false;


            }
            else if (Singleton.Instance.isSpirintShotAnimPlaying)
            {
                Instance.DisableSprintAnimEvent();



            }
            else if (Singleton.Instance.sideViewAnimPlaying)
            {
                sideViewAnim.SetTrigger("TequilaReset");
            }


        }
        CameraController.Instance.enabled = false;
    }


    public void DisableResetMainCamEvent()
    {
        StartCoroutine("WaitToResetCam");

    }

    IEnumerator WaitToResetCam()
    {
        // This is scaled time too: with Time.timeScale at 0.3, the 2 s wait lasts about 6.7 real
        // seconds.
        yield return new WaitForSeconds(2);
        sideViewAnim.enabled = false;
        if (PlayerManager.Instance.isBikemodeForTequilsEnd)
        {
            PlayerControllerMove.Instance.BikeToManColiderControlMode = true;

            // isBikemode must be true before BikeStartAnim runs, because BikeStartAnim does
            // nothing otherwise.
            PlayerManager.Instance.isBikemode = true;
            BikeStartAnim();
            PlayerControllerMove.Instance.ContinueBikeAnimation();
        }
    }
    // =============================SWIPE DOWN LEFT AND RIGHT==============================================

    public void ideal()
    { }


    public void SlowMotionRollingJump()
    {
        if (!sideViewAnim.enabled)
        {
            int random = Random.Range(1, 3);
            if (random == 2)
            {                 
                sideViewAnim.enabled = true; 
                sideViewAnim.SetTrigger("AnimRightSideView");                
                print("Set trigger for left anim---------->");
            }
            else if (random == 1)
            {               
                    sideViewAnim.enabled = true; 
                    sideViewAnim.SetTrigger("AnimLeftSideView");
                    print("Set trigger for left anim---------->");               
            }
        }
    }

    public void SlowMotionRollingJumpStartEvent()
    {
        Singleton.Instance.sideViewAnimPlaying = true;
    }


    public void JumpAnimationTimeScaleChangeEvent()
    {
        // At 0.3, each real second advances game time by 0.3 s; EndSlowMotionEvent restores 1.
        Time.timeScale = 0.3f;
    }

    public void EndSlowMotionEvent()
    {
        sideViewAnim.enabled = false;
        Time.timeScale = 1;  
        Singleton.Instance.sideViewAnimPlaying = false;
        PlayerManager.Instance.pause = false;
    }




    // Bikeanim added here ==============================


    public void BikeStartAnim()
    {
        // Does nothing outside bike mode. In bike mode it plays the getting-on sound, then calls
        // BikeStartAnimEndEvent at once. That call plays the getting-off sound and resets time
        // scale, input and pause.
        if (PlayerManager.Instance.isBikemode)
        {
            Singleton.Instance.bikeAnimPlaying = true;


            #region BikeSound 
            if (GameplayUIManager.Instance.playerSexSelection == "Boy")
            {
                PlayerSoundManager.Instance.BoyGettingOnBike();
            }
            else
            {
                PlayerSoundManager.Instance.GirlGettingOnBike();
            }
            #endregion

            BikeStartAnimEndEvent();
        }
    }

    public void BikeStartAnimTimeScaleChangeEvent()
    {
        // At 0.17 the game runs at about a sixth of normal speed. BikeStartAnimEndEvent undoes the
        // time scale, input lock and pause set here.
        Time.timeScale = 0.17f;
        TouchController.Instance.isInputsDisabled = true;
        PlayerManager.Instance.pause = true;
    }

    public void BikeMidAnimRemoveObstacleEvent()
    {
        // Every listed static and dynamic obstacle is deactivated and stays so until something
        // activates it again.
        foreach (GameObject obs in ObstacleManager.Instance.staticObstacleList)
        {
            obs.SetActive(false);
        }
        foreach (GameObject obs in ObstacleManager.Instance.dynamicObstacleList)
        {
            obs.SetActive(false);
        }
    }

    public void BikeStartAnimEndEvent()
    {
        sideViewAnim.enabled = false;
        Time.timeScale = 1;
        TouchEnable();
        PlayerManager.Instance.playerControllerObjRef.BikeToManColiderControlMode = false;
        PlayerManager.Instance.blurAmount = 0.8f;
        if (!CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled)
            CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;
        // Starting the coroutine by name on the PlayerControllerMove object ties GreenYellowRed to
        // that object's lifetime, not this one's.
        PlayerControllerMove.Instance.StartCoroutine("GreenYellowRed");
        Singleton.Instance.bikeAnimPlaying = false;
        // Refills bike power to full: 100 on the bar value and 1 on the image fill.
        GameplayUIManager.Instance._verticalBikeBar = 100f;
        GameplayUIManager.Instance.powerFill.fillAmount = 1f;
        PlayerManager.Instance.pause = false;
        GameplayUIManager.Instance.isPauseAllTheUIProcess = false;
        TouchController.Instance.isInputsDisabled = false;
        
        if (Singleton.Instance.isTutorialBike)
        {
            GameplayUIManager.Instance.BikeRideCall();
        }

        #region Bike Sound 
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            PlayerSoundManager.Instance.BoyGettingOffBike();
        }
        else
        {
            PlayerSoundManager.Instance.GirlGettingOffBike();
        }
        #endregion
    }


    public void SlowMotionBikeWheeli()
    {
        if (sideViewAnim.enabled)
        {
            return;

        }
        int random = Random.Range(1, 3);
        SoundManeger.Instance.playerSoundManager.PlaySound("BikeWheelingSound");
        if (random == 2)
        {
            sideViewAnim.enabled = true;
            sideViewAnim.SetTrigger("BikeWheeliLeft");           
        }
        else if (random == 1)
        {
            sideViewAnim.enabled = true;        
            sideViewAnim.SetTrigger("BikeWheeliRight");            
        }
    }

    public void SlowMotionBikeWheeliTimeScaleChangeEvent()
    {
        Time.timeScale = 0.4f;
    }

    /// <summary>
    /// Unlike EndSlowMotionEvent, this also clears the UI pause flag and re-enables touch input.
    /// </summary>
    public void EndSlowMotionWheeliEvent()
    {
        sideViewAnim.enabled = false;
        Time.timeScale = 1;
        Singleton.Instance.sideViewAnimPlaying = false;
        PlayerManager.Instance.pause = false;   
        GameplayUIManager.Instance.isPauseAllTheUIProcess = false;
        TouchEnable();
    }

    public void TouchEnable()
    {
        TouchController.Instance.isInputsDisabled = false;
    }
    public void TouchDisable()
    {
        TouchController.Instance.isInputsDisabled = true;
    }
}
