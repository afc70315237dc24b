using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Store screen: the upgrades and coins tabs. Buying and restoring go through OpenIABTest, which
/// reports back here. Awake publishes it as Instance, so the screen must have been shown once.
/// </summary>
public class StoreUIManager : MonoBehaviour
{
    public static StoreUIManager Instance;

    /// <summary>
    /// The coins tab button; its BtnBGToggler marks that tab as the pressed one.
    /// </summary>
    public GameObject buttonToggler;
    public GameObject upgradeContent;
    public GameObject coinsContent;
    public ScrollRect purchaseScrollRect;
    public ScrollRect upgradesScrollRect;
    public Text coinsText;
    /// <summary>
    /// The screen shown again on Back: the main menu, or in gameplay the game-over screen.
    /// </summary>
    public GameObject mainMenu;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        UpdateCoinsInUI();
    }

    public void UpdateCoinsInUI()
    {
        coinsText.text = (string)Singleton.Instance.playerDetailsDict["Coins"];
    }

    /// <summary>
    /// Adds bought coins to the saved total.
    /// </summary>
    public void AfterPurchaseSuccessed(int coins)
    {
        int playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]) + coins;
        Singleton.Instance.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();
        DatabaseManager.Instance.SaveData("PlayerGameDetails", MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict));
    }

    /// <summary>
    /// The store's message is shown by OpenIABTest; a success also refreshes the coins shown.
    /// </summary>
    public void PurchaseComplete(bool success)
    {
        if (success)
        {
            UpdateCoinsInUI();
        }
    }

    public void BackButtonClicked()
    {
        mainMenu.SetActive(true);
        gameObject.SetActive(false);
    }
}
