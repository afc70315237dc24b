/*
 * Controls the player character: it turns swipe gestures into character states, keeps the player
 * on one of three lanes, runs the PowerUpType powerups, switches between running and bike riding,
 * and handles death, revive and pickups. Pickups and obstacles reach it through Unity's
 * OnTriggerEnter and OnControllerColliderHit callbacks. Every powerup activation first calls Rest,
 * which ends the previous powerup through powerUpDisable, so only one _powerUpCurrentState is live
 * at a time. A per-frame coroutine started in OnEnable counts the active powerup down, pulls coins
 * in while the magnet is on, and raycasts ahead for obstacles. Death runs MakePlayerDead, then
 * WaitForPlayerDie, then a revive through ReviveAndPlay and StartRunning, with state shared with
 * PlayerManager, GameplayUIManager, the camera controllers and the Singleton's parsed player and
 * powerup dictionaries.
 */
using UnityEngine;
using System.Collections;
using MM;
using System.Collections.Generic;

public class PlayerControllerMove :  CharacterMainClass
{
    /// <summary>
    /// Powerup kinds tracked in _powerUpCurrentState. None is the idle value, and powerUpDisable
    /// still clears every particle effect when called in that state.
    /// </summary>
    public enum PowerUpType
    {
        Magnet,
        Sheild,
        Tequila,
        Sprites,
        BonusScore,
        CapsDoubler,
        Gems,
        None
    }
    public Shader UnlitTranspers;
    Shader preShader;
    /// <summary>
    /// The one active powerup. powerUpDisable switches on this value to decide what to tear down,
    /// so each activation must call Rest before assigning a new value here, or the old powerup's
    /// effects stay on.
    /// </summary>
    private PowerUpType _powerUpCurrentState;


    //Footstep sounds
    public AudioClip[] footStepSound;
    [SerializeField]
    private AudioSource playerAudioSource;

    public int ammoCount;

    //Bike
    public GameObject isBike;
    public GameObject bikeToManParticleSplash;

    //Swipe
    public GameObject LeftSwipeParticleEffects;
    public GameObject RightSwipeParticleEffects;

    //Power UPS
    public int maximumLevels;
    public int spriteLevel;
    public int tequilaLevel;
    public int magnetLevel;
    public int shieldLevel;
    public int bonusScoreLevel;
    public int capsDoublerLevel;

    //Set ACHIVEMENT
    public int achievementValueCheck;
    /// <summary>
    /// Ground height captured in OnEnable. MakePlayerDead lifts the body to 0.2 above this so a
    /// death pose does not sink into the track.
    /// </summary>
    float yPos;

    //Achievement to check
    public int playerCurrentGemsCount;

    //Bike
    public float bikeDurationValue;

    //Static instance
    public static PlayerControllerMove Instance;

    public bool isBulletFire = false;
    public float currentDurationBulletFire;
    public UnityEngine.UI.Image bulletFireValue;

    #region Animal Kill

    public LayerMask layerMask;
    public Transform animalRayPoint;

    #endregion

    #region Bike To Man

    public Transform pivot;
    public Transform pivotParent;

    #endregion
    /// <summary>
    /// Full length in seconds of the active powerup's countdown, and the denominator of the UI fill
    /// ratio. It drops back to 8 whenever ResetVar or Rest runs.
    /// </summary>
    private float currentDuration = 8;
    /// <summary>
    /// Seconds between footstep sounds. footStep overwrites it each step from the current run
    /// speed.
    /// </summary>
    public float footStepLength = 0.4f;

    #region Private Variables
    /// <summary>
    /// Holds the parsed player and powerup dictionaries that every level lookup and save in this
    /// class reads from or writes to.
    /// </summary>
    Singleton gameManager = Singleton.GetInstance();
    /// <summary>
    /// Set by each timed activation to 0.032 divided by the duration. For a 10 second magnet that
    /// is 0.0032.
    /// </summary>
    private float minusDuration;
    /// <summary>
    /// True while no powerup countdown runs. Timed activations clear it, and ResetVar or the end of
    /// the countdown sets it again.
    /// </summary>
    bool stopTimer = true;
    public bool gemsCollector = true;
    public bool bauble = true;
    public int reviveNPlayCount = 1;
    /// <summary>
    /// Seconds left on the powerup countdown. Zero means the countdown has not started yet, so
    /// ReducePowerUpTimer loads currentDuration into it on the next frame.
    /// </summary>
    float mPowerupTimer = 0.0f;
    bool canBulletFire = true;
    float maxDuration = 1;
    #endregion
    #region FallDown
    public Transform CameraMoveObject;
    /// <summary>
    /// The obstacle that last killed the player. DisableObstacles may hide its parent, and
    /// ReviveAndPlay turns its collider off or back on.
    /// </summary>
    GameObject collidedObject = null;


    /// <summary>
    /// Run speed at the moment of death, saved before MakePlayerDead zeroes speedMove.
    /// </summary>
    float preLastSpeed;

    Vector3 thiefPositionRest = Vector3.zero;
    public Transform playerLeftSpwn;
    public Transform playerRightSpwn;
    /// <summary>
    /// Set when a DoRagDoll obstacle kills the player. It makes MakePlayerDead skip the height snap
    /// and makes revive respawn at a side spawn point instead of re-laning. DoCountDownAnimate or
    /// the tutorial revive clears it.
    /// </summary>
    bool isRagDoll = false;
    /// <summary>
    /// Set by the plain death branch of MakePlayerDead, which also records playerPrePostion.
    /// ReviveAndPlay returns the player to that spot and clears the flag.
    /// </summary>
    bool isFallingDown = false;
    Vector3 playerPrePostion = Vector3.zero;
    /// <summary>
    /// Revive point for the tutorial. A Tutorial trigger sets it to 10 units behind the player on
    /// z.
    /// </summary>
    Vector3 playerPreFallPostion = Vector3.zero;
    float thiefSpeed = 0;
    #endregion

    #region PowerUpManaction
    public GameObject magentCollecter;
    public GameObject magnetParticleEffectMale;
    public GameObject magnetParticleEffectFemale;
    public GameObject shieldParticleEffectMale;
    public GameObject shieldParticleEffectFemale;
    public GameObject capsDoublerParticleEffectMale;
    public GameObject capsDoublerParticleEffectFemale;
    public GameObject bonusScoParticleEffectMale;
    public GameObject bonusScoParticleEffectFemale;

    public Renderer PlayerMesh;

    #endregion

    #region OnOffBullet

    [HideInInspector] 
    Texture PlayerMainTexture;
    public double blinkTimer;
    public bool onoffMesh = false;

    #endregion

    /// <summary>
    /// Shield immunity. While true, the obstacle ray and collider hits ignore death obstacles and
    /// FallDown or Drown contacts do nothing. StartRunning also sets it for 3 seconds after a
    /// normal revive.
    /// </summary>
    public bool isInvisibleMode = false;
    /// <summary>
    /// Short grace flag raised around bike transitions. Front and back obstacles are ignored while
    /// it is set, and ResetVar, ManToBikeParticleEffectsClose and BlurGetDown clear it.
    /// </summary>
    public bool BikeToManColiderControlMode = false;
    public float animatorSpeed;
    #region MUNNA POWERUPS

    [Header("MUNNA MICHAEL")]
    public GameObject munna_Hat;
    public GameObject munna_Hat2;
    public GameObject glow;
    public GameObject munna_Jacket;
    #endregion
    #region Awake/Start
    /// <summary>
    /// Publishes this component as the static Instance and as PlayerManager's player reference, so
    /// other scripts and BikeToManKeepPlayerOnTrack reach this same object.
    /// </summary>
    public void Awake()
    {
        Instance = this;

        // Falls back to an AudioSource on the same GameObject when none is assigned in the
        // inspector. footStep plays through this source.
        if(playerAudioSource == null)
            playerAudioSource = GetComponent<AudioSource>();

        PlayerManager.Instance.playerControllerObjRef = this;

        PlayerStartStand();

	}
   
    /// <summary>
    /// Prepares a run each time the component is enabled. It picks the bike bar increment from the
    /// saved ride flags, caches animator and mesh data, subscribes to gestures and starts the
    /// per-frame powerup loop.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();
        // On the very first launch all three ride flags are written, Init as "true", so the next
        // bike start sees Init. Only string values "true" and "false" are stored.
        if (!PlayerPrefs.HasKey("BikeRideInit"))
        {
            PlayerPrefs.SetString("BikeRideInit", "true");
            PlayerPrefs.SetString("BikeRideQuit", "false");
            PlayerPrefs.SetString("BikeRideRestart", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 5f;
        }
        else
        {
            // Flags are checked in priority order Init, Quit, Restart. For example Init "false"
            // and Restart "true" gives an increment of 1.66. ManToBike and PlaySkate consume the
            // flags, and WaitForPlayerDie sets Restart after a death.
            if (PlayerPrefs.GetString("BikeRideInit").Equals("true"))
                PlayerManager.Instance.bikeBarIncrementValue = 5f;
            else if (PlayerPrefs.GetString("BikeRideQuit").Equals("true"))
                PlayerManager.Instance.bikeBarIncrementValue = 2.5f;
            else if (PlayerPrefs.GetString("BikeRideRestart").Equals("true"))
                PlayerManager.Instance.bikeBarIncrementValue = 1.66f;
            else
                PlayerManager.Instance.bikeBarIncrementValue = 1.25f;
        }
        animatorSpeed = animator.speed;
        animator.SetTrigger("Idle");
        PlayerMainTexture = PlayerMesh.GetComponent<Renderer> ().material.mainTexture;
        // Paired with the unsubscribe in OnDisable, so enabling the component again does not
        // register GestureController twice.
        TouchController.On_Gesture += GestureController;
        _powerUpCurrentState = PowerUpType.None;
        // Sampled here, so the death height in MakePlayerDead uses the player's height at enable
        // time.
        yPos = transform.position.y;
        Singleton.Instance.bikeAnimPlaying = false;
        // Starts the loop that runs every frame for the component's lifetime. It handles debug
        // keys, the magnet pull, the powerup countdown and the obstacle ray.
        StartCoroutine(ReducePowerUpTimer());
    }

    /// <summary>
    /// Remembers the mesh's original shader and starts the footstep loop by name, so
    /// StopCoroutine("footStep") can stop it.
    /// </summary>
    public override void Start()
    {
        base.Start();
        preShader = PlayerMesh.sharedMaterial.shader;
        StartCoroutine("footStep");
    }

    public override void OnStartRun()
    {
        base.OnStartRun();
    }
    /// <summary>
    /// Plays one random footstep clip per step while the player runs on the ground. It stays silent
    /// while jumping, sliding, dead, on the bike or nearly still (speed 0.3 or less), and checks
    /// again every frame.
    /// </summary>
    IEnumerator footStep()
    {
        while (true)
        {
            if (characterController.isGrounded)
            {
                if (characterController.velocity.magnitude > 0.3f
                    && currentState != CharacterState.Jumping
                    && currentState != CharacterState.Sliding
                    && !PlayerManager.Instance.isDead
                    && !PlayerManager.Instance.isBikemode
                    )
                {
                    playerAudioSource.PlayOneShot(footStepSound[Random.Range(0, footStepSound.Length)]);
                    // The step interval shrinks as speed grows. At speedMove 60 a step plays every
                    // 12/60 = 0.2 s, and at 40 every 0.3 s.
                    footStepLength = 12 /PlayerManager.Instance.speedMove;
                    yield return new WaitForSeconds(footStepLength);
                }
                else
                {
                    yield return null;
                }
            }
            else
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Re-lanes the player after leaving the bike, unless a rag-doll death is pending, and always
    /// re-enables input, which BikeToManMode had disabled. It reads the transform through
    /// PlayerManager's reference, which Awake set to this object.
    /// </summary>
    public void BikeToManKeepPlayerOnTrack()
    {

        if (!isRagDoll)
        {
            // Facing along ±x means lanes are spread along z, and facing along ±z means lanes are
            // spread along x. Unity's Vector3 == is approximate, so only a facing on one of the
            // four axes moves the player.
            Transform player = PlayerManager.Instance.playerControllerObjRef.transform;
            Vector3 tempVector = player.transform.position;
            Vector3 playerPos = transform.position;
            if (player.transform.forward == Vector3.right)
            {
                PlacePlayer(playerPos, true);
            }

            if (player.transform.forward == Vector3.left)
            {
                PlacePlayer(playerPos, true);
            }


            if (player.transform.forward == Vector3.forward)
            {
                PlacePlayer(playerPos, false);
            }


            if (player.transform.forward == Vector3.back)
            {
                PlacePlayer(playerPos, false);
            }
        }

        TouchController.Instance.isInputsDisabled = false;
    }

    /// <summary>
    /// Snaps the player to the centre of its current lane using the same facing test as
    /// BikeToManKeepPlayerOnTrack. Revive code calls it after the countdown so the player restarts
    /// on a lane centre.
    /// </summary>
    public void KeepPlayerOnTrack()
    {

        Transform temp = transform;
        Vector3 tempVector = transform.position;
        Vector3 playerPos = transform.position;
        // Unity's Vector3 == compares within a small tolerance, so a player turned partly between
        // axes matches none of the four cases and keeps its position.
        if (transform.forward == Vector3.right)
        {
            PlacePlayer(playerPos, true);
        }

        if (transform.forward == Vector3.left)
        {
            PlacePlayer(playerPos, true);
        }


        if (transform.forward == Vector3.forward)
        {
            PlacePlayer(playerPos, false);
        }


        if (transform.forward == Vector3.back)
        {
            PlacePlayer(playerPos, false);
        }
    }

    /// <summary>
    /// Sets one axis of temp to the lane midpoint for playerMoveCount -1, 0 or 1. isZ chooses z for
    /// runs along x. For example, facing right in lane 1 moves z to midPointLaneZ3 and keeps x and
    /// y. Any other playerMoveCount writes the position back unchanged.
    /// </summary>
    public void PlacePlayer(Vector3 temp, bool isZ)
    {
        if (isZ)
        {
            if (playerMoveCount == -1)
            {
                playerMoveCount = -1;
                temp.z = PlayerManager.Instance.midPointLaneZ1;
            }
            else if (playerMoveCount == 0)
            {
                playerMoveCount = 0;
                temp.z = PlayerManager.Instance.midPointLaneZ2;
            }
            else if (playerMoveCount == 1)
            {
                playerMoveCount = 1;
                temp.z = PlayerManager.Instance.midPointLaneZ3;
            }

        }
        else
        {
            if (playerMoveCount == -1)
            {
                playerMoveCount = -1;
                temp.x = PlayerManager.Instance.midPointLaneX1;
            }
            else if (playerMoveCount == 0)
            {
                playerMoveCount = 0;
                temp.x = PlayerManager.Instance.midPointLaneX2;
            }
            else if (playerMoveCount == 1)
            {
                playerMoveCount = 1;
                temp.x = PlayerManager.Instance.midPointLaneX3;
            }

        }
        // Only the lateral axis was changed. The height and the run-direction coordinate come from
        // the position that was passed in.
        transform.position = temp;
    
    }

    /// <summary>
    /// Reads powerupDetailsDict[name]["Level"+n]["Value"] and parses it as a float. For example
    /// ("Magnet", 3) reads the Level3 entry. float.Parse follows the current culture and throws on
    /// a null or non-numeric string.
    /// </summary>
    public float GetHealthValue(string powerupName, int levelNumber)
    {
        IDictionary innerPowerupDict = (IDictionary)gameManager.powerupDetailsDict[powerupName];
        IDictionary innerLevelDict = (IDictionary)innerPowerupDict["Level" + levelNumber];
        string metricValue = (string)innerLevelDict["Value"];
        return float.Parse(metricValue);
    }

    #endregion
    /// <summary>
    /// Runs once per frame, since yield return 0 waits a single frame. Each frame it polls debug
    /// keys, pulls magnet coins, advances the powerup countdown and casts the forward obstacle ray,
    /// in that order.
    /// </summary>
    IEnumerator ReducePowerUpTimer()
    {
        while (true)
        {
            // Debug keys are read here on every frame, so the keyboard shortcuts work in every
            // build that runs this loop.
            PollDebugKeys();
            // The magnet picks up every coin within its reach.
            if (magentCollecter.activeSelf)
                foreach (Collider coin in Physics.OverlapSphere(magentCollecter.transform.position, 15))
                    if (coin.CompareTag("Coin"))
                        OnTriggerEnter(coin);
            // The countdown pauses while PlayerManager is paused. It uses scaled delta time, so
            // slow motion also slows it.
            if (!stopTimer)
            {
                if (!PlayerManager.Instance.pause)
                {
                    // Lazy start: activations leave mPowerupTimer at 0 through Rest, and this
                    // first tick loads the full duration.
                    if (mPowerupTimer == 0)
                    {
                        mPowerupTimer = currentDuration;
                    }
                    
                    mPowerupTimer = mPowerupTimer - Time.deltaTime;
                    // The fill runs from 1 down to 0. With an 8 second duration, after 2 s the
                    // timer is 6 and the fill is 6/8 = 0.75.
                    GameplayUIManager.Instance.powerUpFillImage.fillAmount = mPowerupTimer / currentDuration;
                    // On expiry the fill is pinned to 0 and the timer stopped before
                    // powerUpDisable runs, so the bar never shows a negative fraction.
                    if (mPowerupTimer <= 0)
                    {
                        GameplayUIManager.Instance.powerUpFillImage.fillAmount = 0;
                        mPowerupTimer = 0;
                        stopTimer = true;
                        powerUpDisable();
                    }
                }
            }

            RaycastHit animalRayHit;

            // Looks 5 units ahead of animalRayPoint on layerMask. A FrontDieObstacles hit can kill
            // the player before the character controller touches it.
            if (animalRayPoint && Physics.Raycast(animalRayPoint.position, animalRayPoint.forward, out animalRayHit, 5, layerMask))
            {
                    if (animalRayHit.collider.gameObject.tag == "FrontDieObstacles")
                    {
                        // With the shield on, or while leaving the bike, the obstacle is ignored for
                        // good instead of killing the player.
                        if (isInvisibleMode || BikeToManColiderControlMode) //Invisible mode is used when Sheild powerup is active
                            Physics.IgnoreCollision(animalRayHit.collider, GetComponent<Collider>());
                        else if (!PlayerManager.Instance.isDead && !PlayerManager.Instance.isBikemode)
                        {
                            animator.SetTrigger("FrontDieV2");
                            currentState = CharacterState.FrontDie;
                            MakePlayerDead(true, false, false);
                        }
                    }

            }	

            // yield return 0 waits one frame, the same as yield return null.
            yield return 0;
        }
        }
    /// <summary>
    /// Reports the object's name to both analytics services with a label for each vehicle or
    /// barrier. The prefab name and its "(Clone)" instance name share a case. Names not listed send
    /// nothing, and OnTriggerEnter calls this for every trigger it enters.
    /// </summary>
    void ObstacleSmashAnalytics(string objectName)
    {
        switch (objectName)
        {
            case "Jaguaar(Clone)" :
            case "Jaguaar":
                MM.AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string>() { { "ObstacleSmash", "Taxi" } });
                MM.AnalyticsManager.Instance.AddGoogleEvent("Play", "Taxi", "Obstacle smash", 100);
                break;
            case "Bus(Clone)":
            case "Bus":
                MM.AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string>() { { "ObstacleSmash", "Bus" } });
                MM.AnalyticsManager.Instance.AddGoogleEvent("Play", "Bus", "Obstacle smash", 100);
                break;
            case "BarricadeSlide(Clone)":
            case "BarricadeSlide":
                MM.AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string>() { { "ObstacleSmash", "Barricade" } });
                MM.AnalyticsManager.Instance.AddGoogleEvent("Play", "Barricade", "Obstacle smash", 100);
                break;
            case "BarriacdeThin_Mdl(Clone)":
            case "BarriacdeThin_Mdl":
                MM.AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string>() { { "ObstacleSmash", "Cone" } });
                MM.AnalyticsManager.Instance.AddGoogleEvent("Play", "Cone", "Obstacle smash", 100);
                break;
            case "Cone(Clone)":
            case "Cone":
                MM.AnalyticsManager.Instance.AddFlurryEvent("Play", new Dictionary<string, string>() { { "ObstacleSmash", "Barrel" } });
                break;
            default:
        break;
        }
    }

    /// <summary>
    /// Ends whatever _powerUpCurrentState names: it resets the timer through ResetVar, hides that
    /// powerup's particles and UI, and undoes its gameplay changes. Each case except None returns
    /// the state to None. Rest, MakePlayerDead, ReviveAndPlay and the countdown's expiry all call
    /// it.
    /// </summary>
    public void powerUpDisable()
    {
        switch (_powerUpCurrentState)
        {

            // DisableInvisibleMode runs while the state is still Sheild, so its
            // ShieldParticleDisable call does nothing. That is why this case hides the shield
            // particles itself.
            case PowerUpType.Sheild:
                DisableInvisibleMode();
                ResetVar();
				GameplayUIManager.Instance.powerUPBar.SetActive(false);
                GameplayUIManager.Instance.greedyFloatAd.SetActive(true);
                _powerUpCurrentState = PowerUpType.None;
                shieldParticleEffectMale.SetActive(false);
                if (shieldParticleEffectFemale != null)
                    shieldParticleEffectFemale.SetActive(false);
                JacketShieldEffet(false);
                break;

            case PowerUpType.Magnet:
                DisableMagnetMode();
                ResetVar();
                GameplayUIManager.Instance.powerUPBar.SetActive(false);
                GameplayUIManager.Instance.greedyFloatAd.SetActive(true);
                _powerUpCurrentState = PowerUpType.None;
                magnetParticleEffectMale.SetActive(false);
                if (magnetParticleEffectFemale != null)
                    magnetParticleEffectFemale.SetActive(false);
                HatMagnetEffect(false);
                break;

            // Tequila does not use this class's countdown. Ending it only resets the timer fields
            // and clears the two Singleton flags.
            case PowerUpType.Tequila:
                ResetVar();
                Singleton.Instance.tequilaAnimPlaying = false;
                Singleton.Instance.tequilaCollectedSecTime = false;
                _powerUpCurrentState = PowerUpType.None;
                break;

            // Restores the animator speed saved when the Sprites pickup set it to 0.9.
            case PowerUpType.Sprites:
                PlayerManager.Instance.isSprites = false;
                Singleton.Instance.isSpirintShotAnimPlaying = false;
                _powerUpCurrentState = PowerUpType.None;
                animator.speed = PlayerManager.Instance.onRunAnimatorSpeed;
                break;

            case PowerUpType.CapsDoubler:
                PlayerManager.Instance.isCapsDoubler = false;
                _powerUpCurrentState = PowerUpType.None;
                ResetVar();
                GameplayUIManager.Instance.powerUPBar.SetActive(false);
                GameplayUIManager.Instance.greedyFloatAd.SetActive(true);
                capsDoublerParticleEffectMale.SetActive(false);
                if (capsDoublerParticleEffectFemale != null)
                    capsDoublerParticleEffectFemale.SetActive(false);
                break;

            // Undoes the bonus score. It lowers the multiplier by the level's Multiplier value,
            // drops the blur amount to 0.6 and returns to run speed.
            case PowerUpType.BonusScore:
                ResetVar();
                PlayerManager.Instance.blurAmount = 0.6f;
                GameplayUIManager.Instance.powerUPBar.SetActive(false);
                GameplayUIManager.Instance.greedyFloatAd.SetActive(true);
                // Re-reads the multiplier for the level saved at activation. For example,
                // multiplier 3 plus a bonus of 2 showed 5X, and this brings it back to 3X.
                int bonusMultiplier = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Multiplier", maximumLevels).ToString());
                PlayerManager.Instance.multiplier -= bonusMultiplier;
                GameplayUIManager.Instance.MultiplierText.text = PlayerManager.Instance.multiplier.ToString() + "X";
                BikeToManColiderControlMode = false;
                PlayerManager.Instance.isBonusScore = false;
                _powerUpCurrentState = PowerUpType.None;
                bonusScoParticleEffectMale.SetActive(false);
                if (bonusScoParticleEffectFemale != null)
                    bonusScoParticleEffectFemale.SetActive(false);
                // Motion blur is switched off only if the bike animation is not playing and speed
                // is below 80. Otherwise speed is ramped through playerSpeedIncreaseGradually.
                if (!Singleton.Instance.bikeAnimPlaying && PlayerManager.Instance.speedMove < 80)
                    CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = false;
                else
                    PlayerManager.Instance.playerSpeedIncreaseGradually();

                // Speed is set to run speed in both branches above, replacing the bike speed that
                // BonusScore activation set.
                PlayerManager.Instance.speedMove = PlayerManager.Instance.onRunSpeed;

                break;

            case PowerUpType.Gems:
                ResetVar();
                PlayerManager.Instance.isUltra = false;
                _powerUpCurrentState = PowerUpType.None;
                break;

            // Used as a catch-all clean-up, for example from Rest or from ReviveAndPlay after the
            // state is already None. It hides the caps, magnet and (through ShieldParticleDisable)
            // shield effects and restores the hat.
            case PowerUpType.None:
                ResetVar();
                ShieldParticleDisable();
                capsDoublerParticleEffectMale.SetActive(false);
                magnetParticleEffectMale.SetActive(false);
                if (capsDoublerParticleEffectFemale != null)
                    capsDoublerParticleEffectFemale.SetActive(false);
                if (magnetParticleEffectFemale != null)
                    magnetParticleEffectFemale.SetActive(false);
                HatMagnetEffect(false);
                break;

            default:
        break;
        }
    }
    

    /// <summary>
    /// Turns the camera rain effect on after the given delay in scaled seconds.
    /// </summary>
    IEnumerator RainEffectsStart(float time)
    {
        yield return new WaitForSeconds(time);
        CameraController.Instance.RainIsEnable();		
    }

    #region Bike/Man
    /// <summary>
    /// Starts a bike ride. It first picks the bike bar increment from the saved ride flags and
    /// clears the flag it used. It then mounts the bike normally, or, if a camera side-view
    /// animation is running, either ends tequila or continues the ride through the sprint path.
    /// </summary>
    public void ManToBike()
    {
        // Flag consumption: Init or Quit give 1.66, Restart or none give 1.25. Each used flag is
        // set to "false", so the next ride falls through to 1.25 until a death sets Restart again.
        if (PlayerPrefs.GetString("BikeRideInit").Equals("true"))
        {
            PlayerPrefs.SetString("BikeRideInit", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 1.66f;
            print("Bike balancing value ----------------BikeRideInit--------->" + PlayerManager.Instance.bikeBarIncrementValue);
        }
        else if (PlayerPrefs.GetString("BikeRideQuit").Equals("true"))
        {
            PlayerPrefs.SetString("BikeRideQuit", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 1.66f;
            print("Bike balancing value ----------------BikeRideQuit--------->" + PlayerManager.Instance.bikeBarIncrementValue);
        }
        else if (PlayerPrefs.GetString("BikeRideRestart").Equals("true"))
        {
            PlayerPrefs.SetString("BikeRideRestart", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 1.25f;
            print("Bike balancing value ----------------BikeRideRestart--------->" + PlayerManager.Instance.bikeBarIncrementValue);
        }
        else
        {
            print("Bike balancing value ----------------8--------->" + PlayerManager.Instance.bikeBarIncrementValue);
            PlayerManager.Instance.bikeBarIncrementValue = 1.25f;
        }
        // Normal start when no spirit shot animation and no side-view animation is playing. The
        // grace flag set here is cleared 2 s later by ManToBikeParticleEffectsClose.
        if (!Singleton.Instance.isSpirintShotAnimPlaying && !CamController.Instance.sideViewAnim.enabled)
        {
            BikeToManColiderControlMode = true;
            PlayerManager.Instance.isBikemode = true;
            if (isBike != null)
                isBike.SetActive(true);
            CamController.Instance.BikeStartAnim();
            GameplayUIManager.Instance.FillPower(100);
            GameplayUIManager.Instance.bikeDuration = GameplayUIManager.Instance.GetUltraDuration(bikeDurationValue);
            PlayerManager.Instance.isBikeVerticalBarZero = false;
            PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
            PlayerManager.Instance.isBikemode = true;
            animator.SetTrigger("ManToBike");
            StartCoroutine(ManToBikeParticleEffectsClose(2));
        }
        else
        {

            // With the side view active during tequila, the ride is deferred.
            // isBikemodeForTequilsEnd marks it, the camera gets a TequilaReset trigger, and the
            // tequila flags are cleared.
            if (CamController.Instance.sideViewAnim.enabled)
            {
                if (Singleton.Instance.tequilaAnimPlaying)
                {
                    PlayerManager.Instance.isBikemodeForTequilsEnd = true;
                    CamController.Instance.sideViewAnim.SetTrigger("TequilaReset");
					Singleton.Instance.tequilaAnimPlaying = false;
					Singleton.Instance.tequilaCollectedSecTime = false;
                }
                else if (Singleton.Instance.isSpirintShotAnimPlaying)
                {
                    // During the spirit shot animation, obstacles are cleared by the camera
                    // controller before the ride continues.
                    BikeToManColiderControlMode = true;
                    PlayerManager.Instance.isBikemode = true;
                    CamController.Instance.BikeMidAnimRemoveObstacleEvent();
                    ContinueBikeAnimation();
                }
            }
            else
            {
                // Reached only when a spirit shot is playing without the side view, because the
                // first branch already took the case where both are off.
                BikeToManColiderControlMode = true;
                PlayerManager.Instance.isBikemode = true;
                CamController.Instance.BikeStartAnim();
                ContinueBikeAnimation();
            }
            
        }
    }

    /// <summary>
    /// Starts a skate ride directly. It uses the same flag-driven increment choice as ManToBike,
    /// then sets full power, bike speed and bike mode before triggering ManToSkate.
    /// </summary>
    public void PlaySkate()
    {
        if (PlayerPrefs.GetString("BikeRideInit").Equals("true"))
        {
            PlayerPrefs.SetString("BikeRideInit", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 1.66f;
            print("Bike balancing value ----------------BikeRideInit--------->" + PlayerManager.Instance.bikeBarIncrementValue);
        }
        else if (PlayerPrefs.GetString("BikeRideQuit").Equals("true"))
        {
            PlayerPrefs.SetString("BikeRideQuit", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 1.66f;
            print("Bike balancing value ----------------BikeRideQuit--------->" + PlayerManager.Instance.bikeBarIncrementValue);
        }
        else if (PlayerPrefs.GetString("BikeRideRestart").Equals("true"))
        {
            PlayerPrefs.SetString("BikeRideRestart", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 1.25f;
            print("Bike balancing value ----------------BikeRideRestart--------->" + PlayerManager.Instance.bikeBarIncrementValue);
        }
        else
        {
            print("Bike balancing value ----------------8--------->" + PlayerManager.Instance.bikeBarIncrementValue);
            PlayerManager.Instance.bikeBarIncrementValue = 1.25f;
        }
        // Grace lasts 2 s, until ManToBikeParticleEffectsClose clears it.
        BikeToManColiderControlMode = true;
        PlayerManager.Instance.isBikemode = true;
        CamController.Instance.BikeStartAnim();
        GameplayUIManager.Instance.powerBar.value = 100;
        GameplayUIManager.Instance.FillPower(100);
        GameplayUIManager.Instance.bikeDuration = GameplayUIManager.Instance.GetUltraDuration(bikeDurationValue);
        PlayerManager.Instance.isBikeVerticalBarZero = false;
        PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
        PlayerManager.Instance.isBikemode = true;
        BackToBikeRidenMode();
        animator.SetTrigger("ManToSkate");
        StartCoroutine(ManToBikeParticleEffectsClose(2));
    }

    /// <summary>
    /// Resumes gameplay straight into a ride. It unpauses the game and UI, re-enables input,
    /// restores time scale 1, fills both bike bars to 100, sets bike speed and triggers ManToSkate.
    /// </summary>
    public void ContinueBikeAnimation()
    {
        if(isBike != null)
            isBike.SetActive(true);

        PlayerManager.Instance.pause = false;
        GameplayUIManager.Instance.isPauseAllTheUIProcess = false;
        TouchController.Instance.isInputsDisabled = false;
        GameplayUIManager.Instance._verticalBikeBar = 100;
        // Time scale must be 1 before the WaitForSeconds calls in GreenYellowRed and
        // ManToBikeParticleEffectsClose can elapse at the normal rate.
        Time.timeScale = 1;

        if (!CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled)
            CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;

        // Started by name through the static Instance, so it can be stopped by that same name.
        Instance.StartCoroutine("GreenYellowRed");
        GameplayUIManager.Instance.powerBar.value = 100;
        GameplayUIManager.Instance.FillPower(100);
        GameplayUIManager.Instance.bikeDuration = GameplayUIManager.Instance.GetUltraDuration(bikeDurationValue);
        PlayerManager.Instance.isBikeVerticalBarZero = false;
        PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
        PlayerManager.Instance.isBikemode = true;
        animator.SetTrigger("ManToSkate");
        StartCoroutine(ManToBikeParticleEffectsClose(2));
    }

    /// <summary>
    /// Exit from the bike. It lowers the blur amount by 0.2 at once and again after 0.5 s, re-lanes
    /// the player (or just re-enables input when PlayerManager asks to keep the track), and after
    /// one more second turns blur off, ramps speed, ends the grace flag and hides the shield
    /// effect.
    /// </summary>
    IEnumerator BlurGetDown()
    {
        while (true)
        {
            PlayerManager.Instance.blurAmount -= 0.2f;
            yield return new WaitForSeconds(0.5f);
            PlayerManager.Instance.blurAmount -= 0.2f;
            // Both paths re-enable input. BikeToManKeepPlayerOnTrack does it after re-laning, so
            // the player cannot swipe until then.
            if (!PlayerManager.Instance.isBikeToManKeepInTrack)
                BikeToManKeepPlayerOnTrack();
            else
            {
                TouchController.Instance.isInputsDisabled = false;
            }
            yield return new WaitForSeconds(1);
            CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = false;
            PlayerManager.Instance.playerSpeedIncreaseGradually();
            // Obstacles are ignored until this point, about 1.5 s after BikeToManMode started this
            // routine.
            this.BikeToManColiderControlMode = false;
            ShieldParticleDisable();
            StopCoroutine("BlurGetDown");
        }
    }

    /// <summary>
    /// Raises the blur amount by 0.2 three times, one scaled second apart, for +0.6 over 3 s, then
    /// stops itself by name.
    /// </summary>
    IEnumerator GreenYellowRed()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            PlayerManager.Instance.blurAmount += 0.2f;
            yield return new WaitForSeconds(1);
            PlayerManager.Instance.blurAmount += 0.2f;
            yield return new WaitForSeconds(1);
            PlayerManager.Instance.blurAmount += 0.2f;
            StopCoroutine("GreenYellowRed");
        }
    }

    /// <summary>
    /// Delayed bike mount. After 1 s it enters the ManToBike state and sets power, duration and
    /// speed. With a spirit shot playing it unpauses and enables input. Otherwise it pauses the
    /// game and blocks input, leaving the resume to other code.
    /// </summary>
    IEnumerator ContinueManToBikeOperation()
    {
        yield return new WaitForSeconds(1);
        currentState = CharacterState.ManToBike;
        if (!Singleton.Instance.isSpirintShotAnimPlaying && !CamController.Instance.sideViewAnim.enabled)
            CamController.Instance.BikeStartAnim();
        if (Singleton.Instance.isSpirintShotAnimPlaying)
        {
            PlayerManager.Instance.pause = false;
            GameplayUIManager.Instance.isPauseAllTheUIProcess = false;
            TouchController.Instance.isInputsDisabled = false;
            GameplayUIManager.Instance._verticalBikeBar = 100;
        }
        else
        {
            TouchController.Instance.isInputsDisabled = true;
            PlayerManager.Instance.pause = true;
        }
        GameplayUIManager.Instance.FillPower(100);
        GameplayUIManager.Instance.bikeDuration = GameplayUIManager.Instance.GetUltraDuration(bikeDurationValue);
        PlayerManager.Instance.isBikeVerticalBarZero = false;
        PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
        if (isBike != null)
            isBike.SetActive(true);
        StartCoroutine(ManToBikeParticleEffectsClose(2));
    }

    /// <summary>
    /// Ends the bike grace flag after waitTime scaled seconds. Callers pass 2.
    /// </summary>
    IEnumerator ManToBikeParticleEffectsClose(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        BikeToManColiderControlMode = false;
    }

    /// <summary>
    /// Puts the character into the BikeWithThump state and changes nothing else.
    /// </summary>
    public void MakePlayerBikeTurnBack()
    {
        currentState = CharacterState.BikeWithThump;
    }
    #endregion

    #region Power-Up Functions

    /// <summary>
    /// Shows the shield particles for the selected character. The "Boy" selection also swaps the
    /// hat for the jacket, while the other selection only shows the female particles if they are
    /// assigned.
    /// </summary>
    public void ShieldParticleEnable()
    {
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            shieldParticleEffectMale.SetActive(true);
            JacketShieldEffet(true);
        }
        else
        {
            if (shieldParticleEffectFemale != null)

                shieldParticleEffectFemale.SetActive(true);

        }

    }

    /// <summary>
    /// Hides the shield visuals unless the shield powerup is the active one. This lets revive, bike
    /// exit and death clean up the grace visual without cutting off a real shield.
    /// </summary>
    public void ShieldParticleDisable()
    {
        if (_powerUpCurrentState != PowerUpType.Sheild)
        {
            if (GameplayUIManager.Instance.playerSexSelection == "Boy")
            {
                shieldParticleEffectMale.SetActive(false);
                JacketShieldEffet(false);
            }
            else
            {
                if(shieldParticleEffectFemale != null)
                    shieldParticleEffectFemale.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Forces the player off the bike for a revive. It restores run speed, clears bike mode and
    /// wheeling, empties both bike bars and turns blur off below speed 80.
    /// </summary>
    void reviveBikeModeDisable()
    {
        PlayerManager.Instance.speedMove = PlayerManager.Instance.onRunSpeed;
        PlayerManager.Instance.isBikemode = false;
        if (isBike != null)
            isBike.SetActive(false);
       GameplayUIManager.Instance._verticalBikeBar = 0;
        GameplayUIManager.Instance.FillPower(0f);
        PlayerManager.Instance.isBikeWheeling = false;

        if (PlayerManager.Instance.speedMove < 80)
            CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = false;
    }

    /// <summary>
    /// Dismounts the bike. It blocks input, drops to run speed, raises the grace flag, stops the
    /// bike sound, hides the bike and plays the jump-off animation. BlurGetDown then re-lanes the
    /// player and restores input.
    /// </summary>
    public void BikeToManMode()
    {
        TouchController.Instance.isInputsDisabled = true;
        PlayerManager.Instance.speedMove = PlayerManager.Instance.onRunSpeed;
        BikeToManColiderControlMode = true;
        PlayerSoundManager.Instance.StopBikeRidingSound();
        PlayerManager.Instance.isBikemode = false;
        if (isBike != null)
            isBike.SetActive(false);
        animator.SetTrigger("BikeToJumb");

        // The shield effect serves as a visible cue for the grace period. When the shield powerup
        // is active its effect is already on.
        if(_powerUpCurrentState != PowerUpType.Sheild)
            ShieldParticleEnable();
        GameplayUIManager.Instance._verticalBikeBar = 0;
        GameplayUIManager.Instance.FillPower(0f);
        // Started by name, which matches the StopCoroutine("BlurGetDown") inside the routine.
        StartCoroutine("BlurGetDown");
        PlayerManager.Instance.isBikeWheeling = false;
    }

    /// <summary>
    /// Hides the left swipe particle after the given delay, if one is assigned.
    /// </summary>
    public IEnumerator LeftSwipeBikeParticle(float duration)
    {
        yield return new WaitForSeconds(duration);

        if (LeftSwipeParticleEffects != null)
        {
            LeftSwipeParticleEffects.SetActive(false);
        }
       
    }


    #endregion

    #region Power-UP activation

    /// <summary>
    /// Keyboard shortcuts polled every frame from ReducePowerUpTimer. They activate powerups,
    /// change time scale, dismount or start skating, or load the MainMenu scene.
    /// </summary>
    void PollDebugKeys()
    {
        #region KEY PUSH
        if (Input.GetKeyDown(KeyCode.J))
        {
            TequilePowerCheck();
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            MagnetPowerCheck();
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            ShieldPowerCheck();
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            BonusScoreCheck();
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            CapsDoubler();
        }
        // T and Y slow time to 0.5 and 0.2, and N restores it to 1. The powerup countdown and
        // every WaitForSeconds slow down with it.
        if (Input.GetKeyDown(KeyCode.T))
        {
            Time.timeScale = 0.5f;
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            Time.timeScale = 0.2f;
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            Time.timeScale = 1;
        }

        if (Input.GetKeyDown(KeyCode.M))
        {
            BikeToManMode();
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            PlaySkate();
        }
        if (Input.GetKeyDown(KeyCode.H)) //Sprites
        {
            SpritePowerCheck();
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        }
        // Key 3 sets the shield state and invisible mode after Rest, with no particles or timer.
        // Since Rest leaves stopTimer true, the shield lasts until the next Rest or
        // powerUpDisable.
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            Rest();
            _powerUpCurrentState = PowerUpType.Sheild;
            InvisibleModeInstaiate();
        }
        // Key 4 turns the magnet collector on in the same untimed way as key 3 does for the
        // shield.
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            Rest();
            magentCollecter.SetActive(true);
            _powerUpCurrentState = PowerUpType.Magnet;
        }
        #endregion
    }
    /// <summary>
    /// Keyboard path for tequila, matching the tequila pickup in OnTriggerEnter. It is ignored
    /// while the camera side-view animation runs, and it stores the level's duration in the
    /// Singleton instead of starting this class's countdown.
    /// </summary>
    private void TequilePowerCheck()
	{
        if (!CamController.Instance.sideViewAnim.enabled)
		{
			Rest();
			Time.timeScale = 1.0f;
			_powerUpCurrentState = PowerUpType.Tequila;
			// Start tequila animation
			Singleton.Instance.tequilaAnimPlaying = true;
			
            // maximumLevels is the number of entries under the powerup, and the saved upgrade
            // level is parsed from a string, so a missing or non-numeric entry throws.
            IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["Tequila"];
			maximumLevels = powerUPDict.Count;
			
            //get the level value from playerDetailsDict
            IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
			tequilaLevel = int.Parse((string)playerLevelDict["Tequila"]);
			
            // Both branches store the same value. GetClipCapacityForPowerup returns 0 when the
            // level is above maximumLevels.
            if (maximumLevels != tequilaLevel)
				gameManager.tequilaDurationValue = int.Parse(GetClipCapacityForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels).ToString());
			else
				gameManager.tequilaDurationValue = int.Parse(GetClipCapacityForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels).ToString());
			
            CamController.Instance.EnableTequilaAnim ();
            SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
        }

	}

    /// <summary>
    /// Waits currentDuration scaled seconds, as it was when the routine started, then ends the
    /// active powerup.
    /// </summary>
    IEnumerator StopPowerUps()
    {
        yield return new WaitForSeconds(currentDuration);
        powerUpDisable();
    }

    /// <summary>
    /// Keyboard path for the magnet, matching the magnet pickup apart from the UI bar and icon. It
    /// enables the collector that ReducePowerUpTimer uses to pull coins, shows the particles for
    /// the selected character, and starts a timed countdown from the level's Duration.
    /// </summary>
    private void MagnetPowerCheck()
    {
        Rest();
        magentCollecter.SetActive(true);
        _powerUpCurrentState = PowerUpType.Magnet;
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            magnetParticleEffectMale.SetActive(true);
            if (magnetParticleEffectFemale != null)
                magnetParticleEffectFemale.SetActive(false);
            HatMagnetEffect(true);
        }
        else
        {
            if(magnetParticleEffectFemale != null)
                magnetParticleEffectFemale.SetActive(true);

            magnetParticleEffectMale.SetActive(false);
            HatMagnetEffect(false);
        }

        IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["Magnet"];
        maximumLevels = powerUPDict.Count;
        //get the level value from playerDetailsDict
        IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        magnetLevel = int.Parse((string)playerLevelDict["Magnet"]);

        if (maximumLevels != magnetLevel)
            gameManager.magnetDurationValue = int.Parse(GetClipCapacityForPowerup("Magnet", magnetLevel, "Duration", maximumLevels).ToString());
        else
            gameManager.magnetDurationValue = int.Parse(GetClipCapacityForPowerup("Magnet", magnetLevel, "Duration", maximumLevels).ToString());

        // The countdown length is the level's Duration in seconds. For example Level2 Duration
        // "12" gives 12 s before powerUpDisable runs.
        currentDuration = gameManager.magnetDurationValue;
        minusDuration = 0;
        minusDuration = (float)(0.032 / currentDuration);
        print("Current duration  ------------->" + currentDuration + "minusDuration------" + minusDuration);
        // Starting the countdown is the last step, so ReducePowerUpTimer only picks it up once
        // currentDuration holds the new length.
        stopTimer = false;
        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");

    }

    /// <summary>
    /// Keyboard path for the caps doubler. It shows the particles for the selected character,
    /// starts a countdown from the level's Duration, and sets isCapsDoubler so each coin in
    /// OnTriggerEnter counts 2 instead of 1.
    /// </summary>
    void CapsDoubler()
    {
        Rest();
        _powerUpCurrentState = PowerUpType.CapsDoubler;
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            capsDoublerParticleEffectMale.SetActive(true);
            if (capsDoublerParticleEffectFemale != null)
                capsDoublerParticleEffectFemale.SetActive(false);
        }
        else
        {
            if(capsDoublerParticleEffectFemale != null)
                capsDoublerParticleEffectFemale.SetActive(true);

            capsDoublerParticleEffectMale.SetActive(false);
        }

        IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["CapsDoubler"];
        maximumLevels = powerUPDict.Count;
        //get the level value from playerDetailsDict
        IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        capsDoublerLevel = int.Parse((string)playerLevelDict["CapsDoubler"]);

        if (maximumLevels != capsDoublerLevel)
            gameManager.capsDoublerDurationValue = int.Parse(GetClipCapacityForPowerup("CapsDoubler", capsDoublerLevel, "Duration", maximumLevels).ToString());
        else
            gameManager.capsDoublerDurationValue = int.Parse(GetClipCapacityForPowerup("CapsDoubler", capsDoublerLevel, "Duration", maximumLevels).ToString());

        currentDuration = gameManager.capsDoublerDurationValue;
        print("Current duration  ------------->" + currentDuration);
        minusDuration = 0;
        minusDuration = (float)(0.032 / currentDuration);
        stopTimer = false;
        PlayerManager.Instance.isCapsDoubler = true;
        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");

    }

    /// <summary>
    /// Shield activation, also public for other callers. It shows the shield visuals, starts a
    /// countdown from the level's Duration and enters invisible mode, which moves the player to
    /// layer 14.
    /// </summary>
    public void ShieldPowerCheck()
    {
        Rest();
        _powerUpCurrentState = PowerUpType.Sheild;
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            shieldParticleEffectMale.SetActive(true);
            if (shieldParticleEffectFemale != null)
                shieldParticleEffectFemale.SetActive(false);

            JacketShieldEffet(true);

        }
        else
        {
            if(shieldParticleEffectFemale != null)
                shieldParticleEffectFemale.SetActive(true);
        }

        IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["Shield"];
        maximumLevels = powerUPDict.Count;
        //get the level value from playerDetailsDict
        IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        shieldLevel = int.Parse((string)playerLevelDict["Shield"]);

        if (maximumLevels != shieldLevel)
            gameManager.shieldDurationValue = int.Parse(GetClipCapacityForPowerup("Shield", shieldLevel, "Duration", maximumLevels).ToString());
        else
            gameManager.shieldDurationValue = int.Parse(GetClipCapacityForPowerup("Shield", shieldLevel, "Duration", maximumLevels).ToString());

        currentDuration = gameManager.shieldDurationValue;
        print("Current duration  ------------->" + currentDuration);
        minusDuration = 0;
        minusDuration = (float)(0.032 / currentDuration);
        stopTimer = false;
        // Invisibility is entered after the timer is armed. powerUpDisable's Sheild case reverses
        // it when the countdown ends.
        InvisibleModeInstaiate();
        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");

    }

    /// <summary>
    /// Keyboard path for Sprites. It is ignored while the side view runs. It sets the Sprites
    /// flags, starts the camera sprint and slows the animator to 0.9, and it has no countdown here,
    /// so SpiritShotDisable or the next Rest ends it.
    /// </summary>
    private void SpritePowerCheck()
	{

        if (!CamController.Instance.sideViewAnim.enabled)
		{
			Rest();
			Time.timeScale = 1.0f;
			_powerUpCurrentState = PowerUpType.Sprites;
			Singleton.Instance.isSpirintShotAnimPlaying = true;
			PlayerManager.Instance.isSprites = true;
            CameraController.Instance.EnableSprint ();
            SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
			// The previous animator speed is saved so that powerUpDisable and SpiritShotDisable
			// can restore it.
			PlayerManager.Instance.onRunAnimatorSpeed = animator.speed;
			animator.speed = 0.9f;
		}

    }

    /// <summary>
    /// Keyboard path for bonus score. It raises speed to bike speed, turns blur on, shows
    /// particles, starts a countdown from the level's Duration, and adds the level's Multiplier to
    /// the score multiplier. powerUpDisable subtracts that same value later.
    /// </summary>
    private void BonusScoreCheck()
    {
        Rest();
        _powerUpCurrentState = PowerUpType.BonusScore;
        // Speed and blur are raised for the whole bonus. powerUpDisable returns speedMove to
        // onRunSpeed when it ends.
        PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
        CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            bonusScoParticleEffectMale.SetActive(true);
            if (bonusScoParticleEffectFemale != null)
                bonusScoParticleEffectFemale.SetActive(false);
        }
        else
        {
            if(bonusScoParticleEffectFemale != null)
                bonusScoParticleEffectFemale.SetActive(true);
           
            bonusScoParticleEffectMale.SetActive(false);
        }

        IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["BonusScore"];
        maximumLevels = powerUPDict.Count;
        //get the level value from playerDetailsDict
        IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        bonusScoreLevel = int.Parse((string)playerLevelDict["BonusScore"]);

        if (maximumLevels != bonusScoreLevel)
            gameManager.bonusScoreValue = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels).ToString());
        else
            gameManager.bonusScoreValue = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels).ToString());

        currentDuration = gameManager.bonusScoreValue;
        print("Current duration  ------------->" + currentDuration);
        minusDuration = 0;
        minusDuration = (float)(0.032 / currentDuration);
        // Read with the same bonusScoreLevel field that the disable case reads. Changing that
        // field while the bonus is active would subtract a different amount.
        int bonusMultiplier = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Multiplier", maximumLevels).ToString());
        PlayerManager.Instance.multiplier += bonusMultiplier;
        GameplayUIManager.Instance.MultiplierText.text = PlayerManager.Instance.multiplier.ToString() + "X";
        stopTimer = false;
        PlayerManager.Instance.isBonusScore = true;
        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
    }

    #endregion

    #region Clip Capacity and Recharging Functions
    /// <summary>
    /// Reads powerupDetailsDict[name]["Level"+n][key] as an integer. A level above maxLevelNum
    /// returns 0 without a lookup. For example ("Shield", 6, "Duration", 5) gives 0, while level 5
    /// reads the Level5 entry. int.Parse throws on a missing or non-numeric value.
    /// </summary>
    public int GetClipCapacityForPowerup(string powerupName, int levelNumber, string keyString, int maxLevelNum)
    {
        if (maxLevelNum < levelNumber)
        {
            return 0;
        }
        IDictionary innerPowerupDict = (IDictionary)gameManager.powerupDetailsDict[powerupName];
        IDictionary innerLevelDict = (IDictionary)innerPowerupDict["Level" + levelNumber];
        string metricValue = (string)innerLevelDict[keyString];
        return int.Parse(metricValue);
    }
    #endregion

    /// <summary>
    /// Removes the gesture handler added in OnEnable, so a disabled player no longer reacts to
    /// swipes.
    /// </summary>
    private void OnDisable()
    {
        TouchController.On_Gesture -= GestureController;
    }

    /// <summary>
    /// Entry step of every powerup activation and of death. It refills the UI bar, restores the
    /// default duration of 8 and ends the current powerup through powerUpDisable.
    /// </summary>
    public void Rest()
    {
        GameplayUIManager.Instance.powerUpFillImage.fillAmount = 1;
        currentDuration = 8;
        powerUpDisable();
    }

    #region For Mobile
    /// <summary>
    /// Maps swipes to character states that the base class acts on. Each swipe only changes the
    /// state if it is not already in that state, so a repeated swipe mid-action is ignored.
    /// </summary>
    void GestureController(TouchController.GestureType type)
    {
        switch (type)
        {
            case TouchController.GestureType.UpSwipe:
                {
                    // Jumping also requires ground contact, so a second up swipe in the air does
                    // nothing.
                    if (currentState != CharacterState.Jumping && characterController.isGrounded)
                    {
                        currentState = CharacterState.Jumping;
                    }
                   
                }
                break;
            case TouchController.GestureType.DownSwipe:
                {
                    // The slide sound plays only when entering the slide, not on repeated down
                    // swipes.
                    if (currentState != CharacterState.Sliding)
                    {
                          PlayerSoundManager.Instance.PlaySlideSound();
                        currentState = CharacterState.Sliding;
                    }
                   
                }
                break;
            case TouchController.GestureType.LeftSwipe:
                {
                    if (currentState != CharacterState.JumpLeft)
                    {
                        currentState = CharacterState.JumpLeft;

                    }
                }
                break;
            case TouchController.GestureType.RightSwipe:
                {
                    if (currentState != CharacterState.JumpRight)
                    {

                        currentState = CharacterState.JumpRight;
                    }
                }
                break;

        }
    }
    #endregion
    #region Player Die Revive And Play
    /// <summary>
    /// Runs 2 s after a death, in scaled time. In the tutorial it revives at once at the tutorial
    /// point. Otherwise it opens the new-life popup, schedules the obstacle clean-up, and silences
    /// the drunk sound for the current character.
    /// </summary>
    IEnumerator WaitForPlayerDie()
    {
        
        yield return new WaitForSeconds(2f);
        // Marks the next bike ride as a restart, which ManToBike and PlaySkate turn into an
        // increment of 1.25.
        PlayerPrefs.SetString("BikeRideRestart", "true");

        // A tutorialReviveNPlayValue of 1 later makes ReviveAndPlay hide the shield effect and
        // makes StartRunning restore layer 8 without the 3 second immunity.
        if(Singleton.Instance.tutorialStatusValue == 1)
        {
            Singleton.Instance.tutorialReviveNPlayValue = 1;
            Instance.animator.SetTrigger("Idle");
            transform.position = playerPreFallPostion;
            Instance.ReviveAndPlay();
        }
        else
        {
            GameplayUIManager.Instance.newLifePopup.ShowPopup(this.ShowNewLifePopCallback);
            // 0.8 s after the popup opens, DisableObstacles clears collidedObject. A revive chosen
            // after that finds no collided object to adjust.
            Invoke("ResetObjects" , 0.8f);

            if (PlayerManager.Instance.playerNumber == 0)
            {
                PlayerSoundManager.Instance.BoyDrunkSoundDisable();
            }
            else
            {
                PlayerSoundManager.Instance.GirlDrunkSoundDisable();

            }
        }
    }

    /// <summary>
    /// Popup result. On true the player revives and the gem-save UI is hidden. On false the
    /// gem-save UI shows the revive cost and the power bar and pause button are hidden. A video ad
    /// is loaded in both cases.
    /// </summary>
    void ShowNewLifePopCallback(bool gotNewLife)
    {
        if(gotNewLife)
        {
            PlayerManager.Instance.playerControllerObjRef.ReviveAndPlay ();
            GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
            GameplayUIManager.Instance.powerBarImage.SetActive(true);
            GameplayUIManager.Instance.pauseBtn.SetActive(true);
        }
        else
        {
            GameplayUIManager.Instance.gemsPopupText.text = GameplayUIManager.Instance.CoinCost().ToString();
            GameplayUIManager.Instance.gemsPopupText1.text = GameplayUIManager.Instance.CoinCost().ToString();
            GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(true);
            GameplayUIManager.Instance.powerBarImage.SetActive(false);
            GameplayUIManager.Instance.pauseBtn.SetActive(false);
        }
        MM.AdManager.Instance.LoadVideoAd();
    }

    #endregion
    #region Level_Check


    /// <summary>
    /// Invoked by name from WaitForPlayerDie.
    /// </summary>
    void ResetObjects()
    {
        DisableObstacles();
    }
    /// <summary>
    /// Shows the lose screen and game-over sound, then saves the current multiplier as a string in
    /// the player details and writes the whole dictionary as JSON under "PlayerGameDetails".
    /// </summary>
    public void EnablePlayerLoseScreen()
    {
        GameplayUIManager.Instance.playerLoseScreen.SetActive(true);
        PlayerSoundManager.Instance.PlayGameOverSound();

        //Save Multiplier
        gameManager.playerDetailsDict["MultiplierValue"] = PlayerManager.Instance.multiplier.ToString();
        // The whole player dictionary is serialized, so every other change made to it during the
        // run is saved too.
        string dataJson = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", dataJson);
    }

    /// <summary>
    /// Fills both gem popup labels with the current revive cost. The saved Coins value is parsed
    /// first, and int.Parse throws if it is missing or not a number.
    /// </summary>
    public void ReviveNPlayValueShow()
    {
        int gemsValue = int.Parse((string)gameManager.playerDetailsDict["Coins"]);
        if (Instance.reviveNPlayCount >= GameplayUIManager.Instance.CoinCost())
        {
            GameplayUIManager.Instance.gemsPopupText.text = GameplayUIManager.Instance.CoinCost().ToString();
            GameplayUIManager.Instance.gemsPopupText1.text = GameplayUIManager.Instance.CoinCost().ToString();
        }
        else
        {
            GameplayUIManager.Instance.gemsPopupText.text = GameplayUIManager.Instance.CoinCost().ToString();
            GameplayUIManager.Instance.gemsPopupText1.text = GameplayUIManager.Instance.CoinCost().ToString();
        }
    }
    #endregion
    #region Obstacles On Trigger & Collider
    /// <summary>
    /// Unity calls this for each character-controller contact. Contacts are sorted by tag, and each
    /// branch acts only while the player is alive, so one death is not triggered twice.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {

        // Front and back obstacles follow the same rule. Shield, grace or bike mode make the pair
        // ignore each other for the rest of the scene, and otherwise the obstacle's collider is
        // turned off, it is remembered in collidedObject, and the player dies with the front-die
        // animation.
        if (hit.collider.gameObject.tag == "FrontDieObstacles" && !PlayerManager.Instance.isDead)
        {
            if (isInvisibleMode || BikeToManColiderControlMode)//Invisible mode is used when Sheild powerup is active
                Physics.IgnoreCollision(hit.collider, GetComponent<Collider>());
            else if (PlayerManager.Instance.isBikemode)
            {
                Physics.IgnoreCollision(hit.collider, GetComponent<Collider>());
            }
            else
            {
                // The collider is disabled before the death so the controller cannot hit it again
                // while the death plays.
                hit.gameObject.GetComponent<Collider>().enabled = false;
                collidedObject = hit.gameObject;
                MakePlayerDead(true, false, false);
                ObstacleSmashAnalytics(hit.collider.gameObject.name);
            }
        }
        else if (hit.collider.gameObject.tag == "BackDieObstacles" && !PlayerManager.Instance.isDead)
        {
            if (isInvisibleMode || BikeToManColiderControlMode) //Invisible mode is used when Sheild powerup is active
            {
                // A shielded back contact also makes the obstacle a trigger, so other colliders
                // pass through it as well.
                hit.collider.isTrigger = true;
                Physics.IgnoreCollision(hit.collider, GetComponent<Collider>());
            }
            else if (PlayerManager.Instance.isBikemode)
            {
                Physics.IgnoreCollision(hit.collider, GetComponent<Collider>());
            }
            else
            {
                hit.gameObject.GetComponent<Collider>().enabled = false;
                collidedObject = hit.gameObject;
                MakePlayerDead(true, false, false);
                ObstacleSmashAnalytics(hit.collider.gameObject.name);
            }
		}
		else if (hit.collider.gameObject.tag == "DoRagDoll" && !PlayerManager.Instance.isDead)
		{
			// isRagDoll must be set before MakePlayerDead, which reads it to skip the height snap.
			// This contact kills even with the shield or on the bike.
			isRagDoll = true;
            MakePlayerDead(false, false, true);
            ObstacleSmashAnalytics(hit.collider.gameObject.name);
        }
        else if (hit.collider.gameObject.tag == "FallDown" && !PlayerManager.Instance.isDead)
        {
            // Only the shield protects against falling or drowning. A shielded contact does
            // nothing, so it can fire again on the next frame of contact.
            if (!isInvisibleMode)
            {
                MakePlayerDead(false, false, false);
                currentState = CharacterState.FallDown;
                CameraController.Instance.FallDownCameraAnim();
                ObstacleSmashAnalytics(hit.collider.gameObject.name);
            }
        }
        else if (hit.collider.gameObject.tag == "Drown" && !PlayerManager.Instance.isDead)
        {
            if (!isInvisibleMode)
            {
                MakePlayerDead(false, false, false);
                currentState = CharacterState.Drown;
                ObstacleSmashAnalytics(hit.collider.gameObject.name);
            }
        }
    }

    /// <summary>
    /// Hides the parent of the obstacle that killed the player, unless it is a spawned "(Clone)" or
    /// the tutorial is active, and then forgets it. Prefab instances placed in the level disappear,
    /// while spawned copies stay.
    /// </summary>
    public void DisableObstacles()
    {
        // In the tutorial collidedObject is kept, so ReviveAndPlay can re-enable the obstacle's
        // collider for another try.
        if (int.Parse((string)Singleton.Instance.playerDetailsDict["TutorialStatus"]) == 1)
            return;
        if (collidedObject != null && !collidedObject.gameObject.name.Contains("(Clone)"))
                collidedObject.transform.parent.gameObject.SetActive(false);
        collidedObject = null;
    }
    #endregion

    #region Player FullFill Reuirement
    /// <summary>
    /// Common death path. It marks the player dead, stops sprint and screen shake, ends all
    /// powerups, disables input, counts deaths toward an achievement, freezes movement and plays a
    /// death animation picked by the flags, then starts WaitForPlayerDie. Only the first true flag
    /// is used, and all false means a fall.
    /// </summary>
    public void MakePlayerDead(bool frontDie, bool backDie,bool curveTurnDie)
    {
        // isDead is set first. The !isDead checks in the collision, ray and footstep code then
        // keep a second death from starting during this one.
        PlayerManager.Instance.isDead = true;

        if (Singleton.Instance.isSpirintShotAnimPlaying || PlayerManager.Instance.isSprites)
            CamController.Instance.DisableSprintAnimEvent();
        
        //kill the screen shake
        CamController.Instance.ResetMainCam();

        // Random.Range with ints excludes the maximum, so this gives 0, 1 or 2. Front deaths play
        // FallDown for 1, FrontDieV2 for 2 and FrontDieV3 for 0.
        int randomNum = Random.Range(0, 3);

        if (!isRagDoll)
        {
            Vector3 p = transform.position;
            // Mathf.Lerp clamps t to 0..1, so once Time.time is at least 1 the height is set
            // straight to yPos + 0.2.
            p.y = Mathf.Lerp(p.y, yPos + 0.2f, Time.time);
            transform.position = p;
        }

        // Reset all the power ups
        ResetVar ();
        // The two calls above end the active powerup, and Rest below runs powerUpDisable again in
        // the None state to clear any leftover effect.
        powerUpDisable ();
		PlayerManager.Instance.isPlaying = false;
        TouchController.Instance.isInputsDisabled = true;
        GameplayUIManager.Instance.activeButton(false, false, true, false);
        GameplayUIManager.Instance.PowerShotAnimationStop();

        //Check achievement if player playes more than 100 time
        if (PlayerPrefs.HasKey("PlayerDeadCount"))
        {
            // The count is raised before the check. A stored 100 becomes 101 and unlocks the
            // achievement, and every later death repeats it. The very first death stores 1.
            int count = PlayerPrefs.GetInt("PlayerDeadCount");
            PlayerPrefs.SetInt("PlayerDeadCount", ++count);
            if (count > 100)
            {
                GameplayUIManager.Instance.PlayAnimateForAchievementPanel();
                GameplayUIManager.Instance.achievementText.text = "Noob!! Crashed more than 100 times";
                MM.GooglePlayHandler.Instance.AchievementUpdate("Noob");
            }
        }
        else
        {
            PlayerPrefs.SetInt("PlayerDeadCount", 1);
        }

        // A strong gravity pulls the body to the ground at once while the death plays.
        gravity = 500.0f;
		Rest();
        // Layer 14 is the same layer invisible mode uses. vehicleCollisionDetection skips the kill
        // on this layer.
        gameObject.layer = 14;
        // Speed is zeroed after it is saved in preLastSpeed for the revive ramp.
        preLastSpeed = PlayerManager.Instance.speedMove;
        PlayerManager.Instance.speedMove = 0;
        if (frontDie)
        {
            SoundManeger.Instance.playerSoundManager.PlaySound("defeatedSound");
            CameraController.Instance.FrontDieAnmation();
            if (randomNum == 1)
                animator.SetTrigger("FallDown");
            else if (randomNum == 2)
                animator.SetTrigger("FrontDieV2");
            else
                animator.SetTrigger("FrontDieV3");
        }
        else if (backDie)
        {
            SoundManeger.Instance.playerSoundManager.PlaySound("defeatedSound");
			CameraController.Instance.PlayerDead ();
            animator.SetTrigger("DieV2");
        }
        else if (curveTurnDie)
        {
            SoundManeger.Instance.playerSoundManager.PlaySound("defeatedSound");
            CameraController.Instance.FrontDieAnmation();
            animator.SetTrigger("DieV2");            
        }
        else
        {
            SoundManeger.Instance.playerSoundManager.PlaySound("defeatedSound");
            CameraController.Instance.PlayerDead();
            animator.SetTrigger("DieV2");
            // Only the fall branch records a return point. ReviveAndPlay puts the player back at
            // playerPrePostion.
            isFallingDown = true;
            playerPrePostion = transform.position;
        }
        ShieldParticleDisable();
        PlayerSoundManager.Instance.StopBikeRidingSound();
        SoundManeger.Instance.playerSoundManager.PlaySound("BikeColideWithObstacle");
        // Started by name. It waits 2 s so the death animation can play before the popup.
        StartCoroutine("WaitForPlayerDie");

    }

    /// <summary>
    /// Puts a dead player back into play. It resets the camera and bike state, ends powerups,
    /// restores the collided obstacle's collider state, picks a respawn point, shows or hides the
    /// shield cue and restores animator speed. It then either starts running at once (tutorial) or
    /// after a frozen countdown.
    /// </summary>
    public void ReviveAndPlay()
	{
        CameraController.Instance.changeCameraDistanceForHuman();
        PlayerStartStand();

        // This choice is replaced by Idle further down. StartRunning sets Running or BikeRide once
        // play resumes.
        if (powerUpState != CharacterState.None)
        {
            currentState = powerUpState;
        }
        else
        {
            currentState = CharacterState.Running;
        }
        //Camera related function start
        CamController.Instance.ResetMainCam();

        // The player always revives on foot. Bike speed, bike mode and the bars are cleared before
        // powerups are ended.
        reviveBikeModeDisable();
        //Disable power ups
        powerUpDisable();

        // The killing obstacle's collider stays off, so the revived player is not killed again on
        // contact. In the tutorial it is switched back on right after.
        if (collidedObject != null)
            collidedObject.GetComponent<Collider>().enabled = false;

        if (collidedObject != null && int.Parse((string)Singleton.Instance.playerDetailsDict["TutorialStatus"]) == 1)
        {
            collidedObject.GetComponent<Collider>().enabled = true;
        }
        swingMode = false;
        animator.SetTrigger("RunV1");
        if (Application.loadedLevelName == "GCGamePlay")
        {
            CameraController.Instance.EnableSmoothFollow();
        }

        // A rag-doll revive moves the player to a side spawn point by lane. playerLane 1 goes to
        // the right spawn with playerMoveCount 1, and 2 goes to the left with -1. Any other lane
        // keeps the current position.
        if (isRagDoll)
        {
            print("PlayerManager.Instance.playerLane------>" + PlayerManager.Instance.playerLane);
            if (PlayerManager.Instance.playerLane == 1)
            {
                transform.position = playerRightSpwn.position;
                playerMoveCount = 1;
            }
            else if (PlayerManager.Instance.playerLane == 2)
            {
                transform.position = playerLeftSpwn.position;
                playerMoveCount = -1;
            }
        }
        else if (isFallingDown)
        {
            // A fall revive goes back to the spot MakePlayerDead recorded and clears the fall
            // flag.
            print("IS NOT RAG DOLL");
            CameraController.Instance.Idle();
            isFallingDown = false;
            transform.position = playerPrePostion;
        }

        currentState = CharacterState.Idle;

        //end of camera related functions
        CameraController.Instance.StopCameraSlide();
        CameraController.Instance.ReviveAndPlayChageCameraYPOS();

        //start of player checks

        if (Singleton.Instance.tutorialReviveNPlayValue == 1)
        {
            // Tutorial revives get no shield cue. Normal revives show it for the 3 second immunity
            // set in StartRunning.
            ShieldParticleDisable();
        }
        else
        {
            ShieldParticleEnable();
            
        }

        animator.speed = PlayerManager.Instance.onRunAnimatorSpeed;
        // In the tutorial the player goes back to the point 10 units before the tutorial trigger
        // and runs without a countdown. Lane snapping is skipped for rag-doll deaths, which
        // already used a spawn point.
        if (int.Parse((string)Singleton.Instance.playerDetailsDict["TutorialStatus"]) == 1)
        {
            transform.position = playerPreFallPostion;
            StartCoroutine(StartRunning());
            if (!isRagDoll)
                KeepPlayerOnTrack();
            isRagDoll = false;
        }
        else
        {
            StartCoroutine(DoCountDownAnimate());
        }
    }

    /// <summary>
    /// Countdown before play resumes. After 0.2 s it freezes time, starts the countdown UI, then
    /// checks every frame until some other code sets a non-zero time scale. It then starts running
    /// and re-lanes the player unless the death was a rag doll.
    /// </summary>
    IEnumerator DoCountDownAnimate()
    {
        yield return new WaitForSeconds(0.2f);
        // WaitForSeconds would never finish at time scale 0, so the wait happens before the
        // freeze. The loop below uses yield return null, which still resumes each frame.
        Time.timeScale = 0;
        GameplayUIManager.Instance.StartCountDown();
        GameplayUIManager.Instance.CallContinue();
        // The inner check for 1 is covered by the loop condition. Any non-zero time scale, such as
        // 0.5, also ends the wait.
        while (Time.timeScale == 0)
        {
            if (Time.timeScale == 1)
                break;
            yield return null;
        }
        StartCoroutine(StartRunning());
        if (!isRagDoll)
            KeepPlayerOnTrack();
        isRagDoll = false;
    }
    /// <summary>
    /// Sets speed to 60, then to 70 after 0.5 s, and stops itself. The locals trace preLastSpeed 85
    /// to (85 - 65) / 4 = 5, but speedMove only receives the fixed 60 and 70.
    /// </summary>
    IEnumerator ReviveAndPlayContinue()
    {
        while (true)
        {
            float temp = PlayerManager.Instance.starterSpeed;
            float remainingSpeed = preLastSpeed - 65;
            remainingSpeed /= 4;
            PlayerManager.Instance.speedMove = 60;
            yield return new WaitForSeconds(0.5f);
            temp += remainingSpeed;
            PlayerManager.Instance.speedMove = 70;
            StopCoroutine("ReviveAndPlayContinue");
        }
    }

    /// <summary>
    /// Sets the run speed to 80.
    /// </summary>
    void test()
    {
        PlayerManager.Instance.speedMove = 80;
    }

    /// <summary>
    /// After a normal revive the player is immune for 3 seconds. The tutorial skips this, clears
    /// its revive flag and puts the player back on the normal layer instead.
    /// </summary>
    IEnumerator StartRunning()
    {
        // The short delay lets the countdown or tutorial reposition settle before the player is
        // marked alive.
        yield return new WaitForSeconds(0.1f);
        if (Singleton.Instance.tutorialReviveNPlayValue == 1)
        {
            Singleton.Instance.tutorialReviveNPlayValue = 0;
            // Layer 8 is the normal layer that DisableInvisibleMode also restores. The tutorial
            // revive leaves the death layer 14 here.
            gameObject.layer = 8;
        }
        else
        {
            // Immunity ends by name through Invoke after 3 scaled seconds. DisableInvisibleMode
            // also restores layer 8 and hides the shield cue.
            isInvisibleMode = true;
            Invoke("DisableInvisibleMode", 3);
        }
        PlayerManager.Instance.isDead = false;
        PlayerManager.Instance.isPlaying = true;
        TouchController.Instance.isInputsDisabled = false;
        PlayerManager.Instance.playerSpeedIncreaseGradually();
        //START running..
        if (PlayerManager.Instance.isBikemode)
        {
            currentState = CharacterState.BikeRide;
        }
        else
        {
            currentState = CharacterState.Running;
        }

        // The pivot is re-parented to the player and aligned to its position and rotation, so it
        // follows the revived player.
        pivot.parent = this.transform;
        pivot.transform.position = this.transform.position;
        pivot.transform.rotation = this.transform.rotation;
    }

    /// <summary>
    /// Called from vehicle triggers. It kills the player with a front death unless on the bike or
    /// on layer 14, which covers the shield and a death already in progress.
    /// </summary>
    void vehicleCollisionDetection()
    {
        if (PlayerManager.Instance.isBikemode || gameObject.layer == 14)
        {

        }
        else
        {
            MakePlayerDead(true, false, false);
        }
    }

    #endregion

    #region TriggerEnter

    /// <summary>
    /// Handles every trigger the player enters. It also gets coin colliders that the magnet passes
    /// in directly from ReducePowerUpTimer, so everything here must work for a collider the player
    /// never touched. It logs analytics, records tutorial points, collects coins and dispatches
    /// pickups and vehicles by object name.
    /// </summary>
    void OnTriggerEnter(Collider target)
    {
        // Runs for every trigger, coins included. Only the names listed in ObstacleSmashAnalytics
        // send anything.
        ObstacleSmashAnalytics(target.gameObject.name);
        if (target.tag.Equals("Tutorial"))
        {
            // The revive point is set 10 units back along world z from the trigger, which matches
            // forward runs along +z.
            playerPreFallPostion = transform.position;
            playerPreFallPostion.z -= 10;
            GameplayUIManager.Instance.PlayTutorial(target.gameObject.name );
        }
        if (target.CompareTag("Coin"))
        {
            // With the caps doubler active each coin counts 2, otherwise 1. The vertical bike bar
            // rises by 1 per coin in both cases.
            PlayerManager.Instance.coinCount += PlayerManager.Instance.isCapsDoubler ? 2 : 1;
            SoundManeger.Instance.playerSoundManager.PlaySound("coinCollectionSound");
            GameplayUIManager.Instance.VerticalBarIncrease(1);
            // Deactivating the coin keeps the magnet's overlap test and the physics callback from
            // counting it a second time.
            target.gameObject.SetActive(false);
        }
        // Dispatches on exact object names. Some pickups match both the prefab name and its
        // "(Clone)" instance name, while others match only the clone name.
        switch (target.gameObject.name)
        {
                
            case "Jaguaar(Clone)":
                    vehicleCollisionDetection();
                break;
            case "Bus(Clone)":
                    vehicleCollisionDetection();
                break;
            case "Auto(Clone)":
                    vehicleCollisionDetection();
                break;
            // Tequila and Sprite pickups are ignored while the camera side-view animation runs,
            // and the pickup stays in the world.
            case "Tequila(Clone)":
                {
					if (!CamController.Instance.sideViewAnim.enabled)
					{
						Rest();
						Time.timeScale = 1.0f;
                        // The pickup object is hidden so it cannot be collected again.
                        target.GetComponent<Collider>().gameObject.SetActive(false);
                        _powerUpCurrentState = PowerUpType.Tequila;

						// Start tequila animation
						Singleton.Instance.tequilaAnimPlaying = true;
            
						IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict ["Tequila"];
						maximumLevels = powerUPDict.Count;

						//get the level value from playerDetailsDict
						IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict ["Upgrades"];
						tequilaLevel = int.Parse ((string)playerLevelDict ["Tequila"]);

						if (maximumLevels != tequilaLevel)
							gameManager.tequilaDurationValue = int.Parse (GetClipCapacityForPowerup ("Tequila", tequilaLevel, "Duration", maximumLevels).ToString ());
						else
							gameManager.tequilaDurationValue = int.Parse (GetClipCapacityForPowerup ("Tequila", tequilaLevel, "Duration", maximumLevels).ToString ());
			
						CamController.Instance.EnableTequilaAnim();
                        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                    }
			
			
                    break;
                }
            case "Tequila":
                {
                    if (!CamController.Instance.sideViewAnim.enabled)
                    {
                        Rest();
                        Time.timeScale = 1.0f;
                        target.GetComponent<Collider>().gameObject.SetActive(false);
                        _powerUpCurrentState = PowerUpType.Tequila;

                        // Start tequila animation
                        Singleton.Instance.tequilaAnimPlaying = true;

                        IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["Tequila"];
                        maximumLevels = powerUPDict.Count;

                        //get the level value from playerDetailsDict
                        IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                        tequilaLevel = int.Parse((string)playerLevelDict["Tequila"]);

                        if (maximumLevels != tequilaLevel)
                            gameManager.tequilaDurationValue = int.Parse(GetClipCapacityForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels).ToString());
                        else
                            gameManager.tequilaDurationValue = int.Parse(GetClipCapacityForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels).ToString());

                        CamController.Instance.EnableTequilaAnim();
                        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                    }


                    break;
                }
            // Same steps as SpritePowerCheck, plus hiding the pickup.
            case "Sprite(Clone)":
                {
                    if (!CamController.Instance.sideViewAnim.enabled)
                    {
                        Rest();
                        Time.timeScale = 1.0f;
                        target.GetComponent<Collider>().gameObject.SetActive(false);
                        _powerUpCurrentState = PowerUpType.Sprites;
                        Singleton.Instance.isSpirintShotAnimPlaying = true;
                        PlayerManager.Instance.isSprites = true;
                        CameraController.Instance.EnableSprint();
                        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                        PlayerManager.Instance.onRunAnimatorSpeed = animator.speed;
                        animator.speed = 0.9f;
                    }
                    break;
                }
            case "Sprite":
                {
                    if (!CamController.Instance.sideViewAnim.enabled)
                    {
                        Rest();
                        Time.timeScale = 1.0f;
                        target.GetComponent<Collider>().gameObject.SetActive(false);
                        _powerUpCurrentState = PowerUpType.Sprites;
                        Singleton.Instance.isSpirintShotAnimPlaying = true;
                        PlayerManager.Instance.isSprites = true;
                        CameraController.Instance.EnableSprint();
                        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                        PlayerManager.Instance.onRunAnimatorSpeed = animator.speed;
                        animator.speed = 0.9f;
                    }
                    break;
                }
            // Magnet pickup. It runs the MagnetPowerCheck steps and also shows the powerup bar
            // with icon 0, hides the floating ad and counts the pickup in totalPowerupCollected.
            case "Magnet(Clone)":
                {
                    Rest();
					// Icon indices used by pickups: 0 magnet, 1 shield, 2 caps doubler, 3 bonus
					// score.
					GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[0];
					GameplayUIManager.Instance.powerUPBar.SetActive(true);
                    GameplayUIManager.Instance.greedyFloatAd.SetActive(false);
                    magentCollecter.SetActive(true);
                    target.GetComponent<Collider>().gameObject.SetActive(false);
                    _powerUpCurrentState = PowerUpType.Magnet;
                    if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                    {
                        magnetParticleEffectMale.SetActive(true);
                        if (magnetParticleEffectFemale != null)
                            magnetParticleEffectFemale.SetActive(false);
                        HatMagnetEffect(true);
                    }
                    else
                    {
                        if (magnetParticleEffectFemale != null)
                            magnetParticleEffectFemale.SetActive(true);

                         magnetParticleEffectMale.SetActive(false);
                        HatMagnetEffect(false);
                    }
                    IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["Magnet"];
                    maximumLevels = powerUPDict.Count;
                    //get the level value from playerDetailsDict
                    IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                    magnetLevel = int.Parse((string)playerLevelDict["Magnet"]);

                    if (maximumLevels != magnetLevel)
                        gameManager.magnetDurationValue = int.Parse(GetClipCapacityForPowerup("Magnet", magnetLevel, "Duration", maximumLevels).ToString());
                    else
                        gameManager.magnetDurationValue = int.Parse(GetClipCapacityForPowerup("Magnet", magnetLevel, "Duration", maximumLevels).ToString());

                    currentDuration = gameManager.magnetDurationValue;
                    minusDuration = 0;
                    minusDuration = (float)(0.032 / currentDuration);
                    stopTimer = false;
                    target.gameObject.SetActive(false);
                    SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                    PlayerManager.Instance.totalPowerupCollected += 1;
                    break;
                }
            // Shield pickup. It runs the ShieldPowerCheck steps with the powerup bar and icon 1,
            // ending in invisible mode on layer 14.
            case "Shield(Clone)":
                {
				Rest();
				GameplayUIManager.Instance.powerUPBar.SetActive (true);
                    GameplayUIManager.Instance.greedyFloatAd.SetActive(false);
                    GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[1];
                    target.GetComponent<Collider>().gameObject.SetActive(false);
                    _powerUpCurrentState = PowerUpType.Sheild;
                    if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                    {
                        shieldParticleEffectMale.SetActive(true);

                        JacketShieldEffet(true);

                    }
                    else
                    {
                        if (shieldParticleEffectFemale != null)
                            shieldParticleEffectFemale.SetActive(true);
                    }
                    IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["Shield"];
                    maximumLevels = powerUPDict.Count;
                    //get the level value from playerDetailsDict
                    IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                    shieldLevel = int.Parse((string)playerLevelDict["Shield"]);

                    if (maximumLevels != shieldLevel)
                        gameManager.shieldDurationValue = int.Parse(GetClipCapacityForPowerup("Shield", shieldLevel, "Duration", maximumLevels).ToString());
                    else
                        gameManager.shieldDurationValue = int.Parse(GetClipCapacityForPowerup("Shield", shieldLevel, "Duration", maximumLevels).ToString());

                    currentDuration = gameManager.shieldDurationValue;
                    minusDuration = 0;
                    minusDuration = (float)(0.032 / currentDuration);
                    stopTimer = false;
                    InvisibleModeInstaiate();
                    target.gameObject.SetActive(false);
                    SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                    PlayerManager.Instance.totalPowerupCollected += 1;
                    break;
                }
            // Caps doubler pickup. It runs the CapsDoubler steps with the powerup bar and icon 2.
            case "CapsDoubler(Clone)":
                {
		            Rest();
					GameplayUIManager.Instance.powerUPBar.SetActive(true);
                    GameplayUIManager.Instance.greedyFloatAd.SetActive(false);
                    GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[2];
                    target.GetComponent<Collider>().gameObject.SetActive(false);
                    _powerUpCurrentState = PowerUpType.CapsDoubler;
                    if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                    {
                        capsDoublerParticleEffectMale.SetActive(true);
                        if (capsDoublerParticleEffectFemale != null)
                            capsDoublerParticleEffectFemale.SetActive(false);
                    }
                    else
                    {
                        if (capsDoublerParticleEffectFemale != null)
                            capsDoublerParticleEffectFemale.SetActive(true);

                        capsDoublerParticleEffectMale.SetActive(false);
                    }
                    IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["CapsDoubler"];
                    maximumLevels = powerUPDict.Count;
                    //get the level value from playerDetailsDict
                    IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                    capsDoublerLevel = int.Parse((string)playerLevelDict["CapsDoubler"]);

                    if (maximumLevels != capsDoublerLevel)
                        gameManager.capsDoublerDurationValue = int.Parse(GetClipCapacityForPowerup("CapsDoubler", capsDoublerLevel, "Duration", maximumLevels).ToString());
                    else
                        gameManager.capsDoublerDurationValue = int.Parse(GetClipCapacityForPowerup("CapsDoubler", capsDoublerLevel, "Duration", maximumLevels).ToString());

                    currentDuration = gameManager.capsDoublerDurationValue;
                    minusDuration = 0;
                    minusDuration = (float)(0.032 / currentDuration);
                    stopTimer = false;
                    PlayerManager.Instance.isCapsDoubler = true;
                    SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                    break;
                }
            // Bonus score pickup, handled the same for the "(Clone)" and plain names. It runs the
            // BonusScoreCheck steps with icon 3 and also sets the blur amount to 0.8, which
            // powerUpDisable lowers to 0.6 when the bonus ends.
            case "BonusScore(Clone)":
                {
				Rest();
				GameplayUIManager.Instance.powerUPBar.SetActive (true);
                    GameplayUIManager.Instance.greedyFloatAd.SetActive(false);
                    GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[3];
                    target.GetComponent<Collider>().gameObject.SetActive(false);
                    _powerUpCurrentState = PowerUpType.BonusScore;
                    // Bike speed is used as the bonus speed. powerUpDisable sets speedMove back to
                    // onRunSpeed.
                    PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
                    CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;
					PlayerManager.Instance.blurAmount = 0.8f;
                    if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                    {
                        bonusScoParticleEffectMale.SetActive(true);
                        if (bonusScoParticleEffectFemale != null)
                            bonusScoParticleEffectFemale.SetActive(false);
                    }
                    else
                    {
                        if (bonusScoParticleEffectFemale != null)
                            bonusScoParticleEffectFemale.SetActive(true);

                        bonusScoParticleEffectMale.SetActive(false);
                    }
                    IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["BonusScore"];
                    maximumLevels = powerUPDict.Count;
                    //get the level value from playerDetailsDict
                    IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                    bonusScoreLevel = int.Parse((string)playerLevelDict["BonusScore"]);

                    if (maximumLevels != bonusScoreLevel)
                        gameManager.bonusScoreValue = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels).ToString());
                    else
                        gameManager.bonusScoreValue = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels).ToString());

                    currentDuration = gameManager.bonusScoreValue;
                    minusDuration = 0;
                    minusDuration = (float)(0.032 / currentDuration);
                    int bonusMultiplier = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Multiplier", maximumLevels).ToString());
                    PlayerManager.Instance.multiplier += bonusMultiplier;
                    GameplayUIManager.Instance.MultiplierText.text = PlayerManager.Instance.multiplier.ToString() + "X";
                    stopTimer = false;
                    PlayerManager.Instance.isBonusScore = true;
                    SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                    PlayerManager.Instance.totalPowerupCollected += 1;
                    break;
                }
            case "BonusScore":
                {
				Rest();

				GameplayUIManager.Instance.powerUPBar.SetActive (true);
                    GameplayUIManager.Instance.greedyFloatAd.SetActive(false);
                    GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[3];
                    target.GetComponent<Collider>().gameObject.SetActive(false);
                    _powerUpCurrentState = PowerUpType.BonusScore;
                    PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
                    CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;
					PlayerManager.Instance.blurAmount = 0.8f;
                    if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                    {
                        bonusScoParticleEffectMale.SetActive(true);
                        if (bonusScoParticleEffectFemale != null)
                            bonusScoParticleEffectFemale.SetActive(false);
                    }
                    else
                    {
                        if (bonusScoParticleEffectFemale != null)
                            bonusScoParticleEffectFemale.SetActive(true);

                        bonusScoParticleEffectMale.SetActive(false);
                    }
                    IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict["BonusScore"];
                    maximumLevels = powerUPDict.Count;
                    //get the level value from playerDetailsDict
                    IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                    bonusScoreLevel = int.Parse((string)playerLevelDict["BonusScore"]);

                    if (maximumLevels != bonusScoreLevel)
                        gameManager.bonusScoreValue = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels).ToString());
                    else
                        gameManager.bonusScoreValue = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels).ToString());

                    currentDuration = gameManager.bonusScoreValue;
                    minusDuration = 0;
                    minusDuration = (float)(0.032 / currentDuration);
                    int bonusMultiplier = int.Parse(GetClipCapacityForPowerup("BonusScore", bonusScoreLevel, "Multiplier", maximumLevels).ToString());
                    PlayerManager.Instance.multiplier += bonusMultiplier;
                    GameplayUIManager.Instance.MultiplierText.text = PlayerManager.Instance.multiplier.ToString() + "X";
                    stopTimer = false;
                    PlayerManager.Instance.isBonusScore = true;
                    SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                    PlayerManager.Instance.totalPowerupCollected += 1;
                    break;
                }
                // Gem pickup. It adds one gem and saves the player details at once, so a gem
                // survives even if the run ends without reaching the lose screen.
                case "Gems(Clone)":
			{
                    PlayerManager.Instance.gemsParticleEffectEnable = true;
                    PlayerManager.Instance.Gems++;
				// Only the collider is turned off, so the gem cannot be collected twice while it
				// stays visible.
				target.GetComponent<Collider> ().enabled = false;
                    UpdateGemsInDict();
				SoundManeger.Instance.playerSoundManager.PlaySound("GemsSound");
				break;
			}
		}
    }
    /// <summary>
    /// Extends a running powerup with another pickup of the same kind. It hides the pickup, reads
    /// that power's Duration for the saved level into spriteLevel and spritesDurationValue, and
    /// adds it to currentDuration.
    /// </summary>
    void GetSamePowerPowerUP(string powerName, Collider powerUpCollider)
    {
        powerUpCollider.GetComponent<Collider>().gameObject.SetActive(false);
        IDictionary powerUPDict = (IDictionary)gameManager.powerupDetailsDict[powerName];
        maximumLevels = powerUPDict.Count;
        //get the level value from playerDetailsDict
        IDictionary playerLevelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        spriteLevel = int.Parse((string)playerLevelDict[powerName]);

        if (maximumLevels != spriteLevel)
            gameManager.spritesDurationValue = int.Parse(GetClipCapacityForPowerup(powerName, spriteLevel, "Duration", maximumLevels).ToString());
        else
            gameManager.spritesDurationValue = int.Parse(GetClipCapacityForPowerup(powerName, spriteLevel, "Duration", maximumLevels).ToString());
        stopTimer = false;
        // currentDuration grows while mPowerupTimer keeps its value. For example 10 + 6 gives 16,
        // and the fill becomes remaining/16.
        currentDuration = gameManager.spritesDurationValue + currentDuration;

    }

    /// <summary>
    /// Writes the gem count as a string into the player details and saves the whole dictionary as
    /// JSON under "PlayerGameDetails". OnTriggerEnter calls it for every gem.
    /// </summary>
    public void UpdateGemsInDict()
    {
        gameManager.playerDetailsDict["GemsCollected"] = PlayerManager.Instance.Gems.ToString();
        string dataJson = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData("PlayerGameDetails", dataJson);
    }

    /// <summary>
    /// Same lookup as GetClipCapacityForPowerup without the level bound check. A level with no
    /// "Level"+n entry fails at the cast or the parse instead of returning 0.
    /// </summary>
    public int GetClipValue(string powerupName, int levelNumber, string key)
    {
        IDictionary innerPowerupDict = (IDictionary)gameManager.powerupDetailsDict[powerupName];
        IDictionary innerLevelDict = (IDictionary)innerPowerupDict["Level" + levelNumber];
        string metricValue = (string)innerLevelDict[key];
        return int.Parse(metricValue);
    }

    #region Invisible
    /// <summary>
    /// Ends invisibility by restoring the normal layer 8. The shield cue is hidden only when the
    /// shield powerup is not the active state.
    /// </summary>
    public void DisableInvisibleMode()
    {
        gameObject.layer = 8;
        isInvisibleMode = false;
        ShieldParticleDisable();
    }
    /// <summary>
    /// Same effect as DisableInvisibleMode, with the particle call before the flag is cleared.
    /// </summary>
    public void DisableInvisibleModeForWheeling() //For wheeling and wall and wedge
    {
        gameObject.layer = 8;
        ShieldParticleDisable();
        isInvisibleMode = false;
    }

    /// <summary>
    /// Layer 14 is the layer vehicleCollisionDetection checks. Together with isInvisibleMode it
    /// makes the player pass obstacles.
    /// </summary>
    public void InvisibleModeInstaiate()
    {
        gameObject.layer = 14;
        isInvisibleMode = true;
    }
    #endregion

    private void DisableMagnetMode()
    {
        magentCollecter.SetActive(false);
    }

    /// <summary>
    /// Clears the powerup countdown and the bike grace flag. stopTimer true with mPowerupTimer 0
    /// means the next timed activation starts from a full currentDuration of 8, unless the
    /// activation sets its own.
    /// </summary>
    public void ResetVar()
    {
        BikeToManColiderControlMode = false;
        stopTimer = true;
        currentDuration = 8;
        mPowerupTimer = 0;
    }

    /// <summary>
    /// Restores normal time after the debug slow-motion keys or the frozen revive countdown.
    /// </summary>
    public void TimeScaleReset()
    {
        Time.timeScale = 1;
    }
    //to go to the main menu call this fun

    public void LoadHome()
    {
        // Shows the main-menu loading object. The scene itself is not loaded here.
        print("Loading home");
        GameplayUIManager.Instance.mainmenuLoad.SetActive(true);
    }

    public void PlayRollingJumpAnim()
    {
        currentState = CharacterState.Jumping;
    }

    /// <summary>
    /// Ends tequila from outside, for example at the end of its camera animation. The Singleton
    /// tequila flags are always cleared, and the timer and state are reset only when tequila is the
    /// active powerup, so another powerup picked up since is kept.
    /// </summary>
    public void TequilaReset()
    {
		if (_powerUpCurrentState == PowerUpType.Tequila)
		{
			ResetVar();
			Singleton.Instance.tequilaAnimPlaying = false;
			Singleton.Instance.tequilaCollectedSecTime = false;
			_powerUpCurrentState = PowerUpType.None;
		}
		else
		{
			Singleton.Instance.tequilaAnimPlaying = false;
			Singleton.Instance.tequilaCollectedSecTime = false;
		}
    }

	/// <summary>
	/// Ends Sprites the same way as its powerUpDisable case. It clears both sprint flags, sets the
	/// state to None and restores the saved animator speed, without touching the countdown.
	/// </summary>
	public void SpiritShotDisable()
	{		
		PlayerManager.Instance.isSprites = false;
		Singleton.Instance.isSpirintShotAnimPlaying = false;
		_powerUpCurrentState = PowerUpType.None;
		animator.speed = PlayerManager.Instance.onRunAnimatorSpeed;
	}

    

    /// <summary>
    /// Shield look: the jacket shows and munna_Hat hides while active. munna_Hat2 and glow are
    /// turned off either way, which also ends a magnet look.
    /// </summary>
    private void JacketShieldEffet(bool active)
    {
        munna_Jacket.SetActive(active);
        munna_Hat.SetActive(!active);
        munna_Hat2.SetActive(false);
        glow.SetActive(false);
    }

    /// <summary>
    /// Magnet look: munna_Hat2 and glow replace munna_Hat while active. Turning it off restores
    /// munna_Hat and leaves the jacket alone.
    /// </summary>
    private void HatMagnetEffect(bool active)
    {
        munna_Hat.SetActive(!active);
        munna_Hat2.SetActive(active);
        glow.SetActive(active);
    }
    #endregion

}
