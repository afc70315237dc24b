using UnityEngine;

/// <summary>
/// Freezes the game while the rating prompt is open.
/// </summary>
public class RateUsController : MonoBehaviour
{

	void OnEnable ()
	{

		// The checks on timeScale keep this from pausing a game that is already paused, and keep
		// it from resuming one it never paused.
		if (Time.timeScale > 0f) {
			PlayerManager.Instance.Pause (true); //pass true
			Time.timeScale = 0f;
		}

	}

	public void OnDisable ()
	{
		if (Time.timeScale == 0f) {
			Time.timeScale = 1f;
			PlayerManager.Instance.Resume ();
		}
	}
}
