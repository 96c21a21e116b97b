/*
 * Popup that shows Message and quits the application from its button; when IsUpdate is set, it
 * first opens LinkURL.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_SystemPopUp", "Anchor_Center")]
public class UIPanel_SystemPopUp : MonoBehaviour
{
    string linkURL = string.Empty;
    string message = string.Empty;

    bool isUpdate = false;

    public UILabel label_Notice;
    // ------------------------------------------------------------------------------
    #region - Property -
    public string LinkURL
    {
        set
        {
            linkURL = value;
        }
    }

    public string Message
    {
        set
        {
            message = value;
        }
    }

    public bool IsUpdate
    {
        set
        {
            isUpdate = value;
        }
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Unity Function -
    // Use this for initialization
    void Awake()
    {
        PanelRoot.Register<UIPanel_SystemPopUp>(this);
    }

    void Start()
    {
        // Message is read only in Start, so it must be set before then.
        label_Notice.text = message;
    }
    void OnDestroy()
    {
        label_Notice = null;
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Push Button -
    void OnClick_Button()
    {
        if (isUpdate)
        {
            // In update mode with an empty LinkURL, the button does nothing and the application
            // stays open.
            if (!string.IsNullOrEmpty(linkURL))
            {
                Application.OpenURL(linkURL);
                LevelFacade.Quit();
            }
        }
        else
        {
            LevelFacade.Quit();
        }
    }
    #endregion
}
