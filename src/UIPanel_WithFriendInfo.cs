/*
 * Builds an invite list inside an NGUI grid for one of two tabs, friends or guild members. Each
 * tab's check handler ignores uncheck events and calls a refresh. The refresh first destroys every
 * grid child and then adds one FriendInfoPrefab row per eligible entry. Both list builders drop
 * anyone below the level limit in record 1 of Table_RaidInfo. They then switch the placeholder
 * objects and lay out the grid again.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDB;

[UIPanelPrefab("Prefabs/UI/NetPlay/Panel_WithFriendInfo", "Anchor_Center")]
public class UIPanel_WithFriendInfo : MonoBehaviour
{
	public GameObject Grid;
	public GameObject FriendInfoPrefab;
	public GameObject NoFriendGuild;

	/// <summary>
	/// Tab checkboxes; Start checks element 0, so the array needs at least one entry.
	/// </summary>
	public UICheckbox[] m_Tab_Recommend;
	GuildUserinfo m_GuildMemberInfo;
	
	public GuildUserinfo guildMemberInfo
	{
		get{return m_GuildMemberInfo;}
		set{m_GuildMemberInfo = value;}
	}
	
	/// <summary>
	/// Guild members shown in the grid, in the same order as their rows; rebuilt on each guild
	/// refresh and read by index in UpdateItem.
	/// </summary>
	List<GuildUserinfo> guildMemberInfoList = new List<GuildUserinfo>();
	
	public enum eInvite_TAB_TYPE
	{
		Firend,
		Guild,
	}
	
	//==========================================================================================
	// 한번만 생성되고 다시는 호출되지 않습니다.
	//==========================================================================================
	void Awake()
	{
		// Pushes the close handler onto UndoRoot, so undoing from there runs OnClick_Button_Close.
		PanelRoot.Register( this );
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(OnClick_Button_Close), false);
	}

	void Start()
	{
		m_Tab_Recommend[0].isChecked = true;
	}
	
	void Update()
	{
		
	}
	
	void OnCheck_WithFriend( bool isCheck )
	{
		// Uncheck events are ignored, so a tab switch rebuilds the grid only once, for the tab
		// that became checked.
		if(!isCheck)
		{
			return;
		}
		
		ReFreshFriendsList();
	}
	
	void OnCheck_WithGuildUser( bool isCheck )
	{
		if(!isCheck)
		{
			return;
		}
		
		ReFreshGuildList();
	}
	
	private void OnClick_Button_Close()
	{
		// Both pending selections are set to null before hiding, so a closed panel leaves no
		// friend chosen.
		CommunityManager.instance.JoinFriend = null;
		Player_Info.instance.PartyFriend = null;
		
		PanelRoot.Hide( this );
	}
	
	public void ReFreshFriendsList()
	{
		// Rows must be destroyed first, because the add methods only append rows.
		DeleteAllFriendsList();
		AddFriendsList();
	}
	
	public void ReFreshGuildList()
	{
		DeleteAllFriendsList();
		AddGuildMenberList();
	}
	
	private void AddGuildMenberList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid.gameObject);
		// Static widgets are turned off while rows are added, and the caller's setting is put back
		// at the end.
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		guildMemberInfoList.Clear();
		foreach(GuildUserinfo GuildMemberInfo in GuildManager.instance.GuildUserinfoList)
		{
			if(GuildMemberInfo.user_no == Player_Info.instance.User_no)
			{
				continue;
			}
			
			if(GuildMemberInfo.Hero == null)
			{
				continue;
			}
			
			// The level limit comes from raid record 1; if that record is missing, no one is
			// filtered by level.
			Record_RaidInfo Record = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
			if(Record != null && Record.LimitLevel > GuildMemberInfo.user_level )
			{
				continue;
			}
			
			guildMemberInfoList.Add(GuildMemberInfo);
			
			// Each kept member gets a row whose UIBossRaidFriendInfo receives the member data
			// before the row is activated.
			GameObject MemberInfo = NGUITools.AddChild(Grid.gameObject, FriendInfoPrefab);
			UIBossRaidFriendInfo Info = MemberInfo.GetComponent<UIBossRaidFriendInfo>();
			
			Info.guilduserInfo = GuildMemberInfo;
			
			MemberInfo.SetActive(true);
		}
		
		// The placeholder follows the full guild list count, not the rows added: if members exist
		// but all are filtered out, neither placeholder shows.
		if(0 < GuildManager.instance.GuildUserinfoList.Count)
		{
			NoFriend.SetActive(false);
			NoGuildUser.SetActive(false);
		}
		else
		{
			NoFriend.SetActive(false);
			NoGuildUser.SetActive(true);
		}
		
		// Resets the scroll view, lays out the rows again and refreshes the panel, so new rows are
		// drawn at their grid positions.
		Grid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = isStatic;
	}
	
	public GameObject NoFriend;
	public GameObject NoGuildUser;
	private void AddFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid.gameObject);
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		
		// Holds friends whose hero record chain is complete and who meet the raid level, sorted
		// afterwards by HeroLevelComparer.
		List<FriendInfo> friendInfolistTmp =new List<FriendInfo>();
		
		foreach (FriendInfo friendInfo in CommunityManager.instance.FriendInfoList.Values) 
		{
			if(friendInfo.m_HeroInfo == null)
			{
				continue;
			}
			
			if(friendInfo.m_HeroInfo.recordHeroInfo == null)
			{
				continue;
			}
			
			if(friendInfo.m_HeroInfo.recordHeroInfo.HeroDescInfo == null)
			{
				continue;
			}
			
			Record_RaidInfo Record = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
			if(Record != null && Record.LimitLevel > friendInfo.Lv )
			{
				continue;
			}

			friendInfolistTmp.Add(friendInfo);
		}
		
		friendInfolistTmp.Sort(new HeroLevelComparer());

		
		//================
		List<friend_tag_info_v25> join_friends = new List<friend_tag_info_v25>();
		
		// Collects friends whose join_friend tag still has time left, sorts them by
		// JoinTimeComparer and maps them back to FriendInfo by friend_user_no.
		foreach( FriendInfo friend in CommunityManager.instance.FriendInfoList.Values )
		{
			friend_tag_info_v25 tagInfo = CommunityManager.instance.FindFriendTagInfo(friend.ID, CommunityManager.E_TagType.join_friend);
			if( tagInfo == null )
				continue;
			
			if( tagInfo.remain_sec > 0 )
				join_friends.Add(tagInfo);
		}
		
		join_friends.Sort(new JoinTimeComparer());
		
		List<FriendInfo> join_friendInfos = new List<FriendInfo>();
		foreach( friend_tag_info_v25 tagInfo in join_friends )
		{
			FriendInfo friend = null;
			if( CommunityManager.instance.FriendInfoList.TryGetValue( tagInfo.friend_user_no, out friend ) )
			{
				join_friendInfos.Add(friend);
			}
		}
		//================
		
		
		int count = 0;
		// Plain friends go first, skipping any that also appear in the join list (matched by
		// Platform_User_ID), so no one gets two rows.
		foreach (FriendInfo friendInfo in friendInfolistTmp) 
		{
			if (friendInfo.m_HeroInfo == null)
				continue;
			
			bool isOverlapping = false;
			foreach( FriendInfo join_friend in join_friendInfos ) 
			{
				if( friendInfo.Platform_User_ID.Equals( join_friend.Platform_User_ID ) )
				{
					isOverlapping = true;
					break;
				}
			}
			
			if( isOverlapping )
				continue;
			
			// count is shared with the join loop, capping the whole grid at 50 rows; e.g. with 55
			// eligible plain friends the first loop stops at 50 and no join row is added.
			if(count==50)
			{
				break;
			}
			
			count++;
			GameObject FriendInfoObject = NGUITools.AddChild(Grid.gameObject, FriendInfoPrefab);
			UIBossRaidFriendInfo ListInfo = FriendInfoObject.GetComponent<UIBossRaidFriendInfo>();
			
			ListInfo.friendInfo = friendInfo;
			
			FriendInfoObject.SetActive(true);
		}
		
		// Join-tagged friends are appended after the plain ones; they skip the level filter and
		// only need a non-null hero info.
		foreach( FriendInfo friendInfo in join_friendInfos )
		{
			if (friendInfo.m_HeroInfo == null)
				continue;
	
			if(count==50)
			{
				break;
			}
			
			count++;
			GameObject FriendInfoObject = NGUITools.AddChild(Grid.gameObject, FriendInfoPrefab);
			UIBossRaidFriendInfo ListInfo = FriendInfoObject.GetComponent<UIBossRaidFriendInfo>();
			
			ListInfo.friendInfo = friendInfo;
			
			FriendInfoObject.SetActive(true);
		}
		
		//친구가 있는 경우
		if(0 < CommunityManager.instance.FriendInfoList.Count)
		{
			NoFriend.SetActive(false);
			NoGuildUser.SetActive(false);
		}
		else
		{
			NoFriend.SetActive(true);
			NoGuildUser.SetActive(false);
		}
		
		Grid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = isStatic;
	}
	
	private void DeleteAllFriendsList()
	{
		// Returns early when the grid is empty, leaving the panel's static flag untouched.
		int child = Grid.transform.childCount;
		if (0 >= child) {
			return;
		}
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid.gameObject);
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		// Walks from the last child down, so removals do not shift the indices still to be
		// visited.
		for (int i = child - 1; 0 <= i; i--) {
			Transform tranform = Grid.transform.GetChild(i);
			if (tranform == null) {
				continue;
			}
			
			GameObject gameObject = tranform.gameObject;
			
			if (gameObject == null) {
				continue;
			}
			
			NGUITools.DestroyImmediate(gameObject);
		}
		
		// Unparents anything left under the grid, so the next build starts from zero children.
		Grid.transform.DetachChildren();
		panel.widgetsAreStatic = isStatic;
	}
	
	//==========================================================================================
	// Grid 컨트롤
	//==========================================================================================
	private void UpdateItem (UIListItem item, int index)
	{
		// A row gets the member at its index the first time, and again when its stored user_no
		// differs from the user_no at that index in GuildManager's list; otherwise the row is left
		// as it is.
		if (item.Target.GetComponent<UIItem_GuildDungeonMember>().guildMemberInfo == null)
		{
			item.Target.GetComponent<UIItem_GuildDungeonMember>().guildMemberInfo = guildMemberInfoList[index];
			item.Target.GetComponent<UIItem_GuildDungeonMember>().UpdateInfo();
		}
		else if (false == GuildManager.instance.GuildUserinfoList[index].user_no.Equals(item.Target.GetComponent<UIItem_GuildDungeonMember>().guildMemberInfo.user_no) )
		{
			item.Target.GetComponent<UIItem_GuildDungeonMember>().guildMemberInfo = guildMemberInfoList[index];
			item.Target.GetComponent<UIItem_GuildDungeonMember>().UpdateInfo();
		}
	}
}
