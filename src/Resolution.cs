/*
 * Turns on the iPad object on Awake and reads the system language name in Start.
 */
using UnityEngine;

public class Resolution : MonoBehaviour {

	public  GameObject iPad;

	Singleton gameManager = Singleton.GetInstance ();
	string langague ;

	void Awake () {
	iPad.SetActive(true);
	}
	void Start(){
		langague = Application.systemLanguage.ToString ();
	}

}
