/*
 * Wave mode lobby panel showing the player's wave rank, rank points, furthest stage and clear
 * time, the wave party and its supporters, and the entry coin count. Each time the panel begins to
 * show, the current party group is switched to the infinite wave group and the info is redrawn.
 * Update refreshes the coin count and recharge text every frame. The start, exit and team setting
 * buttons ignore taps when UITouchBlocker.TryLock fails, and they route through
 * UIEventReceiver_SelectCharState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Wave/Panel_Wave", "Anchor_Center")]
public class UIPanel_Wave : MonoBehaviour
{
	public GameObject PartySlotEmpty1;
    public GameObject PartySlotEmpty2;

	public UILabel Label_MyRank_Value;
	public UILabel Label_RankPoint_Value;
	public UILabel Label_ClearStage_Value;
	public UILabel Label_ClearTime_Value;

	public UILabel Label_JoinCount_Value;
	public UILabel Label_JoinRecharge_Value;

	public UILabel Label_ModePartyName;


	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
    
    public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();


	void Awake()
	{
		PanelRoot.Register<UIPanel_Wave>(this);
		// waveExit is registered with UndoRoot. It does the same as the exit button, minus the
		// touch lock.
		UndoRoot.StackCommand(this, waveExit);
		// This hook runs at the start of each show, so the data is redrawn every time the panel
		// opens.
		GetComponent<ShowHidePanel>().onShowBegin = startUpdateWaveInfo;
	}

    private void OnDestroy()
    {
		m_PartySlotInfoList.Clear();
        m_PartySlotInfoList = null;
		PartySlotEmpty1 = null;
		PartySlotEmpty2 = null;

	    m_SupportersInfoList.Clear();
        m_SupportersInfoList = null;

		Label_MyRank_Value = null;
		Label_RankPoint_Value = null;
		Label_ClearStage_Value = null;
		Label_ClearTime_Value = null;

		Label_JoinCount_Value = null;
		Label_JoinRecharge_Value = null;
		Label_ModePartyName = null;
    }

    private void waveExit()
    {
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseWave();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

	private void startUpdateWaveInfo()
	{
		// Set before the redraw, because UpdateWaveInfo and UpdateSupportersInfo read parties from
		// CurrentModePartyGroup.
		Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_InfiniteWave;
		Label_ModePartyName.text = string.Format("(" + Player_Info.instance.GetCurrentPartyName(Player_Info.ePartyGroup.eGroup_InfiniteWave) + LocaleString.Find("Lobby.TeamSetting.ModePartyInfo"));
		StartCoroutine(Coroutine_UpdateWaveInfo());
	}

	void Start()
	{

	}

	void Update()
	{
		PlayCoin LocalPlayCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Wave);
		// Shows the current and maximum coins as "current/max" followed by the localized number
		// suffix.
		Label_JoinCount_Value.text = LocalPlayCoin.Current.ToString() + "/" + LocalPlayCoin.Max.ToString() + LocaleString.Find("Common.Number");
		Label_JoinRecharge_Value.text = LocalPlayCoin.SecondsToChargeText;
	}


	private string clearTimeToString_Locale(int i_clearTime)
	{
		if (i_clearTime == 0)
		{
			// Zero returns a bare "0" with no unit.
			return "0";
		}

		string timeString = string.Empty;

		// Splits the seconds into whole minutes and leftover seconds. 125 gives 2 and 5 and is
		// shown as minutes then seconds; 45 gives 0 and 45 and is shown as seconds only.
		int min = (int)(i_clearTime / 60.0f);
		int sec = (int)(i_clearTime % 60.0f);
		if (min == 0)
		{
			// 몇 초
			timeString = sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
		}
		else
		{
			// 몇 분 몇 초
			timeString = min.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " + sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
		}

		return timeString;
	}

	// 웨이브 정보 갱신
	private void UpdateWaveInfo()
	{
		// 나의 랭킹 정보
		if (0 < RankingManager.instance.MyWaveRankPercent)
		{
			// The percent is appended with two decimals only when it is positive, e.g. 3.456
			// becomes "3.46". Otherwise only the rank is shown.
			string strTemp = string.Format("{0:F2}", RankingManager.instance.MyWaveRankPercent);
			Label_MyRank_Value.text = RankingManager.instance.MyWaveRank.ToString() + LocaleString.Find("Wave.rank") + "(" + strTemp + "%)";
		}
		else
		{
			Label_MyRank_Value.text = RankingManager.instance.MyWaveRank.ToString() + LocaleString.Find("Wave.rank");
		}
		// 랭크 포인트
		Label_RankPoint_Value.text = Player_Info.instance.Wave_rank_point.ToString() + LocaleString.Find("Wave.point");	

		// 도달 스테이지
		// 단계 + 스테이지
		Label_ClearStage_Value.text = WaveStageInfo.GetWaveDifficultyString(RankingManager.instance.MyWaveClearMapIndex) + " " + RankingManager.instance.MyWaveClearStage.ToString();
		
		// 도달 시간
		Label_ClearTime_Value.text = clearTimeToString_Locale(RankingManager.instance.MyWaveClearTime);


		// 대표팀
		for (int i = 0; i < m_PartySlotInfoList.Count; ++i)
		{
			// List position i maps to ePartySlot i. Slot 0 has no empty placeholder; slots 1 and 2
			// toggle PartySlotEmpty1 and PartySlotEmpty2. For a slot with no hero, the icon object
			// is deactivated.
			if (null != Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i))
			{
				m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i);

				if (1 == i)
				{
					PartySlotEmpty1.SetActive(false);
				}
				else if(2 == i)
				{
					PartySlotEmpty2.SetActive(false);
				}
			}
			else
			{
				m_PartySlotInfoList[i].gameObject.SetActive(false);
				if (1 == i)
				{
					PartySlotEmpty1.SetActive(true);
				}
				else if (2 == i)
				{
					PartySlotEmpty2.SetActive(true);
				}
			}
		}

		// 서포터 
		UpdateSupportersInfo();

	}




    public void UpdateSupportersInfo()
    {
        for (int i = 0; i < m_SupportersInfoList.Count; ++i)
        {
			// Supporter i uses party slot 3 + i, and the method returns once the slot reaches 8.
			// At most five supporters, in slots 3 to 7, are shown: i = 4 is slot 7, and i = 5
			// stops.
			Player_Info.ePartySlot iSupporterSlotNumber = (Player_Info.ePartySlot)(3 + i);
            if (8 <= (int)iSupporterSlotNumber)
            {
                return;
            }
            if (null != Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, iSupporterSlotNumber))
            {
                m_SupportersInfoList[i].IsEmpty = false;
                m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, iSupporterSlotNumber);
            }
            else
            {
                // An empty supporter slot also has its heroInfo cleared.
                m_SupportersInfoList[i].IsEmpty = true;
                m_SupportersInfoList[i].heroInfo = null;
            }
        }
    }

	private IEnumerator Coroutine_UpdateWaveInfo()
    {
		// 웨이브 정보 갱신
		UpdateWaveInfo();    
		
		// Completes in its first step, since the redraw itself is synchronous.
		yield break;	   
    }

	void OnClick_WaveStart()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		// With no supporters, the player confirms first: Yes runs onWaveStart and No does nothing.
		if (0 == Player_Info.instance.GetModeSupportersCount())
		{
			 PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
                                    LocaleString.Find("Wave.NoSupporters"),
                                    onWaveStart,
                                    null,
                                    LocaleString.Find("Common.Yes"),
                                    LocaleString.Find("Common.No"));
		}
		else
		{
			onWaveStart();
		}
	}

    private void onWaveStart()
    {
        // The wave does not start here directly; the buff shop and friends panel opens with its
        // battle state set to wave.
        PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_Wave;
    }

	void OnClick_WaveExit()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
        
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseWave();
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();        
	}

	public void OnClick_TeamSetting()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		// IsWaveOpen is set first, so it is already true when OnCloseWave and OnOpenTeamSetting
		// run.
		RootScript.Get<UIEventReceiver_SelectCharState>().IsWaveOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseWave();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }
}
