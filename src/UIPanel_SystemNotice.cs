/*
 * Shows a notice web page in a WebViewObject below the panel's title bar, with a close button and
 * a button that opens LinkURL in the system browser. PageURL must be set before Start, which
 * creates the web view, loads that page and parents it under bg. Closing calls ShowEventAndNotice
 * on SceneState_SelectChar, destroys the web view component and hides the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_SystemNotice", "Anchor_Center")]
public class UIPanel_SystemNotice : MonoBehaviour
{
    public GameObject bg;
    public GameObject bar_upper;
    WebViewObject webViewObject;

    static System.Action<string> cgo;

    string pageURL = string.Empty;
    string linkURL = string.Empty;
    // ------------------------------------------------------------------------------
    #region - property -
    public string PageURL
    {
        get
        {
            return pageURL;
        }
        set
        {
            pageURL = value;
        }
    }
    public string LinkURL
    {
        get
        {
            return linkURL;
        }
        set
        {
            linkURL = value;
        }
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Unity Function -
    void Awake()
    {
        PanelRoot.Register<UIPanel_SystemNotice>(this);
    }
    void Start()
    {
        webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        webViewObject.Init((string msg) => 
        {
            Debug.Log(string.Format("CallFromJS[{0}]", msg));
            return;
        });

        // Takes bar_upper's top-left corner in world space (center minus half its width, plus half
        // its height) and converts it to screen pixels. Its y, counted from the screen bottom, is
        // passed to SetMargins as the fourth margin.
        Vector3 point = new Vector3(bar_upper.transform.position.x - bar_upper.transform.lossyScale.x / 2.0f,
                                bar_upper.transform.position.y + bar_upper.transform.lossyScale.y / 2.0f,
                                bar_upper.transform.position.z);

        point = UICamera.mainCamera.WorldToScreenPoint(point);

        int titleHeight = (int)point.y;
        webViewObject.SetMargins(0, 0, 0, titleHeight);
        webViewObject.LoadURL(pageURL);
        webViewObject.SetVisibility(true);

        webViewObject.transform.position = Vector3.zero;

        webViewObject.transform.parent = bg.transform;
        webViewObject.gameObject.layer = LayerMask.NameToLayer("NGUI");
        webViewObject.transform.localPosition = Vector3.zero;
    }

    void OnDestroy()
    {
        bg = null;
        bar_upper = null;
        webViewObject = null;
    }
    #endregion
    // ------------------------------------------------------------------------------
    #region - Push Button -
    void OnClickClose()
    {
        RootScript.Get<SceneState_SelectChar>().ShowEventAndNotice();

        if (null != webViewObject)
        {
            Destroy(webViewObject);
        }
        PanelRoot.Hide(this);
    }

    void OnClickLinkURL()
    {
        // With an empty LinkURL the button does nothing.
        if (!string.IsNullOrEmpty(linkURL))
        {
            Application.OpenURL(linkURL);
        }
    }
    #endregion
}
