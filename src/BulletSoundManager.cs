/*
 * Plays weapon and power-up clips by name through this object's AudioSource with PlayOneShot, so
 * overlapping shots don't cut each other off. Each name maps to one clip field, and a null clip or
 * an unknown name plays nothing. StopSound stops the shared source.
 */
using UnityEngine;

public class BulletSoundManager : MonoBehaviour {

	public AudioClip powerShootBarFullSound;
	public AudioClip powerShotSound;
	public AudioClip bazookaShotSound;
	public AudioClip fireBallShotSound;
	public AudioClip fireMagnumSound;

	public AudioClip invincibleMusic;
	public AudioClip laBlastSound;


	void Awake()
	{
	}
	

	/// <summary>
	/// The string must match a case label exactly, including capitalization; each label is spelled
	/// the same as its clip field.
	/// </summary>
	public void PlaySound(string sound) 
	{
		switch (sound)
		{
			case "powerShootBarFullSound":
				if (powerShootBarFullSound != null)
				{
					GetComponent<AudioSource>().PlayOneShot(powerShootBarFullSound);
				}
				break;


			case "powerShotSound":
				if (powerShotSound != null)
				{
					GetComponent<AudioSource>().PlayOneShot(powerShotSound);
				}
				break;

			case "bazookaShotSound":
				if (bazookaShotSound != null)
				{
					GetComponent<AudioSource>().PlayOneShot(bazookaShotSound);
				}
				break;

			case "fireBallShotSound":
				if (fireBallShotSound != null)
				{
					GetComponent<AudioSource>().PlayOneShot(fireBallShotSound);
				}
				break;

			case "fireMagnumSound":
				if (fireMagnumSound != null)
				{
					GetComponent<AudioSource>().PlayOneShot(fireMagnumSound);
				}
				break;

			case "invincibleMusic":
				if (invincibleMusic != null)
				{
					GetComponent<AudioSource>().PlayOneShot(invincibleMusic);
				}
				break;

			case "laBlastSound":
				if (laBlastSound != null)
				{
					GetComponent<AudioSource>().PlayOneShot(laBlastSound);
				}
				break;
			default:
				break;
		}
	}

	public void StopSound()
	{
		GetComponent<AudioSource>().Stop();
	}
}
