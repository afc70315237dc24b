/*
 * Plays a button sound that ignores listener pause and volume, unless the saved sound setting is
 * something other than "true". A missing setting counts as "true".
 */
using UnityEngine;

public class ButtonSoundPlayer : MonoBehaviour 
{
	public AudioSource mainMenuAudioSource;


    void Awake()
    {
        mainMenuAudioSource.ignoreListenerPause = true;
        mainMenuAudioSource.ignoreListenerVolume = true;
    }

	public void PlaySound()
	{
        if (PlayerPrefs.GetString("IsSoundEnabled", "true").Equals("true"))
        {
            mainMenuAudioSource.Play();
        }
    }
}
