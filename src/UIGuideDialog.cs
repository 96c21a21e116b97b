/*
 * Runs a guide dialog as a coroutine. Show sets the guide sprite, its size and a localized name
 * whose colour depends on the sprite name. It then shows each dialog string in turn, waiting for a
 * click before each next one, and hides itself at the end. OnClick sets the flag that
 * Coroutine_ShowDialog polls every frame and clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGuideDialog : MonoBehaviour
{
    public UISprite guideSprite;
    public UILabel guideLabel;
    public UILabel guideNameLabel;

    private bool m_isClick;
    void OnDestroy()
    {
        guideSprite = null;
        guideLabel = null;
        guideNameLabel = null;
    }
    /// <summary>
    /// 가이드 Dialog 출력
    /// </summary>
    /// <param name="i_stringGuideSprite">가이드 스프라이트 이름</param>
    /// <param name="i_dialogList">각 다이얼로그 스트링 아이디</param>
    public IEnumerator Show(string i_stringGuideSprite, params string[] i_dialogList)
    {
        // With no dialog ids, the object is never shown and the sprite and labels keep their
        // earlier values.
        if (i_dialogList.Length == 0)
        {
            yield break;
        }

        guideSprite.spriteName = i_stringGuideSprite;
        Rect rect = guideSprite.atlas.GetSprite(i_stringGuideSprite).outer;
        // The sprite's outer rect is doubled, so a 64x32 sprite gives a local scale of 128x64.
        guideSprite.transform.localScale = new Vector3(rect.width * 2, rect.height * 2, 1.0f);
        guideNameLabel.text = LocaleString.Find("Tutorial.GuideName." + i_stringGuideSprite);
        switch (i_stringGuideSprite)
        {
            case "tutorial_level_2":
            case "tutorial_level_3":
                guideNameLabel.color = new Color(156f/255f, 221f/255f, 55f/255f);
                break;
            default:
                guideNameLabel.color = new Color(241f/255f, 207f/255f, 17f/255f);
                break;
        }
        gameObject.SetActive(true);

        foreach (string stingDialog in i_dialogList)
        {
            yield return StartCoroutine(Coroutine_ShowDialog(stingDialog));
        }

        gameObject.SetActive(false);
    }

    public IEnumerator Coroutine_ShowDialog(string i_stringDialog)
    {
        guideLabel.text = LocaleString.Find(i_stringDialog);

        while (!m_isClick)
        {
            yield return new WaitForEndOfFrame();
        }

        // Clearing the flag here means one click finishes only the current line.
        m_isClick = false;
    }

    //터치 눌렀을때 다음 다이얼로그로 전환
    private void OnClick()
    {
        m_isClick = true;
    }
}
