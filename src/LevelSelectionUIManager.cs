using UnityEngine;

/// <summary>
/// Level selection screen. The carousel reports the shown level's mode here, and the mode is kept
/// on MainMenuUIManager for the results screen.
/// </summary>
public class LevelSelectionUIManager : MonoBehaviour
{
    public static LevelSelectionUIManager Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// modeType is 1-based: 1 sets fromLALevel, 2 and 3 set fromGCLevel.
    /// </summary>
    public void ChangeModeType(int modeType)
    {
        MainMenuUIManager.Instance.fromLALevel = (modeType == 1) ? 1 : 0;
        MainMenuUIManager.Instance.fromGCLevel = (modeType == 1) ? 0 : modeType;
    }
}
