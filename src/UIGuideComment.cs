/*
 * Shows a localized guide comment: Show looks up the string id, puts the text in the framed label
 * and activates the object, while Hide deactivates it.
 */
using UnityEngine;

public class UIGuideComment : MonoBehaviour
{
    public UIFramedLabel framedLabel;

    void OnDestroy()
    {
        framedLabel = null;
    }
    /// <summary>
    /// 가이드 코멘트 출력
    /// </summary>
    /// <param name="i_stringComment">문자열 아이디</param>
    public void Show(string i_stringComment)
    {
        framedLabel.Label.text = LocaleString.Find(i_stringComment);

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
