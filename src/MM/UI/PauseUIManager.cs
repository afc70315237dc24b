using UnityEngine;
using UnityEngine.SceneManagement;

namespace MM.UI {
    /// <summary>
    /// Pause panel of the gameplay scene (GameplayUIManager.pauseUI). GameplayUIManager.PauseButtonClicked
    /// opens it with time stopped; its Resume hides the panel and calls GameplayUIManager.StartCountDown
    /// and CallContinue.
    /// </summary>
    public class PauseUIManager : MonoBehaviour {

        /// <summary>
        /// Starts the run again from the beginning, at normal speed.
        /// </summary>
        public void RestartButtonClicked() {
            Time.timeScale = 1f;
            SceneManager.LoadScene(MMConstants.Scene.GameplayScene);
        }
    }
}
