/*
 * Arena lobby panel. Awake registers it, stacks BattleExit as the undo command, switches the
 * current mode party group to the arena group and writes the party name. On show begin,
 * UpdateAtkAndDefCount fills the play and defence counts, rank, buff buttons and stamina, and
 * UpdateBattleArenaInfo fills the win rate and party icons. Battle start runs
 * Coroutine_BattleReady, which checks the arena coin, mission stamina and search time, fetches
 * opponents through ArenaManager and opens the ready panel. The buff buttons go through
 * ChangeSelectButton, which stores the chosen buff in Player_Info.player_buff.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/Arena/Panel_BattleArena", "Anchor_Center")]
public class UIPanel_BattleArena : MonoBehaviour {

	public GameObject PartySlotEmpty1;
	public GameObject PartySlotEmpty2;



	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();

	public UILabel Label_SuccessiveWin;
	public UILabel Label_MaxSuccessiveWin_Value;
	public UILabel Label_MyRank_Value;
	public UILabel Label_RankPoint_Value;
	public UILabel Label_Strikerate_Value;
	public UILabel Label_WinCount_Value;
	public UILabel Label_DefeatCount_Value;
	public UILabel Label_JoinCount_Value;
	public UILabel Label_DefCount_Value;

	public UIInput input_WinMessage;
	/// <summary>
	/// Indices 0, 1 and 2 are the attack, defence and resist buttons; ChangeSelectButton needs all
	/// three.
	/// </summary>
	public GameObject[] Button_Buff;
    public UILabel Label_ModePartyName;
	public UILabel Label_Stamina;


	/// <summary>
	/// Values count up from 2004: eDefence is 2005, eAttResist 2006 and eMax 2007; player_buff
	/// holds these numbers.
	/// </summary>
	enum eArenaBuffType
    {
        eAttack = 2004,
        eDefence,
        eAttResist,
        eMax,

    }
    private void Awake()
    {
        PanelRoot.Register(this);
        UndoRoot.StackCommand(this, BattleExit);
		GetComponent<ShowHidePanel>().onShowBegin = startUpdateBattleArenaInfo;

        // Set before the first show, so the party lookups in UpdateBattleArenaInfo read the arena
        // group.
        Player_Info.instance.CurrentModePartyGroup = Player_Info.ePartyGroup.eGroup_Arena;
        // Text is "(" followed by the arena party name and the localized suffix.
        Label_ModePartyName.text = string.Format("(" + Player_Info.instance.GetCurrentPartyName(Player_Info.ePartyGroup.eGroup_Arena) + LocaleString.Find("Lobby.TeamSetting.ModePartyInfo")); 
    }

	private void OnDestroy()
	{
		m_PartySlotInfoList = null;

		PartySlotEmpty1 = null;
		PartySlotEmpty2 = null;


		Label_SuccessiveWin =  null;
		Label_MaxSuccessiveWin_Value =  null;
		Label_MyRank_Value =  null;
		Label_RankPoint_Value = null;
		Label_Strikerate_Value = null;
		Label_WinCount_Value = null;
		Label_DefeatCount_Value = null;
		Label_JoinCount_Value = null;
		Label_DefCount_Value = null;
		input_WinMessage = null;
		Label_ModePartyName = null;
		Button_Buff = null;
	}

	private void startUpdateBattleArenaInfo()
	{
		UpdateAtkAndDefCount();
		StartCoroutine(Coroutine_UpdateBattleArenaInfo());
	}

	/// <summary>
	/// Undo command: closes the arena through the receiver and returns to the competition popup.
	/// </summary>
	private void BattleExit()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();
		 PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

	void Update()
	{
		
	}

	void UpdateAtkAndDefCount()
	{
		PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena);
        // Shown as current over max plus the unit, for example "3 / 5" and the unit text.
        Label_JoinCount_Value.text = playCoin.Current + " / " + playCoin.Max + " " + LocaleString.Find("Common.Number");
		
		// Remaining defences are the console maximum minus defence_cnt; for example, a maximum of
		// 10 with 3 used shows "7 / 10".
		Label_DefCount_Value.text = (ConsoleValue.Find("ReNewArenaMaxDefence") - RankingManager.instance.MyRankArena.defence_cnt)  + " / " +  ConsoleValue.Find("ReNewArenaMaxDefence") + " " + LocaleString.Find("Common.Number");

		Label_MyRank_Value.text = RankingManager.instance.MyRankArena.rank + "" + LocaleString.Find("Arena.rank");

		// A player_buff of 0 is treated as 2004, attack; any value outside 2004 to 2006 leaves the
		// buttons unchanged.
		ChangeSelectButton((eArenaBuffType)(Player_Info.instance.player_buff == 0 ? 2004 : Player_Info.instance.player_buff));

		// Stamina cost comes from stage record 9000, the same stage Coroutine_BattleReady checks;
		// "2" is shown when it is missing.
		Stage_Info si = WorldMapManager.instance.FindRecordStageInfo(9000);
        if (si == null)
        {
			Label_Stamina.text = "2";
        }
        else
        {
			Label_Stamina.text = si.UseStamina.ToString();
        }

	}

	void UpdateBattleArenaInfo()
	{
		// The float sum makes the division below fractional; zero matches skip it to avoid
		// dividing by zero.
		float matchCount = (int)Player_Info.instance.Arena_win_count + (int)Player_Info.instance.Arena_defeat_count;
		if (matchCount == 0)
		{
			Label_Strikerate_Value.text = "0%";
		}
		else
		{
			// For example, 3 wins and 1 loss give 3 / 4 * 100 = 75, shown as "75.00%".
			float fRateRef = ((int)Player_Info.instance.Arena_win_count / matchCount) * 100f;
			Label_Strikerate_Value.text = fRateRef.ToString("0.00") + "%";
		}

		
        Label_WinCount_Value.text = Player_Info.instance.Arena_win_count.ToString() + LocaleString.Find("Arena.Win");
		Label_DefeatCount_Value.text = Player_Info.instance.Arena_defeat_count.ToString() + LocaleString.Find("Arena.Lose");

		// Same slot rules as the attribute dungeon panel, but read from CurrentModePartyGroup.
		for (int i = 0; i < m_PartySlotInfoList.Count; i++)
        {
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i);
				if( i == 1)
				{
					PartySlotEmpty1.SetActive(false);
				}
				else if( i == 2)
				{
					PartySlotEmpty2.SetActive(false);
				}
			}
			else
			{
                m_PartySlotInfoList[i].gameObject.SetActive(false);
				
				if( i == 1)
				{
					PartySlotEmpty1.SetActive(true);
				}
				else if( i == 2)
				{
					PartySlotEmpty2.SetActive(true);
				}
			}
        }
	}
	
	private IEnumerator Coroutine_UpdateBattleArenaInfo()
	{
	    UpdateBattleArenaInfo();
		yield break;
	}

	void OnClick_TeamSetting()
    {
		if (UITouchBlocker.TryLock(0.4f) == false)
	            return;

        RootScript.Get<UIEventReceiver_SelectCharState>().IsArenaOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }
    
    void OnClick_BattleStart()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

		StartCoroutine( Coroutine_BattleReady(false));
    }

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	void OnClick_BattleExit()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;
              
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }
    
    /// <summary>
    /// Checks run in order and each failure shows its message and stops, except a missing stage
    /// 9000, which stops silently.
    /// </summary>
    IEnumerator Coroutine_BattleReady(bool i_useGem)
	{

		if(  Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).isEmpty)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Arena.PlayCoin.No") );
			yield break;
		}
	
		Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo( 9000 );
		if( stageInfo == null )
			yield break;
		
		// Mission coin must cover the stage's UseStamina; for example, 1 left against a cost of 2
		// is refused.
		if(Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Mission).isEmpty || Player_Info.instance.GetPlayCoin( PlayCoin.PlayCoinType.Mission).Current < (int)stageInfo.UseStamina)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Arena.NoStamina.Count") );
			yield break;
		}


		

        // Search is refused until the server time reaches ArenaTrySearch.
        if (Player_Info.instance._serverDateTime.GetServerDateTime() < ArenaManager.instance.ArenaTrySearch)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.SearchRetryNo"));
            yield break;
        }
     

		// Start data and old rewards are cleared before fetching opponents, so nothing from an
		// earlier battle carries over.
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
	
		yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_OPPONENTS_R());
		
		if(ArenaManager.instance.arenaopponents == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(  LocaleString.Find("Arena.PlayerPool.No") ); 
			yield break;
		}

		// Counts are refreshed after the fetch, before the ready panel opens.
		UpdateAtkAndDefCount();

		PanelRoot.Show<UIPanel_BattleArenaReady_RW>();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseArena();
		yield break;

	}
	

	// 버프 타입 변경
	void ChangeSelectButton(eArenaBuffType ebuffType)
	{
		int party_Type = 0;

		// party_Type stays 0 only on the default path, which returns before anything is written.
		switch(ebuffType)
		{
		case eArenaBuffType.eAttack:
			party_Type = (int)eArenaBuffType.eAttack;
			break;
		case eArenaBuffType.eDefence:
			party_Type = (int)eArenaBuffType.eDefence;
			break;
		case eArenaBuffType.eAttResist:
			party_Type = (int)eArenaBuffType.eAttResist;
			break;
		default:
			return;
		}


		// Exactly one button is active: the one matching the chosen type.
		Button_Buff[0].SetActive(eArenaBuffType.eAttack == ebuffType);
		Button_Buff[1].SetActive(eArenaBuffType.eDefence == ebuffType);
		Button_Buff[2].SetActive(eArenaBuffType.eAttResist == ebuffType);

		
		Player_Info.instance.player_buff = party_Type;
	}
	
	void OnClick_AddReg()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
	            return;

		ChangeSelectButton(eArenaBuffType.eAttResist);
	}

	

	void OnClick_AddAtk()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
	            return;

		ChangeSelectButton(eArenaBuffType.eAttack);
	}
	
	void OnClick_AddDef()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
	            return;

		ChangeSelectButton(eArenaBuffType.eDefence);
	}
}
