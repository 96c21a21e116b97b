/*
 * Shows the localized string for localeStringIndex on a UILabel, taking the label from the same
 * GameObject when none is assigned and doing nothing if there is none.
 */
using UnityEngine;

public class LocaleStringToUILabel : MonoBehaviour
{
    public UILabel label;
    public string localeStringIndex = string.Empty;
    
    void Start()
    {
        if (null == label)
        {
            label = gameObject.GetComponent<UILabel>();

            if (null == label)
            {
                return;
            }
        }

        label.text = LocaleString.Find(localeStringIndex);
    }

    public void ChangeLocaleStringToUILabel(string changeStr)
    {
        // Passing the current key again does nothing, so no lookup or text assignment happens.
        if(localeStringIndex.Equals(changeStr))
            return;
        
        localeStringIndex = changeStr;
        
        if(label == null)
        {
            label = gameObject.GetComponent<UILabel>();

            if(label == null)
            {
                return;
            }
        }
        
        label.text = LocaleString.Find(localeStringIndex);
    }
}
