using UnityEngine;

/// <summary>
/// Starts the internet check of BZSingletonClass and answers with its kept result. The check runs
/// from its own kept object, which receives the result.
/// </summary>
public class InternetConnection : MonoBehaviour
{
    private static InternetConnection instance;

    /// <summary>
    /// The result of the last finished check. Each read starts a fresh one (done the next frame);
    /// before the first is done it answers false.
    /// </summary>
    public static bool Check
    {
        get
        {
            Init();
            return Singleton<BZSingletonClass>.Instance.internetConnection;
        }
    }

    public static void Init()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("InternetConnection");
            instance = go.AddComponent<InternetConnection>();
            DontDestroyOnLoad(go);
        }
        BZSingletonClass bz = Singleton<BZSingletonClass>.Instance;
        bz.StartCoroutine(bz.CallCheckInternetConnection("InternetConnected", instance.gameObject));
    }

    void InternetConnected()
    {
    }

    void NoInternetConnection()
    {
    }
}
