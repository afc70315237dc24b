/*
 * Runs the character-selection screen. Start reads "SelectedCharacter" from the shared player
 * dictionary and shows the male or the female character. Each select method sets the navigation
 * buttons, shows one character and hides the other, and sets the arrow animator's two bools. It
 * then tweens both characters between spawn points and writes the choice back to the dictionary,
 * which is saved at once. OnEnable brings the arrow animator in line with the current choice.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RonnieController : MonoBehaviour {
	
	private int nextIndex;

	private float moveTime;
	public float speed ;

	public GameObject PlayerBatch;
	public List<GameObject> playerList;
	public Transform spawnPointLeft;
	public Transform spawnPointCenter;
	public Transform spawnPointRight;
	public Transform spawnPointTest;

	public GameObject nextBtn;
	[SerializeField]
	private SideSelection sideSelection;

	Singleton gameManager = Singleton.GetInstance ();

	public GameObject previousBtn;

	public GameObject selectionGameObject;
	public GameObject maleCharacter;
	public GameObject femaleCharacter;

  public Animator playerSelectionArrowAnimator;

  private string selectedCharacter;
  private string currentChar = string.Empty;

  private Vector3 leftSetAngle  = new Vector3(-90,0,0);
  private Vector3 rightSetAngle = new Vector3(-90,180,0);

  public GameObject twistModel;
  public float speedFact;

	void Start () {
		// Any value other than exactly "Boy" selects the female character.
		gameManager.characterSelected = (string)gameManager.playerDetailsDict["SelectedCharacter"];
    if(gameManager.characterSelected == "Boy") {
      SelectMaleCharacter();
   }else {
     SelectFemaleCharacter();
   }
	}

  public void OnEnable () {

    // The bools are set only when the target bool is not already true, so enabling the screen
    // again does not re-set them.
    if(gameManager.characterSelected == "Boy") {
      if(!playerSelectionArrowAnimator.GetBool("maleenable") ){
      playerSelectionArrowAnimator.SetBool("femaleenable",false);
      playerSelectionArrowAnimator.SetBool("maleenable",true);
      }
    } else {
      if(!playerSelectionArrowAnimator.GetBool("femaleenable") ){
      playerSelectionArrowAnimator.SetBool("maleenable",false);
      playerSelectionArrowAnimator.SetBool("femaleenable",true);
      }
    }
  }
  void Update() {

  }

  /// <summary>
  /// The "IsCharacter" PlayerPrefs flag is kept apart from the saved SelectedCharacter. Each press
  /// alternates from the flag's own last value, not from the character on screen. The first press
  /// ever stores "true" and flips it at once, so presses go female, male, female and so on.
  /// </summary>
  public void NextNPreviousButtonPressed(){

    if( !PlayerPrefs.HasKey("IsCharacter") ) {
      PlayerPrefs.SetString("IsCharacter","true");
    }

    if(PlayerPrefs.GetString("IsCharacter") == "true" ) {
      PlayerPrefs.SetString("IsCharacter","false");
      Debug.Log("Call Female");
      SelectFemaleCharacter();
    } else {
      PlayerPrefs.SetString("IsCharacter","true");
      Debug.Log("Call Male");
      SelectMaleCharacter();
    }


  }

	void TwistBtnModel () {

	}
  public void SelectCharBtn () {

  }
	public void SelectMaleCharacter () {
    nextBtn.SetActive(true);
    previousBtn.SetActive(false);


    maleCharacter.SetActive(true);
    femaleCharacter.SetActive(false);

   
  playerSelectionArrowAnimator.SetBool("femaleenable",false);
  playerSelectionArrowAnimator.SetBool("maleenable",true);
    // The chosen character tweens to the center point and the other to its side slot: the female
    // to the right here, the male to the left in SelectFemaleCharacter.
    iTween.MoveTo(femaleCharacter, spawnPointRight.position, moveTime);
    iTween.MoveTo(maleCharacter, spawnPointCenter.position, moveTime);

		// The only values written are "Boy" and "Female", and Start and OnEnable test for "Boy".
		gameManager.characterSelected = "Boy";
		gameManager.playerDetailsDict["SelectedCharacter"] = gameManager.characterSelected.ToString();
   UpdateSelectedCharacterInDict();
	}

	public void SelectFemaleCharacter () {
		Debug.Log("Female");
    previousBtn.SetActive(true);
    nextBtn.SetActive(false);
    maleCharacter.SetActive(false);
    femaleCharacter.SetActive(true);


     playerSelectionArrowAnimator.StopPlayback();
    playerSelectionArrowAnimator.SetBool("maleenable",false);
  playerSelectionArrowAnimator.SetBool("femaleenable",true);

    iTween.MoveTo(maleCharacter, spawnPointLeft.position, moveTime);
    iTween.MoveTo(femaleCharacter, spawnPointCenter.position, moveTime);

		gameManager.characterSelected = "Female";
		gameManager.playerDetailsDict["SelectedCharacter"] = gameManager.characterSelected.ToString();
    UpdateSelectedCharacterInDict();
	}

  /// <summary>
  /// The whole dictionary is saved under "PlayerGameDetails" on every selection, not only when the
  /// screen closes.
  /// </summary>
  public void UpdateSelectedCharacterInDict() {
		string serializedPlayerDetails = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
		DatabaseManager.Instance.SaveData("PlayerGameDetails", serializedPlayerDetails);
  }

  private enum SideSelection {
    None = 0,
    Left = 1,
    Right = 2
  }
}
