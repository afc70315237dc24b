/*
 * Chooses which revive option panels to show, both when the screen is enabled and whenever the app
 * regains focus. A build flag picks the ad or no-ad variant of both panels. Once the stored
 * "IsInstalled" value reads "true", the first option panel is swapped for the second.
 */
using UnityEngine;

public class ReviveScreenUIManager : MonoBehaviour
{
    public GameObject panelOptions1;
    public GameObject panelOptions2;

    public GameObject panelOptions1WithAd;
    public GameObject panelOptions1WithoutAd;
    public GameObject panelOptions2WithAd;
    public GameObject panelOptions2WithoutAd;

    void OnEnable()
    {
        if ( MMBuildConfig.IsWynkBuild )
        {
            panelOptions1WithAd.SetActive( false );
            panelOptions1WithoutAd.SetActive( true );

            panelOptions2WithAd.SetActive( false );
            panelOptions2WithoutAd.SetActive( true );
        }
        else
        {
            panelOptions1WithAd.SetActive( true );
            panelOptions1WithoutAd.SetActive( false );

            panelOptions2WithAd.SetActive( true );
            panelOptions2WithoutAd.SetActive( false );
        }

        // Only the exact string "true" counts, and the swap happens only while the first panel is
        // still active, so it runs once.
        if ( PlayerPrefs.GetString( "IsInstalled", string.Empty ) == "true" && panelOptions1.activeSelf == true ) {
            
            panelOptions1.SetActive( false );
            panelOptions2.SetActive( true );
        }
    }

    void OnApplicationFocus( bool isFocus )
    {
        #region app focused
        if( isFocus )
        {
            // This runs on every focus gain, before the install check below.
            SocialAll.Instance.FreeCoinByDownloadApp();
            
            if( PlayerPrefs.GetString( "IsInstalled", string.Empty ) == "true" && panelOptions1.activeSelf == true )
            {
                panelOptions1.SetActive( false );
                panelOptions2.SetActive( true );
            }
        }
        #endregion

    }
}
