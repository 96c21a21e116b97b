/*
 * Shows a web page inside a panel. The address is stored through PageURL, and Start creates a
 * WebViewObject, sizes it from bar_upper, loads the address and parents it under bg. Closing goes
 * through OnClickClose, which drops the web view, runs any callback set by OnCloseCallback and
 * hides the panel through PanelRoot.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/Panel_FAQ", "Anchor_Center")]
public class UIPanel_FAQ : MonoBehaviour {

    public delegate void on_Callback();
    private on_Callback _onCloseCallBack = null;

    public GameObject bg;
    public GameObject bar_upper;

    /// <summary>
    /// Only Start reads this value, so the address must be set before the panel's first frame;
    /// changing it later does not reload the page.
    /// </summary>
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
    
    private WebViewObject webViewObject;
    private string pageURL = string.Empty;



    #region MonoBehaviour
    private void Awake()
    {
        PanelRoot.Register<UIPanel_FAQ>(this);
        UndoRoot.StackCommand(this, OnClickClose);
    }

    private void Start () {
        webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        webViewObject.Init((msg) => {
            Debug.Log(string.Format("CallFromJS[{0}]", msg));
        });

        Vector3 temp;
        // This is the left and top corner of bar_upper, taking lossyScale as its size, converted
        // to screen pixels where y counts up from the bottom. Its y becomes the bottom margin and
        // the other three margins are zero, so a corner at y = 1500 keeps the web view's lower
        // edge 1500 pixels above the screen bottom.
        temp = new Vector3(bar_upper.transform.position.x - bar_upper.transform.lossyScale.x / 2, bar_upper.transform.position.y + (bar_upper.transform.lossyScale.y / 2), bar_upper.transform.position.z);
        temp = UICamera.mainCamera.WorldToScreenPoint(temp);

        var _left = 0;
        var _top = 0;
        var _right = 0;
        var _bottom = (int)temp.y;

        webViewObject.SetMargins(_left, _top, _right, _bottom);

        webViewObject.LoadURL(pageURL);

        webViewObject.SetVisibility(true);

        webViewObject.transform.position = Vector3.zero;
        webViewObject.transform.parent = bg.transform;
        webViewObject.gameObject.layer = LayerMask.NameToLayer("NGUI");
        webViewObject.transform.localPosition = Vector3.zero;
    }

    private void OnDestroy()
    {
        _onCloseCallBack = null;
        bg = null;
        bar_upper = null;
         webViewObject = null;
        
    }
    #endregion

    #region OnClick
    private void OnClickClose()
    {
        if (null != webViewObject)
        {
            Destroy(webViewObject) ;
            webViewObject = null; 
        }
                
        // The callback runs after the web view is dropped and before the panel hides; it stays
        // null unless OnCloseCallback set it.
        if (null != _onCloseCallBack)
        {
            _onCloseCallBack();
        }

        PanelRoot.Hide(this);
    }

    #endregion

    #region PublicMethods

    public void OnCloseCallback (on_Callback onCloseCallBack = null)
    {
        _onCloseCallBack = onCloseCallBack;
    }
    #endregion
}
