/*
 * Drives the guild management tab, where the controls shown depend on the player's guild role and
 * the member list shows only some members. Refresh starts a coroutine that waits one frame, then
 * builds the admin controls, the buff icons and the member list, and then may offer to delegate
 * the master role if the master is dormant. Each toggle or text edit reads the current guild info
 * from GuildManager, changes one field and sends it through an update coroutine. Afterwards the
 * button pair is set again from MyGuildInfo. Destroy, withdraw and level-up go through a touch
 * lock and a confirmation or child panel before any request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Protocols;

public class UIGuild_Manager_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
	[SerializeField]	UIDraggablePanel m_DraggablePanel_Manage;
	[SerializeField]
	private UIPanel m_Panel_Manage;
	[SerializeField]
	private UIGrid m_Grid_Manage;
	[SerializeField]
	private GameObject m_GuildLevelUp;
	[SerializeField]
	private GameObject m_GuildFreeJoin;
	[SerializeField]
	private GameObject m_GuildDismiss;
	[SerializeField]
	private GameObject m_GuildAllowDelegate;
	[SerializeField]
	private GameObject m_GuildWithdraw;
	[SerializeField]
	private GameObject m_GuildBattle;
	[SerializeField]
	private UILabel m_Label_GuildLevel;
	[SerializeField]
	private GameObject m_Btn_GuildFreeJoin_Allow;
	[SerializeField]
	private GameObject m_Btn_GuildFreeJoin_Refused;
	[SerializeField]
	private GameObject m_Btn_GuildMasterAllow;
	[SerializeField]
	private GameObject m_Btn_GuildMasterRefused;
	[SerializeField]
	private GameObject m_Btn_GuildBattle_Allow;
	[SerializeField]
	private GameObject m_Btn_GuildBattle_Refused;
	[SerializeField]
	private UIInput m_Input_GuildIntro;
	[SerializeField]
	private GameObject m_Btn_GuildIntro;
	[SerializeField]
	private UIInput m_Input_GuildNotice;
	[SerializeField]
	private GameObject m_Btn_GuildNotice;
	[SerializeField]
	private GameObject m_Btn_EditSkill;
	[SerializeField]
	private UIIcon_GuildBuff[] m_GuildBuff;
	[SerializeField]
	private UIDraggablePanel2 m_DraggablePanel_Member;
	[SerializeField]
	private UIPanel m_Panel_Member;
	[SerializeField]
	private UIGrid m_Grid_Member;
	[SerializeField]
	private UILabel m_label_memeber_title;

	[SerializeField]
	private UIPanel_GuildSkill_Desc	m_Panel_GuildBuffDesc;
	
	/// <summary>
	/// Members shown in the member list; OnUpdateItem_GuildMember indexes into it, so it must keep
	/// the count passed to Coroutine_Init until the list is rebuilt.
	/// </summary>
	private List<GuildUserinfo> m_GuildUser_ExpectMaster = new List<GuildUserinfo>();

	public override void Refresh()
	{
		StartCoroutine(Coroutine_Refresh());
	}

	//	Private member function
	private IEnumerator Coroutine_Refresh()
	{
		// Waits one frame before reading guild data and laying out widgets.
		yield return	null;	//	Load ready
		
		InitAdmin();
		InitGuildBuff();
		InitGuildMember();

		// Lays out the manage grid only after InitAdmin has toggled its children, so hidden
		// sections take no space.
		m_Grid_Manage.Reposition();
		m_DraggablePanel_Manage.ResetPosition();
		m_Panel_Manage.Refresh();

		//	운영진 복귀 처리
		MasterDormancyProcess();
	}
	
	//	Public member function
	public override void	SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	//////////////////////////////////////////////////////////////////
	//
	//		길드 관리
	//
	private void	InitAdmin()
	{
		// Every section and edit button starts hidden, and each role branch below turns on only
		// its own set. The Allow/Refused button pairs are not reset here, only set inside the
		// branches that show them.
		m_GuildLevelUp.SetActive(false);
		m_GuildFreeJoin.SetActive(false);
		m_GuildDismiss.SetActive(false);
		m_GuildAllowDelegate.SetActive(false);
		m_GuildWithdraw.SetActive(false);
		m_GuildBattle.SetActive(false);
		m_Btn_GuildIntro.SetActive(false);
		m_Btn_GuildNotice.SetActive(false);
		m_Btn_EditSkill.SetActive(false);
		
		// Master sees level-up, free-join, dismiss and battle, but not delegate or withdraw.
		// Sub-master gets delegate and withdraw instead of dismiss and battle. Other members get
		// only delegate and withdraw.
		if (GuildManager.instance.guildBaseInfo.isGuild_Master)
		{
			m_GuildLevelUp.SetActive(true);
			m_GuildFreeJoin.SetActive(true);
			m_GuildDismiss.SetActive(true);
			m_GuildBattle.SetActive(true);
			m_Btn_GuildIntro.SetActive(true);
			m_Btn_GuildNotice.SetActive(true);
			m_Btn_EditSkill.SetActive(true);
			// Exactly one button of each Allow/Refused pair is active, chosen by the stored flag.
			m_Btn_GuildFreeJoin_Allow.SetActive(GuildManager.instance.MyGuildInfo.free_Join);
			m_Btn_GuildFreeJoin_Refused.SetActive(!GuildManager.instance.MyGuildInfo.free_Join);
			m_Btn_GuildBattle_Allow.SetActive(GuildManager.instance.MyGuildInfo.guildBattleAllow);
			m_Btn_GuildBattle_Refused.SetActive(!GuildManager.instance.MyGuildInfo.guildBattleAllow);
			m_label_memeber_title.text = LocaleString.Find("Lobby.Guild.Manager.MemberTitle1");
		}
		else if (GuildManager.instance.guildBaseInfo.isGuild_SubMaster)
		{
			m_GuildLevelUp.SetActive(true);
			m_GuildFreeJoin.SetActive(true);
			m_GuildDismiss.SetActive(false);
			m_GuildAllowDelegate.SetActive(true);
			m_GuildWithdraw.SetActive(true);
			m_Btn_GuildIntro.SetActive(true);
			m_Btn_GuildNotice.SetActive(true);
			m_Btn_EditSkill.SetActive(true);
			m_Btn_GuildFreeJoin_Allow.SetActive(GuildManager.instance.MyGuildInfo.free_Join);
			m_Btn_GuildFreeJoin_Refused.SetActive(!GuildManager.instance.MyGuildInfo.free_Join);
			m_Btn_GuildMasterAllow.SetActive(GuildManager.instance.MyGuildInfo.delegate_Master);
			m_Btn_GuildMasterRefused.SetActive(!GuildManager.instance.MyGuildInfo.delegate_Master);
			m_label_memeber_title.text = LocaleString.Find("Lobby.Guild.Manager.MemberTitle2");
		}
		else
		{
			m_GuildAllowDelegate.SetActive(true);
			m_GuildWithdraw.SetActive(true);
			m_Btn_GuildMasterAllow.SetActive(GuildManager.instance.MyGuildInfo.delegate_Master);
			m_Btn_GuildMasterRefused.SetActive(!GuildManager.instance.MyGuildInfo.delegate_Master);
			m_label_memeber_title.text = LocaleString.Find("Lobby.Guild.Manager.MemberTitle2");
		}

		m_Label_GuildLevel.text = GuildManager.instance.MyGuildInfo.Lv.ToString();
		m_Input_GuildIntro.text = GuildManager.instance.MyGuildInfo.introduction_msg;
		m_Input_GuildNotice.text = GuildManager.instance.MyGuildInfo.notice_msg;
	}
	
	public void			InitGuildBuff()
	{
		// Slots past the guild's buff count are cleared and hidden. For example, with 5 slots and
		// 3 buffs, slots 0 to 2 show buffs 0 to 2, and slots 3 and 4 get SettingDatas(-1, null).
		for (int i = 0; i < m_GuildBuff.Length; ++i)
		{
			if (i < GuildManager.instance.MyGuildInfo.guild_BuffList.Count)
			{
				m_GuildBuff[i].gameObject.SetActive(true);
				m_GuildBuff[i].SettingDatas(i, GuildManager.instance.MyGuildInfo.guild_BuffList[i]);
			}
			else
			{
				m_GuildBuff[i].SettingDatas(-1, null);

				m_GuildBuff[i].gameObject.SetActive(false);
			}
		}
	}

	public void		InitGuildMember()
	{
		StartCoroutine(Coroutine_RefreshGuildMember());
	}
	
	//////////////////////////////////////////////////////////////////
	//
	//		길드 관리 (btn)
	//
	
	//	길드 레벨업
	private	void	OnBtnClick_GuildLevelup()
	{
		// The 0.4 second touch lock drops repeated taps before any panel opens.
		if (UITouchBlocker.TryLock(0.4f) == false)
		{
			return;
		}

		if (GuildManager.instance.IsMyGuildMaxLevel() == true)
		{
			//	MaxLevel
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.GuildLvUp.Max"));
			return;
		}

		// Hiding the level-up panel runs Refresh, so the level label and controls reload after a
		// level-up.
		PanelRoot.Show<UIPanel_GuildLvUp>().gameObject.GetComponent<ShowHidePanel>().onHideFinished = this.Refresh;
	}
	
	//	자유가입 체력 처리
	private	void	OnBtnClick_GuildFreeJoin()
	{
		StartCoroutine(Coroutine_GuildFreeJoin());
	}
	
	private IEnumerator Coroutine_GuildFreeJoin()
	{

		// Requests the opposite of the stored free-join flag. need_accept is 0 when free join is
		// being turned on and 1 when it is being turned off.
		bool	freeJoin = !GuildManager.instance.MyGuildInfo.free_Join;
		byte	need_accept = (byte)(freeJoin == true ? 0 : 1);
		byte	guildbattleallow = (byte)(GuildManager.instance.MyGuildInfo.guildBattleAllow ? 0 : 1);
		string	comment = GuildManager.instance.MyGuildInfo.introduction_msg;
		string	notice = GuildManager.instance.MyGuildInfo.notice_msg;
		
		// Sends the stored intro and notice unchanged, so only the join setting is meant to
		// change.
		yield return StartCoroutine(GuildManager.instance.Coroutine_Guild_Info_Update(comment, notice, need_accept, guildbattleallow));
		
		// The buttons follow MyGuildInfo after the call, so they show what GuildManager holds, not
		// the requested value.
		m_Btn_GuildFreeJoin_Allow.SetActive(GuildManager.instance.MyGuildInfo.free_Join);
		m_Btn_GuildFreeJoin_Refused.SetActive(!GuildManager.instance.MyGuildInfo.free_Join);
	}
	
	private void OnBtnClick_GuildDestroy()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
		{
			return;
		}

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Destroy.Apply"), OnCallback_GuildDestroy);
	}
	
	//	길드 해체	
	private void OnCallback_GuildDestroy()
	{
		StartCoroutine(Coroutine_GuildDestroy());
	}
	
	private IEnumerator Coroutine_GuildDestroy()
	{
		PanelRoot.Show<UIPanel_SyncLoading>();

		yield return StartCoroutine(GuildManager.instance.Coroutine_GuildDestroy());		
	
		// Only a successful server reply closes the whole guild info panel; the loading panel is
		// hidden either way.
		if (GuildManager.instance.ServerReadOK == true)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Destroy.OK"));
			PanelRoot.Hide<UIPanel_Guild_Info>();
		}

		PanelRoot.Hide<UIPanel_SyncLoading>();
	}
	
	//	길마 위임 처리
	private	void	OnBtnClick_GuildMasterAllow()
	{
		StartCoroutine(Coroutine_GuildMasterAllow());
	}
	
	private	IEnumerator	Coroutine_GuildMasterAllow()
	{
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		// veto is 0 when delegation is being turned on and 1 when it is being turned off.
		bool	allowMaster = !GuildManager.instance.MyGuildInfo.delegate_Master;
		byte	veto = (byte)(allowMaster == true ? 0 : 1);
		
		yield return StartCoroutine(GuildManager.instance.Coroutine_GuildUser_Info_Update(veto));
		
		m_Btn_GuildMasterAllow.SetActive(GuildManager.instance.MyGuildInfo.delegate_Master);
		m_Btn_GuildMasterRefused.SetActive(!GuildManager.instance.MyGuildInfo.delegate_Master);
		
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}	
	
	//	길드 탈퇴
	private void	OnBtnClick_GuildWithdraw()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
		{
			return;
		}

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Withdrawal.Apply"), OnCallback_GuildWithdraw);
	}
	
	private void OnCallback_GuildWithdraw()
	{
		StartCoroutine(Coroutine_GuildWithdraw());
	}
	
	private IEnumerator Coroutine_GuildWithdraw()
	{
		PanelRoot.Show<UIPanel_SyncLoading>();

		yield return StartCoroutine(GuildManager.instance.Coroutine_GuildWithdrawal());
		
		// On success the guild panel closes and the coroutine ends early; both paths hide the
		// loading panel.
		if (GuildManager.instance.ServerReadOK == true)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Withdrawal.OK"));
			PanelRoot.Hide<UIPanel_Guild_Info>();
			PanelRoot.Hide<UIPanel_SyncLoading>();
			yield break;
		}
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}
	//길드 경험치 유저
	private	void	OnBtnClick_GuildBattleAllow()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
		{
			return;
		}

		// The toggle runs only when the player answers yes to the warning.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Withdrawal.Warnning"), delegate
			{
				StartCoroutine(Coroutine_GuildBattleAllow());
				return;
			});
	}
	
	private IEnumerator Coroutine_GuildBattleAllow()
	{
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		string	comment = GuildManager.instance.MyGuildInfo.introduction_msg;
		byte	need_accept = (byte)(GuildManager.instance.MyGuildInfo.free_Join == true ? 0 : 1);
		string	notice = GuildManager.instance.MyGuildInfo.notice_msg;
		// Maps false to 0 and true to 1, unlike the guildBattleAllow ? 0 : 1 used by the other
		// update calls. The buttons are then set from whatever MyGuildInfo holds after the call.
		byte	guildbattleallow = (byte)(GuildManager.instance.MyGuildInfo.guildBattleAllow == false ? 0 : 1);
		
		yield return StartCoroutine(GuildManager.instance.Coroutine_Guild_Info_Update(comment, notice, need_accept, guildbattleallow));
		
		m_Btn_GuildBattle_Allow.SetActive(GuildManager.instance.MyGuildInfo.guildBattleAllow);
		m_Btn_GuildBattle_Refused.SetActive(!GuildManager.instance.MyGuildInfo.guildBattleAllow);
		
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}
	
	//	길드 초대 메시지 변경
	private void OnBtnClick_GuildIntro_Modify()
	{
		m_Input_GuildIntro.selected	= true;
	}
	
	private void OnSubmit_GuildIntro(string text)
	{
		// Text over 50 characters is rejected with a message and nothing is sent; the input keeps
		// what was typed.
		if (text.Length > 50)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Introduction.Wanning"));
			return;
		}
		
		// Filtered words are replaced with '*'. The filtered text is both shown in the input and
		// sent.
		string	slangChecked = SlangFilter.instance.ReplaceFiltered(text, '*');
		
		m_Input_GuildIntro.text = slangChecked;
		
		StartCoroutine(Coroutine_GuildIntro(slangChecked));
	}
	
	private IEnumerator Coroutine_GuildIntro(string text)
	{
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		byte	need_accept = (byte)(GuildManager.instance.MyGuildInfo.free_Join == true ? 0 : 1);
		string	notice = GuildManager.instance.MyGuildInfo.notice_msg;
		byte	guildbattleallow = (byte)(GuildManager.instance.MyGuildInfo.guildBattleAllow ? 0 : 1);
		
		yield return StartCoroutine(GuildManager.instance.Coroutine_Guild_Info_Update(text, notice, need_accept, guildbattleallow));
		
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}	
	
	//	길드 공지 변경
	private void OnBtnClick_GuildNotice_Modify()
	{
		m_Input_GuildNotice.selected	= true;
	}
	
	/// <summary>
	/// The notice has no length check; filtering happens inside the coroutine.
	/// </summary>
	private void OnSubmit_GuildNotice(string text)
	{
		StartCoroutine(Coroutine_GuildNotice(text));
	}
	
	private IEnumerator Coroutine_GuildNotice(string text)
	{
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		byte	need_accept = (byte)(GuildManager.instance.MyGuildInfo.free_Join == true ? 0 : 1);
		string	intro = GuildManager.instance.MyGuildInfo.introduction_msg;
		byte	guildbattleallow = (byte)(GuildManager.instance.MyGuildInfo.guildBattleAllow ? 0 : 1);

		string	slangChecked = SlangFilter.instance.ReplaceFiltered(text, '*');
		m_Input_GuildNotice.text = slangChecked;
		
		yield return StartCoroutine(GuildManager.instance.Coroutine_Guild_Info_Update(intro, slangChecked, need_accept, guildbattleallow));
		
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}
	
	private void OnBtnClick_SkillModify()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
		{
			return;
		}

		// Closing the skill panel rebuilds only the buff icons, not the whole tab.
		PanelRoot.Show<UIPanel_Guild_Skill_Info>().gameObject.GetComponent<ShowHidePanel>().onHideFinished = InitGuildBuff;
	}
	
	//////////////////////////////////////////////////////////////////
	//
	//		길드 일반 맴버 처리
	//
	private IEnumerator	Coroutine_RefreshGuildMember()
	{
		m_DraggablePanel_Member.RemoveAll();
		
		// Widgets are made non-static while the list is rebuilt so that new and moved items
		// redraw. The previous setting is restored at the end.
		bool oldValue = m_Panel_Member.widgetsAreStatic;
		m_Panel_Member.widgetsAreStatic	= false;
		
		m_GuildUser_ExpectMaster.Clear();

		for (int i = 0; i < GuildManager.instance.GuildUserinfoList.Count; ++i)
		{
			// A master sees every member except the master. Anyone else sees only members whose
			// IsGuildAdmin is true.
			if (GuildManager.instance.IsGuildMaster() == true)
			{
				if (GuildManager.instance.GuildUserinfoList[i].IsGuildMaster == false)
				{
					m_GuildUser_ExpectMaster.Add(GuildManager.instance.GuildUserinfoList[i]);
				}
			}
			else
			{
				if (GuildManager.instance.GuildUserinfoList[i].IsGuildAdmin == true)
				{
					m_GuildUser_ExpectMaster.Add(GuildManager.instance.GuildUserinfoList[i]);
				}
			}
		}

		// Waits for the draggable panel's own init and then polls InitComplete each frame before
		// laying out the grid.
		yield return StartCoroutine(m_DraggablePanel_Member.Coroutine_Init(m_GuildUser_ExpectMaster.Count, OnUpdateItem_GuildMember, new WaitForEndOfFrame()));
		while (m_DraggablePanel_Member.InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}
		
		m_Grid_Member.Reposition();

		m_DraggablePanel_Member.ResetPosition();
		
		m_Panel_Member.Refresh();
				
		m_Panel_Member.widgetsAreStatic	= oldValue;
	}
	
	private void OnUpdateItem_GuildMember(UIListItem listItem, int index)
	{
		UIItem_GuildInfo_User comp = listItem.Target.GetComponent<UIItem_GuildInfo_User>();
		
		// Items with no UIItem_GuildInfo_User component are skipped.
		if (comp != null)
		{
			comp.GuildUserinfo = m_GuildUser_ExpectMaster[index];
		}
	}
	
	//////////////////////////////////////////////////////////////////
	//
	//		길드 스킬
	//
	private void	OnClick_GuildSkill(int index)
	{
		// Ignores an index outside either the guild's buff list or the icon slots, so an empty
		// slot or a missing icon opens nothing.
		if (index < 0 || index >= GuildManager.instance.MyGuildInfo.guild_BuffList.Count) return;
		if (index < 0 || index >= m_GuildBuff.Length) return;

		m_Panel_GuildBuffDesc.gameObject.SetActive(true);
		m_Panel_GuildBuffDesc.Index		= index;
		m_Panel_GuildBuffDesc.buffInfo	= m_GuildBuff[index].BuffInfo;
	}
	
	/// <summary>
	/// The five handlers map skill buttons 1 to 5 onto indices 0 to 4.
	/// </summary>
	private void OnClick_GuildSkill_1()
	{
		OnClick_GuildSkill(0);
	}
	
	private void OnClick_GuildSkill_2()
	{
		OnClick_GuildSkill(1);
	}
	
	private void OnClick_GuildSkill_3()
	{
		OnClick_GuildSkill(2);
	}
	
	private void OnClick_GuildSkill_4()
	{
		OnClick_GuildSkill(3);
	}
	
	private void OnClick_GuildSkill_5()
	{
		OnClick_GuildSkill(4);
	}
	
	//////////////////////////////////////////////////////////////////
	//
	//		길드 운영진 휴면체크
	//	
	private	void	MasterDormancyProcess()
	{		
		// Runs only when delegate_Master is set.
		if (GuildManager.instance.MyGuildInfo.delegate_Master == false)
		{
			return;
		}
		
		//	하루에 한번만 체크한다.
		if (GuildManager.instance.Onedaycheck_Dormancy == true)
		{
			return;
		}
		// The flag is set before the dormancy check, so a non-dormant result also uses up the
		// check.
		GuildManager.instance.Onedaycheck_Dormancy = true;
		if (GuildManager.instance.IsMasterDormancy() == false)
		{
			return;
		}
		
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Guild.MasterDormancyMsg1"), OnCallback_YesClick_MasterDormancy, null
				, LocaleString.Find("Lobby.Guild.Delegate")
				, LocaleString.Find("Common.Cancel"));
	}
	
	private void OnCallback_YesClick_MasterDormancy()
	{
		// Dormancy is checked again on Yes because it may have changed while the dialog was open.
		if (GuildManager.instance.IsMasterDormancy() == true)
		{
			// Runs on RootScript, not on this component, whose coroutines Unity stops when its
			// object is deactivated.
			RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Delegate_DormancyMaster());
		}
		else
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Guild.DontDelegate"));
		}
	}
		
	private	bool	IsOnedayCheck_MasterDormancy()
	{
		// Returns false if the saved short date string equals today's. Otherwise it saves today's
		// date and returns true, so only the first call on a given date returns true.
		string	saveDate = PlayerPrefs.GetString("GUILD_MASTER_DORMANCY");
		
		if (saveDate.Equals(DateTime.Now.Date.ToString("d")) == true)
		{
			return	false;
		}
		
		PlayerPrefs.SetString("GUILD_MASTER_DORMANCY", DateTime.Now.Date.ToString("d"));
		PlayerPrefs.Save();
		
		return	true;
	}
}
