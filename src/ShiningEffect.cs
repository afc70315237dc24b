/*
 * Cycles an Image through the first three sprites in a list while isBlink is true. A float counter
 * advances every frame, and its integer part picks the sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShiningEffect : MonoBehaviour {

	#region public variables

	public List<Sprite> chaningSprites ;
	public List<GameObject> shiningStars;
	public Image changingArea;
	public float startVal;
	public float endVal;
	public float timeDuration;

	#endregion

	#region private variables

	private float currentValue;
	private float nextAdd;
	private int index;
	private bool isBlink  = true;
	private float addingRate = 20f;

	#endregion

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(isBlink)
		{
			if((int) currentValue == 0)
			{
				changingArea.sprite = chaningSprites[0];
			}
			else if((int) currentValue == 1)
			{
				changingArea.sprite = chaningSprites[1];
			}
			else if((int) currentValue == 2)
			{
				changingArea.sprite = chaningSprites[2];

			}
			else if(currentValue > 2)
			{
				// Reached only once the counter is 3 or more, because values from 2 up to 3 match
				// the branch above. The frame that wraps keeps its current sprite.
				currentValue = 0;
			}
			// timeDuration works as a rate in sprites per second: at 6, each sprite shows for
			// about 1/6 s.
			currentValue += timeDuration * Time.deltaTime; 
		}
	}
}
