/*
 * Shows a guild the player is visiting. Assigning guildInfo fills the header labels, mark,
 * free-join tab and buff buttons, and triggers a member list refresh through the sort radios. The
 * join button is enabled only when the player has neither a guild nor a pending application. The
 * refresh reads all of the guild's members from the server and puts the first grade 1 member on
 * top, with the rest after it sorted by contribution or attendance. It then empties and rebuilds
 * the draggable list, which calls UpdateItem for each row. Buff buttons open a shared description
 * panel, and the join button applies after a yes/no confirmation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[UIPanelPrefab( "Prefabs/UI/Guild/Panel_Guild_Visit_Info", "Anchor_Center")]
public class UIPanel_Guild_Visit_Info : MonoBehaviour
{
	public UILabel Label_GuildLeaderName;
	public UILabel Label_GuildName;
	public UILabel Label_GuildLv;
	public UILabel Label_GuildUserCount_Value;
    public GameObject FreeJoinTab;

	public UITextureFromAssetBundle GuildMarkIcon;
	public UITextureFromAssetBundle GuildMarkBack;

	public UILabel Label_GuildIntroduction_value;
	public UIPanel_GuildSkill_Desc Panel_GuildSkill_Desc;
    public List<Guild_Buff_ButtonInfo> buffList = new List<Guild_Buff_ButtonInfo>();

	public GameObject DragPanel;
	public UIGrid Grid;

	public UICheckbox Radio_Sort_Attendance;
	public UICheckbox Radio_Sort_Contribution;

	public UIButton	Btn_RequestJoin;

	/// <summary>
	/// Guild being shown; the panel is redrawn on every assignment through guildInfo.
	/// </summary>
	GuildInfo m_guildInfo;

	/// <summary>
	/// Rows in display order, the grade 1 member first and then the sorted others; UpdateItem reads
	/// rows from it by index.
	/// </summary>
	List<GuildUserinfo> m_GuildUserinfoList = new List<GuildUserinfo>();
	/// <summary>
	/// Scratch list holding the members other than grade 1 while they are sorted.
	/// </summary>
	List<GuildUserinfo> m_GuildUserSortinfoList = new List<GuildUserinfo>();

	/// <summary>
	/// Current sort mode; it starts as contribution and each radio handler sets it before
	/// refreshing, so a later guildInfo keeps the last chosen order.
	/// </summary>
	bool Sort_Contribution = true;
	bool m_bStarted = false;

	public GuildInfo guildInfo {
		get { return m_guildInfo; }
		set {
			m_guildInfo = value;			
			UpdateInfo();
		}
	}

	protected void Awake()
	{
		PanelRoot.Register<UIPanel_Guild_Visit_Info>(this);

		// 취소키 처리
		UndoRoot.StackCommand( this, onExit );
	}

	// From here on the sort radios have started, so checking one that is already checked fires
	// nothing.
	void Start()
	{
		m_bStarted = true;
	}

	protected void OnDestroy()
	{
		Label_GuildLeaderName = null;
		Label_GuildName = null;
		Label_GuildLv = null;
		Label_GuildUserCount_Value = null;
        FreeJoinTab = null;

		GuildMarkIcon = null;
		GuildMarkBack = null;

		Label_GuildIntroduction_value = null;
		Panel_GuildSkill_Desc = null;
        buffList = null;

		DragPanel = null;
		Grid = null;

		Radio_Sort_Attendance = null;
		Radio_Sort_Contribution = null;
		
		Btn_RequestJoin = null;

		m_GuildUserinfoList = null;
		m_GuildUserSortinfoList = null;

		m_guildInfo = null;
	}

	void onExit()
	{
		PanelRoot.Hide( this );
	}

	void UpdateInfo()
	{
		Panel_GuildSkill_Desc.gameObject.SetActive(false);
		
		// Clears the member list here; the grid is rebuilt by the refresh coroutine started
		// through the sort radio below.
		m_GuildUserinfoList.Clear();
		
		GuildMarkIcon.spriteName = m_guildInfo.mark_icon_index.ToString();
		GuildMarkBack.spriteName = m_guildInfo.markBack_icon_index.ToString();


		Label_GuildName.text               = m_guildInfo.guild_name;
		Label_GuildLeaderName.text         = m_guildInfo.master_nickName;
		Label_GuildLv.text                 = "Lv." + m_guildInfo.Lv.ToString();		
		Label_GuildIntroduction_value.text = m_guildInfo.introduction_msg;
		Label_GuildUserCount_Value.text    = m_guildInfo.member_Count.ToString()  + "/" + m_guildInfo.member_CountMax.ToString();

        if(m_guildInfo.free_Join)
        {
            FreeJoinTab.SetActive(true);
        }
        else
        {
            FreeJoinTab.SetActive(false);
        }

        UpdateBuffSkillInfo();

		// Checking the radio for the current sort mode fires its OnClick handler and loads the
		// member list, on a first showing when the radio starts; once the radios have started, a
		// radio that is already checked fires nothing, so the refresh is started directly.
		if( Sort_Contribution )
		{
			if( m_bStarted && Radio_Sort_Contribution.isChecked )
				StartCoroutine( Coroutine_Radio_Sort() );
			else
				Radio_Sort_Contribution.isChecked  = true;
		}
		else
		{
			if( m_bStarted && Radio_Sort_Attendance.isChecked )
				StartCoroutine( Coroutine_Radio_Sort() );
			else
				Radio_Sort_Attendance.isChecked    = true;
		}

		// The join button is disabled both when the player already belongs to a guild and when an
		// application has been submitted.
		if( GuildManager.instance.guildBaseInfo.joined_Guild )
		{
			Btn_RequestJoin.isEnabled = false;
		}
		else if( GuildManager.instance.guildBaseInfo.submmitted_Guild)
		{
			Btn_RequestJoin.isEnabled = false;
		}
		else
		{
			Btn_RequestJoin.isEnabled = true;
		}

		
	}

	void UpdateBuffSkillInfo()
	{
        foreach (var buttonInfo in buffList)
        {
            buttonInfo.buff.SetActive(false);
        }
        // Fills buttons in buff order up to the number of buttons: with 3 buffs and 4 buttons,
        // buttons 0 to 2 show and the fourth stays hidden; buffs past the last button are not
        // shown.
        for (int i = 0; i < m_guildInfo.guild_BuffList.Count; ++i)
        {
            if (i < buffList.Count)
            {
                // The OnClick_Buff handlers find their button by this Index.
                buffList[i].Index     = i;
                buffList[i].buffinfo = m_guildInfo.guild_BuffList[i];
                buffList[i].icon.spriteName = buffList[i].buffinfo.sprite;
                // Level text comes from GuildManager's lookup by buff type and first buff value,
                // not from the buff record itself.
                buffList[i].Lv.text   = "Lv." + GuildManager.instance.FindGuildBuffLevel(buffList[i].buffinfo.buff_type, buffList[i].buffinfo.buff_value_1).ToString();
                buffList[i].buff.SetActive(true);
            }
        }
    }

	void UpdateItem( UIListItem item, int index )
	{
		UIItem_GuildInfo_User targetScript = item.Target.GetComponent<UIItem_GuildInfo_User>();


		// Rows past the member count, and targets without the user item script, are left as they
		// are.
		if( targetScript != null && index < m_GuildUserinfoList.Count )
		{
			targetScript.IsVisit = true;
			targetScript.GuildUserinfo = m_GuildUserinfoList[index];
		}
		
	}

	IEnumerator Coroutine_ReFreshGuildUserList()
	{
		// 이전 항목들을 삭제한다.
		m_GuildUserinfoList.Clear();
	
		yield return StartCoroutine( GuildManager.instance.Coroutine_Visit_Guild_User_Read_All(m_guildInfo.guild_no));

		foreach ( GuildUserinfo a in GuildManager.instance.VisitGuildUserinfoList )
		{
			// Only the first grade 1 member in server order goes on top; the break stops the
			// search and the second loop skips grade 1, so any further grade 1 member appears in
			// neither list.
			if( a.clanner_grade == 1 ) 
			{
				m_GuildUserinfoList.Add( a );
				break;
			}			
		}
		
		m_GuildUserSortinfoList.Clear();

		foreach ( GuildUserinfo a in GuildManager.instance.VisitGuildUserinfoList )
		{	
			if( a.clanner_grade != 1 ) 
			{
				m_GuildUserSortinfoList.Add( a );
			}
		}

		// Only members other than the grade 1 one are sorted, so the top row stays fixed in either
		// mode.
		if( Sort_Contribution )
			m_GuildUserSortinfoList.Sort(new GuildInfoComparer_Contribution());
        else
			m_GuildUserSortinfoList.Sort (new GuildInfoComparer_Attendance());

        foreach (GuildUserinfo a in m_GuildUserSortinfoList)
		{
			m_GuildUserinfoList.Add( a );
		}

		
		// The old rows are removed before the new list is built, and each step is awaited so the
		// rebuild starts only after removal.
		yield return StartCoroutine( Coroutine_DeleteAllGuildUserList() );
	
		yield return StartCoroutine( Coroutine_AddGuildUserList() );
	
	}

	IEnumerator Coroutine_AddGuildUserList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>( DragPanel );

		// Static widgets are turned off while rows are added and repositioned, and the earlier
		// setting is restored at the end.
		bool widgetsAreStatic = panel.widgetsAreStatic;
	
		panel.widgetsAreStatic = false;
	

		// Initialises the list with one row per member and UpdateItem as the fill callback, then
		// waits frame by frame for InitComplete before repositioning.
		yield return StartCoroutine( DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_GuildUserinfoList.Count, UpdateItem, new WaitForEndOfFrame() ) );

		while( DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}

		// UI 재배치한다.
		Grid.GetComponent<UIGrid>().Reposition();

		// After the grid is repositioned, the scroll position is reset and the panel refreshed so
		// the new rows are drawn.
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		panel.Refresh();

		panel.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllGuildUserList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}

	void OnClick_Radio_Sort_Attendance(bool isActive)
	{	
		// A call with false, for the radio being unchecked, is ignored, so switching between
		// radios refreshes once.
		if( isActive == false )  return;

		Sort_Contribution = false;
		StartCoroutine( Coroutine_Radio_Sort() );
	}

	void OnClick_Radio_Sort_Contribution(bool isActive)
	{
		if( isActive == false )  return;

		Sort_Contribution = true;
		StartCoroutine( Coroutine_Radio_Sort() );

	}

	IEnumerator Coroutine_Radio_Sort()
	{
		// 체크박스 더블클릭 방지를 위해서 일단 선택 차단후 열어준다.
		Radio_Sort_Attendance.enabled   = false;
		Radio_Sort_Contribution.enabled = false;

		// The radios stay disabled until the whole refresh, including the list rebuild, has
		// finished.
		yield return StartCoroutine(Coroutine_ReFreshGuildUserList() );

		Radio_Sort_Attendance.enabled   = true;
		Radio_Sort_Contribution.enabled = true;
	}


	/// <summary>
	/// Shows the description of the button whose Index is 0; if the panel is already open it only
	/// swaps the content, otherwise it also opens it. OnClick_Buff_2 to 4 do the same for Index 1
	/// to 3.
	/// </summary>
	void OnClick_Buff_1()
	{		
		if(Panel_GuildSkill_Desc.gameObject.activeSelf)
		{
            foreach (var buttonInfo in buffList)
            {
                if(buttonInfo.Index == 0)
                {
                    Panel_GuildSkill_Desc.Index      = buttonInfo.Index;
                    Panel_GuildSkill_Desc.buffInfo   = buttonInfo.buffinfo;

                    break;
                }
            }
        }
		else
		{
			foreach (var buttonInfo in buffList)
			{
				if(buttonInfo.Index == 0)
				{
					Panel_GuildSkill_Desc.Index      = buttonInfo.Index;
					Panel_GuildSkill_Desc.buffInfo   = buttonInfo.buffinfo;

					break;
				}
			}
			
			Panel_GuildSkill_Desc.gameObject.SetActive(true);
		}
	}
	void OnClick_Buff_2()
	{		
		if(Panel_GuildSkill_Desc.gameObject.activeSelf)
		{
            foreach (var buttonInfo in buffList)
            {
                if (buttonInfo.Index == 1)
                {
                    Panel_GuildSkill_Desc.Index = buttonInfo.Index;
                    Panel_GuildSkill_Desc.buffInfo = buttonInfo.buffinfo;

                    break;
                }
            }
        }
		else
		{
			foreach (var buttonInfo in buffList)
			{
				if(buttonInfo.Index == 1)
				{
					Panel_GuildSkill_Desc.Index      = buttonInfo.Index;
					Panel_GuildSkill_Desc.buffInfo   = buttonInfo.buffinfo;
					
					break;
				}
			}
			Panel_GuildSkill_Desc.gameObject.SetActive(true);
		}
	}

	void OnClick_Buff_3()
	{		
		if(Panel_GuildSkill_Desc.gameObject.activeSelf)
		{
            foreach (var buttonInfo in buffList)
            {
                if (buttonInfo.Index == 2)
                {
                    Panel_GuildSkill_Desc.Index = buttonInfo.Index;
                    Panel_GuildSkill_Desc.buffInfo = buttonInfo.buffinfo;

                    break;
                }
            }
        }
		else
		{
			foreach (var buttonInfo in buffList)
			{
				if(buttonInfo.Index == 2)
				{
					Panel_GuildSkill_Desc.Index      = buttonInfo.Index;
					Panel_GuildSkill_Desc.buffInfo   = buttonInfo.buffinfo;
					
					break;
				}
			}
			Panel_GuildSkill_Desc.gameObject.SetActive(true);
		}
	}
	void OnClick_Buff_4()
	{		
		if(Panel_GuildSkill_Desc.gameObject.activeSelf)
		{
            foreach (var buttonInfo in buffList)
            {
                if (buttonInfo.Index == 3)
                {
                    Panel_GuildSkill_Desc.Index = buttonInfo.Index;
                    Panel_GuildSkill_Desc.buffInfo = buttonInfo.buffinfo;

                    break;
                }
            }
        }
		else
		{
			foreach (var buttonInfo in buffList)
			{
				if(buttonInfo.Index == 3)
				{
					Panel_GuildSkill_Desc.Index      = buttonInfo.Index;
					Panel_GuildSkill_Desc.buffInfo   = buttonInfo.buffinfo;
					
					break;
				}
			}
			
			Panel_GuildSkill_Desc.gameObject.SetActive(true);
		}
	}

	void OnClick_GuildJoin()
	{
		// 중복 클릭 방지
		if( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}

		// The localized request text is a format string that takes the guild name.
		string msg = string.Format( LocaleString.Find("Lobby.Guild.RequestJoin"), guildInfo.guild_name );

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( msg, OnApplyGuild, null, LocaleString.Find( "Common.Request" ), LocaleString.Find("Common.Cancel") );

	
	}

	void OnApplyGuild()
	{
		// Called as the first callback of the yes/no message; sends the application for this
		// guild's number.
		GuildManager.instance.ApplyGuild( guildInfo.guild_no );
	}
		
	void OnClick_Button_Close()
	{
		PanelRoot.Hide( this );
	}

	void OnBtnClick_GuildDetailInfo()
	{	
		// Passes GuildManager's visit guild info, not the guildInfo shown here, to the attendance
		// reward panel.
		PanelRoot.Show<UIPanel_Guild_AttendanceReward>().GuildInfo = GuildManager.instance.VisitGuildInfo;

	}

}
