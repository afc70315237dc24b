/*
 * Acts as the front for the camera rig, which other scripts call through Instance. It fires
 * triggers on the pivot animator and forwards smooth-follow commands to CameraObject by
 * SendMessage. It also toggles rain effects and starts the random bike-swipe and sprint camera
 * moves, the latter by driving CamController's side-view animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour {

    public Animator pivotAnimator;
    public Animator camAnimator;
    public static CameraController Instance;
    public GameObject CameraObject;
    public GameObject childCamController;
    public GameObject RainParticleGameObject;
    public GameObject RainSnowParticleGameObject;
    public GameObject thunderParticleGameObject;
    public GameObject star;

    // Use this for initialization
    void Start()
    {
        // Instance is set in Start, not Awake, so any caller that runs before this Start does not
        // see it.
        Instance = this;
    }

    public void StartCameraSlide()
    {
    }

    public void LeftMove()
    {
    }

    public void RightMove()
    {
    }

    public void RightAngle()
    {
    }

    public void LeftAngle()
    {
    }

    public void RainIsEnable()
    {
        // Each call flips the weather. The off state turns rain, thunder and the rain sound on and
        // hides the star. The on state turns them all off and leaves the star as it is. Both
        // branches reset skyDuration to 0 and clear isSnow.
        if (!PlayerManager.Instance.isRain)
        {
            PlayerManager.Instance.skyDuration = 0;
            PlayerSoundManager.Instance.RainSoundEnable();    
            Instance.thunderParticleGameObject.SetActive(true);
            PlayerManager.Instance.isRain = true;
            PlayerManager.Instance.isSnow = false;
            RainParticleGameObject.SetActive(true);
            RainSnowParticleGameObject.SetActive(false);
            star.SetActive(false);
        }
        else
        {
            PlayerManager.Instance.skyDuration = 0;
            PlayerSoundManager.Instance.RainSoundDisable();
           
            PlayerManager.Instance.isRain = false;
            PlayerManager.Instance.isSnow = false;
            thunderParticleGameObject.SetActive(false);
            RainParticleGameObject.SetActive(false);
            RainSnowParticleGameObject.SetActive(false);
        }
    }

    public void LandOnGround()
    {
    }

    public void StopCameraSlide()
    {
        pivotAnimator.SetTrigger("IdelAnimation");
    }

    public void ReviveAndPlayChageCameraYPOS()
    {
        // SendMessage calls the named method on every component of CameraObject and logs an error
        // when none has it. The same holds for the other forwarding calls here.
        CameraObject.SendMessage("changeCameraYPOSForHuman");
    }

    public void PlayerDead()
    {
        pivotAnimator.SetTrigger("DeadCam");
    }

    public void ShakeCamera()
    {
        pivotAnimator.SetTrigger("ShakeController");
    }

    public void FrontDieAnmation()
    {
        pivotAnimator.SetTrigger("FrontDieAnimation");
    }

    public void FallDownCameraAnim()
    {
        pivotAnimator.SetTrigger("FallDown");     
        CameraObject.SendMessage("FPSView");       
    }

    #region BIKE SWIPE ANIMATION 

    public void changeCameraAngleForBikeSwipe()
    {
        // Random.Range(1, 5) returns 1 to 4, so the value 3 comes up about one call in four.
        if (Random.Range(1, 5) == 3)
        {
            foreach (GameObject obs in ObstacleManager.Instance.staticObstacleList)
            {
                obs.SetActive(false);
            }
            foreach (GameObject obs in ObstacleManager.Instance.dynamicObstacleList)
            {
                obs.SetActive(false);
            }
            // Invisible mode stays on until CameraAngelBackToNormal undoes it three seconds later,
            // and each hit starts its own timer.
            PlayerManager.Instance.playerControllerObjRef.isInvisibleMode = true;
            StartCoroutine("CameraAngelBackToNormal");
            CameraObject.SendMessage("BikeSwipeUpEnable");
        }
    }

    IEnumerator CameraAngelBackToNormal()
    {
        // Scaled time, so slow motion lengthens the wait; the obstacles hidden above are not
        // turned back on here.
        yield return new WaitForSeconds(3f);
        PlayerManager.Instance.playerControllerObjRef.DisableInvisibleModeForWheeling();
        changeCameraAngleForBikeSwipeDisable();
    }


    public void PlayerTargetFollow()
    {

    }

    public void changeCameraAngleForBikeSwipeDisable()
    {
        CameraObject.SendMessage("BikeSwipeUpDisable");
    }


    #endregion




    #region SMOOTH CAM FUNCTION

    public void changeCameraDistanceForBike()
    {
        CameraObject.SendMessage("changeCameraDistanceForBike");
    }
    public void changeCameraDistanceForHuman()
    {
        CameraObject.SendMessage("changeCameraDistanceForHuman");
    }

    public void Idle()
    {
        CameraObject.SendMessage("ThirdPerson");
    }

    public void StopSmoothFollow()
    {
        CameraObject.SendMessage("DisableSF");
    }

    public void EnableSmoothFollow()
    {
        CameraObject.SendMessage("EnableSmoothFollow");
    }

    public void EnableBikeSwipeCameraView()
    {
        CameraObject.SendMessage("TequilaShotEnable");
    }

    #endregion

    public void EnableSprint()
    {
        // Follows the same rule as CamController's starters. Nothing happens while the side-view
        // animator is on, and the int Random.Range gives 1 or 2 to pick one of two sprint
        // triggers.
        if (!CamController.Instance.sideViewAnim.enabled)
        {
            int random = Random.Range(1, 3);
            if (random == 1)
            {
                Debug.Log("Sprint 6 sec--------------->");
                CamController.Instance.sideViewAnim.enabled = true;
                CamController.Instance.sideViewAnim.SetTrigger("Sprint");               
            }
            else if(random == 2)
            {
                CamController.Instance.sideViewAnim.enabled = true;
                CamController.Instance.sideViewAnim.SetTrigger("Anim_Spirit_4sec");
            }
        }
    }

}
