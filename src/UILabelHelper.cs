/*
 * Inserts the given key into the localized proper-level format string.
 */
using UnityEngine;
public class UILabelHelper
{
    public static string GetProperLevel(string ProperLevelKey)
    {
        return string.Format(LocaleString.Find("Common.ProperLevel"), ProperLevelKey);
    }
}
