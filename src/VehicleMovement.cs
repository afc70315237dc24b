/*
 * Drives a moving obstacle. Each enable resets its state and starts UpdateVehicle, which every
 * frame casts backward from rayPoint. Once that ray hits an object named MoveCar, the obstacle
 * drives forward and schedules its own deactivation four seconds later. Wheels spin while
 * shouldStopVehicle is false. isAnimalDead zeroes speed, plays the Die animation and swaps the
 * looping audio for a death sound.
 */
using UnityEngine;
using System.Collections;

public class VehicleMovement : ObstacleMainClass
{
	public Transform obstacleDetectionRayPoint;
	public Transform[] tyres;
	public float maxMovementSpeed;
	public float wheelRotationSpeed;
	public float slowMovementSpeed;
	public float obstacleDetectionDistance;
	public bool shouldStopVehicle;
	public bool animalDied;

	bool shouldStartMovement;
	bool shouldStartSlowMovement;
	float movementSpeed;
	float startMaxMovementSpeed;

	public GameObject[] truckBody;
	public Animation animalAnimation;
	public Transform attackRay;
	public float attackDistance;

	public AudioClip animalDeathSound;
	
	public BoxCollider ChildCollider;
	public float rayDetection;

	void Awake()
	{
		// Keeps the inspector speed so OnEnable can restore it after isAnimalDead zeroes
		// maxMovementSpeed.
		startMaxMovementSpeed = maxMovementSpeed;
	}

   private void OnEnable()
	{
        if (ChildCollider)
        {
            GetComponent<Collider>().enabled = true;
            ChildCollider.enabled = true;
        }
			animalDied = false;		
		shouldStartMovement = false;
		shouldStartSlowMovement = false;
		shouldStopVehicle = false;
		StartCoroutine("UpdateVehicle");
		maxMovementSpeed = startMaxMovementSpeed;
		movementSpeed = maxMovementSpeed;

		// For trucks, the first two bodies are hidden and one truckBody entry is shown at random,
		// so the array needs at least two entries.
		if (obstacleType == ObstacleManager.Obstacle.kTruck) {
			truckBody[0].SetActive (false);
			truckBody[1].SetActive (false);
			
			int truckNumber = Random.Range(0, truckBody.Length);
			truckBody[truckNumber].SetActive(true);
		}

		// Plays the assigned clip unless it is already playing; an object with no clip stays
		// silent.
		if (!GetComponent<AudioSource>().isPlaying) {
			if(GetComponent<AudioSource>().clip != null)
				GetComponent<AudioSource>().Play();
		}
    }

    void CheckForStaticObstacleInRange()
    {
        RaycastHit hit;
        if (Physics.Raycast(obstacleDetectionRayPoint.position, obstacleDetectionRayPoint.forward, out hit, obstacleDetectionDistance))
        {
            if (hit.transform.CompareTag("Obstacles"))
            {
            }
        }
    }
	IEnumerator UpdateVehicle()
	{
		while (true) {
			RaycastHit hit;
			// The ray points backward from rayPoint, and the first MoveCar hit latches
			// shouldStartMovement, so Disable is started once per activation.
			if (Physics.Raycast(rayPoint.position, -rayPoint.forward, out hit,rayDetection,layerMask)) {
				if (!shouldStartMovement) {
					if (hit.transform.name.Equals("MoveCar")) {
						shouldStartMovement = true;
						StartCoroutine("Disable");
					}
				}
			}

			RotateWheels ();
			if (shouldStartMovement) {
				MoveVehicle ();			 
			} else {
				// Before the trigger, the only movement is a creep at slowMovementSpeed, which
				// needs shouldStartSlowMovement; OnEnable and isAnimalDead clear that flag.
				if (!shouldStopVehicle) {
					if (shouldStartSlowMovement) {
						transform.Translate (Vector3.forward * slowMovementSpeed * Time.deltaTime, Space.Self);
					}
				}
			}
			yield return 0;
		}
	}

	/// <summary>
	/// Stops all movement for good on this activation: maxMovementSpeed is zeroed, so it stays 0
	/// until OnEnable restores the value it had at Awake.
	/// </summary>
	public void isAnimalDead()
	{
        // OnEnable turns this collider and the root collider back on for the next activation.
        ChildCollider.enabled = false;
        
        animalDied = true;
		shouldStartSlowMovement = false;
		shouldStartMovement = false;
		maxMovementSpeed = 0;
		movementSpeed = 0;
		StartCoroutine ("waitForAnimalDie");
		GetComponent<AudioSource>().Stop ();

		if (animalDeathSound != null) {
			GetComponent<AudioSource>().PlayOneShot(animalDeathSound);
		}
	}

	IEnumerator waitForAnimalDie()
	{
		animalAnimation.Play ("Die");
		yield return new WaitForSeconds (3.0f);
	}

	void RotateWheels()
	{
		if (!shouldStopVehicle) {
			for (int i=0; i<tyres.Length; i++) {
				tyres [i].Rotate (Vector3.forward, wheelRotationSpeed * Time.deltaTime);
			}
		}
	}


    //vehiclemovement
	void MoveVehicle()
	{
		if (shouldStartMovement) {
			if (movementSpeed < maxMovementSpeed) 
			{
				// movementSpeed starts equal to maxMovementSpeed in OnEnable, so this step only
				// adds speed after something lowers it, at 0.8 per frame rather than per second.
				movementSpeed += 0.8f;
			}
			transform.Translate (Vector3.forward * movementSpeed * Time.deltaTime, Space.Self);
		}
	}

	IEnumerator Disable()
	{
		// Four seconds after the trigger, the audio pauses and the object is hidden, which also
		// stops UpdateVehicle.
		yield return new WaitForSeconds (4.0f);
		GetComponent<AudioSource>().Pause ();
		gameObject.SetActive (false);
	}
}
