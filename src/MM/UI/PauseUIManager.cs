using UnityEngine;
using UnityEngine.SceneManagement;

namespace MM.UI {
    /// <summary>
    /// Pause panel of the gameplay scene (GameplayUIManager.pauseUI). GameplayUIManager.PauseButtonClicked
    /// opens it with time stopped; Resume leaves it the way a revive does.
    /// </summary>
    public class PauseUIManager : MonoBehaviour {

        /// <summary>
        /// Hides the panel, then the countdown restarts time and CallContinue resumes the player.
        /// </summary>
        public void ResumeButtonClicked() {
            GameplayUIManager.Instance.pauseUI.SetActive(false);
            GameplayUIManager.Instance.StartCountDown();
            GameplayUIManager.Instance.CallContinue();
        }

        /// <summary>
        /// Starts the run again from the beginning, at normal speed.
        /// </summary>
        public void RestartButtonClicked() {
            Time.timeScale = 1f;
            SceneManager.LoadScene(MMConstants.Scene.GameplayScene);
        }
    }
}
