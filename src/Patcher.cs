using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using LitJson;
using GameDataEditor;

/// <summary>
/// The coroutines write the status text fields and the 0..1 progress field as they run; the
/// serialized fields below tune download confirmation, the loading-panel refresh and the ending
/// effect.
/// </summary>
public class Patcher : MonoBehaviour {
	public string urlPatchRoot = string.Empty;
	/// <summary>
	/// When empty, Coroutine_InitVersionFile asks Protocol_beldetix_PatchRoot.GetPatchRoot() for
	/// the root; otherwise this value is copied into m_patchRoot as it is.
	/// </summary>
	public string	patchRoot = string.Empty;
	public string	state = string.Empty;
	public string	loginState = string.Empty;
	public string stringPatchProgress = string.Empty;
	private const int bufferSize = 1024 * 64;	// 2 ^ 16
	/// <summary>
	/// Awake resets this to false. When true, Coroutine_InitVersionFile skips the patch setup,
	/// Coroutine_DownloadPatchFile returns at once and onKakaoFriendsComplete goes straight to the
	/// game-server login.
	/// </summary>
	public	bool	ignorePatch;
	/// <summary>
	/// Holds the downloader's progress for the current file during patching, then 0..0.5 while
	/// common asset bundles preload and 0.5..1 while tables load in Coroutine_MemberLogin.
	/// </summary>
	public float progress;
	/// <summary>
	/// Compared in bytes against the total patch size: 20 MB is 20 * 1024 * 1024 = 20,971,520
	/// bytes. A larger patch first asks for confirmation and later shows the hero loading panel
	/// during the download.
	/// </summary>
	[SerializeField] int DownloadConfirmSizeMB = 20;
	/// <summary>
	/// Seconds Coroutine_ShowEffect waits after spawning the effect prefabs before it shows the
	/// patch logo panel.
	/// </summary>
	[SerializeField] float	effectDuration = 1.2f;
	[SerializeField] GameObject[] prefabEffects;
	[SerializeField] GameObject[] prefabEyesEffects;
	/// <summary>
	/// Byte budget between Show_Hero refreshes of the loading panel in the second download pass; it
	/// is refilled to this size each time it runs out.
	/// </summary>
	[SerializeField] int UpdateLoadingSizeMB = 40;

	public GameObject ProgressBar;
	public GameObject btn_Start;
	public GameObject btn_Login;
	public GameObject btn_KakaoLogin;
	public GameObject btn_GuestLogin;	
	public GameObject panelNickName;
	public GameObject sprite_12;
	public GameObject sprite_15;
	public GameObject label_QA;
	public GameObject Anchor_Center;
	/// <summary>
	/// Filled by Coroutine_CreateEventAndNotice and handed to GameKernel.Document near the end of
	/// Coroutine_MemberLogin.
	/// </summary>
	List<NoticeTokenBase>			m_NoticeList = new List<NoticeTokenBase>();
	public class PatchRoot {
		public string patchRoot = string.Empty;
	}
	/// <summary>
	/// LitJson fills these fields by name from the game-option response; a field absent from the
	/// JSON keeps its default of false.
	/// </summary>
	public class GameSetting {
		public bool guestlogin;
		public bool cupon;
		public bool reviewevent;
		public bool days30shop;
		public bool premiumshop;
		public bool luckyboxshop;
		public bool fridayshop;
		public bool popupshop;
		public bool growthpocket;
		public bool	heropackonly;
		public bool qa;
	}
	/// <summary>
	/// Fetched with GetComponent in Start, so the downloader must sit on the same GameObject and
	/// Start must have run before any download coroutine starts.
	/// </summary>
	protected FileDownloader m_fileDownloader;
	protected PatchFileManager m_patchManager;
	/// <summary>
	/// Set in Awake under the persistent data path; it holds the local record of files already
	/// patched, read before patching and rewritten after each file.
	/// </summary>
	string localPatchFilePath;
	PatchRoot m_patchRoot = new PatchRoot();
	/// <summary>
	/// Set to true only at the very end of Coroutine_DownloadPatchFile. An early return for no
	/// files, ignorePatch or a download error leaves it false, so Coroutine_DownloadPatchInfo then
	/// skips SavePatchInfo.
	/// </summary>
	bool patchSuccess = false;


	void Awake()
	{
		// Resets EventManager's in-memory state at scene start; Coroutine_MemberLogin later
		// reloads it from the server's history_flags.
		GameKernel.Document.GetClass<EventManager>().ClearMemory();

		this.localPatchFilePath = Application.persistentDataPath + "/localpatchinfo.ver";
		PlatformService.instance.InitializePlatform();

		// 먼저 로컬스트링을 초기화함.
		TextAsset systemLocaleString = ResourceManager.instance.CreateObject<TextAsset>("GameDatabase/Table_LocaleString_System");
		// Both locale tables go into the same "Table_LocaleString" table additively. They must
		// load before any LocaleString.Find call below, because every System.Patch.* status and
		// popup key is looked up there.
		GameKernel.GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_LocaleString", "LocaleString", typeof(LocaleString), systemLocaleString.bytes);

		// 패치메시지용 로컬스트링
		TextAsset patchMesssageLocaleString = ResourceManager.instance.CreateObject<TextAsset>("GameDatabase/PatchMessage_LocaleString_System");
		GameKernel.GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_LocaleString", "LocaleString", typeof(LocaleString), patchMesssageLocaleString.bytes);

		MarketService.instance.InitializeMarket();

		ignorePatch = false;

		int maxFPS = GameOption.maxFPS;
		GameOption.maxFPS = maxFPS;
	}

	// Use this for initialization
	IEnumerator Start () {
		// These defaults stay in force when the game-option request in Coroutine_CheckTerms fails,
		// because that step only overwrites them on success.
		GameOption.enableGuestLogin = false;
		GameOption.isGuestLogin = false;
		GameOption.isQA = false;
		GameOption.showedWebMainPage = false;
		label_QA.SetActive(false);
		GameOption.enableCupon = true;
		GameOption.enable30DaysShop = true;
		GameOption.enablePremiumShop = true;
		GameOption.enableLuckyBoxShop = true;
		GameOption.enableFreeGemShop = false;
		GameOption.enableReviewEvent = false;
		GameOption.enablefridayshop = false;
		GameOption.enablepopupshop = false;
		GameOption.openfridayshop = false;
		GameOption.enableGrowthPocket = false;
		// Waits one frame at a time, first for the instance to exist and then for isStarted, so
		// the launch events below are not sent before the object is ready.
		while (null == IGAWorksObject.instance )
		{
			yield return new WaitForEndOfFrame();
		}
		while (!IGAWorksObject.instance.isStarted)
		{
			yield return new WaitForEndOfFrame();
		}
		IGAWorksObject.FirstTimeExperience("RunApp");
		IGAWorksObject.Retention("RunApp");
		while (null == MetapsObject.instance )
		{
			yield return new WaitForEndOfFrame();
		}
		MetapsObject.TrackEvent("RunApp");
		// The downloader and the patch manager are created here, before the chain starts, because
		// every later download step uses them.
		m_fileDownloader = gameObject.GetComponent<FileDownloader>();
		m_patchManager = new PatchFileManager();
		sprite_12.SetActive(false);
		sprite_15.SetActive(false);
		state = string.Empty;
		loginState = string.Empty;
		// Starts the chain: service status, then terms, then version setup and Kakao
		// initialization.
		OnStartCheckServiceStatus();
	}

	/// <summary>
	/// Fetches the game-option JSON and applies it to GameOption. If the terms have not been read,
	/// it fetches and shows the terms panel; otherwise it goes straight on through
	/// SetAgreeMarketing.
	/// </summary>
	IEnumerator Coroutine_CheckTerms()
	{
		// 약관 파일을 받자.
		WWW wwwOption = new WWW(Protocol_beldetix_GameOption.GetGameOption());
		yield return wwwOption;
		while (!wwwOption.isDone)
		{
			yield return new WaitForEndOfFrame();
		}
		// The options are applied only when the request succeeds; on error the defaults set in
		// Start remain and the terms step still runs.
		if (string.IsNullOrEmpty(wwwOption.error))
		{
			GameSetting setting = JsonMapper.ToObject<GameSetting>(wwwOption.text);
			GameOption.enableGuestLogin = setting.guestlogin;
			GameOption.enableCupon = setting.cupon;
			GameOption.enableReviewEvent = setting.reviewevent;
			GameOption.enable30DaysShop = setting.days30shop;
			GameOption.enablePremiumShop = setting.premiumshop;
			GameOption.enableLuckyBoxShop = setting.luckyboxshop;
			GameOption.enableFreeGemShop = false;
			GameOption.enablefridayshop = setting.fridayshop;
			GameOption.enablepopupshop = setting.popupshop;
			GameOption.enableGrowthPocket = setting.growthpocket;
			GameOption.isQA = setting.qa;
		}
		if(GameOption.isQA)
		{
			label_QA.SetActive(true);
		}

		wwwOption.Dispose();
		wwwOption = null;

		// On a failed terms request the retry panel is shown, and then the whole step starts over,
		// including the game-option request.
		if (GameOption.readTerms == false)
		{
			WWW www = new WWW(Protocol_beldetix_Terms.GetUrl());
			yield return www;
			while (!www.isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			if (!string.IsNullOrEmpty(www.error))
			{
				yield return StartCoroutine(Coroutine_NetworkErrorWaitRetry("System.Patch.CheckTermsError"));
				www.Dispose();
				www = null;
				// 재시도
				StopAllCoroutines();
				StartCoroutine(Coroutine_CheckTerms());
				yield break;
			}

			// This branch does not call SetAgreeMarketing itself, so the version-file step starts
			// only when SetAgreeMarketing is called through its public entry.
			UIPanel_Terms panelTerms = PanelRoot.Show<UIPanel_Terms>();
			panelTerms.Terms = JsonMapper.ToObject<Protocol_beldetix_Terms>(www.text);
		}
		else
		{ 
			//Terms를 약관으로 대체함에 따른 수정
			SetAgreeMarketing();
		}
	}

	//마케팅정보수신동의를 약관으로 대체함에 따른 수정
	public void SetAgreeMarketing()
	{
		GameOption.PushAlarmFlags = 3;
		GameOption.SmsAlarmFlags = 3;
		pushFlag = GameOption.PushAlarmFlags;
		smsFlag = GameOption.SmsAlarmFlags;
		StartCoroutine(Coroutine_InitVersionFile());
	}

	/// <summary>
	/// Runs only until GameOption.sendKakaoPPI is true. A response text of "0" or "1" sets it; an
	/// error or any other text leaves it false, so the next login sends again.
	/// </summary>
	IEnumerator Coroutine_beldetix_PPI()
	{
		if (false == GameOption.sendKakaoPPI)
		{
			WWW www = new WWW(Protocol_beldetix_PPI.GetUrl());

			yield return www;
			while (!www.isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			if (false == string.IsNullOrEmpty(www.error))
			{
				Debug.LogError(string.Format("Coroutine_beldetix_PPI - error {0}", www.error));
				yield break;
			}

			switch (www.text)
			{
				case "0":
				case "1":
					GameOption.sendKakaoPPI = true;
					break;
			}


		}
	}

	/// <summary>
	/// Requires the PPI request to have succeeded and the reward not yet sent; as with the PPI
	/// call, only a response of "0" or "1" marks it sent.
	/// </summary>
	IEnumerator Coroutine_beldetix_PPIReward(int event_id)
	{
		if (true == GameOption.sendKakaoPPI && false == GameOption.sendKakaoPPIReward)
		{
			WWW www = new WWW(Protocol_beldetix_PPIReward.GetUrl(event_id));

			yield return www;
			while (!www.isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			if (false == string.IsNullOrEmpty(www.error))
			{
				Debug.LogError(string.Format("Coroutine_beldetix_PPIReward - error {0}", www.error));
				yield break;
			}

			switch (www.text)
			{
				case "0":
				case "1":
					GameOption.sendKakaoPPIReward = true;
					break;
			}
		}
	}

	/// <summary>
	/// Public entry that starts, or restarts, the chain at the service-status check.
	/// </summary>
	public void OnStartCheckServiceStatus()
	{
		StartCoroutine(Coroutine_CheckServiceStatus());
	}
	/// <summary>
	/// Shows the error panel with the given locale key and polls its Clicked flag every frame. A
	/// Quit answer quits the app; any other answer hides the panel and returns, so the caller can
	/// retry.
	/// </summary>
	IEnumerator Coroutine_NetworkErrorWaitRetry(string i_localeStringKey)
	{
		UIPanel_DownloadError errorPanel = PanelRoot.Show<UIPanel_DownloadError>();
		errorPanel.SetLocaleString(i_localeStringKey);
		while( errorPanel.Clicked == false )
		{
			yield return new WaitForEndOfFrame();
		}
		if( errorPanel.ClickedAnswer == UIPanel_DownloadError.Answer.Quit )
		{
			LevelFacade.Quit();
			yield break;
		}
		PanelRoot.Hide<UIPanel_DownloadError>();
	}

	/// <summary>
	/// Asks the server for its status and branches on the returned code. Only code "0" continues
	/// the chain; codes "1" and "2" show a popup and stop.
	/// </summary>
	IEnumerator Coroutine_CheckServiceStatus()
	{
		// 서비스 상태 체크
		WWW www = new WWW(Protocol_beldetix_ServiceStatus.GetUrl());
		yield return www;
		while (!www.isDone)
		{
			yield return new WaitForEndOfFrame();
		}
		// After the retry panel, StopAllCoroutines clears any coroutine this component is running
		// before the status check starts over with a fresh request.
		if( !string.IsNullOrEmpty(www.error))
		{
			state = string.Empty;
			yield return StartCoroutine(Coroutine_NetworkErrorWaitRetry("System.Patch.CheckServiceError"));
			www.Dispose();
			www = null;
			state = string.Empty;
			StopAllCoroutines();
			StartCoroutine(Coroutine_CheckServiceStatus());
			yield break;
		}
		Protocol_beldetix_ServiceStatus serviceStatus = JsonMapper.ToObject<Protocol_beldetix_ServiceStatus>(www.text);
		switch (serviceStatus.Code)
		{
			case "0":
				// The base URL and CDN folder saved here are what Coroutine_DownloadPatchInfo and
				// Coroutine_DownloadPatchFile later build their download URLs from.
				WebFacade.ServiceBaseUrl = serviceStatus.Url;
				SystemValue.CDN_Pach_Folder = serviceStatus.ext;
				//테스러 요청으로 여기서 터미션 풀기.
				yield return StartCoroutine(Coroutine_CheckTerms());
				break;
			// Shows the server message with IsUpdate false; the chain does not continue from here.
			case "1":
			{
				UIPanel_SystemPopUp panelSystemPopUp = PanelRoot.Show<UIPanel_SystemPopUp>();
				panelSystemPopUp.IsUpdate = false;
				panelSystemPopUp.Message = serviceStatus.Msg;
			}
				break;

			// Shows the server message with IsUpdate true and the returned URL as the link; the
			// chain does not continue from here.
			case "2":
			{
				UIPanel_SystemPopUp panelSystemPopUp = PanelRoot.Show<UIPanel_SystemPopUp>();
				panelSystemPopUp.IsUpdate = true;
				panelSystemPopUp.LinkURL = serviceStatus.Url;
				panelSystemPopUp.Message = serviceStatus.Msg;
			}
				break;
			// Any code other than "0", "1" or "2" only sets the invalid-code status text and ends.
			default:
				state = LocaleString.Find("System.Patch.State.InvalidServiceCode");
				yield break;
		}
	}

	/// <summary>
	/// Prepares the patch root and starts Kakao initialization; the later steps continue from the
	/// Kakao callbacks.
	/// </summary>
	IEnumerator Coroutine_InitVersionFile()
	{
		// With ignorePatch set, events and notices are fetched here, because the patch path that
		// normally fetches them is skipped.
		if (ignorePatch) {
			yield return StartCoroutine(Coroutine_CheckEventAndNotice());
			ProgressBar.SetActive(false);
			KakaoPlugin.Instance.Initialize();
			yield break;
		}

		progress = 0f;
		state = LocaleString.Find("System.Patch.State.CheckUpdateInfo");
		if( string.IsNullOrEmpty(patchRoot) )
		{
			m_patchRoot.patchRoot = Protocol_beldetix_PatchRoot.GetPatchRoot();
		}
		else
		{
			m_patchRoot.patchRoot = patchRoot;
		}

		ProgressBar.SetActive(false);

		// The sync-loading panel stays up until KakaoInitComplete or one of the login callbacks
		// hides it.
		UIPanel_SyncLoading syncLoadingPanel = PanelRoot.Show<UIPanel_SyncLoading>();

		state = LocaleString.Find("System.Patch.State.Kakao_Logining");

		KakaoPlugin.Instance.Initialize();
		yield break;
	}
	
	/// <summary>
	/// Public entry that starts the local-user request directly; unlike onKakaoLoginComplete it
	/// does not hide the login buttons or set isKakaoLogining.
	/// </summary>
	public void KakaoAuthComplete()
	{
		state = LocaleString.Find("System.Patch.State.Kakao_LocalUser");
		KakaoNativeExtension.Instance.LocalUser(onKakaoLocalUserComplete, onKakaoLocalUserError);
	}

	/// <summary>
	/// Hides the loading panel and shows the Kakao login button. The guest button appears only when
	/// the server options enabled guest login.
	/// </summary>
	public void KakaoInitComplete()
	{
		if( PanelRoot.Contains<UIPanel_SyncLoading>() )
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();
		}

		state = string.Empty;
		btn_KakaoLogin.SetActive(true);
		if (GameOption.enableGuestLogin)
		{
			btn_GuestLogin.SetActive(true);
		}
	}

	/// <summary>
	/// Asks the player to confirm guest login; only the OK answer reaches onGuest_Login.
	/// </summary>
	void OnClick_Btn_Guest_Login()
	{
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"), onGuest_Login, null, LocaleString.Find("System.Patch.Button_Ok"), LocaleString.Find("System.Patch.Button_Cancel"));
	}
	/// <summary>
	/// Setting isGuestLogin makes Coroutine_DownloadPatchInfo log in with the device identifier and
	/// the GOOGLE_PLAY platform type, and the Kakao friend steps are skipped.
	/// </summary>
	void onGuest_Login()
	{
		GameOption.isGuestLogin = true;
		NGUITools.SetActive(btn_KakaoLogin.gameObject, false);
		NGUITools.SetActive(btn_GuestLogin.gameObject, false);
		StartCoroutine(Coroutine_DownloadPatchInfo());
	}

	/// <summary>
	/// Waits a random 7 to 10 seconds; if neither a Kakao login has succeeded nor guest login was
	/// chosen, it shows both login buttons again and hides the loading panel.
	/// </summary>
	IEnumerator Coroutine_WaitingKakaoLogin()
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(7f, 10f) );
		if (isKakaoLogining || GameOption.isGuestLogin)
		{
			yield break;
		}
		NGUITools.SetActive(btn_KakaoLogin.gameObject, true);
		NGUITools.SetActive(btn_GuestLogin.gameObject, true);

		PanelRoot.Hide<UIPanel_SyncLoading>();
	}

	/// <summary>
	/// Set to true only in onKakaoLoginComplete and read by Coroutine_WaitingKakaoLogin.
	/// </summary>
	bool isKakaoLogining = false;
	/// <summary>
	/// The login buttons stay visible here; they are hidden only once the login succeeds, so a
	/// failed login leaves them available to try again.
	/// </summary>
	void OnClick_Btn_Kakao_Login()
	{
		UIPanel_SyncLoading panelSyncLoading = PanelRoot.Show<UIPanel_SyncLoading>();
		state = LocaleString.Find("System.Patch.State.Kakao_Logining");
		KakaoNativeExtension.Instance.Login(onKakaoLoginComplete, onKakaoLoginError);
	}

	/// <summary>
	/// Hides both login buttons and goes on to the local-user request.
	/// </summary>
	void onKakaoLoginComplete()
	{
		isKakaoLogining = true;
		
		NGUITools.SetActive(btn_KakaoLogin.gameObject, false);
		NGUITools.SetActive(btn_GuestLogin.gameObject, false);

		state = LocaleString.Find("System.Patch.State.Kakao_LocalUser");
		KakaoNativeExtension.Instance.LocalUser(onKakaoLocalUserComplete, onKakaoLocalUserError);
	}

	/// <summary>
	/// Hides the loading panel, logs every status except "-500" and clears the status text; the
	/// chain stops and the buttons remain for another attempt.
	/// </summary>
	void onKakaoLoginError(string status, string message)
	{
		if (PanelRoot.Contains<UIPanel_SyncLoading>())
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();
		}

		switch( status ) // string code
		{
			default:
				Debug.LogError(string.Format("onKakaoLoginError() status : {0} message : {1}", status, message));
				break;

			case "-500":
				break;
		}
		state = string.Empty;
	}

	/// <summary>
	/// Only Coroutine_OnStartGame reads this flag, to decide whether to send pushFlag and smsFlag
	/// with the device info.
	/// </summary>
	bool readPushSmsFlags = false;
	/// <summary>
	/// Filled in SetAgreeMarketing from the GameOption alarm flags.
	/// </summary>
	sbyte pushFlag = 0;
	sbyte smsFlag = 0;
	/// <summary>
	/// Logs the Kakao user id into each tracking object, reports the login event, then requests the
	/// friend list, whose callbacks continue the chain.
	/// </summary>
	void onKakaoLocalUserComplete()
	{
		CashslideWrapper.AppFirstLaunched("YOUR_CASHSLIDE_APP_ID");

		TnkObject.Login(KakaoLocalUser.Instance.userId);
		CaulyObject.Login(KakaoLocalUser.Instance.userId);
		IGAWorksObject.Login(KakaoLocalUser.Instance.userId);
		MetapsObject.Login(KakaoLocalUser.Instance.userId);
		
		CaulyObject.ReportAction("KakaolLoginCompleted");
		IGAWorksObject.FirstTimeExperience("KakaolLoginCompleted");
		IGAWorksObject.Retention("KakaolLoginCompleted");
		MetapsObject.TrackEvent("KakaolLoginCompleted");

		state = LocaleString.Find("System.Patch.State.Kakao_Friends");
		KakaoNativeExtension.Instance.Friends(onKakaoFriendsComplete, onKakaoFriendsError);
	}

	/// <summary>
	/// Hides the loading panel and logs every status except "-500"; the chain stops here, with no
	/// retry and no exit panel.
	/// </summary>
	void onKakaoLocalUserError(string status, string message)
	{
		if( PanelRoot.Contains<UIPanel_SyncLoading>() )
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();
		}
		
		switch( status ) // string code
		{
			default:
				Debug.LogError(string.Format("onKakaoLocalUserError() status : {0} message : {1}", status, message));
				break;
			
			case "-500":
				break;
		}
	}
	
	/// <summary>
	/// Hides the loading panel and marks the friend request as done, then either logs in to the
	/// game server directly or starts the patch step.
	/// </summary>
	void onKakaoFriendsComplete()
	{
		if( PanelRoot.Contains<UIPanel_SyncLoading>() )
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();
		}

		CommunityManager.instance.PatchFirstAppFriendRequest = true;

		if (ignorePatch)
		{
			GameServerUserLogin( KakaoLocalUser.Instance.userId, (int)PlatformService.PLATFORM.KAKAO );
		}
		else
		{
			StartCoroutine(Coroutine_DownloadPatchInfo());
		}
	}
	
	/// <summary>
	/// Marks the friend request as not done, logs every status except "-500", then always shows the
	/// exit panel with the login-failed message.
	/// </summary>
	void onKakaoFriendsError(string status, string message)
	{
		if( PanelRoot.Contains<UIPanel_SyncLoading>() )
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();
		}
		CommunityManager.instance.PatchFirstAppFriendRequest = false;

		switch( status ) // string code
		{
		default:
			Debug.LogError(string.Format("onKakaoFriendsError status : {0} message : {1}", status, message));
			break;
			
		case "-500":   // 알수없는 에러 || already register
			break;
		}

		PanelRoot.Show<UIPanel_KakaoErrorExit>().ErrorExit(LocaleString.Find("System.Patch.State.Kakao_LoginFailed"));
	}

	/// <summary>
	/// Downloads the patch list, applies the changed files, refreshes events and notices, then logs
	/// in to the game server as a Kakao user or as a guest.
	/// </summary>
	IEnumerator Coroutine_DownloadPatchInfo()
	{
		string urlPatchinfo = SystemValue.CDN_Pach_Folder + "/patchinfo.tz";
		m_fileDownloader.DownloadFromUrl(urlPatchinfo);		
		while (m_fileDownloader.isDone == false) {
			yield return new WaitForEndOfFrame();
		}
		// On a download error the status becomes "." and the chain stops, so no server login
		// follows.
		if (string.IsNullOrEmpty(m_fileDownloader.error) == false) {
			state = ".";
			yield break;
		}

		// The server list and the local record must both be loaded before CheckPatchInfo runs in
		// Coroutine_DownloadPatchFile.
		m_patchManager.LoadPatchInfo(m_fileDownloader.bytes);
		m_patchManager.LoadLocalPatchInfo(localPatchFilePath);

		yield return new WaitForEndOfFrame();

		yield return StartCoroutine(Coroutine_DownloadPatchFile());

		// The full patch info is saved only when every file downloaded; after a failure only the
		// per-file local record written during the download remains.
		if (patchSuccess) {
			m_patchManager.SavePatchInfo(localPatchFilePath);
		}

		// This step runs whether or not the patch succeeded; a failed download still goes on to
		// the notices and the login.
		yield return StartCoroutine(Coroutine_CheckEventAndNotice());
		
		ProgressBar.SetActive(false);
		if( false == GameOption.isGuestLogin )
		{
			GameServerUserLogin(KakaoLocalUser.Instance.userId, (int)PlatformService.PLATFORM.KAKAO);
		}
		else
		{
			GameServerUserLogin(SystemInfo.deviceUniqueIdentifier, (int)PlatformService.PLATFORM.GOOGLE_PLAY);
		}
	}

	/// <summary>
	/// At 10 MB or more the size is shown in whole megabytes, using integer division: 15,000,000
	/// bytes gives (15,001,023 / 1024) / 1024 = 14, shown as "14MB". Below 10 MB one optional
	/// decimal is kept: 1,572,864 bytes gives "1.5MB" and 5,242,880 bytes gives "5MB".
	/// </summary>
	string getFileSizeString(long fileSizeByte)
	{
		if (fileSizeByte >= (10L * 1024 * 1024))
		{
			return string.Format("{0}MB", (fileSizeByte + 1023) / 1024 / 1024);
		}
		else
		{
			return string.Format("{0:0.#}MB", (double)fileSizeByte / ((double)1024 * (double)1024));
		}
	}

	/// <summary>
	/// Builds the text from the file counts and the total size, for example "3/12 (45MB)".
	/// </summary>
	void updatePatchProgress( int currentCount, int totalCount, long currentSize, long totalSize )
	{
		stringPatchProgress = string.Format( "{0}/{1} ({2})",
			currentCount,
			totalCount,
			getFileSizeString(totalSize)
			);
	}

	/// <summary>
	/// Downloads every pending file in two passes: first the files whose path starts with
	/// "Prepatch", then all the others. After each file it saves the file and updates the local
	/// record.
	/// </summary>
	IEnumerator Coroutine_DownloadPatchFile() {
		if (ignorePatch) {
			state = string.Empty;
			yield break;
		}

		string patchTargetRoot = Application.persistentDataPath;
		string stringURLDownload = SystemValue.CDN_Pach_Folder;
		// A count of zero or less means nothing to patch; the step returns with patchSuccess still
		// false.
		int patchCount = m_patchManager.CheckPatchInfo(patchTargetRoot);
		if (patchCount <= 0) {
			state = string.Empty;
			yield break;
		}

		bool isShowLoadingPanel = false;
		// For a patch over the threshold, it waits frame by frame until the confirmation panel's
		// BeginPatch is set, and flags the loading panel to be shown later.
		if (m_patchManager.TotalPatchFileSize > DownloadConfirmSizeMB*1024*1024)
		{
			string downloadSize = getFileSizeString(m_patchManager.TotalPatchFileSize);
			UIPanel_Message_BigDownload panel = PanelRoot.Show<UIPanel_Message_BigDownload>();
			panel.SetDownloadSize(downloadSize);
			while(panel.BeginPatch == false)
			{
				yield return new WaitForEndOfFrame();
			}
			isShowLoadingPanel = true;
		}

		state = LocaleString.Find("System.Patch.State.Updating");
		progress = 0f;
		this.ProgressBar.SetActive(true);

		// current and currentSize carry over from the first pass into the second, so the file
		// numbering and the byte total keep counting across both.
		int current = 0;
		long currentSize = 0;
		long totalSize = m_patchManager.TotalPatchFileSize;
		// 사전패치
		foreach (PatchInfo.Flyweight patchFile in m_patchManager.PatchFiles) {
			if (patchFile.FilePath.StartsWith("Prepatch") == false ) {
				continue;
			}
			++current;

			updatePatchProgress(current, patchCount, currentSize, totalSize );
			
			m_fileDownloader.DownloadFromUrl(stringURLDownload, patchFile);
			while (m_fileDownloader.isDone == false) {
				progress = m_fileDownloader.progress;
				// The bytes done so far in this file are its size times the downloader's progress:
				// a 2,000,000-byte file at 0.25 counts as 500,000.
				int downloadSize = (int)((double)patchFile.FileSize * (double)progress);
				updatePatchProgress(current, patchCount, currentSize + downloadSize, totalSize );
				yield return new WaitForEndOfFrame();
			}
			// A failed file clears the status and ends the step. Files saved before it stay
			// recorded in the local patch info, but patchSuccess stays false.
			if (string.IsNullOrEmpty(m_fileDownloader.error) == false) {
				state = string.Empty;
				stringPatchProgress = string.Empty;
				yield break;
			}
			progress = 1f;
			currentSize += patchFile.FileSize;
			updatePatchProgress(current, patchCount, currentSize, totalSize );

			// Waits two frames after the download before saving the file.
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			// The local record is updated and written after each file, so files finished before an
			// interruption stay recorded.
			m_fileDownloader.Save(patchTargetRoot, patchFile);
			m_patchManager.UpdateLocalPatchInfo(patchFile);
			m_patchManager.SaveLocalPatchInfo(localPatchFilePath);
		}

		// Runs after every Prepatch file has been saved and before any of the other files
		// download.
		TableLoading.LoadPreGameDatabase();

		// 패치로고를 보여준다.
		UIPanel_Loading panelLoading = null;
		// The loading panel is only created for downloads large enough to need confirmation; it is
		// pushed to z = 200 and shows a hero straight away.
		if (isShowLoadingPanel)
		{
			panelLoading = PanelRoot.Show<UIPanel_Loading>();
			Vector3 localPosition = panelLoading.transform.localPosition;
			localPosition.z = 200;
			panelLoading.transform.localPosition = localPosition;
			panelLoading.Show_Hero();

			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
		}

		// Example with the 40 MB budget (41,943,040 bytes): after a 30 MB file 10 MB remains, and
		// after a further 15 MB file the budget drops to -5 MB, so Show_Hero runs and the budget
		// refills.
		int iUpdateLoading = UpdateLoadingSizeMB * 1024 * 1024;
		// Second pass: takes every file the first pass skipped, with the same download, error and
		// save handling.
		foreach (PatchInfo.Flyweight patchFile in m_patchManager.PatchFiles) {
			if (patchFile.FilePath.StartsWith("Prepatch")) {
				continue;
			}
			++current;

			updatePatchProgress(current, patchCount, currentSize, totalSize );

			m_fileDownloader.DownloadFromUrl(stringURLDownload, patchFile);
			while (m_fileDownloader.isDone == false) {
				progress = m_fileDownloader.progress;
				int downloadSize = (int)((double)patchFile.FileSize * (double)progress);
				updatePatchProgress(current, patchCount, currentSize + downloadSize, totalSize );
				yield return new WaitForEndOfFrame();
			}

			if (string.IsNullOrEmpty(m_fileDownloader.error) == false) {
				state = string.Empty;
				stringPatchProgress = string.Empty;
				yield break;
			}

			progress = 1f;
			currentSize += patchFile.FileSize;
			updatePatchProgress(current, patchCount, currentSize, totalSize );

			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			m_fileDownloader.Save(patchTargetRoot, patchFile);
			m_patchManager.UpdateLocalPatchInfo(patchFile);
			m_patchManager.SaveLocalPatchInfo(localPatchFilePath);

			iUpdateLoading -= patchFile.FileSize;
			if (iUpdateLoading <= 0 && null != panelLoading)
			{
				panelLoading.Show_Hero();
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
				iUpdateLoading = UpdateLoadingSizeMB * 1024 * 1024;
			}
		}
		
		// The panel exists only for a confirmed large download, so it is hidden only in that case.
		if (null != panelLoading)
		{
			PanelRoot.Hide<UIPanel_Loading>();
		}

		state = string.Empty;
		stringPatchProgress = string.Empty;
		// Reached only when both passes finish without error.
		patchSuccess = true;
	}

	// step1
	IEnumerator Coroutine_LoadCommonFiles() {
		// 이후 공통에 들어가는 에셋번들을 미리 로드
		ProgressBar.SetActive(true);
		// Shows the progress bar and clears the text before the shared asset bundles preload;
		// Coroutine_MemberLogin runs this before loading tables.
		stringPatchProgress = string.Empty;
		progress = 0f;
		yield return new WaitForEndOfFrame();

		// 리소스 번들을 로드.
		SceneState_Patcher sceneState = GetComponent<SceneState_Patcher>();
		
		// The preload runs in its own coroutine; this loop polls its progress until it reaches 1
		// and maps it to 0..0.5, so table loading can fill 0.5..1.
		StartCoroutine(sceneState.Coroutine_PreloadCommonAssetBundle());
		while (sceneState.preloadCommonAssetBundleProgress < 1f) {
			progress = sceneState.preloadCommonAssetBundleProgress * 0.5f;
			yield return new WaitForEndOfFrame();
		}
	}

	//이벤트 및 공지사항 보여주기
	IEnumerator Coroutine_CheckEventAndNotice()
	{
		// The list is cleared first so that repeated calls do not add the same entries twice; on a
		// request error it is left empty and the flow goes on.
		m_NoticeList.Clear();
		//이벤트/공지사항 정보를 받자
		WWW www = new WWW(Protocol_beldetix_EventAndNotice.GetUrl());
		yield return www;
		while (!www.isDone)
		{
			yield return new WaitForEndOfFrame();
		}
		if (!string.IsNullOrEmpty(www.error))
		{
			www.Dispose();
			www = null;
			yield break;
		}

		Protocol_beldetix_EventAndNotice eventAndNotice = JsonMapper.ToObject<Protocol_beldetix_EventAndNotice>(www.text);
		// The list is filled only when LitJson returns an object for the response.
		if( eventAndNotice != null )
		{
			yield return StartCoroutine( Coroutine_CreateEventAndNotice(eventAndNotice) );
		}
	}

	/// <summary>
	/// Builds notice tokens from the server lists. The PlayerPrefs key "EventAndNotice" holds
	/// "date:1&amp;3", where the date is in yyyyMMdd form and the numbers are 1-based event indexes
	/// that should not pop up again that day.
	/// </summary>
	IEnumerator Coroutine_CreateEventAndNotice(Protocol_beldetix_EventAndNotice i_eventAndNotice)
	{
		string strEventAndNotice = PlayerPrefs.GetString("EventAndNotice");
		string date = string.Empty;
		string serial = string.Empty;
		string toDay = string.Format("{0:yyyyMMdd}", DateTime.Today);

		// Splits the stored value at the first ':' into its date part and its index list.
		if (!string.IsNullOrEmpty(strEventAndNotice))
		{
			// 날짜:0&1&2&3 이런 형식
			int subindex = strEventAndNotice.IndexOf(':');
			date = strEventAndNotice.Substring(0, subindex);
			serial = strEventAndNotice.Substring(subindex + 1);
		}

		// A stored date other than today resets the key to today's date with an empty list, so no
		// event is skipped after a day changes.
		if (!date.Equals(toDay))
		{
			PlayerPrefs.DeleteKey("EventAndNotice");
			PlayerPrefs.SetString("EventAndNotice", string.Format("{0:yyyyMMdd}:", DateTime.Today));
			PlayerPrefs.Save();

			date = string.Empty;
			serial = string.Empty;
		}

		// 이벤트 리스트 날짜가 같다면 건너뛰게 시리얼 붙임
		string[] arrayNoPopupIndex = serial.Split('&');

		// i counts every event in the server list, including skipped ones, so popupIndex matches
		// its 1-based position: the third event is index 3.
		int i = 0;

		foreach (Protocol_beldetix_EventAndNotice.Event_beldetix.Event_Info eventInfo in i_eventAndNotice.Event.List)
		{
			bool bCheck = false;
			int popupIndex = i + 1;
			// An event is skipped only when the stored date is today and its index appears in the
			// list. For example, with "…:1&3" the events at indexes 1 and 3 are skipped and index
			// 2 is kept.
			if (date.Equals(toDay))
			{
				foreach(string index in arrayNoPopupIndex)
				{
					if (index.Equals(popupIndex.ToString()))
					{
						bCheck = true;
					}
				}
			}

			if (!bCheck)
			{
				m_NoticeList.Add(new NoticeTokenEvent {Index = popupIndex, PageURL = eventInfo.URL, LinkURL = eventInfo.Link });
			}
			i++;
		}

		// System notices carry no index and are always added, whatever is stored.
		foreach (Protocol_beldetix_EventAndNotice.Notice_beldetix.Notice_Info noticeInfo in i_eventAndNotice.Notice.List)
		{
			m_NoticeList.Add(new NoticeTokenSystem {PageURL=noticeInfo.URL, LinkURL=noticeInfo.Link });
		}

		yield break;
	}

	//step3
	void OnAuthComplete(string userId, string authToken) {
		// Hides the loading panel, shows the accredit-OK notice and starts the user login with
		// platform type 1 and the device's phone number.
		PanelRoot.Hide<UIPanel_SyncLoading>();
		
		UIPanel_Message_Notice notice = PanelRoot.Show<UIPanel_Message_Notice>();
		notice.ShowLocaleString("System.Patch.accreditOK", null, true);
		
		string strPhone = PlatformService.instance.GetMyPhoneNumber();
		StartCoroutine( Coroutine_UserLogin(userId, 1, strPhone) );
	}

	void OnAuthError(string error) {
		// Hides the loading panel and shows the accredit-fail message with the error text put into
		// it; no login follows.
		PanelRoot.Hide<UIPanel_SyncLoading>();
		
		UIPanel_Message_Notice notice = PanelRoot.Show<UIPanel_Message_Notice>();
		notice.ShowMessage(string.Format(LocaleString.Find("System.Patch.accreditFail"), error), null, true);
	}

	/// <summary>
	/// Logs in with an empty user id and platform type 0.
	/// </summary>
	void OnClick_Btn_Login() {
		GameServerUserLogin( string.Empty, 0 );
	}

	/// <summary>
	/// The shared entry to the server login: it adds the phone number from PlatformService and
	/// starts Coroutine_UserLogin.
	/// </summary>
	public void GameServerUserLogin(string user_id, int platformType)
	{
		string strPhone = PlatformService.instance.GetMyPhoneNumber();
		StartCoroutine(Coroutine_UserLogin(user_id, platformType, strPhone));
	}

	/// <summary>
	/// Continues the login once a nickname has been entered; Coroutine_UserLogin shows
	/// panelNickName when the server returns no nickname.
	/// </summary>
	public void InputNickNameOK(string user_nickName)
	{
		StartCoroutine(Coroutine_MemberLogin(user_nickName));
	}

	/// <summary>
	/// A guest quits at once; a Kakao user is first unregistered, and onUnregisterComplete then
	/// quits.
	/// </summary>
	void unregisterForKakaoAndExit()
	{
		if (!GameOption.isGuestLogin)
		{
			KakaoNativeExtension.Instance.Unregister(onUnregisterComplete, onUnregisterError);
		}
		else
		{
			LevelFacade.Quit();
		}
	}

	void onUnregisterComplete()
	{
		LevelFacade.Quit();
	}

	/// <summary>
	/// Logs every status except "-500" and shows an unregister-error message; the app does not quit
	/// in this case.
	/// </summary>
	void onUnregisterError(string status, string message)
	{
		switch( status ) // string code
		{
			default:
				Debug.LogError(string.Format("onUnregisterError() status : {0} message : {1}", status, message));
				break;

			case "-500":   // 알수없는 에러
				break;
		}
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Kakao.Error.Unregsiter"), null);
	}
	/// <summary>
	/// Returns to the "Patch" scene with the socket readied for destroy and Player_Info reset.
	/// readTerms is cleared, so the terms are fetched again; a Kakao user logs out first.
	/// </summary>
	void kakaoLogoutAndReady()
	{
		if (!GameOption.isGuestLogin)
		{
			KakaoNativeExtension.Instance.Logout(onLogoutComplete, onLogoutError);
		}
		else
		{
			WebSocketClient.ReadyToDestroy();
			Player_Info.instance.Initialize();
			GameOption.readTerms = false;
			LevelFacade.LoadLevel("Patch");
		}
	}

	void onLogoutComplete()
	{
		WebSocketClient.ReadyToDestroy();
		Player_Info.instance.Initialize();
		GameOption.readTerms = false;
		LevelFacade.LoadLevel("Patch");
	}

	/// <summary>
	/// Logs and shows the logout message for every status except "-500"; either way the scene is
	/// not reloaded.
	/// </summary>
	void onLogoutError(string status, string message)
	{
		switch( status ) // string code
		{
		default:
			Debug.LogError(string.Format("onLogoutError() status : {0} message : {1}", status, message));
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Login.KakaoLogout"), null);
			break;
			
		case "-500":   // 알수없는 에러
			break;
		}
	}

	/// <summary>
	/// Gets a public key, sends the encrypted user login, and on success sets up the session,
	/// crypto seed and player identity. It then either asks for a nickname or goes on to the member
	/// login.
	/// </summary>
	public IEnumerator Coroutine_UserLogin(string user_id, int platformType, string phoneNum)
	{
		if( PanelRoot.Contains<UIPanel_SyncLoading>() )
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();
		}

		string strPubKey = string.Empty;
		// 키를 얻는다.
		while (string.IsNullOrEmpty(strPubKey))
		{
			// Repeats after a random 1 to 2 second wait until the key comes back non-empty; any
			// exception from EndPUB_KEY is only logged, and the loop tries again.
			WebServiceFacade<Auth> webFacadeIn = new WebServiceFacade<Auth>();
			yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 2f));
			IAsyncResult arIn = webFacadeIn.Service.BeginPUB_KEY(null, null);
			yield return RootScript.WaitWebService(arIn);
			try {
				strPubKey = webFacadeIn.Service.EndPUB_KEY(arIn);
			}
			catch (Exception e) {
				Debug.LogError(string.Format("PUB_KEY : type [{0}] msg [{1}]", e.GetType(), e.Message));
			}
		}
		WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();		
		// The crypto must be set up with the key before EncryptCallServiceEx builds the encrypted
		// request.
		CryptoFacade.InitializeCrypto(strPubKey);
		sbyte market = 0;
		// If SystemValue.market433 does not parse, market stays 0.
		sbyte.TryParse(SystemValue.market433, out market);
		CoroutineExention.Coroutine<o_user_login_v20> funcUserLogin = CryptoFacade.EncryptCallServiceEx<o_user_login_v20, i_user_login_v14, Auth>(webFacade,
			webFacade.Service.P_USER_LOGIN,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_user_login_v14()
			{
				i_platform_user_id = user_id
				, i_platform_type = platformType
				, i_phone_num = phoneNum
				, i_market = market
				, i_os_type = SystemValue.os
				, i_country_code = SystemValue.nation.ToUpper()
			}
		);
		
		yield return funcUserLogin.coroutine;
		o_user_login_v20 result_user_login = funcUserLogin.Value;

		// Unregistered and sleeping users are unregistered and then exit; permanent, period,
		// invalid and register-restricted users are logged out and sent back to the Patch scene;
		// other codes go to the shared error handler. Every error path ends the login here.
		if (result_user_login.o_result != 0)
		{
			switch( (ClientErrorCode)result_user_login.o_result )
			{
			case ClientErrorCode.RestrictedUserUnregister:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Login.Unregisterd_User"), unregisterForKakaoAndExit);
				break;

			case ClientErrorCode.RestrictedUserPermanent:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Login.PermanencyRestriction"), kakaoLogoutAndReady);
				break;
				
			case ClientErrorCode.RestrictedUserPeriod:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Login.PeriodRestriction"), kakaoLogoutAndReady);
				break;
				
			case ClientErrorCode.RestrictedUserInvalid:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Login.InvalidRestriction"), kakaoLogoutAndReady);
				break;

			case ClientErrorCode.RestrictedUserRegister://이용이 제한된 회원입니다. 고객센터로 문의 부탁드립니다
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Login.Register_Customercenter"), kakaoLogoutAndReady); 
				break;
				
			case ClientErrorCode.RestrictedUserSleep:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Login.Sleep_User"), unregisterForKakaoAndExit);
				break;

			default:
				yield return RootScript.HandleLogicErrorWebService(result_user_login);
				break;
			}
			yield break;
		}
		// Without a session the login stops after logging the failure.
		if (!CryptoFacade.InitializeSession(result_user_login.o_session_no))
		{
			Debug.LogError(string.Format("InitializeSession failed "));
			yield break;
		}
		CryptoFacade.XcSeed = result_user_login.o_xc_seed;
		CryptoFacade.XcSeedUpdated = DateTime.Now;

		Player_Info.instance.User_no = result_user_login.o_user_login_info.user_no;
		Player_Info.instance.PlatformType = platformType;
		Player_Info.instance.PlatformUserID = user_id;
		Player_Info.instance.ServerTypePayload = result_user_login.o_server_type;

		// The PPI call and then the PPI reward call are awaited in order, because the reward
		// request requires sendKakaoPPI from the first.
		yield return RootScript.StartRootCoroutine(Coroutine_beldetix_PPI());
		yield return RootScript.StartRootCoroutine(Coroutine_beldetix_PPIReward(25));

		// The resource key and IV are set before Coroutine_MemberLogin preloads the shared asset
		// bundles.
		ResourceManager.instance.encryptKey = result_user_login.o_key_info.key;
		ResourceManager.instance.encryptIV = result_user_login.o_key_info.iv;

		// An empty nickname shows the nickname panel and ends here; InputNickNameOK resumes from
		// the member login.
		if (string.IsNullOrEmpty(result_user_login.o_user_login_info.nick_name))
		{
			panelNickName.SetActive(true);
			yield break;
		}
		yield return StartCoroutine(Coroutine_MemberLogin(result_user_login.o_user_login_info.nick_name));

	}

	//step4
	public IEnumerator Coroutine_MemberLogin(string user_nickName)
	{
		// Loads the common bundles and game tables, then sends the encrypted member login and
		// copies the returned profile, rewards and shards into Player_Info and the managers. It
		// ends with the effects and the start button.
		state = LocaleString.Find("System.Patch.State.LoadingData");

		yield return StartCoroutine(Coroutine_LoadCommonFiles());
		
		// load database
		TableLoading.LoadPreGameDatabase();
		
		// LoadGameDatabase yields a 0..1 fraction for each step; it is mapped onto the second half
		// of the bar, so 0.4 shows as 0.7.
		foreach (float progressTable in TableLoading.LoadGameDatabase()) {
			progress = 0.5f + progressTable * 0.5f;
			yield return new WaitForEndOfFrame();
		}

		Player_Info.instance.CreatePlayCoinAll();
		state = string.Empty;
		ProgressBar.SetActive(false);

		// login
		WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();
		// The session header from CryptoFacade is attached before this call.
		webFacade.Service.EShdValue = CryptoFacade._header;

		string device_model_name = SystemValue.device_info;

		CoroutineExention.Coroutine<o_member_login_v25> funcMemberLogin = CryptoFacade.EncryptCallServiceEx<o_member_login_v25, i_member_login_v16, Auth>(webFacade,
			webFacade.Service.P_MEMBER_LOGIN,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_member_login_v16()
			{
				i_user_no = Player_Info.instance.User_no
				,i_platform_type = Player_Info.instance.PlatformType
				,i_platform_user_id = Player_Info.instance.PlatformUserID
				,i_nick_name = user_nickName
				,i_device_model_name = device_model_name
				,i_os_type = SystemValue.os
				,i_os_version = SystemValue.os_ver 
				,i_market = Convert.ToSByte(SystemValue.market433)
			}
		);

		yield return funcMemberLogin.coroutine;
		o_member_login_v25 result_member_login = funcMemberLogin.Value;
		
		// A non-zero result goes to the shared error handler and the login stops.
		if (result_member_login.o_result != 0)
		{
			yield return RootScript.HandleLogicErrorWebService(result_member_login);
			yield break;
		}

		// 유저 정보 얻음
		Player_Info.instance.Exp = (uint)result_member_login.o_user_info[0].user_exp;
		Player_Info.instance.Gold = result_member_login.o_user_info[0].money;
		Player_Info.instance.Gem = (uint)result_member_login.o_user_info[0].gem_stone;
		Player_Info.instance.RandomEvolutionTicket = (uint)result_member_login.o_user_info[0].rand_evolution_ticket;
		Player_Info.instance.SoulStone = (uint)result_member_login.o_user_info[0].soul_stone;
		Player_Info.instance.CrushStamp = result_member_login.o_user_info[0].soul_stamp;
		Player_Info.instance.FireEssence = result_member_login.o_user_info[0].elem_fire_point;
		Player_Info.instance.IceEssence = result_member_login.o_user_info[0].elem_ice_point;
		Player_Info.instance.ElectricEssence = result_member_login.o_user_info[0].elem_electric_point;
		Player_Info.instance.EarthEssence = result_member_login.o_user_info[0].elem_earth_point;
		Player_Info.instance.Karma = result_member_login.o_user_info[0].karma;
		Player_Info.instance.WeaponStone = result_member_login.o_user_info[0].weapon_enchant_stone;
		Player_Info.instance.ArmorStone  = result_member_login.o_user_info[0].armor_enchant_stone;
		Player_Info.instance.AccStone = result_member_login.o_user_info[0].accessory_enchant_stone;
		Player_Info.instance.Lv = (uint)result_member_login.o_user_info[0].user_level;
		Player_Info.instance.HeroSlotCount = result_member_login.o_user_info[0].max_char_slot;
		Player_Info.instance.EquipItemSlotCount = result_member_login.o_user_info[0].max_item_slot;
		Player_Info.instance.Honor_point = result_member_login.o_user_info[0].honor_point;
		Player_Info.instance.Friendship_point = result_member_login.o_user_info[0].friendship_point;
		Player_Info.instance.Arena_win_cnt_acc = result_member_login.o_user_info[0].arena_win_cnt_acc;
		Player_Info.instance.Arena_win_cnt_accmax = result_member_login.o_user_info[0].arena_win_cnt_accmax;
		// The arena and monster keep-win streaks are always reset to 0 rather than taken from the
		// server.
		Player_Info.instance.Arena_last_keep_win = 0;
		Player_Info.instance.Arena_win_count = result_member_login.o_user_info[0].arena_win_count;
		Player_Info.instance.Arena_defeat_count = result_member_login.o_user_info[0].arena_defeat_count;
		Player_Info.instance.Arena_win_message = result_member_login.o_user_info[0].arena_victory_msg;
		Player_Info.instance.Monster_win_count = result_member_login.o_user_info[0].minor_arena_win_count;
		Player_Info.instance.Monster_defeat_count = result_member_login.o_user_info[0].minor_arena_defeat_count;
		Player_Info.instance.Monster_last_keep_win = 0;
		Player_Info.instance.Pvp_week = result_member_login.o_user_info[0].pvp_week;
		Player_Info.instance.Pvp_win_cnt = result_member_login.o_user_info[0].pvp_win_cnt;
		Player_Info.instance.Pvp_lose_cnt = result_member_login.o_user_info[0].pvp_lose_cnt;
		Player_Info.instance.Pvp_draw_cnt = result_member_login.o_user_info[0].pvp_draw_cnt;
		Player_Info.instance.Pvp_total_win_cnt = result_member_login.o_user_info[0].pvp_total_win_cnt;
		Player_Info.instance.Pvp_total_lose_cnt = result_member_login.o_user_info[0].pvp_total_lose_cnt;
		Player_Info.instance.Pvp_total_draw_cnt = result_member_login.o_user_info[0].pvp_total_draw_cnt;
		Player_Info.instance.Pvp_League_Rank_Week = result_member_login.o_user_info[0].pvp_league_week;
		Player_Info.instance.Pvp_League_Win_Cnt = result_member_login.o_user_info[0].pvp_league_win_cnt;
		Player_Info.instance.Pvp_League_Lose_Cnt = result_member_login.o_user_info[0].pvp_league_lose_cnt;
		Player_Info.instance.Pvp_League_Draw_Cnt = result_member_login.o_user_info[0].pvp_league_draw_cnt;

		Player_Info.instance.CurrentPartyGroup = (Player_Info.ePartyGroup)(result_member_login.o_user_info[0].current_group_no);
		AttendRewardManager.instance.attendCount = result_member_login.o_user_info[0].attend_count;
		AttendRewardManager.instance.attendRewardDate = result_member_login.o_user_info[0].attend_reward_date;

		Player_Info.instance.UserJoinDateTime = result_member_login.o_user_info[0].ipt_time;
		Player_Info.instance.EventDungeonTime = result_member_login.o_user_info[0].ipt_time;
		Player_Info.instance.IllustString = !string.IsNullOrEmpty(result_member_login.o_user_info[0].character_illust) ? result_member_login.o_user_info[0].character_illust : string.Empty;
		GameKernel.Document.GetClass<EventManager>().LoadFrom(result_member_login.o_user_info[0].history_flags);

		Player_Info.instance.LoginRealTime = result_member_login.o_ServerDateTime;
		Player_Info.instance.UserLvExtensionInfo.own_RedPoint = result_member_login.o_user_info[0].red_point;
		Player_Info.instance.UserLvExtensionInfo.own_BluePoint = result_member_login.o_user_info[0].blue_point;	
		Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = result_member_login.o_user_info[0].green_point;
		Player_Info.instance.LuckyKey = (uint)result_member_login.o_user_info[0].luckybox_key;
		
		// The next notice check is set to the server time plus 11 minutes.
		Player_Info.instance.NoticeUpdateTime = result_member_login.o_ServerDateTime.AddMinutes(11);
		
		Player_Info.instance._serverDateTime.Start(result_member_login.o_ServerDateTime);
		Player_Info.instance.UserMileage = result_member_login.o_user_info[0].mileage;
		Player_Info.instance.TotalMileage = result_member_login.o_user_info[0].mileage_total;
		Player_Info.instance.PractiseOpenStage = result_member_login.o_user_info[0].traning_group_count;
		Player_Info.instance.TowerResetCountMax = (int)ConsoleValue.Find("TowerResetMaxCount");
		Player_Info.instance.DimensionStone = (uint)result_member_login.o_user_info[0].dimension_stone;

		// First pass over the rewards: null entries are skipped, and only positive values are
		// inserted as level-extension status.
		if (result_member_login.o_rewarded != null)
		{
			for(int i = 0; i < result_member_login.o_rewarded.Length; i++)
			{
				if (result_member_login.o_rewarded[i] != null)
				{					
					if (0 < result_member_login.o_rewarded[i].reward_value)
					{
						Player_Info.instance.UserLvExtensionInfo.InsertStatus(result_member_login.o_rewarded[i].reward_type, result_member_login.o_rewarded[i].reward_value);
					}
				}
			}
		}

		item_shard_info	equipItemPiece = null;
		// Each shard entry is stored in Player_Info by its index and value.
		for (int i = 0; i < result_member_login.o_shard_infos.Length; i++) {
			equipItemPiece = result_member_login.o_shard_infos[i];
			Player_Info.instance.InsertEquipitemPieceList(equipItemPiece.shard_index, equipItemPiece.shard_value);
		}

		// The platform user id is stored as Base64 of its UTF-8 bytes: "abc" is saved as "YWJj".
		string convertTxt = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Player_Info.instance.PlatformUserID));
		PlayerPrefs.SetString("LoginID", convertTxt);
		PlayerPrefs.Save();

		Player_Info.instance.NicName = result_member_login.o_user_info[0].nick_name;
		Player_Info.instance.LoginOK = true;

		// 디바이스 정보 전송
		yield return StartCoroutine(MarketService.instance.googlePlay.Coroutine_RegisterDeviceInfo(Player_Info.instance.User_no));

		// 기상좀 합니다. ( 로그인 완료 )
		yield return StartCoroutine(Player_Info.instance.Initialize_AfterLogin());

		//출 석 체 크 !!
		AttendRewardManager.instance.ClearAttendInfo();

		// Second pass over the rewards, routed by reward_type. "IV" and "ED" are handled first;
		// every other type builds an EventAttendInfo from its values and then goes through the
		// type checks below. "PR" also sets the PvP reward win count.
		if (result_member_login.o_rewarded != null)
		{
			for (int rewardInfoCount = result_member_login.o_rewarded.Length, rCount = 0; rCount < rewardInfoCount; ++rCount)
			{
				if (string.Compare(result_member_login.o_rewarded[rCount].reward_type, "IV") == 0)
				{
					CommunityManager.instance.InviteRewardCount = result_member_login.o_rewarded[rCount].reward_value;
				}
				else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "ED"))
				{
					if (Player_Info.instance.EventDungeonMap.ContainsKey(Player_Info.eEventDungeonMode.eElectro))
					{
						Player_Info.instance.EventDungeonMap[Player_Info.eEventDungeonMode.eElectro].coin = result_member_login.o_rewarded[rCount].reward_value2;
					}
				}
				else
				{
					// PVP 승리점수 보상
					if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "PR"))
					{
						// 보상주차
						if (result_member_login.o_rewarded[rCount].reward_value == (int)Player_Info.instance.Pvp_week)
						{
							// The win count applies only when the reward's week matches the
							// current PvP week; any other week sets it to 0.
							Player_Info.instance.Pvp_reward_win_cnt = result_member_login.o_rewarded[rCount].reward_value2;
						}
						else
						{
							Player_Info.instance.Pvp_reward_win_cnt = 0;
						}
					}

					// This info is built for every type that reaches this branch, but only "DD",
					// "RA" and "RN" store it.
					AttendRewardManager.EventAttendInfo stEventAttendInfo = new AttendRewardManager.EventAttendInfo();
					stEventAttendInfo.clear();
			
					stEventAttendInfo.attendEventKey = result_member_login.o_rewarded[rCount].reward_value;
					stEventAttendInfo.attendEventCount = result_member_login.o_rewarded[rCount].reward_value2;
					stEventAttendInfo.attendDate = result_member_login.o_rewarded[rCount].upt_time;
			
					if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "DD"))
					{
						AttendRewardManager.instance.SetAttendInfo(stEventAttendInfo, AttendRewardManager.eAttendEvent.eAttendEvent_DD);
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "RA"))
					{
						AttendRewardManager.instance.SetAttendInfo(stEventAttendInfo, AttendRewardManager.eAttendEvent.eAttendEvent_RA);
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "RN"))
					{
						AttendRewardManager.instance.SetAttendInfo(stEventAttendInfo, AttendRewardManager.eAttendEvent.eAttendEvent_RN);
					}
					else if (result_member_login.o_rewarded[rCount].reward_type.StartsWith("L"))
					{
						// "L<n>" addresses lucky box slot n: "L2" parses to 2 and, through case 1,
						// sets LuckyBoxRare. When reward_value2 is 1, slot n - 1 also gets the box
						// value3 - 1, a remaining time of remain_sec from server time, and the
						// slot number n.
						int slotNumber = 0;
						if (true == Int32.TryParse(result_member_login.o_rewarded[rCount].reward_type.Substring(1), out slotNumber))
						{
							switch (slotNumber - 1)
							{
							case 0:
								Player_Info.instance.LuckyBoxNormal = result_member_login.o_rewarded[rCount].reward_value;
								break;
							case 1:
								Player_Info.instance.LuckyBoxRare = result_member_login.o_rewarded[rCount].reward_value;
								break;
							case 2:
								Player_Info.instance.LuckyBoxUnique = result_member_login.o_rewarded[rCount].reward_value;
								break;
							}

							if (result_member_login.o_rewarded[rCount].reward_value2 == 1)
							{
								Player_Info.instance.UserApplyLuckyBoxInfo[slotNumber - 1].LuckyBox = result_member_login.o_rewarded[rCount].reward_value3 - 1;
								Player_Info.instance.UserApplyLuckyBoxInfo[slotNumber - 1].LuckyBoxRemainTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds(result_member_login.o_rewarded[rCount].remain_sec);
								Player_Info.instance.UserApplyLuckyBoxInfo[slotNumber - 1].SlotNumber = slotNumber;
							}
						}
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "F1"))
					{
						// The free gem gacha time is server time plus remain_sec in ticks; the
						// count is kept only while upt_time is still later than the server time.
						Player_Info.instance.HeroGacha_GemFreeChanceTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds(result_member_login.o_rewarded[rCount].remain_sec).Ticks;

						if (result_member_login.o_rewarded[rCount].upt_time <= result_member_login.o_ServerDateTime)
						{
							Player_Info.instance.FreeChanceGachaGemCount = 0;
						}
						else
						{
							Player_Info.instance.FreeChanceGachaGemCount = result_member_login.o_rewarded[rCount].reward_value2;
						}
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "F2"))
					{
						// The free gold gacha count is kept only when upt_time, moved back by
						// reward_value3 minutes and cut to its date, falls on the server's date.
						// For example, 02:00 moved back 180 minutes lands on 23:00 of the day
						// before, so the count becomes 0.
						Player_Info.instance.HeroGacha_GoldFreeChanceTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds(result_member_login.o_rewarded[rCount].remain_sec).Ticks;

						DateTime NextTime = result_member_login.o_rewarded[rCount].upt_time;
						NextTime = NextTime.AddMinutes(-result_member_login.o_rewarded[rCount].reward_value3);
						NextTime = new DateTime(NextTime.Year, NextTime.Month, NextTime.Day);

						DateTime nowTime = new DateTime(result_member_login.o_ServerDateTime.Year, result_member_login.o_ServerDateTime.Month, result_member_login.o_ServerDateTime.Day);
						
						if (NextTime != nowTime)
						{
							Player_Info.instance.FreeChanceGachaGoldCount = 0;
						}
						else
						{
							Player_Info.instance.FreeChanceGachaGoldCount = result_member_login.o_rewarded[rCount].reward_value2;
						}
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "MB"))
					{
						// The mail count is the basic count plus the reward value.
						Player_Info.instance.Mail_Current_Count = Player_Info.instance.Mail_Basic_Count + result_member_login.o_rewarded[rCount].reward_value;
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "EP"))
					{
						Player_Info.instance.Growth_Crystal_Current_EXP = result_member_login.o_rewarded[rCount].reward_value;
						Player_Info.instance.Big_Growth_Crystal_Current_EXP = result_member_login.o_rewarded[rCount].reward_value2;
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "PC"))
					{
						Player_Info.instance.Growth_Potion_Noraml_Count = result_member_login.o_rewarded[rCount].reward_value;
						Player_Info.instance.Growth_Potion_Rare_Count = result_member_login.o_rewarded[rCount].reward_value2;
						Player_Info.instance.Growth_Potion_Unique_Count = result_member_login.o_rewarded[rCount].reward_value3;
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "PO"))
					{
						Player_Info.instance.Growth_Potion_Highest_Count = result_member_login.o_rewarded[rCount].reward_value;
					}
					else if (!string.Equals(result_member_login.o_rewarded[rCount].reward_type, "PC") && result_member_login.o_rewarded[rCount].reward_type.StartsWith("P"))
					{
						// Other "P" types carry an event store index: "P7" matches the store entry
						// with Index 7. "PR" also arrives here, but "R" does not parse, so nothing
						// changes. For the current event number, an entry is sold out when
						// EventStoreMaxCount minus reward_value2 is 0 or less; for any other event
						// number it is reset to not sold out with a count of 0.
						string number = result_member_login.o_rewarded[rCount].reward_type.Substring(1);
						int iNumber = 0;
						if (true == int.TryParse(number, out iNumber))
						{
							int remainCount = Player_Info.instance.EventStoreMaxCount - result_member_login.o_rewarded[rCount].reward_value2;
							for (int i2 = 0; i2 < ShopManager.instance.EventStoreList.Count; i2++)
							{
								if (ShopManager.instance.EventStoreList[i2].Index == iNumber)
								{
									if (Player_Info.instance.EventStoreCurrentEventNo == result_member_login.o_rewarded[rCount].reward_value)
									{
										if (0 < remainCount)
										{
											ShopManager.instance.EventStoreList[i2].SoldOut = false;
										}
										else
										{
											ShopManager.instance.EventStoreList[i2].SoldOut = true;
										}

										ShopManager.instance.EventStoreList[i2].RemainCount = result_member_login.o_rewarded[rCount].reward_value2;
									}
									else
									{
										ShopManager.instance.EventStoreList[i2].SoldOut = false;
										ShopManager.instance.EventStoreList[i2].RemainCount = 0;
									}
									break;
								}
							}
						}
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "MS"))
					{
						// Only the last matching "MS" entry's value remains, since each match
						// overwrites the previous one; the same holds for "RT" and "QA".
						Player_Info.instance.MileageSeason = result_member_login.o_rewarded[rCount].reward_value;
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "RT"))
					{
						Player_Info.instance.TowerResetCount = result_member_login.o_rewarded[rCount].reward_value;
						Player_Info.instance.TowerResetTime = result_member_login.o_rewarded[rCount].upt_time;
					}
					else if (string.Equals(result_member_login.o_rewarded[rCount].reward_type, "QA"))
					{
						QuestManager.instance.Aphrodite_Complete_Count = result_member_login.o_rewarded[rCount].reward_value;
						QuestManager.instance.Aphrodite_Complete_Index = result_member_login.o_rewarded[rCount].reward_value2;
						QuestManager.instance.Aphrodite_Expire_Time = result_member_login.o_rewarded[rCount].upt_time;
					}
				}
			}
		}
		// The quest time limit is checked once the "QA" values are in place, and the related quest
		// request follows.
		QuestManager.instance.CheckTimelimit();
		yield return StartCoroutine(QuestManager.instance.Coroutine_P_QUEST_APHRODITE_CONIN_R());

		// The notice list built during the patch step is handed on through GameKernel.Document.
		GameKernel.Document.SetClass<List<NoticeTokenBase>>(m_NoticeList);
		
		CheckServiceStatusObject.Create();
		
		// F&B Effect
		yield return StartCoroutine(Coroutine_ShowEffect());
		IGAWorksObject.ShowPromotion();
		IGAWorksObject.ShowPopUp();

		// The start button appears only after every login step and the effects finish; OnStartGame
		// handles its press.
		btn_Start.SetActive(true);
	}


	/// <summary>
	/// Plays the logo sound, spawns the effect prefabs, moves the main title, then waits
	/// effectDuration seconds before showing the patch logo panel and waiting another half second.
	/// </summary>
	IEnumerator Coroutine_ShowEffect()
	{
		//#2 logo_sound.ogg
		if (false == GameOption.muteChannel0 && true == GetComponent<AudioSource>().gameObject.activeSelf)
		{
			// The sound plays only when channel 0 is not muted and the AudioSource's GameObject is
			// active.
			AudioSource audio = this.GetComponent<AudioSource>();
			if (audio != null)
			{
				audio.Play();
			}
		}

		
		// General effects are spawned at the world origin with no rotation.
		for (int index = 0; index < prefabEffects.Length; ++index)
		{
			GameObject prefab = prefabEffects[index];
			GameObject effectObject = (GameObject)GameObject.Instantiate(prefab);
			effectObject.transform.position = Vector3.zero;
			effectObject.transform.rotation = Quaternion.identity;
		}

		for (int index = 0; index < prefabEyesEffects.Length; ++index)
		{
			GameObject prefab = prefabEyesEffects[index];
			GameObject effectObject = (GameObject)GameObject.Instantiate(prefab);

			// Eye effects go to "FxPos43" on a 4:3 screen and to "FxPos" otherwise, and start with
			// a scale of (1, 0, 0).
			if (ResolutionChaker.eRatio.width_4_height_3 == ResolutionChaker.GetCurrentResolution())
			{
				effectObject.transform.position = GameObject.Find("FxPos43").transform.position;
			}
			else
			{
					effectObject.transform.position = GameObject.Find("FxPos").transform.position;
			}

			effectObject.transform.localScale = new Vector3(1f, 0f, 0f);
			effectObject.transform.rotation = Quaternion.identity;
		}

		if( PanelRoot.Contains<UIPanel_MainTitle>() )
		{
			PanelRoot.Get<UIPanel_MainTitle>().MoveTitle();
		}

		// The logo panel appears only after the effect duration has passed.
		yield return new WaitForSeconds(effectDuration);
		PanelRoot.Show<UIPanel_PatchLogo>();
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Set on the first OnStartGame call, so later presses do nothing.
	/// </summary>
	bool startGame = false;
	public void OnStartGame()
	{
		if( startGame )
		{
			return;
		}
		startGame = true;
		StartCoroutine(Coroutine_OnStartGame());
	}

	//step5
	IEnumerator Coroutine_OnStartGame()
	{
		// Hides the start button and shows the loading panel without its background, then reads
		// hero, friend and guild data in that order, updating loginState before each read.
		btn_Start.SetActive(false);

		PanelRoot.Show<UIPanel_SyncLoading>().HideBG = true;

		// The push and SMS flags are sent and stored only when readPushSmsFlags is set.
		if(readPushSmsFlags)
		{
			StartCoroutine(MarketService.instance.googlePlay.Coroutine_UpdateDeviceInfo(Player_Info.instance.User_no, pushFlag, smsFlag));
			GameOption.PushAlarmFlags = pushFlag;
			GameOption.SmsAlarmFlags = smsFlag;
		}

		loginState = LocaleString.Find("System.Patch.State.ReadHero");
		// 동기화
		yield return StartCoroutine(Player_Info.instance.Coroutine_ReadHeroInfo());

		loginState = LocaleString.Find("System.Patch.State.ReadFriends");
		yield return StartCoroutine( Player_Info.instance.Coroutine_ReadCommunityInfo());
		
		// 길드정보 요청.
		loginState = LocaleString.Find("System.Patch.State.ReadGuild");
		yield return StartCoroutine( GuildManager.instance.Coroutine_ReadGuildInfo() );									

		// The completion text stays up for one second before it is cleared and the loading panel
		// is hidden.
		loginState = LocaleString.Find("System.Patch.State.LoadingComplete");
		yield return new WaitForSeconds(1f);
		loginState = string.Empty;

		if (PanelRoot.Contains<UIPanel_SyncLoading>())
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();
		}

		// LoginOK is set again after the data reads, before the movie player loads.
		Player_Info.instance.LoginOK = true;

		MoviePlayerManager.LoadMoviePlayer();
	}
}
