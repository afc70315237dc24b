/*
 * Plays an enemy's damage, death and shoot clips by name on this object's AudioSource. Each sound
 * is assigned as the clip and started with Play, so a new sound replaces the one already playing.
 */
using UnityEngine;

public class ThiefSoundManager : MonoBehaviour {

	public AudioClip takingDamageSound;
	
	public AudioClip deathSound;

	public AudioClip shootSound;
	
	void Awake()
	{
	}
	
	
	public void PlaySound(string sound) 
	{
		switch (sound)
		{
			case "takingDamageSound":
				if (takingDamageSound != null)
				{
					// A damage sound that is already playing is left to finish, so repeated hits
					// don't restart it; death and shoot always restart.
					if(GetComponent<AudioSource>().clip == takingDamageSound && GetComponent<AudioSource>().isPlaying)
					{
						return;
					}

					GetComponent<AudioSource>().clip = takingDamageSound;
					GetComponent<AudioSource>().Play();
				}
				break;
				
				
			case "deathSound":
				if (deathSound != null)
				{
					GetComponent<AudioSource>().clip = deathSound;
					GetComponent<AudioSource>().Play();
				}
				break;
				

				
			case "shootSound":
				if (shootSound != null)
				{
					GetComponent<AudioSource>().clip = shootSound;
					GetComponent<AudioSource>().Play();
				}
				break;
		}
	}

}
