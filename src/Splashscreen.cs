/*
 * Waits one second of scaled time, then loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Splashscreen : MonoBehaviour {

	void Start ()
	{


		StartCoroutine("StartMainMenu");
	}
	
	IEnumerator StartMainMenu()
	{
		yield return new WaitForSeconds(1);

		SceneManager.LoadScene("MainMenu");
		// LoadScene finishes at the end of the frame, so this still prints from the splash scene.
		print("Mainmenu started ---->");
	}
}
