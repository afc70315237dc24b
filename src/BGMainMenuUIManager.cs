/*
 * Holds the two character-selection buttons; the two public handlers, presumably wired to those
 * buttons, only print a message to the console.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGMainMenuUIManager : MonoBehaviour {

	public GameObject boyCharacterButton;
	
	public GameObject ladyCharacterButton;



	void Start () 
	{

	}
	
	void Update () 
	{

	}


	
	public void BoyCharacterEnable()
	{
		print ("Boy Enable---->");
	}	
	
	public void LadyCharacterEnable()
	{
		print ("Lady Enable----->");
	}
}
