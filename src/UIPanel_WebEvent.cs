/*
 * Shows a web page in a WebViewObject placed below bar_upper, with a title label, a back button
 * and a close action. Awake registers the panel and pushes OnClickClose onto UndoRoot. Start
 * creates the web view, sets its top margin from the bar's screen position and loads PageURL, so
 * PageURL and Title must be set before Start runs. Update checks CanGoBack about every half second
 * to show or hide the back button. OnClickClose destroys the web view, runs the callback set by
 * OnCloseCallback, then hides the panel.
 */
using UnityEngine;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/Panel_WebEvent", "Anchor_Center")]
public class UIPanel_WebEvent : MonoBehaviour
{
	public delegate void on_Callback();		
	
	private on_Callback _onCloseCallBack;
	public GameObject				bg;
	public GameObject				bar_upper;
	
	private string pageURL = string.Empty;
	private string title = string.Empty;
	private WebViewObject webViewObject;
	
	public GameObject				back;
	
	public UILabel					label_Title;

	//----------------------------------------------------------------------------------
	public string PageURL
	{
		get { return pageURL;}
		set { pageURL = value; }
	}
	
	public string Title
	{
		get {return title; }
		set {title = value; }
	}
	
	//----------------------------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register( this );

		// Closing through the undo stack goes through the same cleanup in OnClickClose.
		UndoRoot.StackCommand( this, OnClickClose );
	}
	
	//----------------------------------------------------------------------------------
	void Start()
	{
		// An empty Title falls back to a localized default text.
		if( string.IsNullOrEmpty( title ) )
		{
			title = LocaleString.Find( "System.Hero.Title" );
		}
		
		label_Title.text = title;
	
		//----------------------------------------------------------------------------------
		// 포탈 내 webview생성
		GameObject	_portal = new GameObject( "WebViewObject" );
		webViewObject = _portal.AddComponent<WebViewObject>();		

		webViewObject.Init(
			cb: (msg) =>
			{
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});

		// unity는 왼쪽아래 시작점, ngui는 왼쪽위 시작점. y값 수정
		int targetHeight = Screen.height;
		Vector3 pos = bar_upper.transform.position;
		// Takes the point offset from the bar's position by half its lossy scale, to the right and
		// down. Example: with Screen.height 1280 and a screen y of 1180, the margin is 100 pixels.
		Vector3 targetVec = new Vector3( pos.x + bar_upper.transform.lossyScale.x/2, bar_upper.transform.position.y - bar_upper.transform.lossyScale.y/2, bar_upper.transform.position.z );	

		targetVec = UICamera.mainCamera.WorldToScreenPoint( targetVec );
		int uiPos = ( targetHeight - (int)targetVec.y );
		webViewObject.SetMargins(0
								, uiPos
		                        , 0
		                        , 0);
		
		webViewObject.LoadURL( pageURL );
		webViewObject.SetVisibility(true);
		
		webViewObject.transform.position = Vector3.zero;
		webViewObject.transform.parent = bg.transform;
		webViewObject.gameObject.layer = LayerMask.NameToLayer( "NGUI" );
	    webViewObject.transform.localPosition = Vector3.zero;
	}
	
	//----------------------------------------------------------------------------------
	void OnDestroy()
	{
		_onCloseCallBack = null;
		bg = null;
		bar_upper = null;
		webViewObject = null;
	}

	//----------------------------------------------------------------------------------
	private void OnClickClose()
	{
		if( webViewObject != null )
		{
			Destroy( webViewObject );
			// The reference is cleared so a later close, or OnClickBack, does not use the
			// destroyed web view.
			webViewObject = null;
		}

		if ( _onCloseCallBack != null )
		{
			_onCloseCallBack();
		}
		
		PanelRoot.Hide( this );
	}

	public void OnCloseCallback( on_Callback onCloseCallBack = null)
	{
		// Calling this with no argument clears any callback set earlier.
		_onCloseCallBack = onCloseCallBack;
	}

	//----------------------------------------------------------------------------------
	void OnClickBack()
	{
		if( webViewObject == null )
			return;
		
		webViewObject.GoBack();
	}

	/// <summary>
	/// delaTime starts at 1.0, above activeTime 0.5, so the first Update checks CanGoBack at once.
	/// After that, checks run about every 0.5 seconds.
	/// </summary>
	float delaTime = 1.0f;
	float activeTime = 0.5f;
	//----------------------------------------------------------------------------------
	void Update()
	{
		if( back == null )
			return;
		
		delaTime += Time.deltaTime;
		if( delaTime < activeTime )
			return;
		
		delaTime = 0.0f;
		
		if( webViewObject != null )
		{
			if( webViewObject.CanGoBack() )
			{
				if( back != null )
					back.SetActive( true );

			}
			else
			{
				back.SetActive( false );
			}
			
		}
	}
	
}
