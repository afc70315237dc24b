/*
 * Runs the in-game settings panel. OnEnable sets the music and sound images from the
 * "IsMusicSetToMute" and "IsSoundEnabled" PlayerPrefs strings. The toggles flip those flags and
 * the images, and mute the SoundManeger music sources or set AudioListener.volume. Back shows the
 * pause UI again. RestData wipes saved data, rebuilds the default player details and reloads the
 * main menu. A music popup highlights the chosen track's label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class SettingsUIControllerGamePlay : MonoBehaviour
{
	
	public GameObject musicOnImage;
	public GameObject musicOffImage;

	public GameObject sfxOnImage;
	public GameObject sfxOffImage;

	public GameObject backButton, backToSettingsButton;
	public GameObject musicSelectionPopUp;
	public Text musicOneText, musicTwoText, musicThreeText, musicFourText, musicFiveText;
	/// <summary>
	/// Color takes components from 0 to 1, so the 0–255 values are divided by 255.
	/// </summary>
	private Color creamColor = new Color(235f/255f, 197f/255f, 130f/255f, 255f/255f );


  public GameObject title,buttons,background;

  public GameObject backButtonAnimate;
  public GameObject musicButtondEnable, musicButtondDisable; 

public void OnEnable () {

  // With no saved key the images keep their state from the scene.
  if(PlayerPrefs.HasKey("IsMusicSetToMute")) {
    if(PlayerPrefs.GetString("IsMusicSetToMute") == "true") {
      musicOnImage.SetActive(false);
      musicOffImage.SetActive(true);
    }else {
      musicOnImage.SetActive(true);
      musicOffImage.SetActive(false);
    }
  }

  if(PlayerPrefs.HasKey("IsSoundEnabled")) {
      if(PlayerPrefs.GetString("IsSoundEnabled") == "true") {
        sfxOnImage.SetActive(true);
        sfxOffImage.SetActive(false);
      }else {
        sfxOnImage.SetActive(false);
        sfxOffImage.SetActive(true);
      }
  }

SoundManeger.Instance.BackButtonPressed();
}
	public void MusicButtonClicked ()
	{
    // On first use the key is set to "false" just before the toggle below flips it, so the first
    // click mutes the music.
    if( !PlayerPrefs.HasKey("IsMusicSetToMute") ) {
      musicOnImage.SetActive(false);
      musicOffImage.SetActive(true);
      PlayerPrefs.SetString("IsMusicSetToMute","false");
    }

    // Any stored value other than "true" counts as unmuted, so a click stores "true" and mutes
    // both music sources.
    if(PlayerPrefs.GetString("IsMusicSetToMute")=="true") {
      PlayerPrefs.SetString("IsMusicSetToMute","false");
      musicOnImage.SetActive(true);
      musicOffImage.SetActive(false);

      // Without a SoundManeger the flag and the images still flip; only the audio sources are left
      // alone.
      if (SoundManeger.Instance != null) {
        SoundManeger.Instance.GetComponent<AudioSource>().mute = false;
        SoundManeger.Instance.selectMusicAudioSource.mute = false;
      }

    }else {
      PlayerPrefs.SetString("IsMusicSetToMute","true");
      musicOnImage.SetActive(false);
      musicOffImage.SetActive(true);
 
       if(SoundManeger.Instance != null) {
        SoundManeger.Instance.GetComponent<AudioSource>().mute = true;
        SoundManeger.Instance.selectMusicAudioSource.mute = true;
       }


    }
	}

	public void VolumeButtonClicked ()
	{
    // Sound defaults to "true" when no key exists, so the first click turns sound effects off.
    if( !PlayerPrefs.HasKey("IsSoundEnabled") ) {
      PlayerPrefs.SetString("IsSoundEnabled","true");
      sfxOnImage.SetActive(true);
      sfxOffImage.SetActive(false);
    }

    if(PlayerPrefs.GetString ("IsSoundEnabled") == "true") {
      PlayerPrefs.SetString("IsSoundEnabled","false");
      // AudioListener.volume is global, so this silences every source that does not ignore it,
      // until it is set back to 1; the music's source ignores it (SoundManeger) and plays on.
      AudioListener.volume = 0f;
      sfxOnImage.SetActive(false);
      sfxOffImage.SetActive(true);
    }else {
      PlayerPrefs.SetString("IsSoundEnabled","true");
      AudioListener.volume = 1f;
      sfxOnImage.SetActive(true);
      sfxOffImage.SetActive(false);
    }
	}


	/// <summary>
	/// This shows the pause UI but does not hide this panel itself.
	/// </summary>
	public void BackButtonClicked ()
	{
		SoundManeger.Instance.BackButtonPressed ();
		GameplayUIManager.Instance.pauseUI.SetActive (true);
	}

  IEnumerator ButtonsReverseAnimate() {
      float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
      while (Time.realtimeSinceStartup < pauseEndTime)
      {
      yield return 0;
      }

  }

  public void RestData (){

    // This clears every PlayerPrefs key, including both audio flags and "IsCharacter"; the player
    // details kept in memory start again from the defaults, as the main menu's reset does.
    PlayerPrefs.DeleteAll();
    // Defaults are written before they are loaded, so the reload reads the fresh details.
    DatabaseManager.Instance.CreateDefaultPlayerDetails();
    DatabaseManager.Instance.LoadPlayerDetails();
    StartCoroutine(WaitForReload());
  }

  IEnumerator WaitForReload()
  {
  // Real time, so the reload still happens while the game is paused at Time.timeScale 0; the menu
  // then runs at normal speed.
  float reloadTime = Time.realtimeSinceStartup + 1f;
  while (Time.realtimeSinceStartup < reloadTime)
  {
  yield return 0;
  }
  Time.timeScale = 1f;
  SceneManager.LoadScene("MainMenu");
  }

  /// <summary>
  /// The two back buttons swap, so backing out of the popup returns to settings rather than leaving
  /// them.
  /// </summary>
  public void MusicSelectionPopUpEnable () {
    backButton.SetActive(false);
    backToSettingsButton.SetActive(true);
    musicSelectionPopUp.SetActive(true);
  }
   public void MusicSelectionPopUpDisable () {
    backButton.SetActive(true);
    backToSettingsButton.SetActive(false);
    musicSelectionPopUp.SetActive(false);
  }

  /// <summary>
  /// Indexes 1 to 5 make the matching label cream and the rest white; any other index leaves all
  /// colors as they are. No music is changed here.
  /// </summary>
  public void ChangeMusicType (int index ) {
      switch(index) {
        case 1:
        musicOneText.color = creamColor;
        musicTwoText.color = Color.white;
        musicThreeText.color = Color.white;
        musicFourText.color = Color.white;
        musicFiveText.color = Color.white;
      break;
        case 2:
        musicOneText.color = Color.white;
        musicTwoText.color = creamColor;
        musicThreeText.color = Color.white;
        musicFourText.color = Color.white;
        musicFiveText.color = Color.white;
      break;
        case 3:
        musicOneText.color = Color.white;
        musicTwoText.color = Color.white;
        musicThreeText.color = creamColor;
        musicFourText.color = Color.white;
        musicFiveText.color = Color.white;
      break;
        case 4:
        musicOneText.color = Color.white;
        musicTwoText.color = Color.white;
        musicThreeText.color = Color.white;
        musicFourText.color = creamColor;
        musicFiveText.color = Color.white;
      break;
        case 5:
        musicOneText.color = Color.white;
        musicTwoText.color = Color.white;
        musicThreeText.color = Color.white;
        musicFourText.color = Color.white;
        musicFiveText.color = creamColor;
      break;

      
      }
  }
}
