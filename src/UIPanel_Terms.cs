/*
 * Shows the terms and privacy pages in two native web views, each placed over the screen area of
 * its sprite, and leaves the OK button disabled until both checkboxes are checked. Awake registers
 * the panel with PanelRoot, and Start builds the web views from the URLs in the Terms property, so
 * Terms must be set before Start runs. When the app resumes from a pause, both views are rebuilt
 * and the button state is checked again; when focus returns, only the button state is checked
 * again. OnClickOK destroys the views, sets GameOption.readTerms, shows a confirm message with
 * today's date and hides the panel, and confirming that message calls Patcher's SetAgreeMarketing.
 */
using System;
using UnityEngine;



//==============================================================================
/// <summary>
/// 패치시 "약관"을 처리하는 UI 파일
/// </summary>
//------------------------------------------------------------------------------
[UIPanelPrefab("Prefabs/UI/Patch/Panel_Terms", "Anchor_Center")]
public class UIPanel_Terms : MonoBehaviour
{
	// ------------------------------------------------------------------------
	// Inspector

	public UISprite Sprite_Terms;
	/// <summary>
	/// The position and lossyScale of each sprite set the screen rectangle that its web view
	/// covers, so moving or scaling a sprite moves its page.
	/// </summary>
	public UISprite Sprite_Privacy;

	/// <summary>
	/// These checkbox states are read only in OnActivateCheck, which decides whether OK can be
	/// pressed.
	/// </summary>
	public UICheckbox Checkbox_Terms;
	public UICheckbox Checkbox_Privacy;
	// 확인 버튼
	public UIButton Button_OK;

	// ------------------------------------------------------------------------
	// Variables

	WebViewObject webViewObject_Terms = null;
	/// <summary>
	/// Start and the resume path destroy any existing view before making a new one, and OnClickOK
	/// destroys both.
	/// </summary>
	WebViewObject webViewObject_Privacy = null;

	/// <summary>
	/// Refreshed from terms in Start, on resume and on focus, so a later change to Terms is picked
	/// up at those points.
	/// </summary>
	string termsURL = string.Empty;
	string privacyURL = string.Empty;

	Protocol_beldetix_Terms terms;
	/// <summary>
	/// If this is still null when Start runs, no web views are created and Button_OK keeps its
	/// prefab state.
	/// </summary>
	public Protocol_beldetix_Terms Terms
	{
		get { return terms; }
		set { terms = value; }
	}

	// ------------------------------------------------------------------------
	// Functions

	#region UIPanel implements

	private void Awake()
	{
		// Registering makes the panel reachable by PanelRoot's Show and Hide calls, including the
		// Hide in OnClickOK.
		PanelRoot.Register< UIPanel_Terms >( this, null );

	}

	private void Start()
	{
		if ( terms == null )
		{
			return;
		}

		termsURL = terms.Terms;
		privacyURL = terms.Privacy;

		if(string.IsNullOrEmpty(termsURL))
		{
		}
		if(string.IsNullOrEmpty(privacyURL))
		{
		}

		// Clearing any earlier views first keeps a second call from leaving an older view on
		// screen under the new one.
		if ( null != webViewObject_Terms )
		{
			UnityEngine.Object.Destroy( webViewObject_Terms );
			webViewObject_Terms = null;
		}

		if ( null != webViewObject_Privacy )
		{
			UnityEngine.Object.Destroy( webViewObject_Privacy );
			webViewObject_Privacy = null;
		}

		// The screen size turns the sprite corners into margins measured from each edge of the
		// screen.
		int screen_width = Screen.width;

		int screen_height = Screen.height;

		#region "약관 내용"
		webViewObject_Terms = (new GameObject( "WebViewObject" )).AddComponent< WebViewObject >();
		webViewObject_Terms.Init(
				(msg) =>
				{
				Debug.Log( string.Format( "CallFromJS[{0}]", msg ) );
				} );

		// 계산을 간단하게 하달까.

		// top left
		Vector3 start = new Vector3( Sprite_Terms.gameObject.transform.position.x - Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f
									, Sprite_Terms.gameObject.transform.position.y + Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f
									, Sprite_Terms.gameObject.transform.position.z );
		// The corner is taken as half the lossyScale on either side of the position, which treats
		// the sprite's world size as equal to its scale.
		start = UICamera.mainCamera.WorldToScreenPoint( start );

		// bottom right
		Vector3 end = new Vector3( Sprite_Terms.gameObject.transform.position.x + Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f
								  , Sprite_Terms.gameObject.transform.position.y - Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f
								  , Sprite_Terms.gameObject.transform.position.z );
		end = UICamera.mainCamera.WorldToScreenPoint( end );

		// Screen-space y starts at the bottom, so top is height minus y and bottom is y itself;
		// e.g. on 1280x720 with start (100,620) and end (1180,100): left 100, top 100, right
		// 1280-1180=100, bottom 100.
		int left = (int)start.x;
		int top = screen_height - (int)start.y;
		int right = screen_width - (int)end.x;
		int bottom = (int)end.y;

		// The web view fills whatever lies inside these four edge distances.
		webViewObject_Terms.SetMargins( left, top, right, bottom );

		webViewObject_Terms.LoadURL( termsURL );
		webViewObject_Terms.SetVisibility( true );

		// 아이폰 같은경우는 NG UI가 버튼이 동작하지 않고, Z 값이 제일 높은 오브젝트 기준으로 동작하는 것 같아서 그냥 무조건 해줌...

		webViewObject_Terms.gameObject.layer = LayerMask.NameToLayer( "NGUI" );
		#endregion

		#region "개인정보취급방침 내용"
		webViewObject_Privacy = (new GameObject( "WebViewObject" )).AddComponent< WebViewObject >();
		webViewObject_Privacy.Init(
				(msg) =>
				{
				Debug.Log( string.Format( "CallFromJS[{0}]", msg ) );
				} );


		// 계산을 간단하게 하달까.

		// top left
		start = new Vector3( Sprite_Privacy.gameObject.transform.position.x - Sprite_Privacy.gameObject.transform.lossyScale.x / 2.0f
								, Sprite_Privacy.gameObject.transform.position.y + Sprite_Privacy.gameObject.transform.lossyScale.y / 2.0f
								, Sprite_Privacy.gameObject.transform.position.z );
		start = UICamera.mainCamera.WorldToScreenPoint( start );

		// bottom right
		end = new Vector3( Sprite_Privacy.gameObject.transform.position.x + Sprite_Privacy.gameObject.transform.lossyScale.x / 2.0f
						   , Sprite_Privacy.gameObject.transform.position.y - Sprite_Privacy.gameObject.transform.lossyScale.y / 2.0f
						   , Sprite_Privacy.gameObject.transform.position.z );
		end = UICamera.mainCamera.WorldToScreenPoint( end );

		left = (int)start.x;
		top = screen_height - (int)start.y;
		right = screen_width - (int)end.x;
		bottom = (int)end.y;

		webViewObject_Privacy.SetMargins( left, top, right, bottom );

		webViewObject_Privacy.LoadURL( privacyURL );
		webViewObject_Privacy.SetVisibility( true );

		// 아이폰 같은경우는 NG UI가 버튼이 동작하지 않고, Z 값이 제일 높은 오브젝트 기준으로 동작하는 것 같아서 그냥 무조건 해줌...

		webViewObject_Privacy.gameObject.layer = LayerMask.NameToLayer( "NGUI" );
		#endregion

		// OK starts disabled; only OnActivateCheck turns it on.
		Button_OK.isEnabled = false;
	}

	/// <summary>
	/// Only drops references here; the web view objects are not destroyed in this method.
	/// </summary>
	private void OnDestroy()
	{
		Sprite_Terms = null;
		Sprite_Privacy = null;

		Checkbox_Terms = null;
		Checkbox_Privacy = null;
		// 확인 버튼
		Button_OK = null;

		webViewObject_Terms = null;
		webViewObject_Privacy = null;

		terms = null;

	}
	#endregion

	/// <summary>
	/// When the app comes back (i_isPause false), both views are rebuilt with the current screen
	/// size and sprite positions, then the button is checked again.
	/// </summary>
	private void OnApplicationPause( bool i_isPause )
	{
		// Resume
		if ( i_isPause == true )
			return;

		// Without terms there are no URLs to load, so resume does nothing.
		if ( terms == null )
		{
			return;
		}

		termsURL = terms.Terms;
		privacyURL = terms.Privacy;

		int screen_width = Screen.width;

		int screen_height = Screen.height;

		if ( null != webViewObject_Terms )
		{
			UnityEngine.Object.Destroy( webViewObject_Terms );
			webViewObject_Terms = null;
		}

		if ( null != webViewObject_Privacy )
		{
			UnityEngine.Object.Destroy( webViewObject_Privacy );
			webViewObject_Privacy = null;
		}

		#region "약관 내용"
		webViewObject_Terms = (new GameObject( "WebViewObject" )).AddComponent< WebViewObject >();
		webViewObject_Terms.Init(
				(msg) =>
				{
				Debug.Log( string.Format( "CallFromJS[{0}]", msg ) );
				} );

		// 계산을 간단하게 하달까.

		// top left
		Vector3 start = new Vector3( Sprite_Terms.gameObject.transform.position.x - Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f
									, Sprite_Terms.gameObject.transform.position.y + Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f
									, Sprite_Terms.gameObject.transform.position.z );
		start = UICamera.mainCamera.WorldToScreenPoint( start );

		// bottom right
		Vector3 end = new Vector3( Sprite_Terms.gameObject.transform.position.x + Sprite_Terms.gameObject.transform.lossyScale.x / 2.0f
								  , Sprite_Terms.gameObject.transform.position.y - Sprite_Terms.gameObject.transform.lossyScale.y / 2.0f
								  , Sprite_Terms.gameObject.transform.position.z );
		end = UICamera.mainCamera.WorldToScreenPoint( end );

		int left = (int)start.x;
		int top = screen_height - (int)start.y;
		int right = screen_width - (int)end.x;
		int bottom = (int)end.y;

		webViewObject_Terms.SetMargins( left, top, right, bottom );

		webViewObject_Terms.LoadURL( termsURL );
		webViewObject_Terms.SetVisibility( true );

		// 아이폰 같은경우는 NG UI가 버튼이 동작하지 않고, Z 값이 제일 높은 오브젝트 기준으로 동작하는 것 같아서 그냥 무조건 해줌...

		webViewObject_Terms.gameObject.layer = LayerMask.NameToLayer( "NGUI" );
		#endregion

		#region "개인정보취급방침 내용"
		webViewObject_Privacy = (new GameObject( "WebViewObject" )).AddComponent< WebViewObject >();
		webViewObject_Privacy.Init(
				(msg) =>
				{
				Debug.Log( string.Format( "CallFromJS[{0}]", msg ) );
				} );


		// 계산을 간단하게 하달까.

		// top left
		start = new Vector3( Sprite_Privacy.gameObject.transform.position.x - Sprite_Privacy.gameObject.transform.lossyScale.x / 2.0f
								, Sprite_Privacy.gameObject.transform.position.y + Sprite_Privacy.gameObject.transform.lossyScale.y / 2.0f
								, Sprite_Privacy.gameObject.transform.position.z );
		start = UICamera.mainCamera.WorldToScreenPoint( start );

		// bottom right
		end = new Vector3( Sprite_Privacy.gameObject.transform.position.x + Sprite_Privacy.gameObject.transform.lossyScale.x / 2.0f
						   , Sprite_Privacy.gameObject.transform.position.y - Sprite_Privacy.gameObject.transform.lossyScale.y / 2.0f
						   , Sprite_Privacy.gameObject.transform.position.z );
		end = UICamera.mainCamera.WorldToScreenPoint( end );

		left = (int)start.x;
		top = screen_height - (int)start.y;
		right = screen_width - (int)end.x;
		bottom = (int)end.y;

		webViewObject_Privacy.SetMargins( left, top, right, bottom );

		webViewObject_Privacy.LoadURL( privacyURL );
		webViewObject_Privacy.SetVisibility( true );

		// 아이폰 같은경우는 NG UI가 버튼이 동작하지 않고, Z 값이 제일 높은 오브젝트 기준으로 동작하는 것 같아서 그냥 무조건 해줌...

		webViewObject_Privacy.gameObject.layer = LayerMask.NameToLayer( "NGUI" );
		#endregion

		// The checkbox states may have changed while paused, so OK is enabled or disabled again
		// here.
		OnActivateCheck();
	}

	/// <summary>
	/// Regaining focus only refreshes the URLs and the button state; the web views are not rebuilt.
	/// </summary>
	private void OnApplicationFocus( bool i_isFocus )
	{
		if ( i_isFocus == false )
			return;

		if ( terms == null )
		{
			return;
		}

		termsURL = terms.Terms;
		privacyURL = terms.Privacy;

		OnActivateCheck();
	}

	/// <summary>
	/// Both checkboxes must be checked; if either one is unchecked, OK is disabled again.
	/// </summary>
	private void OnActivateCheck()
	{
		// 둘다 체크일때만 On 상태로 
		if ( Checkbox_Terms.isChecked && Checkbox_Privacy.isChecked )
			Button_OK.isEnabled = true;
		else
			Button_OK.isEnabled = false;
	}

	/// <summary>
	/// 확인 버튼 클릭시
	/// </summary>
	void OnClickOK()
	{
		// The current local date is taken once and passed as year, month and day to the confirm
		// message.
		System.DateTime now = System.DateTime.Now;

		// 웹뷰 삭제하자
		if ( null != webViewObject_Terms )
		{
			// The native views are removed before the confirm panel appears, so they don't cover
			// it.
			UnityEngine.Object.Destroy( webViewObject_Terms );
			webViewObject_Terms = null;
		}

		if ( null != webViewObject_Privacy )
		{
			UnityEngine.Object.Destroy( webViewObject_Privacy );
			webViewObject_Privacy = null;
		}

		// Marks the terms as read before the message shows, whether or not the user then confirms.
		GameOption.readTerms = true;

		// OnClickAgree runs only when the confirm message is accepted.
		PanelRoot.Show< UIPanel_Message_Confirm >().ShowMessage( string.Format(
																 LocaleString.Find( "System.Patch.AgreeMarketing.ConfirmAgreeOK" ), now.Year, now.Month, now.Day ),
																 OnClickAgree );

		// The panel hides right after the confirm message is shown.
		PanelRoot.Hide( this );
	}

	/// <summary>
	/// OK 버튼누르면 "동의"로 넘어가는 처리.
	/// </summary>
	void OnClickAgree()
	{
		// Looks the Patcher up by object name, so a GameObject named "Patcher" with a Patcher
		// component must exist when the user confirms.
		GameObject.Find( "Patcher" ).GetComponent< Patcher >().SetAgreeMarketing();
	}
}
