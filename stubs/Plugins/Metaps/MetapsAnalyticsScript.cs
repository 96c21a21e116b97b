// Stand-in for the Metaps Analytics SDK: nothing is sent; each call is written to the log when logging is on.
using UnityEngine;

public static class MetapsAnalyticsScript
{
    static bool logEnabled;

    public static void SetLogEnabled(bool enabled)
    {
        logEnabled = enabled;
    }

    public static void SetUserProfile(string userId, string grade)
    {
        Log(string.Format("SetUserProfile {0} {1}", userId, grade));
    }

    public static void TrackPurchase(string productId, double price, string currency)
    {
        Log(string.Format("TrackPurchase {0} {1} {2}", productId, price, currency));
    }

    public static void TrackEvent(string category, string name, int value)
    {
        Log(string.Format("TrackEvent {0} {1} {2}", category, name, value));
    }

    static void Log(string call)
    {
        if (logEnabled)
            Debug.Log("MetapsAnalyticsScript: " + call);
    }
}
