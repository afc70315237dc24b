/*
 * Places power-ups on spawn points when PlayerManager allows it. A second after enabling, it picks
 * spawnPercent distinct candidate points from totalpowerSpawn, then powerPercent distinct points
 * among those. It shifts each chosen point sideways and moves a pooled power-up from
 * PowerUpManager onto it. When powerPercent exceeds 1, both picks split between the first and
 * second halves of their lists. Chosen points keep their shift until the next run resets their
 * local x.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class PowerPlacer : MonoBehaviour
{
    public Transform[] totalpowerSpawn;

	public int level;

	[HideInInspector]
	public int maxLimit;

	List<Transform> maxpowerSpawn = new List<Transform>();
	List<Transform> selectedPoints = new List<Transform>();
	List<GameObject> selectedPowers = new List<GameObject>();

	int[] powerupValueSegregation = new int[4];
	Singleton gameManager = Singleton.GetInstance();
    public float powerUpHeight;
    
    [HideInInspector]
    public float healthPercentage;
    [HideInInspector]
    public float bulletPercentage;
    
	void OnEnable()
	{
        if (PlayerManager.Instance!=null && PlayerManager.Instance.isPowerUpEnable)
        {
            StartCoroutine("ChoosePowerUp");
        }
	}

    
    IEnumerator ChoosePowerUp()
    {
        yield return new WaitForSeconds(1f);
        // The permit is cleared only after the wait, so another placer enabled within that second
        // also starts a run.
        PlayerManager.Instance.isPowerUpEnable = false;

        IDictionary powerUpgradeDetails = (IDictionary)gameManager.playerDetailsDict["Upgrades"];

		// PlacePowerupPoints moves chosen points by up to 4.13 on x, so zeroing local x first
		// stops shifts from adding up across runs.
		foreach (Transform spawnPoint in totalpowerSpawn) 
		{
			Vector3 localPosition = spawnPoint.localPosition;
			localPosition.x = 0f;
			spawnPoint.localPosition = localPosition;
		}

		maxpowerSpawn.Clear ();
		selectedPoints.Clear ();
		selectedPowers.Clear ();

		// Both counts come from PowerUpManager: selectedPowerupPoints candidates are gathered,
		// then numberOfPointsChosen of them get a power-up.
		int selectedPowerupPoints = PowerUpManager.Instance.spawnPercent;

		int numberOfPointsChosen = PowerUpManager.Instance.powerPercent;
		
		if (numberOfPointsChosen > 1) 
		{
			// Picks retry on duplicates through i--, so the first half needs that many distinct
			// points in the first half of totalpowerSpawn, and the rest in the second half, or the
			// loop never ends. Example: 10 points and 4 picks take two from indices 0 to 4 and two
			// from 5 to 9.
			for (int i=0; i<selectedPowerupPoints; i++) 
			{
				int chosenPoint;

				if (i < selectedPowerupPoints/2) 
				{
					chosenPoint = UnityEngine.Random.Range (0, totalpowerSpawn.Length/2);
				}
				else
				{
					chosenPoint = UnityEngine.Random.Range (totalpowerSpawn.Length/2, totalpowerSpawn.Length);
				}

				Transform _powerPoint = totalpowerSpawn[chosenPoint];
				
				if (!maxpowerSpawn.Contains (_powerPoint)) 
				{
					maxpowerSpawn.Add (_powerPoint);
				}
				else 
				{
					i--;
				}
			}

			// Same split over the candidates: with 4 candidates and 2 picks, one comes from
			// indices 0 to 1 and one from 2 to 3, and duplicates retry.
			for (int _numberOfPowerups=0; _numberOfPowerups<numberOfPointsChosen; _numberOfPowerups++) 
			{
				int chosenPoint;

				if (_numberOfPowerups < numberOfPointsChosen/2) {
					chosenPoint = UnityEngine.Random.Range (0, maxpowerSpawn.Count/2);
				}
				else
				{
					chosenPoint = UnityEngine.Random.Range (maxpowerSpawn.Count/2, maxpowerSpawn.Count);
				}

				Transform _powerPoint = maxpowerSpawn[chosenPoint];
				
				if (!selectedPoints.Contains (_powerPoint)) 
				{
					selectedPoints.Add (_powerPoint);
				} 
				else 
				{
					_numberOfPowerups--;
				}
			}
		}
		else 
		{
			// With one or no power-up, candidates come from the whole array, and spawnPercent must
			// not exceed its length or this retry loop never ends.
			for (int i=0; i< selectedPowerupPoints; i++) 
			{
				int chosenPoint = UnityEngine.Random.Range (0, totalpowerSpawn.Length);
				Transform _powerPoint = totalpowerSpawn[chosenPoint];
				
				if (!maxpowerSpawn.Contains (_powerPoint)) 
				{
					maxpowerSpawn.Add (_powerPoint);
				} 
				else 
				{
					i--;
				}
			}

			for (int _numberOfPowerups=0; _numberOfPowerups<numberOfPointsChosen; _numberOfPowerups++) 
			{
				int chosenPoint = UnityEngine.Random.Range (0, maxpowerSpawn.Count);
				Transform _powerPoint = maxpowerSpawn[chosenPoint];
				
				if (!selectedPoints.Contains (_powerPoint)) 
				{
					selectedPoints.Add (_powerPoint);
				} 
				else 
				{
					_numberOfPowerups--;
				}
			}
		}

		PlacePowerupPoints ();//Random Shifting

		// selectedPoints holds exactly numberOfPointsChosen entries here, so index i is always in
		// range.
		for (int i=0; i<numberOfPointsChosen; i++) 
		{
            GameObject selectedPower = null;
			switch(UnityEngine.Random.Range(1,3))//First Random..poison ot power
			{
			case 1:
				// Range(1,6) yields 1 to 5: Magnet 1 in 5, BonusScore 2 in 5, Shield 2 in 5. Only
				// in bike mode is the item lowered by powerUpHeight.
				selectedPower = ChoosePowerUpForRandomRange ( UnityEngine.Random.Range (1, 6));

                if (selectedPower != null)
                {
                    if (!PlayerManager.Instance.isBikemode)
                    {
                        selectedPower.transform.position = selectedPoints[i].position;
                        selectedPower.transform.rotation = selectedPoints[i].rotation;
                    }
                    else
                    {
                        selectedPower.transform.position = new Vector3(selectedPoints[i].position.x, selectedPoints[i].position.y - powerUpHeight, selectedPoints[i].position.z);
                        selectedPower.transform.rotation = selectedPoints[i].rotation;
                    }
                }
				break;
			
			case 2:
				// Range(6,8) yields 6 or 7, so Magnet or Shield evenly, always lowered by
				// powerUpHeight.
				selectedPower = ChoosePowerUpForRandomRange ( UnityEngine.Random.Range (6, 8));
                if (selectedPower != null)
                {
                    selectedPower.transform.position = new Vector3(selectedPoints[i].position.x, selectedPoints[i].position.y - powerUpHeight, selectedPoints[i].position.z);
                    selectedPower.transform.rotation = selectedPoints[i].rotation;
                }
				break;
			case 3:
					BadPowerUPEnable(selectedPower, i);
				break;
			case 4:
					BadPowerUPEnable(selectedPower, i);
				break;
			}

			// GetPowerUp returns null when the pool has no inactive item, so that slot is skipped.
			// Each pick is activated at once, so a later pick of the same type takes another one.
			if(selectedPower!=null)
			{
				selectedPowers.Add(selectedPower);
				selectedPower.SetActive(true);
			}
		}
      
		for (int i=0; i<selectedPowers.Count; i++) 
		{
			selectedPowers[i].transform.gameObject.SetActive(true);
		}   
	}

    /// <summary>
    /// Takes a Magnet or Shield from the pool and places it at selectedPoints[i], lowered by
    /// powerUpHeight.
    /// </summary>
    void BadPowerUPEnable(GameObject badPower,int i)
    {
        badPower = ChoosePowerUpForRandomRange(UnityEngine.Random.Range(6, 8));
        if (badPower != null)
        {
            badPower.transform.position = new Vector3(selectedPoints[i].position.x, selectedPoints[i].position.y - powerUpHeight, selectedPoints[i].position.z);
            badPower.transform.rotation = selectedPoints[i].rotation;
        }
    }

    /// <summary>
    /// Maps 1 to 7 to a pool type: 1 and 6 give Magnet, 2 and 3 give BonusScore, and 4, 5 and 7
    /// give Shield. Any other number, or an exhausted pool, yields null.
    /// </summary>
    public GameObject ChoosePowerUpForRandomRange(int _powerNo)
	{
        GameObject randomPowerup = null;

        switch (_powerNo)
        {
            case 1:
            case 6:
                    randomPowerup = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.Magnet);
                break;
            case 2:
            case 3:
                    randomPowerup = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.BonusScore);
                break;
            case 4:
            case 5:
            case 7:
                    randomPowerup = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.Shield);
                break;
        }

        return randomPowerup;
    }

    void PlacePowerupPoints()
    {
        // Each chosen point moves by one of these on world x, each equally likely.
        float[] _randomPositions = { 4.13f, 0 ,-4.13f};
        foreach (Transform _powerPoint in selectedPoints) 
        {
            int _randomPositionIndex = UnityEngine.Random.Range(0, _randomPositions.Length);
            _powerPoint.position = new Vector3(_powerPoint.position.x+_randomPositions[_randomPositionIndex],_powerPoint.position.y,_powerPoint.position.z);
        }
    }
}
