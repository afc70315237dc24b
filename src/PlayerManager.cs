using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// State of the run that the gameplay scripts share: the chosen character, speeds, flags, counts
/// and results. While playing and not paused it advances distance, score and time on the HUD.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public static PlayerManager Instance;

    [System.NonSerialized]
    public PlayerControllerMove playerControllerObjRef;
    public GameObject currentPlayer;
    /// <summary>
    /// [0] the "Boy" character, [1] the other one. Both start inactive; Awake activates the chosen one.
    /// </summary>
    public GameObject[] PlayerCharacter;
    public int playerNumber;
    public int playerLane;

    public float midPointLaneX1 = -4.13f;
    public float midPointLaneX2 = 0f;
    public float midPointLaneX3 = 4.13f;
    public float midPointLaneZ1 = -4.13f;
    public float midPointLaneZ2 = 0f;
    public float midPointLaneZ3 = 4.13f;

    public float speedMove;
    public float starterSpeed = 60f;
    public float onRunSpeed = 70f;
    public float onBikeSpeed = 90f;
    public float onRunAnimatorSpeed = 1f;
    public float bikeBarIncrementValue;
    public float blurAmount = 0.6f;

    public bool isDead;
    public bool pause;
    public bool isPlaying;
    public bool isBikemode;
    public bool isSprites;
    public bool isCapsDoubler;
    public bool isBonusScore;
    public bool isUltra;
    public bool isBikeVerticalBarZero;
    public bool isBikemodeForTequilsEnd;
    public bool isBikeToManKeepInTrack;
    public bool isBikeWheeling;
    public bool isRain;
    public bool isSnow;
    public bool gemsParticleEffectEnable;
    public bool isPowerUpEnable;

    public int coinCount;
    /// <summary>
    /// Coins of coinCount already banked (a checkpoint's, after a game over); a game over or the
    /// results screen banks the rest.
    /// </summary>
    public int bankedCoins;
    public int Gems;
    public int multiplier = 1;
    public int totalPowerupCollected;
    public int noOfRightHits;
    public int totalNoOfShots;
    public float skyDuration;

    public float score;
    /// <summary>
    /// Distance run.
    /// </summary>
    public int after;
    public string time = "00:00";

    float distance;
    float seconds;

    void Awake()
    {
        Instance = this;
        // PowerPlacers enabled with the scene place their power-ups.
        isPowerUpEnable = true;
        playerNumber = Singleton.Instance.characterSelected == "Boy" ? 0 : 1;
        currentPlayer = PlayerCharacter[playerNumber];
        currentPlayer.SetActive(true);
    }

    void Start()
    {
        GameplayUIManager.Instance.playerSexSelection = playerNumber == 0 ? "Boy" : "Female";
        multiplier = int.Parse((string)Singleton.Instance.playerDetailsDict["MultiplierValue"]);
        // Each gem saves Gems as the player's total (PlayerControllerMove.UpdateGemsInDict).
        Gems = int.Parse((string)Singleton.Instance.playerDetailsDict["GemsCollected"]);
        if (Singleton.Instance.shouldRestoreGame)
        {
            // The checkpoint saved by SaveGameDetails.
            IDictionary saved = Singleton.Instance.savedGameDetail;
            score = float.Parse((string)saved["Score"]);
            distance = after = int.Parse((string)saved["Distance"]);
            seconds = int.Parse((string)saved["Time"]);
            coinCount = int.Parse((string)saved["Coins"]);
            bankedCoins = int.Parse((string)saved["BankedCoins"]);
            Gems = int.Parse((string)saved["Gems"]);
            multiplier = int.Parse((string)saved["Multiplier"]);
            currentPlayer.transform.position = new Vector3(float.Parse((string)saved["PositionX"]), float.Parse((string)saved["PositionY"]), float.Parse((string)saved["PositionZ"]));
            playerControllerObjRef.playerMoveCount = int.Parse((string)saved["Lane"]);
            Singleton.Instance.shouldRestoreGame = false;
        }
        else
        {
            // A new run holds no checkpoint until it saves one.
            Singleton.Instance.savedGameDetail = null;
        }
        GameplayUIManager.Instance.MultiplierText.text = multiplier.ToString() + "X";
    }

    void Update()
    {
        if (isPlaying && !pause)
        {
            float step = speedMove * Time.deltaTime;
            distance += step;
            after = (int)distance;
            score += step * multiplier;
            seconds += Time.deltaTime;
            time = ((int)seconds / 60).ToString("00") + ":" + ((int)seconds % 60).ToString("00");
            GameplayUIManager.Instance.scoreText.text = ((int)score).ToString();
            GameplayUIManager.Instance.DistaceText.text = after.ToString();
        }
    }

    public void Pause(bool value)
    {
        pause = value;
    }

    public void Resume()
    {
        pause = false;
    }

    /// <summary>
    /// Drops to starterSpeed, then adds 1 a second up to onRunSpeed.
    /// </summary>
    public void playerSpeedIncreaseGradually()
    {
        StopCoroutine("SpeedIncrease");
        StartCoroutine("SpeedIncrease");
    }

    IEnumerator SpeedIncrease()
    {
        speedMove = starterSpeed;
        while (speedMove < onRunSpeed)
        {
            yield return new WaitForSeconds(1f);
            if (speedMove < onRunSpeed)
                speedMove++;
        }
    }

    /// <summary>
    /// Checkpoint: keeps the run's state under "SavedGameDetails" and in Singleton.savedGameDetail.
    /// </summary>
    public void SaveGameDetails()
    {
        Vector3 position = currentPlayer.transform.position;
        Dictionary<string, object> saved = new Dictionary<string, object>();
        saved["Score"] = ((int)score).ToString();
        saved["Distance"] = after.ToString();
        saved["Time"] = ((int)seconds).ToString();
        saved["Coins"] = coinCount.ToString();
        saved["BankedCoins"] = bankedCoins.ToString();
        saved["Gems"] = Gems.ToString();
        saved["Multiplier"] = multiplier.ToString();
        saved["PositionX"] = position.x.ToString();
        saved["PositionY"] = position.y.ToString();
        saved["PositionZ"] = position.z.ToString();
        saved["Lane"] = playerControllerObjRef.playerMoveCount.ToString();
        Singleton.Instance.savedGameDetail = saved;
        PlayerPrefs.SetString(MMConstants.PlayerPrefsConstants.SavedGameDetails, MiniJSON.Json.Serialize(saved));
    }

    /// <summary>
    /// Game over or results: the coins to bank, those not banked yet. This run's checkpoint then
    /// holds banked coins only, so a run loaded from it does not bank them again.
    /// </summary>
    public int BankCoins()
    {
        int coins = coinCount - bankedCoins;
        bankedCoins = coinCount;
        IDictionary saved = Singleton.Instance.savedGameDetail;
        if (saved != null)
        {
            saved["BankedCoins"] = saved["Coins"];
            PlayerPrefs.SetString(MMConstants.PlayerPrefsConstants.SavedGameDetails, MiniJSON.Json.Serialize(saved));
        }
        return coins;
    }
}
