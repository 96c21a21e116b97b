/*
 * Draws one guild member row from a GuildUserinfo and handles that row's buttons. Assigning
 * GuildUserinfo calls UpdateInfo, which first hides the optional widgets. It then fills the shared
 * labels through UpdateInfo_Data. Finally it turns buttons back on depending on isBig, whether the
 * row is a join application, the viewer's rank and IsVisit. Each approve, reject, delegate and
 * kick click takes the UITouchBlocker lock and asks for confirmation. It then runs a coroutine
 * that holds serverWaiting while GuildManager talks to the server, and refreshes the member list
 * afterwards. Comment submission updates the local member list first, sends it, then redraws every
 * row in the draggable panel that shows the same user.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UIItem_GuildInfo_User : cUIScrollListBase
{
    /// <summary>
    /// Selects which branch of UpdateInfo runs: only the big branch deals with join applications
    /// and kick/delegate buttons, only the small branch deals with the sub-master buttons and
    /// IsVisit.
    /// </summary>
    public bool isBig;	//false면 작은 버전, 간략한 정보만 표시

	public UILabel Label_UserName;	//유저 이름
	public UILabel Label_UserLv;	//유저 레벨
	public UILabel Label_UserContribution;	//길드 기여도
	public UILabel Label_RecentConect;		//최근 유저 상태 접속일, 미션.. 등등
	public UILabel Label_Comments;	//유저 한마디
	public BoxCollider Collider_Comments;	//한마디 등록 콜라이더
	public UIHeroIcon_Small heroIcon;	//영웅 아이콘
	public UISprite Sprite_NameBG;	//길드장 이름에 BG 표시
	public GameObject Button_Delegate;	//권한 위임 버튼
	public GameObject Button_Out;		//유저 추방 버튼	
	public GameObject Button_Visit;		//영웅 방문 버튼
	public GameObject Button_SubMasterSetting;  //부길드마스터 설정 버튼
	public GameObject Button_SubMasterRelease; //부길드마스터 해임 버튼
	public GameObject NewJoinRequest;		//가입신청 표시
	public GameObject NewJoinRequest_Button_Visit;		//가입신청 버튼
	public GameObject NewJoinRequest_Button_Approval;	//가입신청 승인
	public GameObject NewJoinRequest_Button_Reject;		//가입신청 거절
	public GameObject AttendanceStamp;	//출석체크 도장
	public GameObject leader;	//길드장
	public GameObject Comment;	//한마디
	
	/// <summary>
	/// List scanned by Coroutine_OnSubmit to redraw rows for the same user; when null the submit
	/// coroutine stops before sending anything.
	/// </summary>
	public UIDraggablePanel2 m_DraggablePanel;
	public UIVoteRankingIcon Vote_Reward_Icon;
	
	/// <summary>
	/// Name label's starting local position, captured on the first draw so that the vote-icon shift
	/// is applied from the same base each time instead of adding up when the row is redrawn.
	/// </summary>
	private Vector3 prevPos;
	private GuildUserinfo m_GuildUserinfo;
	
	/// <summary>
	/// Read only in the small layout, where true shows Visit and keeps both sub-master buttons
	/// hidden whatever the viewer's rank.
	/// </summary>
	private bool m_bVisit = false; //콜로세움/전장으로 이벤트 타는 방문인지

	/// <summary>
	/// True while a request coroutine runs; the confirming click handlers return early while it is
	/// set, so a second request for the same row cannot be started.
	/// </summary>
	private bool serverWaiting = false;

	/// <summary>
	/// Makes prevPos be taken from the label only once.
	/// </summary>
	private bool bIsFirstSet = true;
	
	public UIDraggablePanel2 DraggablePanel
	{
		set
		{
			m_DraggablePanel = value;
		}	
	}
	
	/// <summary>
	/// Setting redraws at once; assigning null keeps whatever the row showed because UpdateInfo
	/// returns early.
	/// </summary>
	public GuildUserinfo GuildUserinfo
	{
		get
		{
			return m_GuildUserinfo;
		}
		set
		{
			m_GuildUserinfo = value;
			UpdateInfo();
		}
	}
	
	public bool IsVisit
	{
		get
		{
			return m_bVisit;
		}
		set
		{
			m_bVisit = value;
		}
	}
	
	/// <summary>
	/// Drops references to widgets and data after the base cleanup.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		Label_UserName = null;
		Label_UserLv = null;
		Label_UserContribution = null;
		Label_RecentConect = null;
		Label_Comments = null;
		Collider_Comments = null;
		heroIcon = null;
		Sprite_NameBG = null;
		
		Button_Delegate = null;
		Button_Out = null;
		Button_Visit = null;
		Button_SubMasterSetting = null;
		Button_SubMasterRelease = null;
		NewJoinRequest = null;
		NewJoinRequest_Button_Visit = null;
		NewJoinRequest_Button_Approval = null;
		NewJoinRequest_Button_Reject = null;
		AttendanceStamp = null;
		leader = null;
		Comment = null;
		
		m_DraggablePanel = null;
		m_GuildUserinfo = null;
		Vote_Reward_Icon = null;
	}
	
	public void UpdateInfo()
	{
		if(m_GuildUserinfo == null)
		{
			return;
		}
		// Rows are redrawn for different users, so every optional widget is switched off first;
		// the branches below only turn on what the current user needs. The sub-master buttons are
		// reset only in the small branch.
		AttendanceStamp.SetActive (false);
		leader.SetActive (false);
		Button_Out.SetActive (false);
		Button_Visit.SetActive (false);
		Button_Delegate.SetActive (false);
		NewJoinRequest.SetActive (false);
		NewJoinRequest_Button_Approval.SetActive (false);
		NewJoinRequest_Button_Reject.SetActive (false);
		Vote_Reward_Icon.gameObject.SetActive(false);
		
		if(isBig)
		{
			UpdateInfo_Data();
			
			// Join application row: approve and reject appear only when the viewer is the guild
			// master, Visit always appears.
			if(m_GuildUserinfo.ApplicationUser)
			{
				NewJoinRequest.SetActive(true);
				NewJoinRequest_Button_Approval.SetActive(GuildManager.instance.guildBaseInfo.isGuild_Master);
				NewJoinRequest_Button_Reject.SetActive(GuildManager.instance.guildBaseInfo.isGuild_Master);
				Button_Visit.SetActive(true);
			}
			else
			{
				if(m_GuildUserinfo.IsGuildMaster)
				{	
					leader.SetActive (true);
					leader.GetComponent<UISprite>().spriteName = "icon_guildmaster";
				}
				else if (m_GuildUserinfo.IsGuildSubMaster)
				{
					leader.SetActive (true);
					leader.GetComponent<UISprite>().spriteName = "icon_guildmaster_lt";
				}
				
				
				// Visit is hidden on the viewer's own row.
				Button_Visit.SetActive(Player_Info.instance.User_no != m_GuildUserinfo.user_no);

                // Kick and delegate need all three: not the viewer's own row, target not the
                // master, viewer is the master. Example: a master looking at a sub-master's row
                // gets both buttons; a sub-master viewer gets neither.
                bool b_allow_kick = Player_Info.instance.User_no != m_GuildUserinfo.user_no 
                    && m_GuildUserinfo.IsGuildMaster == false 
                    && GuildManager.instance.guildBaseInfo.isGuild_Master;
				if(b_allow_kick)
				{
					Button_Out.SetActive(true);
					Button_Delegate.SetActive(true);
				}
			}
		}
		else
		{	
			// Small layout; here Visit is shown on every row, including the viewer's own.
			Button_SubMasterSetting.SetActive (false);
			Button_SubMasterRelease.SetActive (false);
			UpdateInfo_Data();
			if(m_bVisit)
			{
				Button_Visit.SetActive(true);
				Button_SubMasterSetting.SetActive(false);
				Button_SubMasterRelease.SetActive(false);
			}
			else
			{
                // A master viewer sees exactly one of the two sub-master buttons: appoint for a
                // plain member, release for a current sub-master.
                if (GuildManager.instance.guildBaseInfo.isGuild_Master)
				{
					Button_SubMasterSetting.SetActive(!m_GuildUserinfo.IsGuildSubMaster);
					Button_SubMasterRelease.SetActive(m_GuildUserinfo.IsGuildSubMaster);
					Button_Visit.SetActive(true);
				}
				else
				{
					Button_Visit.SetActive (true);
				}
			}
			
			if(m_GuildUserinfo.IsGuildMaster)
			{	
				leader.SetActive (true);
				leader.GetComponent<UISprite>().spriteName = "icon_guildmaster";
			}
			else if (m_GuildUserinfo.IsGuildSubMaster)
			{
				leader.SetActive (true);
				leader.GetComponent<UISprite>().spriteName = "icon_guildmaster_lt";
			}
			
		}
	}

	/// <summary>
	/// Fills labels shared by both layouts; relies on UpdateInfo having checked that
	/// m_GuildUserinfo is not null.
	/// </summary>
	private void UpdateInfo_Data()
	{	
		Label_UserName.text = m_GuildUserinfo.nick_name;
		Label_UserLv.text = "Lv." + m_GuildUserinfo.user_level.ToString();
		Label_UserContribution.text = string.Format(LocaleString.Find("Lobby.Guild.Contribution"),m_GuildUserinfo.score);
		// Builds a display hero from the member's char_index with level 1 and zero for the other
		// arguments, then copies the ultimate data when the member's hero carries an essence stamp
		// list. The icon keeps its old hero if creation returns null.
		HeroInfo _HeroInfo = Player_Info.instance.CreateHero_ByIndex (m_GuildUserinfo.char_index, 1, 0, 0, 0, 0, 0);
		if (_HeroInfo != null) 
		{
			if (m_GuildUserinfo.Hero!=null&&m_GuildUserinfo.Hero.EssenceStempList!=null)
			{
				_HeroInfo.SetEssenceStempInfo(m_GuildUserinfo.Hero.ultimate_dataField);
			}

			heroIcon.GetComponent<UIHeroIcon_Small> ().heroInfo = _HeroInfo;
		}

		
		// The viewer's own row gets a different name frame.
		if (m_GuildUserinfo.user_no == Player_Info.instance.User_no)
		{
            if (this.Sprite_NameBG != null)
				Sprite_NameBG.spriteName = "frame01b";
		}
		else
		{
			if (Sprite_NameBG != null)
				Sprite_NameBG.spriteName = "frame02";
		}
		
		if(bIsFirstSet)
		{
			prevPos = Label_UserName.transform.localPosition;
			bIsFirstSet = false;
		}
		
		if(null != Vote_Reward_Icon)
		{
			// When the member has a vote ranking the name moves right by the icon width, e.g.
			// prevPos.x 0 and width 30 gives x 30; otherwise it goes back to prevPos.
			if(Vote_Reward_Icon.SetHeroVoteRanking(m_GuildUserinfo.user_no))
			{
				Label_UserName.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconSmallWith;
			}
			else
			{
				Label_UserName.transform.localPosition = prevPos;
			}
		}
		
		if(Collider_Comments != null)
		{
			// Only the viewer's own row accepts clicks on the comment area, so only one's own
			// message can be edited.
			if(m_GuildUserinfo.user_no == Player_Info.instance.User_no)
                Collider_Comments.enabled = true;
            else
                Collider_Comments.enabled = false;
		}

		// Applicants show their application date and no comment.
		if(m_GuildUserinfo.ApplicationUser)
		{
			Label_RecentConect.text = LocaleString.Find("Lobby.Guild.NewJoin.Day") + " " + m_GuildUserinfo.Application_Date;
			if(Comment != null)
			{
				Comment.SetActive(false);
			}
		}
		else
		{
			string _date = "";
			
			// An attend_date of DateTime.MinValue means no attendance is recorded, so only the
			// login date is formatted.
			if(m_GuildUserinfo.attend_date == DateTime.MinValue)
			{	
				_date = string.Format(LocaleString.Find("Lobby.Guild.RecentConect"),m_GuildUserinfo.Login_Date);
			}
			else
			{	
				_date = string.Format(LocaleString.Find("Lobby.Guild.RecentConectNAttend"),m_GuildUserinfo.Login_Date, m_GuildUserinfo.Attend_Date);
			}
			
			Label_RecentConect.text = _date;
			
			if(Comment != null && Label_Comments != null)
			{
				Comment.SetActive(true);
				// An empty message shows the localized default text.
				if(string.IsNullOrEmpty(m_GuildUserinfo.message))
				{
					Label_Comments.text = LocaleString.Find("Lobby.Guild.UserBoard.Default");
				}
				else
				{
					Label_Comments.text = m_GuildUserinfo.message;
				}
			}

			if(m_GuildUserinfo.IsAttend_Today())
			{
				AttendanceStamp.SetActive(true);
			}
			else
			{
				AttendanceStamp.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Opens a yes/no popup; OnRejectApplication runs only on yes.
	/// </summary>
	void OnClick_Reject()
	{
		if (false == UITouchBlocker.TryLock()) return;
		if (serverWaiting) return;
		
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Reject.msg"),OnRejectApplication, null , string.Empty, string.Empty);
	}
	
	void OnRejectApplication()
	{
		StartCoroutine(Coroutine_RejectApplication());
	}
	
	/// <summary>
	/// The join-waiting mark and the member list are refreshed whether or not the server call
	/// succeeded; only the confirmation popup depends on ServerReadOK.
	/// </summary>
	IEnumerator Coroutine_RejectApplication()
	{
		serverWaiting = true;
		
		yield return StartCoroutine(GuildManager.instance.Coroutine_RejectApplication(m_GuildUserinfo.user_no));
		
		if(GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Reject.OK"), null);
		}
		
		if(PanelRoot.Contains<UIPanel_Guild_Info>() == true)
		{	
			PanelRoot.Get<UIPanel_Guild_Info>().EnableJoinWaitingNewMark();
			
			if(UIGuild_Member_Renewal.current != null)
			{	
				UIGuild_Member_Renewal.current.Refresh();
			}
		}
		
		serverWaiting = false;
	}
	
	/// <summary>
	/// Same confirm-then-coroutine pattern as reject.
	/// </summary>
	void OnClick_Approval()
	{
		if (false == UITouchBlocker.TryLock()) return;
		if (serverWaiting) return;
		
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Approval.msg"),OnApproval, null , string.Empty , string.Empty);
	}
	
	void OnApproval()
	{
		StartCoroutine(Coroutine_AcceptApplication());
	}
	
	/// <summary>
	/// Same flow as rejection: refresh follows success or failure alike.
	/// </summary>
	IEnumerator Coroutine_AcceptApplication()
	{
		serverWaiting = true;
		
		yield return StartCoroutine(GuildManager.instance.Coroutine_AcceptApplication(m_GuildUserinfo.user_no));
		
		if(GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Approval.OK" ), null);
		}
		
		if(PanelRoot.Contains<UIPanel_Guild_Info>() == true)
		{	
			PanelRoot.Get<UIPanel_Guild_Info>().EnableJoinWaitingNewMark();
			
			if(UIGuild_Member_Renewal.current != null)
			{	
				UIGuild_Member_Renewal.current.Refresh();
			}
		}
		
		serverWaiting = false;
	}
	
	/// <summary>
	/// Visit does not check serverWaiting and shows no confirmation.
	/// </summary>
	void OnClick_Visit()
	{
		if (false == UITouchBlocker.TryLock()) return;
		
		VisitFriendManager.instance.OnVisit_GUildUser(m_GuildUserinfo.user_no);
	}
	
	void OnClick_Delegate()
	{
		if (false == UITouchBlocker.TryLock()) return;
		if (serverWaiting) return;
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Delegate.msg"),OnDelegate, null , string.Empty , string.Empty);
	}
	
	void OnDelegate()
	{
		StartCoroutine(Coroutine_Delegate());
	}
	
	/// <summary>
	/// Only on success does the member list reopen its tab through OnTab instead of Refresh, since
	/// the master has changed.
	/// </summary>
	IEnumerator Coroutine_Delegate()
	{
		serverWaiting = true;
		
		yield return StartCoroutine(GuildManager.instance.Coroutine_Delegate_Master(m_GuildUserinfo.user_no));
		
		if(GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Delegate.OK"), null);
			
			if(PanelRoot.Contains<UIPanel_Guild_Info>() == true && UIGuild_Member_Renewal.current != null)
			{
				UIGuild_Member_Renewal.current.OnTab();
			}
		}
		serverWaiting = false;
	}

	void OnClick_Out()
	{
		if (false == UITouchBlocker.TryLock()) return;
		if (serverWaiting) return;
		
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Out.msg"),OnOut, null , string.Empty, string.Empty);
	}
	
	void OnOut()
	{
		StartCoroutine(Coroutine_KickClanner());
	}
	
	/// <summary>
	/// Only on success is the member list reloaded through OnTab.
	/// </summary>
	IEnumerator Coroutine_KickClanner()
	{
		serverWaiting = true;
		
		yield return StartCoroutine(GuildManager.instance.Coroutine_KickClanner(m_GuildUserinfo.user_no));
		
		if(GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Out.OK"), null);
			
			if(PanelRoot.Contains<UIPanel_Guild_Info>() == true)
			{	
				if(UIGuild_Member_Renewal.current != null)
				{	
					UIGuild_Member_Renewal.current.OnTab();
				}
			}
		}
		serverWaiting = false;
	}
	
	/// <summary>
	/// Does nothing when the text equals the stored message. Empty text becomes the localized
	/// default, and the result is passed through the slang filter with '*'.
	/// </summary>
	void OnSubmit(string text)
	{
		if (false == UITouchBlocker.TryLock()) return;
		
		string curStr = text;
		
		if(m_GuildUserinfo.message.Equals(curStr))return;
		
		if(string.IsNullOrEmpty(curStr))
		{
			curStr = LocaleString.Find("Lobby.Guild.UserBoard.Default");
		}
		
		string _msg = SlangFilter.instance.ReplaceFiltered(curStr,'*');
		
		//Client 에서 수정을 먼저 해주고 시작
		GuildUserinfo _guildUserinfo;
		// Updates the viewer's own entry in GuildManager's list with the filtered text and the
		// current time before the server answers, so other views already see the new message.
		foreach(GuildUserinfo _userinfo in GuildManager.instance.GuildUserinfoList)
		{
			if(_userinfo.user_no.Equals(Player_Info.instance.User_no))
			{
				_guildUserinfo = _userinfo;
				_guildUserinfo.message = _msg;
				_guildUserinfo.last_message_time = DateTime.Now;
				break;
			}
		}
		StartCoroutine(Coroutine_OnSubmit(_msg));
	}
	
	/// <summary>
	/// After the request, this row's message is set only when ServerReadOK. Every list item showing
	/// the same user_no is then redrawn, this row included.
	/// </summary>
	IEnumerator Coroutine_OnSubmit(string text)
	{
		if(null == m_DraggablePanel)
			yield break;
		yield return StartCoroutine(GuildManager.instance.Coroutine_MESSAGE_UPDATE(text));        
		if(GuildManager.instance.ServerReadOK)
		{
			m_GuildUserinfo.message = text;
		}
		
		for(int i = 0; i < m_DraggablePanel.GetItemCount(); ++i)
		{
			UIListItem _item = m_DraggablePanel.GetItem(i);
			if(_item == null)
				continue;
			
			UIItem_GuildInfo_User _userItem = _item.Target.GetComponent<UIItem_GuildInfo_User>();
			if(_userItem == null)
				continue;
			
			if(_userItem.m_GuildUserinfo.user_no == m_GuildUserinfo.user_no)
			{
				_userItem.UpdateInfo();
			}
		}
	}
	
	/// <summary>
	/// Passes 1 to appoint; the release handler passes 0. The callback redraws this row when the
	/// coroutine reports back, and rows of the guild master are ignored.
	/// </summary>
	private void OnBtnClick_SubMasterSetting()
	{
		if(m_GuildUserinfo.IsGuildMaster)
			return;
		StartCoroutine(GuildManager.instance.Coroutine_SubMaster_Appointment(m_GuildUserinfo.user_no , 1
			,()=>
		{
            UpdateInfo();           
		}));
	}
	
	private void OnBtnClick_SubMasterRelease()
	{
		if(m_GuildUserinfo.IsGuildMaster)
			return;
		
		StartCoroutine(GuildManager.instance.Coroutine_SubMaster_Appointment(m_GuildUserinfo.user_no , 0
			,()=>
		{
			UpdateInfo();
		}));
	}
}
