using UnityEngine;

/// <summary>
/// The Cauly ad and offerwall SDK, reached through the platform bridge (PlatformService). Singleton
/// kept across scene loads; while no instance exists every static call logs a warning and does
/// nothing.
/// </summary>
public class CaulyObject : MonoBehaviour
{
    private static CaulyObject _instance;

    public static CaulyObject instance { get { return _instance; } }

    public bool isLogin { get; private set; }

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public static void Login(string i_stringAccount)
    {
        if (null == instance)
        {
            Debug.LogWarning("Login - CaulyObject instance is null!!");
            return;
        }

        PlatformService.instance.SetCaulyUserID(i_stringAccount);
        instance.isLogin = true;
    }

    public static void ReportAction(string i_stringAction)
    {
        if (null == instance)
        {
            Debug.LogWarning("ReportAction - CaulyObject instance is null!!");
            return;
        }

        PlatformService.instance.ReportCaulyAction(i_stringAction);
    }

    public static void ShowOfferwall()
    {
        if (null == instance)
        {
            Debug.LogWarning("ShowOfferwall - CaulyObject instance is null!!");
            return;
        }

        // The offerwall credits the user set by Login, so it waits for it.
        if (!instance.isLogin)
        {
            Debug.LogWarning("ShowOfferwall - CaulyObject user id not set!!");
            return;
        }

        PlatformService.instance.ShowCaulyOfferwall();
    }
}
