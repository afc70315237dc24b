/*
 * Routes named player sound requests to one shared AudioSource. Most effects use PlayOneShot so
 * they can overlap. Rain, the drunk laugh and the bike sounds are set as the source's clip and
 * started with Play, so starting one replaces another and Stop ends them. Several effects play
 * only when RandomSelection returns 1, and character-specific clips follow
 * GameplayUIManager.Instance.playerSexSelection.
 */
using UnityEngine;
using System.Collections;

public class PlayerSoundManager : MonoBehaviour 
{

	public AudioClip runningSound;

	public  AudioClip bikeRideSound;

	public AudioClip slidingSound;
	
	public AudioClip jumpSoundBoy;

	public AudioClip jumpSoundLady;

	public AudioClip obstacleHittingSound;

	public AudioClip fallingSoundBoy;

	public AudioClip fallingSoundLady;

	public AudioClip switchLaneSound;
	

	public AudioClip powerUpCrateBreakingSound;
	
	public AudioClip gemsCollectionSound;

	public AudioClip BikeWheelingCollectionSound;

	public AudioClip BikeColideWithObstacle;

	public AudioClip coinCollectionSound;

	public AudioClip carPassSound;

	public AudioClip carHornSound;

	public AudioClip carHornSound1;

	public AudioClip busPassSound1;

	[HideInInspector]
	public float footStepInterval = 0.8f;

	public AudioClip gameOver;

	public AudioClip busPassSound2;

	public AudioClip busPassSound3;

	public AudioClip busPassSound4;

	public AudioClip autoPassSound;

	public AudioClip autoPassSound1;

	public AudioClip bikeGetReStartSound;

	public AudioClip PlayerPantingSound;

	public AudioClip rainSound;

	public AudioClip thunderSound;

	public AudioClip yeahSound_Male;

	public AudioClip yeahSound_Female;

	public AudioClip PlayerIntroSound;

	public AudioClip ladyDrunkLaughSound;

	public AudioClip boyDrunkLaughSound;

	public AudioClip boyGettingBikeSound;

	public AudioClip ladyGettingBikeSound;

	public AudioClip badItemHadSound;

	public AudioClip superSkatesActivate;

	/// <summary>
	/// Each Awake overwrites this, so calls through it reach the most recently woken manager.
	/// </summary>
	public static PlayerSoundManager Instance;

	/// <summary>
	/// Every method below plays through this; Awake falls back to this object's own AudioSource
	/// when none is assigned in the Inspector.
	/// </summary>
	[SerializeField]
	private AudioSource audioSource;
	

	public enum PlayerSex {Female, Boy}

	void Awake()
	{
		Instance = this;

		if(audioSource == null)
		{
			audioSource = GetComponent<AudioSource>();
		}
		// The coroutine runs up to its first yield inside this call and reads
		// PlayerManager.Instance there, so that instance must already be set when this Awake runs.
		// It is started by name, so only a by-name StopCoroutine can halt it.
		StartCoroutine("Thunder");
		// GetFloat returns 0 for a key that was never saved, which would start this source muted.
		audioSource.volume = PlayerPrefs.GetFloat("soundVolume");
	}

	IEnumerator Thunder()
	{
		while(true)
		{
			// While the player is alive and it is raining, this tries thunder every 5 seconds of
			// scaled time, and PlaySound plays about half of those tries; otherwise it rechecks
			// every frame.
			if(PlayerManager.Instance.isDead == false && PlayerManager.Instance.isRain)
			{
				PlaySound("thunderSound");
				yield return new WaitForSeconds(5);
			}
			else
			{
				yield return null;
			}
		}
	}


	//Player sounds
	public void PlaySound(string sound) 
	{
		// Names are matched exactly, including case; an unknown name or PlayerPantingSound plays
		// nothing.
		switch (sound)
		{
			case "PlayerPantingSound":
			break;
			case "PlayerIntroSound":
				if(PlayerIntroSound != null)
				{
					audioSource.PlayOneShot(PlayerIntroSound);
				}
				break;
			case "thunderSound":
				// RandomSelection returns 1 or 2, so only about half the requests make a sound.
				int randomThunder = RandomSelection();
				if(randomThunder == 1)
				{
					if (thunderSound != null)
					{
						audioSource.PlayOneShot(thunderSound);
					}
				}
				break;
			case "slidingSound":
				int randomSlide = RandomSelection();
				if(randomSlide == 1)
				{
					if (slidingSound != null)
					{
						Debug.Log("sliding");
					}
				}
				break;

			case "jumpSound":
				// Only the "Boy" and "Female" selections have clips; any other value plays
				// nothing.
				switch(GameplayUIManager.Instance.playerSexSelection)
				{
					case "Boy":
					if(jumpSoundBoy != null)
					{
						audioSource.PlayOneShot(jumpSoundBoy);
					}
					break;
					
					case "Female":
					
					if(jumpSoundLady != null)
					{
						audioSource.PlayOneShot(jumpSoundLady);
					}
					break;
				}
				break;

			case "obstacleHittingSound":
				int random = RandomSelection();
				
				if (random == 1) 
				{
					
					if (obstacleHittingSound != null)
					{
						audioSource.PlayOneShot(obstacleHittingSound);
					}
				}
				break;

			case "defeatedSound":
				switch(GameplayUIManager.Instance.playerSexSelection)
				{
					case "Boy":
					
					if(fallingSoundBoy != null)
					{
						audioSource.PlayOneShot(fallingSoundBoy);
					}
					
					break;
					
					case "Female":
					
					if(fallingSoundLady != null)
					{
						audioSource.PlayOneShot(fallingSoundLady);
					}
					
					break;
				}
				break;
				
				
			case "fallingSound":
				switch(GameplayUIManager.Instance.playerSexSelection)
				{
					case "Boy":
					
					if(fallingSoundBoy != null)
					{
						audioSource.PlayOneShot(fallingSoundBoy);
					}
					
					break;
					
					case "Female":
					
					if(fallingSoundLady != null)
					{
						audioSource.PlayOneShot(fallingSoundLady);
					}
					
					break;
				}
				break;

			case "yeahSound":
				switch(GameplayUIManager.Instance.playerSexSelection)
				{
					case "Boy":
					
					if(yeahSound_Male != null)
					{
						audioSource.PlayOneShot(yeahSound_Male);
					}
					
					break;
					
					case "Female":
					
					if(yeahSound_Female != null)
					{
						audioSource.PlayOneShot(yeahSound_Female);
					}
					
					break;
				}
				break;
				
			case "switchLaneSound":
				if(switchLaneSound != null)
				{
					audioSource.PlayOneShot(switchLaneSound);
				}
				break;
				
			case "powerUpCrateBreakingSound":
				if(powerUpCrateBreakingSound != null)
				{
					audioSource.PlayOneShot(powerUpCrateBreakingSound);
				}
				break;
				
			case "BikeWheelingSound":
				if(BikeWheelingCollectionSound != null)
				{
					audioSource.PlayOneShot(BikeWheelingCollectionSound);
				}
				break;

			case "BikeColideWithObstacle":
				if(BikeColideWithObstacle != null)
				{		
					audioSource.PlayOneShot(BikeColideWithObstacle);
				}
				break;
				
			case "BikeGetSound":
				if(bikeGetReStartSound != null)
				{
					audioSource.PlayOneShot(bikeGetReStartSound);
				}
				break;
				
			case "coinCollectionSound":
				if(coinCollectionSound != null)
				{
					audioSource.PlayOneShot(coinCollectionSound);
				}
				break;
				
			case "GemsSound":
				if(gemsCollectionSound != null)
				{
					audioSource.PlayOneShot(gemsCollectionSound);
				}
				break;

			case "CarPassSound":
				// The pick has two stages. The coin flip passes half the calls, then Range(1,4)
				// yields 1, 2 or 3, so the pass sound and each horn play on about one call in six.
				int randomCarPass = RandomSelection();
				if(randomCarPass == 1)
				{
					if(carPassSound != null)
					{
						switch(UnityEngine.Random.Range(1,4))
						{
							case 1:
							audioSource.PlayOneShot(carPassSound);
							break;

							case 2:
							audioSource.PlayOneShot(carHornSound);
							break;

							case 3:
							audioSource.PlayOneShot(carHornSound1);
							break;
						}
					}
				}
				break;

			case "AutoPassSound":
				if(autoPassSound != null)
				{
					// AutoRandomSelection returns 1 to 4, so only about one call in four plays.
					int randomAutoPass = AutoRandomSelection();
				
					if(randomAutoPass == 1)
					{
// Sets the shared source to the saved soundVolume minus 0.2, so 1 becomes 0.8; every later sound
// on this source stays at that level until something resets it.
audioSource.volume = (PlayerPrefs.GetFloat("soundVolume")) - 0.2f;

						// Integer Range excludes the maximum, so this yields 1 or 2, an even pick
						// between the two clips.
						switch(UnityEngine.Random.Range(1,3))
						{

							case 1:
							audioSource.PlayOneShot(autoPassSound);
							break;

							case 2:
							audioSource.PlayOneShot(autoPassSound1);
							break;
						}
					}
				}
				break;


			case "BusPassSound":
				int randomBusPass = RandomSelection();
				
				if(randomBusPass == 1)
				{
					// Range(1,5) yields 1 to 4, one bus clip each, so after the coin flip each
					// clip plays on about one call in eight.
					switch(UnityEngine.Random.Range(1,5))
					{

						case 1:
						audioSource.PlayOneShot(busPassSound1);
						break;

						case 2:
						audioSource.PlayOneShot(busPassSound2);
						break;

						case 3:
						audioSource.PlayOneShot(busPassSound3);
						break;

						case 4:
						audioSource.PlayOneShot(busPassSound4);
						break;

					}
				}
				break;

			case "superSkatesActivate":	
					audioSource.PlayOneShot(superSkatesActivate);
			break;
			default:
				break;
		}
	}

	public void PlayGameOverSound()
	{
		audioSource.PlayOneShot(gameOver);

	}

	public void PlaySlideSound()
	{
		audioSource.PlayOneShot(slidingSound);
	}


	// play while player collecting bad item
	IEnumerator GirlDrunkSoundEnableNOW()
	{
		// Waits 0.3 seconds of scaled time after badItemHadSound starts, then makes the laugh the
		// source's looping clip.
		yield return new WaitForSeconds(0.3f);
		audioSource.clip = ladyDrunkLaughSound;
		audioSource.loop = true;
		audioSource.Play();
	}

	public void GirlDrunkSoundEnable()
	{
		audioSource.PlayOneShot(badItemHadSound);
		// Started by name so GirlDrunkSoundDisable can cancel it while the delay is still pending.
		StartCoroutine("GirlDrunkSoundEnableNOW");
	}

	public void GirlDrunkSoundDisable()
	{
		// Stopped first so a pending delay can't start the laugh after this call.
		StopCoroutine("GirlDrunkSoundEnableNOW");
		audioSource.clip = ladyDrunkLaughSound;
		// Stop halts the whole shared source, so rain or bike sounds playing on it end too.
		audioSource.Stop();
	}

	
	IEnumerator BoyDrunkSoundEnableNOW()
	{
		yield return new WaitForSeconds(0.3f);
		audioSource.clip = boyDrunkLaughSound;
		audioSource.loop = true;
		audioSource.Play();
	}

	public void BoyDrunkSoundEnable()
	{
		audioSource.PlayOneShot(badItemHadSound);
		StartCoroutine("BoyDrunkSoundEnableNOW");
	}
	
	public void BoyDrunkSoundDisable()
	{
		StopCoroutine("BoyDrunkSoundEnableNOW");
		audioSource.clip = boyDrunkLaughSound;
		audioSource.Stop();
	}
	
	public void BoyGettingOnBike()
	{
		print ("Boy Bike Sound enable---------------------->");
		audioSource.clip = boyGettingBikeSound;
		// loop is cleared here because rain and the drunk laugh leave it true on the shared
		// source.
		audioSource.loop = false;
		audioSource.Play();
	}
	
	public void BoyGettingOffBike()
	{
		print ("Boy Bike Sound disable---------------------->");
		audioSource.clip = boyGettingBikeSound;
		audioSource.Stop();
	}

	public void GirlGettingOnBike()
	{
		print ("Girl Bike Sound enable---------------------->");
		audioSource.clip = ladyGettingBikeSound;
		audioSource.loop = false;
		audioSource.Play();
	}
	
	public void GirlGettingOffBike()
	{
		print ("Girl Bike Sound disable---------------------->");
		audioSource.clip = ladyGettingBikeSound;
		audioSource.Stop();
	}
	
	public void RainSoundEnable()
	{
		// This replaces the source's current clip, so a looping laugh or bike sound stops when
		// rain starts.
		audioSource.clip = rainSound;
		audioSource.loop = true;
		audioSource.Play();
	}
	
	public void RainSoundDisable()
	{
		audioSource.clip = rainSound;
		audioSource.Stop();
	}

	public void PlayBikeRidingSound()
	{
		audioSource.clip = bikeRideSound;
		// loop is not set here, so this clip repeats or not depending on which method last set
		// loop on the shared source.
		audioSource.Play();
	}

	public void StopBikeRidingSound()
	{
		audioSource.clip = bikeRideSound;
		audioSource.Stop();
	}

	public int RandomSelection()
	{
		// Integer Range excludes the maximum, so this returns 1 or 2 with equal odds; callers play
		// only on 1.
		return UnityEngine.Random.Range(1, 3);
	}

	public int AutoRandomSelection()
	{
		return UnityEngine.Random.Range(1, 5);
	}


	public void PlayRunningSound()
	{

	}
}
