/*
 * Keeps a gem object alive for at most 200 seconds after each enable. It hides the object as soon
 * as a 10-unit ray from rayPoint, limited to layerMask, hits an object named MoveCar. While
 * enabled, it answers PlayerManager's gems-effect flag by showing the particle effect and briefly
 * blinking gemsParent off.
 */
using UnityEngine;
using System.Collections;

public class PowerUpGemsMainClass : MonoBehaviour 
{
	public Transform rayPoint;
	public LayerMask layerMask;
    public GameObject gemsParent;
    public GameObject gemsParticleEffect;

    void OnEnable()
	{
		StopCoroutine ("Disable");
		StartCoroutine ("Disable");
        gemsParticleEffect.SetActive(false);
        gemsParent.SetActive(true);
    }


    void OnDisable()
	{
		StopCoroutine ("Disable");
	}
	void LateUpdate()
	{
		RaycastHit hit;
		if(rayPoint && Physics.Raycast(rayPoint.position,rayPoint.forward,out hit,10f,layerMask))
		{
			Debug.DrawRay(transform.position,rayPoint.forward,Color.green);

			if(hit.transform.name.Equals("MoveCar"))
			{
				
				StopCoroutine("Disable");
				gameObject.SetActive(false);
			}
		}
	}

    void Update()
    {
        if (PlayerManager.Instance.gemsParticleEffectEnable)
        {
            gemsParticleEffect.SetActive(true);
            // Clearing the flag means the first enabled instance to check it plays the effect,
            // once per request.
            PlayerManager.Instance.gemsParticleEffectEnable = false;
            StartCoroutine("CloseGemsParticleEffect");
        }
    }

    IEnumerator CloseGemsParticleEffect()
    {
        // gemsParent is hidden after 0.05 s and shown again 0.2 s later, while the particle object
        // stays on until the next enable.
        yield return new WaitForSeconds(0.05f);
        gemsParent.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        gemsParent.SetActive(true);
    }
    
    IEnumerator Disable()
	{
		yield return new WaitForSeconds (200f);
		gameObject.SetActive (false);
	}


}
