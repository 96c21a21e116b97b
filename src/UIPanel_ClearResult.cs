/*
 * Shows the boss raid result screen. UpdateClearResult writes the battle time and shows the
 * remake-room button when the first entry's user is the room master. It then orders the entries by
 * rating, highest first, and fills one item widget per entry. The exit and retry buttons share one
 * lock flag. Each calls EndSet to record the retry and auto-room choices and queue the other
 * listed users as friends, then fades out and loads the character select level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One player's row on the result screen. UpdateClearResult sorts rows by mRating, and EndSet reads
/// mUserNo.
/// </summary>
public class RaidResultInfo
{
	public bool mMySelf = false;
	public long mUserNo = 0;
	public long mRank = 0;
	public float mRating = 0.0f;
	public string mRankSpriteName = string.Empty;

	public string mUserNicName = string.Empty;
	
	public Play_Hero_Info mHeroInfo = new Play_Hero_Info();
	public NetGameUserInfo.RewardInfo mReward_Rank = null;
	public List<NetGameUserInfo.RewardInfo> mReward_Clear = new List<NetGameUserInfo.RewardInfo>();
}

[UIPanelPrefab("Prefabs/UI/Level/Panel_RaidClearResult", "Anchor_TopRight")]
public class UIPanel_RaidClearResult : MonoBehaviour
{
	public UILabel label_playTimeValue;
	public GameObject Obj_ReMakeRoomButton;
	public List<RaidResultInfo> m_RaidResultInfo = null;
	public UIItem_RaidResultInfo[] m_Item_RaidResultInfo; 
    
	/// <summary>
	/// Set by the first exit or retry click and never cleared here, so later clicks are ignored
	/// while the fade and level load run.
	/// </summary>
	bool blockButtonExit = false;

	void Awake()
	{
		PanelRoot.Register<UIPanel_RaidClearResult>(this);
		
		// Every item starts hidden; UpdateClearResult shows only as many as there are entries.
		for(int i=0; i<m_Item_RaidResultInfo.Length; i++)
		{
			m_Item_RaidResultInfo[i].gameObject.SetActive(false);
		}
	}

	void Start()
	{
		SceneState_Level.instance.mainCameraController.CustomInterpolationView(3);
	}

	public float playTime { get; set; }
	public void UpdateClearResult(List<RaidResultInfo> RaidResultInfo, int i_BattleTime = 0)
	{
		if(0 != i_BattleTime)
		{
			// Splits seconds into minutes and seconds; for example, 135 gives 2 and 15.
			int minute = i_BattleTime / 60;
			int second = i_BattleTime % 60;
			
			label_playTimeValue.text = string.Format(LocaleString.Find("NetPlay.BossRaid.BattlePlayTimeValue"), minute, second);	
		}
		else
		{
			label_playTimeValue.text = LocaleString.Find("NetPlay.BossRaid.BattlePlayTimeValueError");
		}
		
		m_RaidResultInfo = RaidResultInfo;
		if(null == m_RaidResultInfo)
			return;
		
		// This checks entry 0 in its incoming position, before the sort below reorders the list.
		if(NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().RoomMaster.GetUserID() != 0 && 
				m_RaidResultInfo[0].mUserNo == NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame().RoomMaster.GetUserID())
			Obj_ReMakeRoomButton.SetActive(true);
		else
			Obj_ReMakeRoomButton.SetActive(false);
		
		if(2 <= m_RaidResultInfo.Count)
		{
			// Bubble sort by mRating, highest first: each pass swaps neighbours that are out of
			// order, so ratings 1, 3, 2 become 3, 2, 1. Equal ratings are never swapped, so ties
			// keep their order.
			for(int j = 0; j < m_RaidResultInfo.Count - 1; j++)
			{
				for(int i = 0; i < m_RaidResultInfo.Count - 1; i++)
				{					
					if(m_RaidResultInfo[i].mRating < m_RaidResultInfo[i+1].mRating)
					{
						RaidResultInfo tempInfo = new RaidResultInfo();
						tempInfo = m_RaidResultInfo[i];
						m_RaidResultInfo[i] = m_RaidResultInfo[i + 1];
						m_RaidResultInfo[i + 1] = tempInfo;						
					}
				}
			}
		}
		
		for(int i=0; i<m_RaidResultInfo.Count; i++)
		{
			m_Item_RaidResultInfo[i].gameObject.SetActive(true);
			m_Item_RaidResultInfo[i].Set_RaidResultInfo(m_RaidResultInfo[i]);
		}
	}
	
	IEnumerator Coroutine_LevelClear_Exit()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

		LevelFacade.LoadLevel("Character_select");
	}

	void OnClick_Button_Exit()
	{
		if(true == blockButtonExit)
			return;
		
		blockButtonExit = true;
		
		EndSet(false, false);
		
		StartCoroutine(Coroutine_LevelClear_Exit());
	}
	
	void OnClick_Button_ReTry()
	{
		if(true == blockButtonExit)
			return;
		
		blockButtonExit = true;
		
		EndSet(true, false);

		StartCoroutine(Coroutine_LevelClear_Exit());
	}
	
	void OnClick_Button_ReTry_WithFriend()
	{
		if(true == blockButtonExit)
			return;
		
		blockButtonExit = true;
		
        EndSet(true, true);
		
		StartCoroutine(Coroutine_LevelClear_Exit());
	}
	
	void OnClick_Button_ReTry_WithFriend_NoMaster()
	{	
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("NetPlay.BossRaid.ReTryWithFriendNoMaster");
	}

	/// <summary>
	/// Stores the retry choice in StartLevel_Info and clears any previous friend list. It sets
	/// AutoMakeRoom and clears the invite data when a room will be made. It then adds every result
	/// user except the local player to the friend list.
	/// </summary>
	void EndSet(bool reTry, bool makeRoom)
	{
		StartLevel_Info.netRaidMode = reTry;
	
		NetPlay_BossRaidGame bossRaidGame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		if(null != bossRaidGame.FriendUserNo && 0 != bossRaidGame.FriendUserNo.Count)
		{
			bossRaidGame.FriendInfoClear();
		}

		bossRaidGame.AutoMakeRoom = makeRoom;
		if(makeRoom)
		{
			bossRaidGame.GetInvateData().ClearInfo();
		}
		
		if(null == m_RaidResultInfo || 1 > m_RaidResultInfo.Count)
			return;
		
		for(int i=0; i<m_RaidResultInfo.Count; i++)
		{
            if (m_RaidResultInfo[i].mUserNo == Player_Info.instance.User_no)
                continue;
			
			bossRaidGame.FriendUserNoAdd(m_RaidResultInfo[i].mUserNo);
		}
	}

}
