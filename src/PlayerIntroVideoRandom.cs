/*
 * Plays a character's intro animations and dance music: PlayerRandomAnimation maps a value of 1 to
 * 4 to an animator trigger, DanceComplete relays the dance's end to any OnDanceEnd listener, and
 * the music methods drive the AudioSource resolved in Awake.
 */
using UnityEngine;

public class PlayerIntroVideoRandom : MonoBehaviour
{
    public delegate void EndDanceAnimation();

    public Animator playerAnimator;
    public AudioSource audioSource;
    public AudioClip danceMusic;

    public EndDanceAnimation OnDanceEnd;

    private void Awake()
    {
        // Falls back to an AudioSource on the same GameObject so the music methods have one when
        // none was assigned.
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }
    }

    private void Start()
    {
    }

    public void PlayerRandomAnimation(int value)
    {
        // Values 1 to 3 fire one of the two other ideal triggers at random, e.g. 2 fires ideal1 or
        // ideal3; 4 fires idealDance; other values do nothing.
        switch (value)
        {
            case 1:
                // The integer overload excludes its upper bound, so this yields 0 or 1.
                if (Random.Range(0, 2) == 0)
                {
                    playerAnimator.SetTrigger("ideal2");
                }
                else
                {
                    playerAnimator.SetTrigger("ideal3");
                }
                break;
            case 2:
                if (Random.Range(0, 2) == 0)
                {
                    playerAnimator.SetTrigger("ideal1");
                }
                else
                {
                    playerAnimator.SetTrigger("ideal3");
                }
                break;
            case 3:
                if (Random.Range(0, 2) == 0)
                {
                    playerAnimator.SetTrigger("ideal2");
                }
                else
                {
                    playerAnimator.SetTrigger("ideal1");
                }
                break;
            case 4:
                playerAnimator.SetTrigger("idealDance");
                break;
        }
    }

    public void DanceComplete()
    {
        if (OnDanceEnd != null)
        {
            OnDanceEnd();
        }
    }

    public void PlayDanceMusic()
    {
        // The -1 default marks an unsaved setting, which leaves the source's current volume
        // unchanged.
        if (PlayerPrefs.GetFloat("musicVolume", -1f) != -1f)
        {
            audioSource.volume = PlayerPrefs.GetFloat("musicVolume");
        }

        audioSource.clip = danceMusic;
        audioSource.Play();
    }

    public void StopDanceMusic()
    {
        audioSource.Stop();
    }
}
