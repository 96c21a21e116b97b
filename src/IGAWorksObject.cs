/*
 * Persistent singleton around the Android IGAWorks plugin. Awake stores the instance and starts
 * the plugin, Start opens a session, and pause events end or reopen it once started. Every static
 * helper logs a warning and returns if no instance exists. Offerwall and promotion also require
 * Login to have set a user id first.
 */
using UnityEngine;

public class IGAWorksObject : MonoBehaviour
{
    private static IGAWorksObject _instance = null;

    public static IGAWorksObject instance { get { return _instance; } }

    public bool isStarted { get; private set; }
    public bool isLogin { get; private set; }

    // Use this for initialization
    void Awake()
    {
        // The last Awake wins; DontDestroyOnLoad keeps that object across scene loads.
        _instance = this;
        DontDestroyOnLoad(gameObject);

        IgaworksUnityPluginAOS.InitPlugin();
        IgaworksUnityPluginAOS.Common.startApplication();
    }

    void Start()
    {
        IgaworksUnityPluginAOS.Common.startSession();
        isStarted = true;
    }

    // when focus is lost
    void OnApplicationPause(bool i_isPause)
    {
        // Pause events before Start are ignored, since no session has been opened yet.
        if (!isStarted) return;

        if (i_isPause)
        {
            IgaworksUnityPluginAOS.Common.endSession();
        }
        else
        {
            IgaworksUnityPluginAOS.Common.startSession();
        }
    }

    void OnPlayBtnClickListener()
    {
        IgaworksUnityPluginAOS.Promotion.hideAD();
    }

    public static void Login(string i_stringAccount)
    {
        if (null == instance)
        {
            Debug.LogWarning("Login - IGAWorksObject instance is null!!");
            return;
        }

        IgaworksUnityPluginAOS.Common.setUserId(i_stringAccount);
        // The flag only ever turns on; nothing here clears it.
        instance.isLogin = true;
    }

    public static void ShowOfferwall()
    {
        if (null == instance)
        {
            Debug.LogWarning("ShowOfferwall - IGAWorksObject instance is null!!");
            return;
        }

        if (!instance.isLogin)
        {
            Debug.LogWarning("ShowOfferwall - IGAWorksObject user id not set!!");
            return;
        }

        IgaworksUnityPluginAOS.Adpopcorn.openOfferwall();
    }

    public static void ShowPromotion()
    {
        if (null == instance)
        {
            Debug.LogWarning("ShowPromotion - IGAWorksObject instance is null!!");
            return;
        }

        if (!instance.isLogin)
        {
            Debug.LogWarning("ShowPromotion - IGAWorksObject user id not set!!");
            return;
        }

        // Registers the callback before showing the ad, so the play button in the promotion hides
        // it.
        IgaworksUnityPluginAOS.OnPlayBtnClickListener = new IgaworksUnityPluginAOS.onPlayBtnClickListener(instance.OnPlayBtnClickListener);
        IgaworksUnityPluginAOS.Promotion.showAD("hero");
    }

    public static void ShowPopUp()
    {
    }

    public static void FirstTimeExperience(string i_stringEvent)
    {
        if (null == instance)
        {
            Debug.LogWarning("FirstTimeExperience - IGAWorksObject instance is null!!");
            return;
        }
        IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(i_stringEvent);
    }

    public static void Retention(string i_stringEvent)
    {
    }

    public static void Buy(string i_stringEvent)
    {
        if (null == instance)
        {
            Debug.LogWarning("Buy - IGAWorksObject instance is null!!");
            return;
        }
        IgaworksUnityPluginAOS.Adbrix.buy(i_stringEvent);
    }

    public static void EndSession()
    {
        if (null == instance)
        {
            Debug.LogWarning("ShowOfferwall - IGAWorksObject instance is null!!");
            return;
        }

        // Ends the session only after Start has opened one.
        if (!instance.isStarted) return;
        IgaworksUnityPluginAOS.Common.endSession();
    }


    public void HandleLiveOpsPopupGetPopupsResponded()
    {
    }

    public void HandleLiveOpsPopupSetPopupLinkListenerCalled(string popupLinkListenerResult)
    {
    }
}
