/*
 * Switches a pair of tab-like buttons when this one is clicked. Each Button is found on the parent
 * of its image and reordered so this one draws above the other. Each button then gets a fixed
 * purple tint and its sprite is swapped.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnBGToggler : MonoBehaviour {
    #region public variable 
    public Image thisBtnImage;
    public Image otherBtnImage;
    public Sprite thisBtnPressedImg;
    public Sprite otherBtnActiveImg;
    #endregion
    #region hidden variable 
    [HideInInspector]
    public Button thisButton;
    [HideInInspector]
    public Button otherButton;
    #endregion
    // Use this for initialization
    void Start () {
	
	}
	public void OnClickOnthis()
    {
        // The buttons are looked up again on each click, so each image must sit directly under the
        // object that holds its Button.
        this.thisButton = thisBtnImage.transform.parent.GetComponent<Button>();
        this.otherButton = otherBtnImage.transform.parent.GetComponent<Button>();

        if (this.thisButton)
        {
            // UGUI draws later siblings on top, so index 4 versus 2 puts this button in front of
            // the other.
            this.thisButton.transform.SetSiblingIndex(4);
        }
        if (this.otherButton)
        {
            this.otherButton.transform.SetSiblingIndex(2);
        }

        // Byte RGB values are divided by 255 to get Unity's 0–1 range, for example 73/255 ≈ 0.286.
        // The pressed button gets the darker of the two purples.
        this.thisButton.image.color = new Color(73/ (float)255, 10/ (float)255, 107/ (float)255, 255/ (float)255);
        this.otherButton.image.color = new Color(109/ (float)255, 50/ (float)255, 141/ (float)255, 255/ (float)255);

        thisBtnImage.sprite = thisBtnPressedImg;
        otherBtnImage.sprite = otherBtnActiveImg;
    }
}
