/*
 * Holds a Java UI utility object, created in Awake together with the current Unity activity, and
 * updateUi hands that activity to it.
 */
using UnityEngine;
public class ZaprUiUtils : MonoBehaviour {
private AndroidJavaObject activityContext = null;
private AndroidJavaObject zaprUiUtils = null;
void Awake(){
	AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
	jc.Dispose();
	zaprUiUtils = new AndroidJavaObject("com.redbricklane.zapr.basesdk.ZaprUiUtils");
}
public void updateUi(){
	// Skips the call when Awake obtained no activity.
	if(activityContext != null){
	zaprUiUtils.Call("updateUi", activityContext);        
	}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
