using UnityEngine;

/// <summary>
/// Freezes the game while the rating prompt is open.
/// </summary>
public class RateUsController : MonoBehaviour
{
	bool pausedGame;

	void OnEnable ()
	{

		// The check on timeScale keeps this from pausing a game that is already paused, and
		// pausedGame keeps it from resuming one it never paused.
		if (Time.timeScale > 0f) {
			PlayerManager.Instance.Pause (true); //pass true
			Time.timeScale = 0f;
			pausedGame = true;
		}

	}

	public void OnDisable ()
	{
		if (pausedGame && Time.timeScale == 0f) {
			Time.timeScale = 1f;
			PlayerManager.Instance.Resume ();
		}
		pausedGame = false;
	}
}
