using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offers a rewarded video for an extra life and reports the outcome through the callback.
/// </summary>
public class NewLifePopup : MonoBehaviour {

    public Text descriptionText;

    void Start() {

    }

    // Action required to invoke the handler
    private System.Action<bool> HandlerCallback;

    // Counter to the number of calls for a new life otherwise the continue pop up will call this the scrolling is pausing
    private int callCount;

    /// <summary>
    /// Shows the new Life pop up if not purchased and has a video ad
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void ShowPopup(System.Action<bool> callback) {
        this.HandlerCallback = callback;

        // The count is never reset in this class, so from the sixth call on the callback gets
        // false at once.
        callCount++;

        // Return false for the new Life 
        if (callCount > 5) {
            HandlerCallback(false);
            return;
        }

        // The popup shows only when a video ad is ready and ads have not been removed. Otherwise
        // the result is false right away.
        if (MM.AdManager.Instance.IsAnyVideoAdAvailable() && !PlayerPrefs.HasKey("RemoveAds")) {
            descriptionText.text = "You have won a New Life";
            this.gameObject.SetActive(true);
            // The one-second delay lets the popup text show before the ad opens.
            Invoke("ShowVideoAd", 1f);
        } else {
            if (HandlerCallback != null) {
                HandlerCallback(false);
            }
        }
    }

    /// <summary>
    /// Shows the video ad.
    /// </summary>
    private void ShowVideoAd() {
        MM.AdManager.Instance.ShowVideoAd(ShowVideoCallbackHandler);
    }
    /// <summary>
    /// Showvideos the callback handler.
    /// </summary>
    /// <param name="result">How the video ad ended.</param>
    /// <param name="rewardCoins">Number of coins to reward.</param>
    private void ShowVideoCallbackHandler(MM.AdManager.VideoResult result, int rewardCoins) {
        // The flag is reset before the callback so the handler sees the ad as finished.
        GameplayUIManager.Instance.addIsPlaying = false;
        // Only Complete grants the life. Cancelled, failed and any other result report false.
        switch (result) {
            case MM.AdManager.VideoResult.Complete:
                if (this.HandlerCallback != null) {
                    HandlerCallback(true);
                }
                break;
            case MM.AdManager.VideoResult.Cancelled:
                if (this.HandlerCallback != null) {
                    HandlerCallback(false);
                }
                break;
            case MM.AdManager.VideoResult.Failed:
                if (this.HandlerCallback != null) {
                    HandlerCallback(false);
                }
                break;
            default:
                if (this.HandlerCallback != null) {
                    HandlerCallback(false);
                }
                break;
        }
        // The text is cleared and the popup hidden only after the callback has run.
        descriptionText.text = string.Empty;
        // Hide the pop up
        this.gameObject.SetActive(false);
    }
}
