/*
 * Shows the exit confirmation panel with a banner. Each enable clears both addresses, downloads
 * the popup description as JSON, then downloads its image into Texture. The page and banner
 * buttons open the stored addresses, and the exit button quits through LevelFacade.
 */
using UnityEngine;
using System.Collections;
using LitJson;

[UIPanelPrefab("Prefabs/UI/Panel_GameExit", "Anchor_Center")]
public class UIPanel_GameExit : MonoBehaviour
{
	#region members
	public UITexture Texture;

    private string linkURL = string.Empty;
    private string pageURL = string.Empty;

    #endregion

    #region MonoBehaviour

    private void Awake()
	{
        PanelRoot.Register<UIPanel_GameExit>(this);
        UndoRoot.StackPanel<UIPanel_GameExit>(this, true);
	}

    private void OnEnable()
    {
        // The addresses are cleared before the fetch, so the buttons do nothing until fresh
        // addresses arrive, and nothing if the fetch fails.
        linkURL = string.Empty;
        pageURL = string.Empty;
        StartCoroutine( Coroutine_CheckExitPopup());
    }

    private void OnDestroy()
    {
        Texture = null; 
    }


    #endregion

    #region Coroutine
    //안내 팝업 정보 가져오기
    IEnumerator Coroutine_CheckExitPopup()
    {
        WWW webDoc = new WWW(Protocol_beldetix_ExitPopup.GetUrl());

        yield return webDoc;

        while (false == webDoc.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        // The coroutine stops silently on a request error, a null JSON result or an image error.
        // Addresses already set before the image step are kept, and Texture keeps whatever it
        // showed before.
        if (false == string.IsNullOrEmpty(webDoc.error))
        {
            yield break;
        }
        
        Protocol_beldetix_ExitPopup exitPopup = JsonMapper.ToObject<Protocol_beldetix_ExitPopup>(webDoc.text);

        if (null == exitPopup)
        {
            yield break;
        }

        pageURL = exitPopup.PageURL;
        linkURL = exitPopup.LinkURL;

        // The image download is polled once per frame until TextureFromUrl reports isDone.
        var textureFromUrl = new TextureFromUrl(exitPopup.ImageURL);
        while (!textureFromUrl.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!string.IsNullOrEmpty(textureFromUrl.error))
        {
            yield break;
        }

        Texture.mainTexture = textureFromUrl.texture;
    }
    #endregion
    #region OnClick

    private void OnClick_Button_Close()
    {        
        PanelRoot.Hide(this);
    }

    private void OnClick_Button_Exit()
    {
        LevelFacade.Quit();
    }

    private void OnClick_Button_PageURL()
    {
        if(false == string.IsNullOrEmpty(pageURL))
        {
            Application.OpenURL(pageURL);
        }
    }

    private void OnClick_Banner()
    {
        if (false == string.IsNullOrEmpty(linkURL))
        {
            Application.OpenURL(linkURL);
        }
    }

    #endregion
}
