/*
 * Holds power-up pools and stats, reached through a static Instance set in Awake. Start makes
 * three inactive copies each of the magnet, bonus-score and shield prefabs under powerUpHolder. It
 * also reads the shield and magnet upgrade levels from the shared player data. GetPowerUp then
 * lends out an inactive copy, which stays taken until it is deactivated. Per-level stats are read
 * from the shared power-up data into PowerupDetail objects, and MapRangeAndGetPowerupID turns a
 * number into a 1-based bucket index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerUpManager : MonoBehaviour
{
	public static PowerUpManager Instance;
	public GameObject tequilaPrefab;
	public GameObject spritePrefab;
	public GameObject magnetPrefab;
	public GameObject capsDoublerPrefab;
	public GameObject bonusScorePrefab;
	public GameObject gemsPrefab;
    public GameObject shieldPrefab;

	public Transform powerUpHolder;

	[HideInInspector]
	public List<GameObject> tequilaPrefabList;
	[HideInInspector]
	public List<GameObject> spritePrefabList;
	[HideInInspector]
	public List<GameObject> capsDoublerPrefabList;
	[HideInInspector]
	public List<GameObject> magnetPrefabList;
	[HideInInspector]
	public List<GameObject> bonusScorePrefabList;
	[HideInInspector]
	public List<GameObject> gemsPrefabList;
    [HideInInspector]
    public List<GameObject> shieldPrefabList;

    [HideInInspector]
    public int shieldModeLevel;
    [HideInInspector]
	public int magnetLevel;
    [HideInInspector]
	public int capsDoublerModeLevel;
    [HideInInspector]
	public int bonusScorerModeLevel;
    [HideInInspector]
    public int bikeUltraModeLevel;

    /// <summary>
    /// PowerPlacer reads these as counts: spawnPercent candidate points and powerPercent power-ups
    /// placed per run.
    /// </summary>
    public int spawnPercent;
	public int powerPercent;
	public int powerupRangeToChoose;


	/// <summary>
	/// Read as cumulative upper bounds by MapRangeAndGetPowerupID, which reads seven entries.
	/// </summary>
	public int[] powerupSegregation;

	PowerupDetail capsDoublerDetail = new PowerupDetail();
	PowerupDetail MagnetDetail = new PowerupDetail();
	PowerupDetail bonusScoreDetail = new PowerupDetail();
	PowerupDetail gemsDetail = new PowerupDetail();
    PowerupDetail shieldDetail = new PowerupDetail();

    Singleton gameManager = Singleton.GetInstance();

	string previousPowerUps = string.Empty;

    public enum PowerUpType { Tequila, Sprite, CapsDoubler, Magnet, BonusScore, Gems, Shield };

    [Header("Tutorial Variables")] 

    public float tutorial_ShowLeftNRight = 4.5f;
    public float tutorial_ShowUpArrow = 2.5f;
    public float tutorial_ShowDownArrow = 3f;
    public float tutorial_ShowMultiplier = 3f;
    public float tutorial_ShowShieldHoodie = 3f;
    public float tutorial_ShowCoins= 7f;
    public float tutorial_ShowMagnetHat = 3f;
    public float tutorial_End = 3f;
    


	void Awake ()
	{
		// A second manager waking later would replace this one as the shared Instance.
		Instance = this;

	}

	// Use this for initialization
	void Start ()
	{
        // Only these three pools are filled here, and with three copies each, at most three of a
        // type can be out at once.
        GeneratePowerUps(magnetPrefab, magnetPrefabList, 3);
        GeneratePowerUps(bonusScorePrefab, bonusScorePrefabList, 3);
        GeneratePowerUps(shieldPrefab, shieldPrefabList, 3);

		// A level value that is not a numeric string makes int.Parse throw.
		GetCurrentLevels ();
        
        bikeUltraModeLevel = 1;
    }

	void GeneratePowerUps (GameObject prefab, List<GameObject> toAddList, int totalNumber)
	{
		for(int i = 1; i <= totalNumber; i ++)
		{
			GameObject powerUp = Instantiate(prefab);
			
			toAddList.Add(powerUp);
			powerUp.transform.parent = powerUpHolder;
			// Starting inactive is what marks a copy as free for GetPowerUp.
			powerUp.SetActive(false);
		}	
	}

    public GameObject GetPowerUp(PowerUpType _powerUpType)
    {
		List<GameObject> powerUpList = null;
        switch (_powerUpType)
        {
            case PowerUpType.Tequila:
                powerUpList = tequilaPrefabList;
                break;
            case PowerUpType.Sprite:
                powerUpList = spritePrefabList;
                break;
            case PowerUpType.CapsDoubler:
                powerUpList = capsDoublerPrefabList;
                break;
            case PowerUpType.Magnet:
                powerUpList = magnetPrefabList;
                break;
            case PowerUpType.BonusScore:
                powerUpList = bonusScorePrefabList;
                break;
            case PowerUpType.Gems:
                powerUpList = gemsPrefabList;
                break;
            case PowerUpType.Shield:
                powerUpList = shieldPrefabList;
                break;
            default:
                break;
        }
        GameObject _powerUp = null;
        // Takes the last inactive copy whose name differs from previousPowerUps, since later
        // matches overwrite earlier ones.
        for (int _powerUpCount = 0; _powerUpCount < powerUpList.Count; _powerUpCount++) 
		{
			if(!powerUpList[_powerUpCount].activeInHierarchy && !powerUpList[_powerUpCount].name.Equals(previousPowerUps))
			{
				_powerUp = powerUpList[_powerUpCount];
			}
		}
		// The fallback ignores the name rule; if every copy is active, the result stays null.
		if(_powerUp==null)
		{
			for (int _powerUpCount = 0; _powerUpCount < powerUpList.Count; _powerUpCount++) 
			{
				if(!powerUpList[_powerUpCount].activeInHierarchy)
				{
					_powerUp = powerUpList[_powerUpCount];
				}	
			}
		}
        return _powerUp;
    }

    public void GetCurrentLevels()
	{
        IDictionary upgradeLevels = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        shieldModeLevel = int.Parse((string)upgradeLevels["Shield"]);
        magnetLevel = int.Parse((string)upgradeLevels["Magnet"]);
    }

	public void GetPowerupDetails(PowerupDetail powerupDetailObj, PowerUpType type,int levelNumber)
	{
		IDictionary powerupDetails = GetPowerupDetailsDict (type,levelNumber);

		// Only keys present in the level entry are written, so absent ones keep the object's
		// earlier values.
		if(powerupDetails.Contains("ClipCapacity"))
			powerupDetailObj.clipCapacity = int.Parse((string)powerupDetails["ClipCapacity"]);

		if(powerupDetails.Contains("Cost"))
			powerupDetailObj.cost = int.Parse((string)powerupDetails["Cost"]);

		if(powerupDetails.Contains("Damage"))
			powerupDetailObj.damageValue = int.Parse((string)powerupDetails["Damage"]);

		if(powerupDetails.Contains("Duration"))
			powerupDetailObj.duration = int.Parse((string)powerupDetails["Duration"]);
		
		if(powerupDetails.Contains("ShotsRequired"))
			powerupDetailObj.numberOfShotsReq = int.Parse((string)powerupDetails["ShotsRequired"]);
	}

	IDictionary GetPowerupDetailsDict(PowerUpType type,int levelNumber)
	{
		string powerupName = null;
		// For example, levelNumber 2 gives the key Level2, which is looked up inside the type's
		// entry in powerupDetailsDict.
		string levelValue = "Level"+levelNumber;
		switch(type)
		{
			case PowerUpType.Tequila:
			powerupName = "Tequila";
				break;
			case PowerUpType.Sprite:
			powerupName = "Sprite";
				break;
			case PowerUpType.Magnet:
			powerupName = "Magnet"; 
				break;
			case PowerUpType.Gems:
			powerupName = "Gems"; 
				break;
			case PowerUpType.CapsDoubler:
			powerupName = "CapsDoubler";
				break;
			case PowerUpType.BonusScore:
			powerupName = "BonusScore";
				break;
			case PowerUpType.Shield:
			powerupName = "Shield";
				break;
		}

		IDictionary powerupDict = (IDictionary)gameManager.powerupDetailsDict [powerupName];
		IDictionary powerupLevelDict = (IDictionary)powerupDict [levelValue];

		return powerupLevelDict;
	}

	public int GetDamageValue(PowerUpType type)
	{
		// The stat getters return fields of the detail objects, which are 0 unless something has
		// filled them.
		PowerupDetail powerupDetail = GetPowerupDetailObj (type);
		return powerupDetail.damageValue;
	}

	public int GetClipCount(PowerUpType type)
	{
		PowerupDetail powerupDetail = GetPowerupDetailObj (type);
		return powerupDetail.clipCapacity;
	}
	
	public int GetCost(PowerUpType type)
	{
		PowerupDetail powerupDetail = GetPowerupDetailObj (type);
		return powerupDetail.cost;
	}

	public int GetDuration(PowerUpType type)
	{
		PowerupDetail powerupDetail = GetPowerupDetailObj (type);
		return powerupDetail.duration;
	}

	PowerupDetail GetPowerupDetailObj(PowerUpType type)
	{
		// Tequila and Sprite have no detail object and yield null.
		PowerupDetail powerupObj = null;
		switch(type)
		{
			case PowerUpType.Shield:
				powerupObj = shieldDetail;
				break;
		case PowerUpType.Magnet:
			powerupObj = MagnetDetail; 
			break;
		case PowerUpType.CapsDoubler:
			powerupObj = capsDoublerDetail;
			break;
		case PowerUpType.BonusScore:
			powerupObj = bonusScoreDetail;
			break;
		case PowerUpType.Gems:
			powerupObj = gemsDetail;
			break;
		}
		return powerupObj;
	}

	public class PowerupDetail
	{
		public int damageValue;
		public int cost;
		public int clipCapacity;
		public int duration;
		public int numberOfShotsReq;
	}	

	/// <summary>
	/// Example with bounds {10,20,35,50,70,90,100}: 25 lies in (20,35], so 3 is returned, while 0
	/// or 101 fits no range and gives 0. A value equal to a bound belongs to the range that bound
	/// closes, so 20 gives 2.
	/// </summary>
	public int MapRangeAndGetPowerupID(int chosenValue)
	{
		int currRange = 0;
		int prevRange = 0;

		for(int i = 0 ; i < 7; i ++)
		{
			if(i == 0)
			{
				prevRange = 0;
				currRange = powerupSegregation[i];
			}
			else
			{
				prevRange = powerupSegregation[i-1];
				currRange = powerupSegregation[i];
			}

			if(chosenValue > prevRange && chosenValue <= currRange)
			{
				return i + 1;
			}
		}

		return 0;
	}
}
