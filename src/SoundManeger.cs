/*
 * Holds scene-wide audio settings and the background music. Awake writes music and sound volumes
 * of 1 to PlayerPrefs when they are missing, then applies them to this object's music source and
 * the button-tap source. Outside MainMenu, Start picks the player sound manager for the chosen
 * character; in every scene it starts the music. When the app is backgrounded or paused in the
 * gameplay scene, it pauses play through GameplayUIManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManeger : MonoBehaviour 
{

	public PlayerSoundManager[] soundsType;

	[HideInInspector]
	public PlayerSoundManager playerSoundManager;

	public static SoundManeger Instance;

	public AudioSource selectMusicAudioSource;
	
	public AudioSource buttonTapAudio;

	int index;


	public AudioSource playButtonAudioSource;

	public float listenerVolume;

	public bool isListenerPaused;

	void Awake()
	{
		Instance = this;

		if(isListenerPaused)
		{
				
		}

		// A default of -1 tells a never-saved key apart from a saved 0, so a player who set the
		// volume to 0 keeps it.
		if (PlayerPrefs.GetFloat("musicVolume", -1) == -1)    // Settings not set
		{
		    PlayerPrefs.SetFloat("musicVolume", 1f);
		}

		if (PlayerPrefs.GetFloat("soundVolume", -1) == -1)    // Settings not set
		{
		    PlayerPrefs.SetFloat("soundVolume", 1f);
		}

		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("musicVolume");
		buttonTapAudio.volume = PlayerPrefs.GetFloat("soundVolume");
	
	}



	void Start()
	{
   		if(Application.loadedLevelName != "MainMenu")
   		{

			switch(GameplayUIManager.Instance.playerSexSelection)
			{
				case "Boy":
				// soundsType must hold the boy manager at index 0 and the female one at index 1;
				// any other selection leaves playerSoundManager null.
				playerSoundManager = soundsType[0];
				break;
				
				case "Female":
				playerSoundManager = soundsType[1];
				break;
			}
	
			selectMusicAudioSource.volume = PlayerPrefs.GetFloat("soundVolume");
		}

		// With this set, AudioListener.volume has no effect on the music; only the source's own
		// volume scales it.
		GetComponent<AudioSource>().ignoreListenerVolume = true;
		// AudioListener.pause is global and outlives scene loads, so this clears a pause that
		// applicationGoingBackgroundForIos may have set.
		AudioListener.pause = false;
		PlayBackgroundMusic ();
	}

	public void ChangeVolumeLow()
	{

		GetComponent<AudioSource>().volume = 0.1f;

	}

	void Update()
	{
		listenerVolume = AudioListener.volume;
		isListenerPaused = AudioListener.pause;
	}

	public void SelectMusic()
	{
		GetComponent<AudioSource>().ignoreListenerVolume = true;


		if(Application.loadedLevelName == "MainMenu")
		{

		}
	}
	
	public void BackButtonPressed()
	{

	}

	public void PlayMainMenuBackgroundMusic()
	{
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play();
	}

	public void PlayBackgroundMusic()
	{
		GetComponent<AudioSource>().Play();
	}

	IEnumerator startPlayBackgroundMusic()
	{
		yield return new WaitForSeconds(5);

		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play();
	}

	public void PauseMusic()
	{
		GetComponent<AudioSource>().Pause();
	}

	public void applicationGoingBackgroundForIos()
	{
		if(Application.loadedLevelName == "MunnaMichael_Game")
		{
			// Skipped when the player is dead or time is already stopped, so the pause menu isn't
			// opened twice.
			if(PlayerManager.Instance.isDead == false && Time.timeScale != 0)
			{
				GameplayUIManager.Instance.PauseButtonClicked();
			}

			AudioListener.pause = true;
		}
		else
		{
			// Outside the gameplay scene the listener is unpaused instead.
			AudioListener.pause = false;
		}
	}

	public void OnApplicationQuit()
	{
		 PlayerPrefs.SetString("BikeRideQuit", "true");
	}

	public void OnApplicationPause(bool isPause)
	{
		if(Application.loadedLevelName == "MunnaMichael_Game")
		{
			// While addIsPlaying is set, the game is not paused here.
			if(GameplayUIManager.Instance.addIsPlaying)
			{
				return;
			}

			// isPause is never read, so this runs both when the app leaves and when it returns,
			// and pauses if the game is still running.
			if(PlayerManager.Instance.isDead == false && Time.timeScale != 0)
			{
			 	GameplayUIManager.Instance.PauseButtonClicked();
			}
		}
		else
		{

		}
	}
}
