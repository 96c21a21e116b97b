/*
 * Shows an event or notice page in a web view placed below the upper bar, plus a button that opens
 * LinkURL in the system browser when a link is set. Closing notifies the character select scene
 * state and, if the today checkbox is ticked, appends this notice's index to PlayerPrefs. It then
 * destroys the web view reference and the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_EventAndNotice", "Anchor_Center")]
public class UIPanel_EventAndNotice : MonoBehaviour {

	public UICheckbox checkbox_today;
    public GameObject bg;
    public GameObject bar_upper;

    WebViewObject webViewObject;
    public GameObject OpenURL_BTN;

    int index= 0;
    public int Index
    {
        get { return index; }
        set { index = value; }
    }

    /// <summary>
    /// Must be set before Start runs, because Start loads it once and later changes are not
    /// reloaded.
    /// </summary>
    private string pageURL = string.Empty;
    public string PageURL
    {
        get { return pageURL; }
        set { pageURL = value; }
    }

    private string linkURL = string.Empty;
    public string LinkURL
    {
        get 
        { 
            return linkURL; 
        }

        set
        {
            linkURL = value;

            //링크주소가 없으면 버튼을 없앰
            if (!string.IsNullOrEmpty(linkURL))
            {
                OpenURL_BTN.SetActive(true);
            }
            else
            {
                OpenURL_BTN.SetActive(false);
            }
        }
    }

    void Awake()
    {
        PanelRoot.Register<UIPanel_EventAndNotice>(this);
    }

    void Start()
    {
        webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        webViewObject.Init((msg) =>
		{
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
		});

        Vector3 pos = bar_upper.transform.position;
        // Takes the upper bar's left edge at its top: x minus half its width scale and y plus half
        // its height scale, in world space.
        Vector3 botRight = new Vector3(pos.x - bar_upper.transform.lossyScale.x/2, bar_upper.transform.position.y + bar_upper.transform.lossyScale.y/2, bar_upper.transform.position.z);
        botRight = UICamera.mainCamera.WorldToScreenPoint(botRight);
        // The corner's screen y, truncated, becomes the fourth SetMargins value; a corner at
        // screen y 120.7 gives 120.
        int uiHeight = (int)botRight.y;

        webViewObject.SetMargins(0, 0, 0, uiHeight);

        webViewObject.LoadURL( PageURL );
        webViewObject.SetVisibility(true);

        webViewObject.transform.position = Vector3.zero;
        webViewObject.transform.parent = bg.transform;
        webViewObject.gameObject.layer = LayerMask.NameToLayer("NGUI");
        webViewObject.transform.localPosition = Vector3.zero;

    }


    /// <summary>
    /// Each frame this only turns the button on while a link exists and never turns it off.
    /// </summary>
    void Update()
    {
        if (!string.IsNullOrEmpty(linkURL))
        {
            if(!OpenURL_BTN.activeSelf)
                 OpenURL_BTN.SetActive(true);
        }
    }

    void OnDestroy()
    {
        checkbox_today = null;
        bg = null;
        bar_upper = null;
        webViewObject = null;
        OpenURL_BTN = null;
    }

	void OnClickClose()
	{
        RootScript.Get<SceneState_SelectChar>().ShowEventAndNotice();

		if(checkbox_today.isChecked)
		{
			// Indexes build up in one string as "index&" entries, so closing notices 3 then 5
			// gives "3&5&"; repeats are not removed.
			string arrayIndex = PlayerPrefs.GetString("EventAndNotice");
			arrayIndex += string.Format("{0}&", index );

            PlayerPrefs.SetString("EventAndNotice", arrayIndex);
            PlayerPrefs.Save();
		} 

        if (null != webViewObject)
        {
            Destroy(webViewObject);
            webViewObject = null;
        }
       //디테일창 삭제
        Object.Destroy(gameObject);
	}
    
    void OnClickLinkURL()
    {
        if (!string.IsNullOrEmpty(linkURL))
        {
            Application.OpenURL(linkURL);
        }
    }

}
