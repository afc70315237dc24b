/*
 * Spins the bike's wheels and turns an obstacle seen ahead into a switch from bike back to man.
 * OnEnable starts a coroutine that loops once per frame. While bike mode is on, it raycasts
 * forward and passes a hit on an obstacle tag to the camera and player controllers. It then
 * rotates the wheels according to the pause flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BikeWheelMovement : MonoBehaviour
{
    public Transform[] bikeTyres;
    public int wheelRotationSpeed;
    public LayerMask layerMask;
    public Transform playerRayPoint;


    Ray ray;
    RaycastHit hit;

    void OnEnable()
    {
      StartCoroutine(UpdateRayCast());
    }

    IEnumerator UpdateRayCast()
    {
        bool rotating = true;
        while (true)
        {
            if (PlayerManager.Instance.isBikemode == true)
            {
                Vector3 fwd = playerRayPoint.TransformDirection(Vector3.forward) * 5;
                // The distance argument makes the ray reach 5 units, and only colliders on
                // layerMask are hit.
                if (Physics.Raycast(playerRayPoint.position, fwd, out hit, 5f, layerMask))
                {
                    if (hit.collider.CompareTag("FrontDieObstacles") || hit.collider.CompareTag("BackDieObstacles") || hit.collider.CompareTag("Obstacles"))
                    {
                        if (PlayerManager.Instance.playerControllerObjRef.BikeToManColiderControlMode == false)
                        {
                            // With the collider off, the ray stops reporting this obstacle on
                            // later frames.
                            hit.collider.enabled = false;
                            PlayerManager.Instance.isBikeVerticalBarZero = true;
                            CameraController.Instance.changeCameraDistanceForHuman();
                            PlayerManager.Instance.playerControllerObjRef.BikeToManMode();
                        }
                    }
                }

                if (GameplayUIManager.Instance.isPauseAllTheUIProcess == false)
                {
                    if(PlayerManager.Instance.pause == false)
                    {
                       RotateWheels();
                    }
                }
                else
                {
                    // rotating is always true here, so the wheels keep turning while the UI pause
                    // flag is set. Only the player pause flag, with the UI not paused, stops them.
                    if(GameplayUIManager.Instance.isPauseAllTheUIProcess == rotating)
                    {
                        RotateWheels();
                    }
                }
            }
            // Resumes on the next frame, and each OnEnable starts a fresh loop.
            yield return 0;
        }
    }

    void RotateWheels()
    {                            
                for (int i = 0; i < bikeTyres.Length; i++)
                  {
                // Scaled by the frame time, so speed 90 turns the wheels 90 degrees a second.
                bikeTyres[i].Rotate(Vector3.right, wheelRotationSpeed * Time.deltaTime);
                  }    
    }     
}
