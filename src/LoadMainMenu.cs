/*
 * Drives a loading screen. In the splash scene it hides the main menu, hooks the dance-end
 * callback and starts a dance animation with music. On start it picks the scene to load and fills
 * the slider while that scene loads in the background.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class LoadMainMenu : MonoBehaviour {
	public Slider loadingBar;
	public GameObject mainMenuScreen;
	public PlayerIntroVideoRandom playerIntroVideoRandom;
	private string loadScene = "";
	AsyncOperation async;
	bool danceComplete = false;

	void OnEnable()
	{
		if (SceneManager.GetActiveScene().name == "SplashScreen") {
			playerIntroVideoRandom.OnDanceEnd = new PlayerIntroVideoRandom.EndDanceAnimation(
				EndDanceAnimationCallback);
			mainMenuScreen.SetActive (false);
			playerIntroVideoRandom.PlayerRandomAnimation (4);
			playerIntroVideoRandom.PlayDanceMusic ();
		}
	}

	void Start () {
		loadingBar.value = 0;
		// The menu's loading screen and the gameplay's restart screen start a run; the others go to the menu.
		if (SceneManager.GetActiveScene ().name == "MainMenu" || (GameplayUIManager.Instance != null && gameObject == GameplayUIManager.Instance.gameplayLoad))
			loadScene = "MunnaMichael_Game";
		else
			loadScene = "MainMenu";
		StartCoroutine(ProgressBar());
	}

	IEnumerator ProgressBar()
	{
		// Restores normal time, since a time scale left at zero by a paused game would carry into
		// the loaded scene.
		Time.timeScale = 1.0f;
		async = SceneManager.LoadSceneAsync(loadScene);
		async.allowSceneActivation = false;
		while (!async.isDone)
		{
			loadingBar.value = async.progress;
			// While activation is held back, Unity stops progress at 0.9 and isDone stays false,
			// so this check is what ends the loop.
			if (async.progress >= 0.9f)
				break;
			yield return null;
		}
		async.allowSceneActivation = true;	
		yield return async;
	}
	void EndDanceAnimationCallback ()
	{
		danceComplete = true;

	}
	public void FaceBookShare ()
	{
	}
}
