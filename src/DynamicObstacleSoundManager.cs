/*
 * Plays a one-time pass-by sound for a moving vehicle. Each frame it casts a ray backward from
 * vehicleFrountRayPoint. The first time the ray hits an object named MoveCar while the player is
 * alive, it asks PlayerSoundManager for the sound that matches the ray point's name. The flag
 * resets on enable, so a reused vehicle can sound again.
 */
using UnityEngine;

public class DynamicObstacleSoundManager : MonoBehaviour 
{
	
	public Transform vehicleFrountRayPoint;
	
	public LayerMask layerMask;

	public float rayDetection;

	bool dynamicVehicleReachFrount;

	void OnEnable()
	{
		dynamicVehicleReachFrount = false;
	}

	void Update() 
	{
		
		RaycastHit rayHit;

		// The ray runs along -forward, out of the point's back, up to rayDetection units and only
		// against layers in layerMask.
		if (Physics.Raycast (vehicleFrountRayPoint.position, -(vehicleFrountRayPoint.forward), out rayHit, rayDetection, layerMask.value))
		{
			if(dynamicVehicleReachFrount == false)
			{
				if(PlayerManager.Instance.isDead == false)
				{
					if(rayHit.transform.name.Equals("MoveCar"))
					{

				
						switch(vehicleFrountRayPoint.transform.name)
						{
							case "CarRayPoint":
							PlayerSoundManager.Instance.PlaySound("CarPassSound");
							break;


							case "BusRayPoint":
							PlayerSoundManager.Instance.PlaySound("BusPassSound");
							break;

							
							case "AutoRayPoint":
							PlayerSoundManager.Instance.PlaySound("AutoPassSound");
							break;
						}



						// This is set even when the ray point's name matched no case, so that
						// vehicle stays silent until re-enabled.
						dynamicVehicleReachFrount = true;
					}
				}
			}
		}
	}
}
