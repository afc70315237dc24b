/// <summary>
/// Checks connectivity in a coroutine that the caller must start. It requests a public web page
/// through WWW and sets internetConnection true only when the request ends without an error. It
/// then calls the named method on the given GameObject by SendMessage, or calls
/// NoInternetConnection on failure. The other public fields are plain shared values that this class
/// never reads.
/// </summary>
public class BZSingletonClass : Singleton<BZSingletonClass> {
    // Internet variables
    public bool internetConnection;
 protected BZSingletonClass() { }

 public string itemName;
public bool onClickInvite;
public bool onClickShare;
public bool onClickSetting;
public string _msg;

    public System.Collections.IEnumerator CallCheckInternetConnection(string method, UnityEngine.GameObject go) {
        UnityEngine.WWW googleCheck = new UnityEngine.WWW("https://www.google.com");
        yield return googleCheck;
        internetConnection = false;

        if (googleCheck.error == null) {
            internetConnection = true;
        } else {
            internetConnection = false;
        }
        googleCheck.Dispose();
        UnityEngine.Debug.LogError("check inter net connection....." + internetConnection);
        if (internetConnection) {
            go.SendMessage(method);
        }
        else {
            go.SendMessage("NoInternetConnection");
        }
    }
}
