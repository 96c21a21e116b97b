/*
 * Drives the guild member tab, which has three views: members sorted by contribution, members
 * sorted by attendance, and pending join applications. Refresh shows the join-waiting section and
 * its new-application badge only to the master, then checks the saved tab's checkbox. The OnTab_*
 * handlers react to a checked tab by calling OnTab. OnTab copies the chosen list, sorts it and
 * sets the count label. A coroutine then rebuilds the draggable list, whose item callback binds
 * each entry by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Protocols;

public class UIGuild_Member_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
	/// <summary>
	/// Each value is also the index of its checkbox in m_Tabs.
	/// </summary>
	public enum eTAB_TYPE
	{
		TotalScore = 0,
		Attend,
		JoinWaiting,
		
	}	
	
	/// <summary>
	/// Set in Awake to the most recently awakened instance.
	/// </summary>
	public static	UIGuild_Member_Renewal	current;
	
	[SerializeField]
	private	GameObject	m_JoinWaiting;
	[SerializeField]
	private GameObject m_JoinWaiting_new;
	[SerializeField]
	private UICheckbox[]	m_Tabs;
	
	[SerializeField]
	private UIDraggablePanel2 m_DraggablePanel;
	[SerializeField]
	private UIPanel m_Panel;
	[SerializeField]
	private UIGrid m_Grid;
	[SerializeField]
	private UILabel m_Label_GuildMemberCount;
	
	private List<GuildUserinfo> m_GuildUsers;
	/// <summary>
	/// Defaults to TotalScore, because enum fields start at 0.
	/// </summary>
	private eTAB_TYPE	m_TabType;
	
	private void	Awake()
	{
		current	= this;
	}

	public override void Refresh()
	{
		//설정 값에 따라서 가입 신청 보기 화면 섹션의 활성 유무가 결정된다.
		m_JoinWaiting.SetActive(GuildManager.instance.guildBaseInfo.isGuild_Master);
		
		if (GuildManager.instance.IsGuildMaster() == true)
		{
        	// The new-application badge shows only for a master and only when GuildManager reports
        	// new applications.
        	if (GuildManager.instance.IsExistNewApplicationUser() == true)
            {
            	m_JoinWaiting_new.SetActive(true);
            }
            else
            {
                m_JoinWaiting_new.SetActive(false);
            }
        }
        else
        {
        	m_JoinWaiting_new.SetActive(false);
        }
        
        //	디폴트 탭 처리
        SetTab(m_TabType);
	}
	
	public override void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}
	
	public	void	SetTab(eTAB_TYPE eType)
	{
		int index = (int)eType;
		
		m_Tabs[index].isChecked = true;
	}
	
	public void	OnTab()
	{
		// Rebuilds the current tab, using the application list for JoinWaiting and the member list
		// otherwise.
		OnTab(m_TabType, m_TabType == eTAB_TYPE.JoinWaiting ? GuildManager.instance.ApplicationUserinfoList : GuildManager.instance.GuildUserinfoList);
	}
	
	public	void	OnTab(eTAB_TYPE eType, List<GuildUserinfo> guildUsers)
	{
		// A copy, so sorting and inserting leave GuildManager's list unchanged.
		m_GuildUsers	= new List<GuildUserinfo>(guildUsers);
		
		m_TabType		= eType;
		
		switch (eType)
		{
		case eTAB_TYPE.TotalScore:
			m_GuildUsers.Sort(new GuildInfoComparer_Contribution());
			//  내 정보 top에 표시
			m_GuildUsers.Insert(0, GuildManager.instance.FindGuildUser(Player_Info.instance.User_no));
			
			// The label uses MyGuildInfo's member counts, not the length of the displayed list.
			m_Label_GuildMemberCount.text = string.Format("{0}/{1}"
					, GuildManager.instance.MyGuildInfo.member_Count
					, GuildManager.instance.MyGuildInfo.member_CountMax);
			break;
		case eTAB_TYPE.Attend:
			m_GuildUsers.Sort(new GuildInfoComparer_Attendance());
			//  내 정보 top에 표시
			m_GuildUsers.Insert(0, GuildManager.instance.FindGuildUser(Player_Info.instance.User_no));
			
			m_Label_GuildMemberCount.text = string.Format("{0}/{1}"
					, GuildManager.instance.MyGuildInfo.member_Count
					, GuildManager.instance.MyGuildInfo.member_CountMax);
			break;
		case eTAB_TYPE.JoinWaiting:
			// Join-waiting is not sorted and shows only the applicant count.
			m_Label_GuildMemberCount.text = string.Format("{0}", GuildManager.instance.ApplicationUserinfoList.Count);
			break;
		}
		StartCoroutine(Coroutine_RefreshGuildMember());
	}
	

	//////////////////////////////////////////////////////////////////
	//
	//		길드 맴버 탭 처리
	//
	private	void	OnTab_Weekly_Score(bool isChecked)
	{
		if (isChecked == false)	return;
	}

	private	void	OnTab_Total_Score(bool isChecked)
	{
		if (isChecked == false)	return;
		
		OnTab(UIGuild_Member_Renewal.eTAB_TYPE.TotalScore, GuildManager.instance.GuildUserinfoList);
 	}

 	private	void	OnTab_Attendence_Score(bool isChecked)
	{
		if (isChecked == false)	return;
		
		OnTab(UIGuild_Member_Renewal.eTAB_TYPE.Attend, GuildManager.instance.GuildUserinfoList);
	}

	private	void	OnTab_Join_Waiting(bool isChecked)
	{
		if (isChecked == false)	return;

		OnTab(UIGuild_Member_Renewal.eTAB_TYPE.JoinWaiting, GuildManager.instance.ApplicationUserinfoList);
	}
	
	private IEnumerator Coroutine_RefreshGuildMember()
	{
		bool oldValue = m_Panel.widgetsAreStatic;
		// Widgets are made non-static while the list rebuilds; the previous value is restored
		// after layout.
		m_Panel.widgetsAreStatic	= false;
		m_DraggablePanel.RemoveAll();
		
		yield return StartCoroutine(m_DraggablePanel.Coroutine_Init(m_GuildUsers.Count, OnUpdateItem_Member, new WaitForEndOfFrame()));
		while (m_DraggablePanel.InitComplete == false)
		{
			yield return new WaitForEndOfFrame();
		}
		
		m_Grid.Reposition();
		m_DraggablePanel.ResetPosition();
		m_Panel.Refresh();
		
		m_Panel.widgetsAreStatic	= oldValue;
	}
	
	private	void OnUpdateItem_Member(UIListItem listItem, int index)
	{
		UIItem_GuildInfo_User comp = listItem.Target.GetComponent<UIItem_GuildInfo_User>();
		
		// Each item also gets the draggable panel, along with its user entry.
		comp.GuildUserinfo	= m_GuildUsers[index];
		comp.DraggablePanel	= m_DraggablePanel;		
	}
}
