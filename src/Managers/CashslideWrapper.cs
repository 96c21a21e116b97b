using UnityEngine;

/// <summary>
/// The Cashslide ad SDK, told when the app runs; the SDK itself is not here, so the call is only
/// logged.
/// </summary>
public static class CashslideWrapper
{
    public static void AppFirstLaunched(string i_stringAppId)
    {
        Debug.Log("Cashslide - app launched: " + i_stringAppId);
    }
}
