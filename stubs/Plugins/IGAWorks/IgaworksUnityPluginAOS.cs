// Stand-in for the IGAWorks Android SDK (IgaworksUnityPluginAOS: sessions, user id, Adbrix events, Adpopcorn offerwall, promotion ads): nothing is sent or shown; each call is written to the log.
using UnityEngine;

public static class IgaworksUnityPluginAOS
{
    public delegate void onPlayBtnClickListener();

    public static onPlayBtnClickListener OnPlayBtnClickListener;

    public static void InitPlugin()
    {
        Log("InitPlugin");
    }

    static void Log(string call)
    {
        Debug.Log("IgaworksUnityPluginAOS: " + call);
    }

    public static class Common
    {
        public static void startApplication() { Log("startApplication"); }
        public static void startSession() { Log("startSession"); }
        public static void endSession() { Log("endSession"); }
        public static void setUserId(string userId) { Log("setUserId " + userId); }
    }

    public static class Adbrix
    {
        public static void firstTimeExperience(string activityName) { Log("firstTimeExperience " + activityName); }
        public static void buy(string activityName) { Log("buy " + activityName); }
    }

    public static class Adpopcorn
    {
        public static void openOfferwall() { Log("openOfferwall"); }
    }

    public static class Promotion
    {
        public static void showAD(string spaceKey) { Log("showAD " + spaceKey); }
        public static void hideAD() { Log("hideAD"); }
    }
}
