/*
 * Drives a settings panel: Start first mirrors the current audio, graphics, camera, vibration,
 * push, shadow, HUD, message and profile options into groups of On/Off or High/Mid/Low checkboxes,
 * then, one frame later, attaches change handlers that write the picked option back to GameOption,
 * AudioManager or VibrateFacade. Every checkbox handler ignores the uncheck event and uses
 * UICheckbox.current to see which box of its group fired. The push, night-message and local-push
 * handlers share state through the checkboxes themselves, forcing night and local push off
 * whenever the push-off box is checked. Logout, unregister, guest login and intro replay each open
 * a yes/no dialog first and do their work from its callback, with bClick blocking a second logout
 * or login while one is pending.
 */
using UnityEngine;
using System.Collections;
using System;

[UIPanelPrefab("Prefabs/UI/Setting/Panel_Setting", "Anchor_Center")]
public class UIPanel_Setting : MonoBehaviour
{
	/// <summary>
	/// Each option group is a set of mutually exclusive boxes sharing one handler, except the FPS
	/// group, where each box has its own handler.
	/// </summary>
	public UICheckbox bgmOnCheckBox;
	public UICheckbox bgmOffCheckBox;
	public UICheckbox fxSoundOnCheckBox;
	public UICheckbox fxSoundOffCheckBox;

	public UICheckbox qualityHighCheckBox;
	public UICheckbox qualityMidCheckBox;
	public UICheckbox qualityLowCheckBox;

	public UICheckbox fpsHighCheckBox;
	public UICheckbox fpsMidCheckBox;
	public UICheckbox fpsLowCheckBox;

	public UICheckbox cameraNearCheckBox;
	public UICheckbox cameraFarCheckBox;

	public GameObject messageOption;
	public UICheckbox messageOnCheckBox;
	public UICheckbox messageOffCheckBox;

	public UICheckbox kakaoPrifileOnCheckBox;
	public UICheckbox kakaoPrifileOffCheckBox;

	public UICheckbox PushAlarmOnCheckBox;
	public UICheckbox PushAlarmOffCheckBox;

	public UICheckbox vibrateNotifyOnCheckBox;
	public UICheckbox vibrateNotifyOffCheckBox;
	public UICheckbox vibrateBattleOnCheckBox;
	public UICheckbox vibrateBattleOffCheckBox;

	public UICheckbox shadowOnCheckBox;
	public UICheckbox shadowOffCheckBox;

	public UICheckbox gameHUDOnCheckBox;
	public UICheckbox gameHUDOffCheckBox;

	public UICheckbox NightMessageOnCheckBox;
	public UICheckbox NightMessageOffCheckBox;

	public UICheckbox LocalPushOnCheckBox;
	public UICheckbox LocalPushOffCheckBox;

	public UILabel label_Auth;
	public UILabel label_User_ID;

	public GameObject btn_kakao_logout;
	public GameObject btn_kakao_login;
	public GameObject btn_user_unregister;

	public GameObject btn_IntroMovie;

	public UILabel Label_PushName;

	/// <summary>
	/// Set while a logout or guest login is underway; OnLogoutOk and OnKakaoLogin return early
	/// while it is true, and the final success and error callbacks of those flows clear it.
	/// </summary>
	private bool bClick;


	private void Awake()
	{
		// Registered by type, matching the PanelRoot.Hide<UIPanel_Setting>() call used by the
		// close button.
		PanelRoot.Register<UIPanel_Setting>(this);

		// 이 UI Panel에 대한 Undo 등록
		UndoRoot.StackPanel<UIPanel_Setting>(this, true);			
	}

	/// <summary>
	/// Runs as a coroutine so the handlers can be attached after a one-frame wait; every isChecked
	/// assignment before that point happens before this method attaches its handlers, so restoring
	/// the saved state here does not write options back or start network calls.
	/// </summary>
	IEnumerator Start()
	{		
		// Check Default		
		if (AudioManager.instance.IsMuteChannel((int)SOUND_CHANNEL.BGM) == false) {
			this.bgmOnCheckBox.isChecked = true;			
		} else {
			this.bgmOffCheckBox.isChecked = true;			
		}

		if (AudioManager.instance.IsMuteChannel((int)SOUND_CHANNEL.FX) == false) {
			this.fxSoundOnCheckBox.isChecked = true;			
		} else {
			this.fxSoundOffCheckBox.isChecked = true;			
		}

		// qualityLevel holds a screen divisor: 1 selects High, 2 Mid, and any other value,
		// including the 4 that the Low box stores, selects Low.
		if (GameOption.qualityLevel == 1) {
			this.qualityHighCheckBox.isChecked = true;
		} else if(GameOption.qualityLevel == 2) {
			this.qualityMidCheckBox.isChecked = true;
		} else {
			this.qualityLowCheckBox.isChecked = true;
		}

		// 30 maps to Low and 60 to Mid; any other maxFPS, including the -1 stored by the High
		// handler, shows as High.
		if (GameOption.maxFPS == 30) {
			this.fpsLowCheckBox.isChecked = true;
		} else if (GameOption.maxFPS == 60) {
			this.fpsMidCheckBox.isChecked = true;
		} else {
			this.fpsHighCheckBox.isChecked = true;
		}
		if (GameOption.cameraMode == 1) {
			this.cameraNearCheckBox.isChecked = true;
		}else{
			this.cameraFarCheckBox.isChecked = true;
		}

		if (VibrateFacade.enableNotifyVibrate) {
			this.vibrateNotifyOnCheckBox.isChecked = true;
		} else {
			this.vibrateNotifyOffCheckBox.isChecked = true;
		}

		if (VibrateFacade.enableBattleVibrate) {
			this.vibrateBattleOnCheckBox.isChecked = true;
		} else {
			this.vibrateBattleOffCheckBox.isChecked = true;
		}

		// PushAlarmFlags is read as a raw number here: 0 turns push and night messages off, 2
		// turns push on with night off, and any other nonzero value turns both on.
		if (GameOption.PushAlarmFlags == 0) {
			this.PushAlarmOffCheckBox.isChecked = true;
			this.NightMessageOffCheckBox.isChecked = true;
		}
		else 
		{
			this.PushAlarmOnCheckBox.isChecked = true;
			if(GameOption.PushAlarmFlags == 2)
				this.NightMessageOffCheckBox.isChecked = true;
			else 
				this.NightMessageOnCheckBox.isChecked = true;
		}

		if (GameOption.EnableShadow) {
			this.shadowOnCheckBox.isChecked = true;
		} else {
			this.shadowOffCheckBox.isChecked = true;
		}
		if (GameOption.EnableHud) {
			this.gameHUDOnCheckBox.isChecked = true;
		} else {
			this.gameHUDOffCheckBox.isChecked = true;
		}

		// Local push shows as on only when it is enabled and PushAlarmFlags is not 0, matching the
		// handlers' rule that local push can't be on while push is off.
		if (GameOption.EnableLocalPush) {
			if (GameOption.PushAlarmFlags == 0) {
				this.LocalPushOnCheckBox.isChecked = false;
				this.LocalPushOffCheckBox.isChecked = true;
			} else {
				this.LocalPushOnCheckBox.isChecked = true;
				this.LocalPushOffCheckBox.isChecked = false;
			}
		} else {
			this.LocalPushOnCheckBox.isChecked = false;
			this.LocalPushOffCheckBox.isChecked = true;
		}


		// 컨텐츠 문구설정
		label_Auth.text = LocaleString.Find("Level.Window.GameOption.GameInfo.Auth");
		Label_PushName.text = LocaleString.Find("Level.Window.GameOption.GameSetting.PushAlarm");


		// The logout button and user ID are set up unconditionally; the scene check below may hide
		// the button again.
		btn_kakao_logout.SetActive(true);
		label_Auth.text = LocaleString.Find("Level.Window.GameOption.GameInfo.Auth_Kakao");
		label_User_ID.text = KakaoLocalUser.Instance.userId;



		// A block reported by KakaoLocalUser wins over the locally stored
		// GameOption.kakaoMessageBlocked; only when it is clear does the local option pick the
		// box.
		if (KakaoLocalUser.Instance.messageBlocked) 
		{
			messageOffCheckBox.isChecked = true;
		}
		else 
		{
			// Local Option. 
			if( GameOption.kakaoMessageBlocked )
				messageOffCheckBox.isChecked = true;
			else 
				messageOnCheckBox.isChecked = true;
		}

		if (GameOption.kakaoProfileImageBlocked) 
			kakaoPrifileOffCheckBox.isChecked = true;
		else 
			kakaoPrifileOnCheckBox.isChecked = true;
		
		 
		// 비회원이면, 
		if (GameOption.isGuestLogin) {
			btn_kakao_login.SetActive(true);	
		}


		// Account and intro buttons stay visible only in the Character_select scene; in any other
		// scene all four are hidden, including the guest login button shown just above.
		if(Application.loadedLevelName == "Character_select")
		{
			btn_IntroMovie.SetActive(true);
		}
		else
		{
			btn_IntroMovie.SetActive(false);
			btn_kakao_logout.SetActive(false);
			btn_kakao_login.SetActive(false);
			btn_user_unregister.SetActive(false);
		}



		yield return new WaitForEndOfFrame();

		// 옵션 기능들은 Start에서 체크박스 이벤트 등록 세팅
		bgmOnCheckBox.onStateChange = OnCheck_Bgm;
		bgmOffCheckBox.onStateChange = OnCheck_Bgm;
		fxSoundOnCheckBox.onStateChange = OnCheck_FxSound;
		fxSoundOffCheckBox.onStateChange = OnCheck_FxSound;
		qualityHighCheckBox.onStateChange = OnCheck_Quality;
		qualityMidCheckBox.onStateChange = OnCheck_Quality;
		qualityLowCheckBox.onStateChange = OnCheck_Quality;

		fpsHighCheckBox.onStateChange = OnCheck_Fps_High;
		fpsMidCheckBox.onStateChange = OnCheck_Fps_Mid;
		fpsLowCheckBox.onStateChange = OnCheck_Fps_Low;

		cameraNearCheckBox.onStateChange = OnCheck_CameraMode;
		cameraFarCheckBox.onStateChange = OnCheck_CameraMode;

		vibrateNotifyOnCheckBox.onStateChange = OnCheck_Vibrate_Notify;
		vibrateNotifyOffCheckBox.onStateChange = OnCheck_Vibrate_Notify;
		vibrateBattleOnCheckBox.onStateChange = OnCheck_Vibrate_Battle;
		vibrateBattleOffCheckBox.onStateChange = OnCheck_Vibrate_Battle;

		PushAlarmOnCheckBox.onStateChange = OnClick_PushAlarm;
		PushAlarmOffCheckBox.onStateChange = OnClick_PushAlarm;

		shadowOnCheckBox.onStateChange = OnCheck_EnableShadow;
		shadowOffCheckBox.onStateChange = OnCheck_EnableShadow;

		gameHUDOnCheckBox.onStateChange = OnCheck_EnableHUD;
		gameHUDOffCheckBox.onStateChange = OnCheck_EnableHUD;

		NightMessageOnCheckBox.onStateChange = OnCheck_EnableNightMessage;
		NightMessageOffCheckBox.onStateChange = OnCheck_EnableNightMessage;

		LocalPushOnCheckBox.onStateChange = OnCheck_EnableLocalPushMessage;
		LocalPushOffCheckBox.onStateChange = OnCheck_EnableLocalPushMessage;

		messageOnCheckBox.onStateChange = OnCheck_Message;
		messageOffCheckBox.onStateChange = OnCheck_Message;

		kakaoPrifileOnCheckBox.onStateChange = OnClick_KakaoPrifile;
		kakaoPrifileOffCheckBox.onStateChange = OnClick_KakaoPrifile;
	}

	void OnDestroy()
	{
		bgmOnCheckBox = null;
		bgmOffCheckBox = null;
		fxSoundOnCheckBox = null;
		fxSoundOffCheckBox = null;
		qualityHighCheckBox = null;
		qualityMidCheckBox = null;
		qualityLowCheckBox = null;
		fpsHighCheckBox = null;
		fpsMidCheckBox = null;
		fpsLowCheckBox = null;
		cameraNearCheckBox = null;
		cameraFarCheckBox = null;
		messageOption = null;
		messageOnCheckBox = null;
		messageOffCheckBox = null;
		kakaoPrifileOnCheckBox = null;
		kakaoPrifileOffCheckBox = null;
		PushAlarmOnCheckBox = null;
		PushAlarmOffCheckBox = null;
		vibrateNotifyOnCheckBox = null;
		vibrateNotifyOffCheckBox = null;
		vibrateBattleOnCheckBox = null;
		vibrateBattleOffCheckBox = null;
		shadowOnCheckBox = null;
		shadowOffCheckBox = null;
		gameHUDOnCheckBox = null;
		gameHUDOffCheckBox = null;
		NightMessageOnCheckBox = null;
		NightMessageOffCheckBox = null;
		label_Auth = null;
		label_User_ID = null;
		btn_kakao_logout = null;
		btn_kakao_login = null;
		btn_user_unregister = null;
		btn_IntroMovie = null;
		Label_PushName = null;
	}

	#region 윈도우 버튼 이벤트.
	void OnClick_Button_Close()
	{
		PanelRoot.Hide<UIPanel_Setting>();
	}

	/// <summary>
	/// Asks the server to unregister the current user with the player's number, platform user ID
	/// and platform type, sent through CryptoFacade's encrypted raw call. A nonzero o_result goes
	/// to RootScript's web service error handler and stops; on success the select-character scene
	/// fades out, then a member also unregisters through KakaoNativeExtension and quits from
	/// onUnregisterComplete, while a guest quits at once.
	/// </summary>
	IEnumerator Unregister_User()
	{
		WebServiceFacade<Auth> svc = new WebServiceFacade<Auth>();
		svc.Service.EShdValue = CryptoFacade._header;

		CoroutineExention.Coroutine<o_user_unregister> call = CryptoFacade.EncryptCallServiceEx<o_user_unregister, i_user_unregister, Auth>(
			svc,
			new CryptoFacade.serviceMethod<o_user_unregister, i_user_unregister>(svc.Service.P_USER_UNREGISTER),
			new CryptoFacade.encryptServiceMethod(svc.Service.BeginSP_CALL_RAW),
			new CryptoFacade.encryptServiceMethodEnd(svc.Service.EndSP_CALL_RAW),
			new i_user_unregister()
			{
				i_user_no = Player_Info.instance.User_no,
				i_platform_user_id = Player_Info.instance.PlatformUserID,
				i_platform_type = Player_Info.instance.PlatformType
			}
		);

		yield return call.coroutine;

		o_user_unregister output = call.Value;

		if (output.o_result != 0) {
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}


		// 탈퇴가 성공했으면.
		yield return RootScript.StartRootCoroutine(RootScript.Get<SceneState_SelectChar>().Coroutine_FadeOut(0.5f));

		// 게스트가 아니면.
		if (!GameOption.isGuestLogin ) {
			KakaoNativeExtension.Instance.Unregister(
				new KakaoResponseHandler.CompleteDelegate(onUnregisterComplete),
				new KakaoResponseHandler.ErrorDelegate(onUnregisterError)
			);
		} else {
			// 탈퇴만 하면 된다.
			LevelFacade.Quit();
		}
	}

	void OnUserRegisterOk()
	{
		RootScript.StartRootCoroutine( Unregister_User() );
	}
		
	void OnLogoutOk()
	{
		// A second confirm while bClick is set does nothing.
		if (bClick)
			return;

		StartCoroutine(Coroutine_Logout());
	}
	/// <summary>
	/// Fades out, then ends the KakaoNativeExtension session for a member; a guest has no session
	/// there, so onLogoutComplete is called directly.
	/// </summary>
	IEnumerator Coroutine_Logout()
	{
		yield return RootScript.StartRootCoroutine(RootScript.Get<SceneState_SelectChar>().Coroutine_FadeOut(0.5f));

		bClick = true;

		if (!GameOption.isGuestLogin) {
			KakaoNativeExtension.Instance.Logout(
				new KakaoResponseHandler.CompleteDelegate(onLogoutComplete),
				new KakaoResponseHandler.ErrorDelegate(onLogoutError)
			);
		}
		// 로그인 비회원이면.
		else 
		{
			onLogoutComplete();
		}
	}

	void OnClick_Button_Unregister()
	{
		// The confirm callback is OnUserRegisterOk, which starts Unregister_User on RootScript.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Kakao.Confirm.UserUnregister"), OnUserRegisterOk);
	}		

	void OnClick_Button_Logout()
	{
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Kakao.Confirm.Logout"),  OnLogoutOk);
	}		
	#endregion

	#region KKO USER
	// Logout
	void onLogoutComplete()
	{
		// Shuts the web socket down and reinitializes Player_Info before loading the Patch scene,
		// so the next login starts from a reset player state.
		bClick = false;

		WebSocketClient.ReadyToDestroy();
		Player_Info.instance.Initialize();

		// UIPanel_Terms_308을 다시 읽을수 있도록.
		GameOption.readTerms = false;

		// 패칭 부터 다시.
		LevelFacade.LoadLevel("Patch"); 
	}	

	void onLogoutError(string status, string message)
	{
		bClick = false;

		// Status "-500" is ignored silently; any other status is logged and reported to the user
		// through a confirm panel.
		switch (status) {
		case "-500": break;
		default:
			Debug.LogError(string.Format("onLogoutError() status : {0} message : {1}", status, message));
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Kakao.Error.Logout"));
			break;
		}
	}

	void onUnregisterComplete()
	{
		// Runs after KakaoNativeExtension reports the unregister finished; the app quits just as
		// the guest path in Unregister_User does.
		LevelFacade.Quit();
	}

	void onUnregisterError(string status, string message)
	{
		// Same status rule as onLogoutError; there is no bClick to reset on this path.
		switch (status) {
		case "-500": break;

		default:
			Debug.LogError(string.Format("onUnregisterError() status : {0} message : {1}", status, message));
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Kakao.Error.Unregsiter"));

			break;
		}
	}
	#endregion

	// Kakao User Login
	void OnClick_Button_Login()
	{
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.GuestLogin.Notice"), OnKakaoLogin);
	}
	void OnKakaoLogin()
	{
		// Only a guest can link an account from here; a member, or a login already in progress,
		// returns without doing anything.
		if (!GameOption.isGuestLogin)
			return;

		if (bClick)
			return;

		bClick = true;
		// The loading panel stays up until one of the login or local-user callbacks hides it.
		PanelRoot.Show<UIPanel_SyncLoading>();

		KakaoNativeExtension.Instance.Login(
			new KakaoResponseHandler.CompleteDelegate(onKakaoLoginComplete), 
			new KakaoResponseHandler.ErrorDelegate(onKakaoLoginError));
	}

	void onKakaoLoginComplete()
	{
		// After login succeeds the local user is requested; its userId is what
		// onKakaoLocalUserComplete passes on.
		KakaoNativeExtension.Instance.LocalUser(
			new KakaoResponseHandler.CompleteDelegate(onKakaoLocalUserComplete), 
			new KakaoResponseHandler.ErrorDelegate(onKakaoLocalUserError));

	}
	void onKakaoLoginError(string status, string message)
	{
		bClick = false;

		if (PanelRoot.Contains<UIPanel_SyncLoading>())
			PanelRoot.Hide<UIPanel_SyncLoading>();

		switch (status) {
		case "-500": break;
		default:
			Debug.LogError(string.Format("onKakaoLoginError() status : {0} message : {1}", status, message));
			break;
		}

		// A logout with null callbacks follows every login failure, including status "-500".
		KakaoNativeExtension.Instance.Logout(null, null);

	}
	void onKakaoLocalUserComplete()
	{
		bClick = false;

		if (PanelRoot.Contains<UIPanel_SyncLoading>())
			PanelRoot.Hide<UIPanel_SyncLoading>();

		// Hands the userId to Player_Info's overwrite verification coroutine along with the fixed
		// argument 10.
		StartCoroutine(Player_Info.instance.Coroutine_P_USER_OVERWRITE_VERIFY(KakaoLocalUser.Instance.userId, 10));
	}
	void onKakaoLocalUserError(string status, string message)
	{
		bClick = false;

		if (PanelRoot.Contains<UIPanel_SyncLoading>())
			PanelRoot.Hide<UIPanel_SyncLoading>();

		switch (status) {
		case "-500": break;
		default:
			Debug.LogError(string.Format("onKakaoLocalUserError() status : {0} message : {1}", status, message));
			break;
		}

		KakaoNativeExtension.Instance.Logout(null, null);
	}

	// 인트로 시청
	void OnButton_Click_IntroMovie()
	{
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.IntroMovie.Review"), IntroReviewOK);
	}
	void IntroReviewOK()
	{
		StartCoroutine(Coroutine_IntroReview());
	}

	IEnumerator Coroutine_IntroReview()
	{
		// 페이드아웃.
		yield return RootScript.StartRootCoroutine( PanelRoot.Show<UIPanel_Fade>().Coroutine_FadeOut(0.2f) );

		// The fade is awaited before the level switch, so the scene changes only after the screen
		// has faded out.
		LevelFacade.LoadLevel("IntroMovie");
	}
	
	#region 쪽지 기능 수용.
	private void OnCheck_Message(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;

		// 알림 설정이 중지가 되어있을 경우 강제로 되돌림.
		if (KakaoLocalUser.Instance.messageBlocked) {

			// While messages are blocked on the KakaoLocalUser side, the off box is forced back
			// on, a notice is shown, and the method returns before the metadata update, leaving
			// GameOption.kakaoMessageBlocked unchanged.
			if (this.messageOffCheckBox.isChecked == false)
				this.messageOffCheckBox.isChecked = true;
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.admitReception");
			return;
		} else {
			// Only the box that raised the event decides the stored flag; setting isChecked again
			// keeps the picked box checked.
			if( UICheckbox.current == messageOnCheckBox ){

				// 수신
				GameOption.kakaoMessageBlocked = false;
				if( this.messageOnCheckBox.isChecked == false )
					this.messageOnCheckBox.isChecked = true;
			}
			else if( UICheckbox.current == messageOffCheckBox ){

				// 거부
				GameOption.kakaoMessageBlocked = true;
				if( this.messageOffCheckBox.isChecked == false )
					this.messageOffCheckBox.isChecked = true;
			}
		}

		// Both allowed choices end with CommunityManager's metadata update; the blocked path above
		// skips it.
		StartCoroutine(CommunityManager.instance.Coroutine_UpdateMakeMeta());
	}
	#endregion
	
	#region 카카오 프로필 수집 수락여부.
	private void OnClick_KakaoPrifile(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;

		// Any box other than kakaoPrifileOnCheckBox counts as refusal.
		if( UICheckbox.current == kakaoPrifileOnCheckBox ){

			// 수신
			GameOption.kakaoProfileImageBlocked = false;
		}
		else {

			// 거부
			GameOption.kakaoProfileImageBlocked = true;
		}

		// The profile choice runs the same metadata update as OnCheck_Message.
		StartCoroutine(CommunityManager.instance.Coroutine_UpdateMakeMeta());
	}
	#endregion

	#region PushAlarm 수신 여부.

	void OnClick_PushAlarm(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;
		
		// The confirmation messages here are dated from the server time, passed as year, month and
		// day into the localized text.
		DateTime time = Player_Info.instance._serverDateTime.GetServerDateTime();
		
		if (UICheckbox.current == PushAlarmOnCheckBox) {


			// With push turned on, the night box's current state picks between the
			// agree-with-night and agree-only flags; in this panel the SMS flags are set to the
			// same value as the push flags every time.
			if (NightMessageOnCheckBox.isChecked) {
				GameOption.PushAlarmFlags = (sbyte)Define.ALARM_FLAGS.AgreeAlarm_NightAlarm;
				GameOption.SmsAlarmFlags =  (sbyte)Define.ALARM_FLAGS.AgreeAlarm_NightAlarm;

				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
					string.Format(LocaleString.Find("System.Patch.AgreeMarketing.ConfirmAgree"), time.Year, time.Month, time.Day)
					);
			}
			else {
				GameOption.PushAlarmFlags = (sbyte)Define.ALARM_FLAGS.AgreeAlarm;
				GameOption.SmsAlarmFlags =  (sbyte)Define.ALARM_FLAGS.AgreeAlarm;

				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
					string.Format(LocaleString.Find("System.Patch.AgreeMarketing.ConfirmAgree"), time.Year, time.Month, time.Day)
					);
			}
		}
		else {
			// Turning push off also clears the night and local-push boxes, since neither may stay
			// on without push.
			GameOption.PushAlarmFlags = (sbyte)Define.ALARM_FLAGS.DenyAlarm;
			GameOption.SmsAlarmFlags =  (sbyte)Define.ALARM_FLAGS.DenyAlarm;

			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				string.Format(LocaleString.Find("System.Patch.AgreeMarketing.ConfirmDegree"), time.Year, time.Month, time.Day)
				);

			// 야간 수신 동의를 취했다면
			if(NightMessageOnCheckBox.isChecked)
			{
				// 체크 없애준다.
				NightMessageOnCheckBox.isChecked = false;
				NightMessageOffCheckBox.isChecked = true;
			}

			// 로컬 알림을 체크한 상태라면.
			if(LocalPushOnCheckBox.isChecked)
			{
				LocalPushOnCheckBox.isChecked = false;
				LocalPushOffCheckBox.isChecked = true;
			}
		}

		// The flags are read back after the branches so each path sends its final values, with the
		// user number, to Coroutine_UpdateDeviceInfo.
		sbyte nPushAlarmFlags = GameOption.PushAlarmFlags;
		sbyte nSMSAlarmFlags  = GameOption.SmsAlarmFlags;

		StartCoroutine(
			MarketService.instance.googlePlay.Coroutine_UpdateDeviceInfo(Player_Info.instance.User_no, nPushAlarmFlags, nSMSAlarmFlags)
		);
	}

	#endregion

	#region OnCheckBoxClick
	void OnCheck_Bgm(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;

		if (UICheckbox.current == bgmOnCheckBox) {
			AudioManager.instance.MuteChannel((int)SOUND_CHANNEL.BGM, false);
		} else {
			AudioManager.instance.MuteChannel((int)SOUND_CHANNEL.BGM, true);
		}
	}

	void OnCheck_FxSound(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;

		// Sound effects mute FX and FX_LOOP together and mirror the state in muteFx, so looping
		// effects follow the same switch.
		if (UICheckbox.current == fxSoundOnCheckBox) {
			AudioManager.instance.MuteChannel((int)SOUND_CHANNEL.FX, false);
			AudioManager.instance.MuteChannel((int)SOUND_CHANNEL.FX_LOOP, false);
			AudioManager.instance.muteFx = false;
		} else {
			AudioManager.instance.MuteChannel((int)SOUND_CHANNEL.FX, true);
			AudioManager.instance.MuteChannel((int)SOUND_CHANNEL.FX_LOOP, true);
			AudioManager.instance.muteFx = true;
		}
	}

	void OnCheck_Quality(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;

		// High stores 1 and Mid 2; Low stores 4, so Coroutine_SetQuality divides each screen
		// dimension by 4.
		if (UICheckbox.current == qualityHighCheckBox) {
			GameOption.qualityLevel = 1;

		} else if (UICheckbox.current == qualityMidCheckBox){
			GameOption.qualityLevel = 2;

		}else {
			GameOption.qualityLevel = 4;
		}

		// 게임 중이라면 변경이 필요하다.
		if( null != SceneState_Level.instance )
		{
			// Resolution is applied at once only inside a level; elsewhere only the stored
			// qualityLevel changes.
			StartCoroutine( Coroutine_SetQuality() );
		}
	}
	/// <summary>
	/// Hides the resolution switch behind a full fade: fade out, wait for two frame ends, set the
	/// resolution, wait for two more, fade back in, then hide the fade panel.
	/// </summary>
	IEnumerator Coroutine_SetQuality()
	{
		PanelRoot.Show<UIPanel_Fade>();

		yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.3f) );

		yield return new WaitForEndOfFrame();
		// 두번 대기
		yield return new WaitForEndOfFrame();

		// Base size comes from the stored screen_width and screen_height. Above 1920x1080 in both
		// dimensions, Mid scales by 0.75 instead of halving, so 2560x1440 becomes 1920x1080, while
		// Low gives 2560/4 by 1440/4 = 640x360. At exactly 1920x1080 the condition fails, so Mid
		// gives 960x540 by integer division.
		if( (GameKernel.Document.GetINT("screen_width") > 1920 && GameKernel.Document.GetINT("screen_height") > 1080) ){
			if(GameOption.qualityLevel == 2){
				float fWidthValue = GameKernel.Document.GetINT("screen_width") * 0.75f;
				float fHeightValue = GameKernel.Document.GetINT("screen_height") * 0.75f;
				// Every branch passes false to Screen.SetResolution, requesting non-fullscreen
				// mode.
				Screen.SetResolution((int)fWidthValue,(int)fHeightValue,false);
			}else{
				Screen.SetResolution(GameKernel.Document.GetINT("screen_width")/GameOption.qualityLevel,GameKernel.Document.GetINT("screen_height")/GameOption.qualityLevel,false);
			}
		}else{
			Screen.SetResolution(GameKernel.Document.GetINT("screen_width")/GameOption.qualityLevel,GameKernel.Document.GetINT("screen_height")/GameOption.qualityLevel,false);
		}

		yield return new WaitForEndOfFrame();
		// 두번 대기
		yield return new WaitForEndOfFrame();

		yield return StartCoroutine( PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeIn(0.3f) );

		PanelRoot.Hide<UIPanel_Fade>();
	}

	void OnCheck_Fps_Low(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;

		GameOption.maxFPS = 30;
	}

	void OnCheck_Fps_Mid(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;

		GameOption.maxFPS = 60;
	}

	void OnCheck_Fps_High(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;

		// Each FPS box has its own handler, so no UICheckbox.current check is needed; -1 is shown
		// as High by Start because it is neither 30 nor 60.
		GameOption.maxFPS = -1;
	}

	void OnCheck_CameraMode(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;
		
		// Near stores 1 and Far 0; inside a level the main camera interpolates to the new mode
		// right away.
		if (UICheckbox.current == cameraNearCheckBox) {
			GameOption.cameraMode = 1;
		}else{
			GameOption.cameraMode = 0;
		}

		if( null != SceneState_Level.instance )
		{
			SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
		}
	}

	void OnCheck_Vibrate_Notify(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;
		
		if (UICheckbox.current == vibrateNotifyOnCheckBox) {
			VibrateFacade.enableNotifyVibrate = true;
		}else{
			VibrateFacade.enableNotifyVibrate = false;
		}
	}

	void OnCheck_Vibrate_Battle(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;
		
		if (UICheckbox.current == vibrateBattleOnCheckBox) {
			VibrateFacade.enableBattleVibrate = true;
		}else{
			VibrateFacade.enableBattleVibrate = false;
		}
	}
	#endregion

	#region 고객센터.
	void OnButton_Click_HelpDesk()
	{
		// When TryLock fails, the page is not opened; otherwise the URL from Protocol_beldetix_FAQ
		// opens through Application.OpenURL.
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		Application.OpenURL(Protocol_beldetix_FAQ.GetUrl());
	}
	#endregion
	
	#region 그림자 , HUD
	void OnCheck_EnableShadow(bool i_isCheck)
	{		
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;
		
		// Any box but shadowOnCheckBox turns shadows off.
		if (UICheckbox.current == shadowOnCheckBox) {
			GameOption.EnableShadow = true;
		}else{
			GameOption.EnableShadow = false;
		}
		
		// 게임 중이라면.
		if( null != Level.instance )
		{
			// Inside a level, checked through Level.instance rather than the
			// SceneState_Level.instance used by the quality and camera handlers, the setting goes
			// to each non-null avatar reference below and then to AvatarManager.SetShadow; outside
			// a level only GameOption changes.
			bool bShowShadow = GameOption.EnableShadow;
			
			// Mine
			if (null != AvatarManager.instance.avatarPlayer) {
				AvatarManager.instance.avatarPlayer.ShowShadow(bShowShadow);
			}
			
			// Friend
			if (null != AvatarManager.instance.avatarFriend) {
				AvatarManager.instance.avatarFriend.ShowShadow(bShowShadow);
			}
			
			// GuildMember_1
			if (null != AvatarManager.instance.avatarGuildMember_1) {
				AvatarManager.instance.avatarGuildMember_1.ShowShadow(bShowShadow);
			}
			
			// GuildMember_2
			if (null != AvatarManager.instance.avatarGuildMember_2) {
				AvatarManager.instance.avatarGuildMember_2.ShowShadow(bShowShadow);
			}
			
			// My Deck
			if (null != AvatarManager.instance.avatarDeckHero) {
				AvatarManager.instance.avatarDeckHero.ShowShadow(bShowShadow);
			}
			
			// Enemy Leader
			if (null != AvatarManager.instance.avatarEnemyLeader) {
				AvatarManager.instance.avatarEnemyLeader.ShowShadow(bShowShadow);
			}
			
			// Enemy Deck
			if (null != AvatarManager.instance.avatarEnemyDeckHero) {
				AvatarManager.instance.avatarEnemyDeckHero.ShowShadow(bShowShadow);
			}
			
			AvatarManager.instance.SetShadow(bShowShadow);
		}
	}
	#endregion
	
	#region 머리위 정보 표시 Hud
	void OnCheck_EnableHUD(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;
		
		// Only GameOption.EnableHud is stored here; this handler makes no other calls.
		if (UICheckbox.current == gameHUDOnCheckBox) {
			GameOption.EnableHud = true;
		}else{
			GameOption.EnableHud = false;
		}
	}
	#endregion

	#region 야간 수신 메시지
	void OnCheck_EnableNightMessage(bool i_isCheck)
	{		
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;


		// 광고 수신 동의가 눌러져있지 않으면 아무일도 일어나지 않아야함.
		if(PushAlarmOffCheckBox.isChecked == true)
		{
			// With push off, a night-on pick is undone and nothing is stored or sent, so the night
			// setting can change only while push alarms are agreed.
			if(NightMessageOnCheckBox.isChecked)
			{
				NightMessageOnCheckBox.isChecked = false;
				NightMessageOffCheckBox.isChecked = true;
			}

			return;
		}
		
		// Unlike OnClick_PushAlarm, the night-message confirmation is dated from the device clock,
		// not the server time.
		DateTime time = DateTime.Now;

		// Night off keeps push agreed without night alarms; night on stores the combined flag.
		// Both paths then send the flags as OnClick_PushAlarm does.
		if (UICheckbox.current == NightMessageOffCheckBox) {
			GameOption.PushAlarmFlags = (sbyte)Define.ALARM_FLAGS.AgreeAlarm;
			GameOption.SmsAlarmFlags =  (sbyte)Define.ALARM_FLAGS.AgreeAlarm;


			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				string.Format(LocaleString.Find("System.Patch.AgreeMarketing.ConfirmNightOff"),time.Year, time.Month, time.Day)
				);
		}
		else {
			GameOption.PushAlarmFlags = (sbyte)Define.ALARM_FLAGS.AgreeAlarm_NightAlarm;
			GameOption.SmsAlarmFlags =  (sbyte)Define.ALARM_FLAGS.AgreeAlarm_NightAlarm;

			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				string.Format(LocaleString.Find("System.Patch.AgreeMarketing.ConfirmNightOn"), time.Year, time.Month, time.Day)
				);
		}
		sbyte nPushAlarmFlags = GameOption.PushAlarmFlags;
		sbyte nSMSAlarmFlags  = GameOption.SmsAlarmFlags;
		
		StartCoroutine(
			MarketService.instance.googlePlay.Coroutine_UpdateDeviceInfo(Player_Info.instance.User_no, nPushAlarmFlags, nSMSAlarmFlags)
			);
	}
	#endregion

	#region 로컬 푸쉬 메시지
	void OnCheck_EnableLocalPushMessage(bool i_isCheck)
	{
		// 체크되어있지 않으면
		if (i_isCheck == false)
			return;
		
		// While push is off, an on pick is reverted and GameOption.EnableLocalPush is left as it
		// was.
		if (PushAlarmOffCheckBox.isChecked) {
			if(LocalPushOnCheckBox.isChecked)
			{
				LocalPushOnCheckBox.isChecked = false;
				LocalPushOffCheckBox.isChecked = true;
			}
			
		} else {
			
			// The isChecked test means only a box that is actually checked writes the option.
			if (UICheckbox.current == LocalPushOnCheckBox) {
				if(LocalPushOnCheckBox.isChecked)
					GameOption.EnableLocalPush = true;
			}	
			else{
				if(LocalPushOffCheckBox.isChecked )
					GameOption.EnableLocalPush = false;
			}
		}
	}
	#endregion
}
