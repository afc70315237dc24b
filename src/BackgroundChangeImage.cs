/*
 * Chooses the background sprite once, in Awake, from the screen height: the iPad sprite above 1500
 * pixels or at exactly 768, the iPhone sprite otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundChangeImage : MonoBehaviour {

	public GameObject backgroundImage;
	public Sprite ipadBackgroundImage;
	public Sprite iphoneBackgroundImage;
	int minHeight = 768;
	int maxHeight = 1500;
	void Awake ()
	{
		if(Screen.height > maxHeight || Screen.height == minHeight) {
			backgroundImage.GetComponent <Image> ().sprite = ipadBackgroundImage;
		}
		// At exactly 1500 neither condition holds, so the Image keeps the sprite it already had.
		if (Screen.height < maxHeight && Screen.height != minHeight) {
			backgroundImage.GetComponent <Image> ().sprite = iphoneBackgroundImage;
		}
	}
}
