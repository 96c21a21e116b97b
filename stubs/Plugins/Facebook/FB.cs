// Stand-in for the Facebook Unity SDK (FB, FBResult, the Facebook delegates): initializes at once and signs in the one local user; nothing is sent.
using UnityEngine;
using Facebook;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
    readonly string error;

    public FBResult(string error)
    {
        this.error = error;
    }

    public string Error
    {
        get { return error; }
    }
}

public static class FB
{
    static bool isInitialized;
    static bool isLoggedIn;

    public static bool IsInitialized
    {
        get { return isInitialized; }
    }

    public static bool IsLoggedIn
    {
        get { return isLoggedIn; }
    }

    /// <summary>
    /// onHideUnity is never called here, unlike the SDK, which calls it around its dialogs.
    /// </summary>
    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
    {
        isInitialized = true;
        if (onInitComplete != null)
            onInitComplete();
    }

    /// <summary>
    /// scope is ignored; the SDK requests those permissions.
    /// </summary>
    public static void Login(string scope = "", FacebookDelegate callback = null)
    {
        if (!isInitialized)
        {
            Debug.LogError("FB.Login() called before FB.Init()");
            return;
        }
        isLoggedIn = true;
        if (callback != null)
            callback(new FBResult(null));
    }

    public static void Logout()
    {
        isLoggedIn = false;
    }

    public static void ActivateApp()
    {
        Debug.Log("FB.ActivateApp");
    }
}
