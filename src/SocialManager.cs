/*
 * Keeps one persistent instance: the first to wake becomes Instance and survives scene loads, and
 * any later copy destroys its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SocialManager : MonoBehaviour {

 	public static SocialManager Instance;

	private Singleton gameManager = Singleton.GetInstance();
	protected string lastResponse = string.Empty;
 
	void Awake () 
	{

		if(Instance == null)
		{
			Instance = this;
		}
		else
		{
			if(Instance != this)
			{
				Destroy(gameObject);
				// Returning here keeps the duplicate from also being marked DontDestroyOnLoad.
				return;
			}
		}

		DontDestroyOnLoad(this);
	}

	void Start () {

	}

	void Update ()
	{

	}

	void FbShare()
	{

	}

	void FbInvite()
	{
		
	}

	void FbLogin()
	{
		
	}

	void FbLogout()
	{

	}

}
