/*
 * Drives the guild siege battle info panel. Each time the panel begins to show, it fills the party
 * and supporter hero icons from the current mode party. It then fetches the guild's siege rank and
 * writes the point, rank and join-count labels. The back action and the exit button both clear
 * IsSiegeBattleOpen and close the panel, while the team-setting button sets the flag true before
 * switching screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Guild_SiegeBattle/Panel_GuildSiegeBattle_Info", "Anchor_Center")]
public class UIPanel_GuildSiegeBattle_Info : MonoBehaviour
{
	/// <summary>
	/// Placeholder for party slot 1, shown only when that slot has no hero; slot 0 has no
	/// placeholder.
	/// </summary>
	public GameObject PartySlotEmpty1;

	/// <summary>
	/// Placeholder for party slot 2, toggled the same way as PartySlotEmpty1.
	/// </summary>
	public GameObject PartySlotEmpty2;

	public UILabel Label_SiegePoint_Title;

	public UILabel Label_Guild_SiegePoint_Value;

	public UILabel Label_Guild_Siege_Rank_Value;

	public UILabel Label_MySiege_Point_Value;

	public UILabel Label_JoinCount_Value;

	public UILabel Label_JoinRecharge_Value;

	public GameObject m_JoinInfo;

	public UILabel Label_ModePartyName;

	/// <summary>
	/// Element i shows party slot i, matched by casting the index to Player_Info.ePartySlot.
	/// </summary>
	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();

	/// <summary>
	/// Element j shows party slot 3 + j; elements that would map to slot 8 or higher are never
	/// filled.
	/// </summary>
	public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

	private void Awake()
	{
		PanelRoot.Register(this);
		// The back action runs SiegeBattleExit, which does what OnClick_Exit does but without
		// taking a touch lock.
		UndoRoot.StackCommand(this, SiegeBattleExit);
		// The info is rebuilt on every show, so the values reflect the party and server data at
		// that moment rather than at creation.
		GetComponent<ShowHidePanel>().onShowBegin = startUpdateSiegeBattleInfo;
	}

	private void Start()
	{
		// Set once in Start, so it is not refreshed when the panel is shown again.
		Label_ModePartyName.text = string.Format("(" + LocaleString.Find("Lobby.Guild.SiegeBattle") + LocaleString.Find("Lobby.TeamSetting.ModePartyInfo"));
	}

	private void OnDestroy()
	{
		// Drops the inspector references when the panel is destroyed.
		m_PartySlotInfoList = null;
		PartySlotEmpty1 = null;
		PartySlotEmpty2 = null;
		m_SupportersInfoList = null;
		Label_SiegePoint_Title = null;
		Label_Guild_SiegePoint_Value = null;
		Label_Guild_Siege_Rank_Value = null;
		Label_MySiege_Point_Value = null;
		Label_JoinCount_Value = null;
		Label_JoinRecharge_Value = null;
		m_JoinInfo = null;
		Label_ModePartyName = null;
	}

	private void SiegeBattleExit()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen = false;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseSiegeBattleInfo();
	}

	private void startUpdateSiegeBattleInfo()
	{
		StartCoroutine(UpdateSiegeBattleInfo());
	}

	/// <summary>
	/// Formats seconds as minutes plus seconds with locale suffixes: 125 gives 2 minutes and 5
	/// seconds, 45 gives only 45 seconds, and 0 returns the bare text "0".
	/// </summary>
	private string clearTimeToString_Locale(int i_clearTime)
	{
		if (i_clearTime == 0)
		{
			return "0";
		}
		int minutes = (int)((float)i_clearTime / 60f);
		int seconds = (int)((float)i_clearTime % 60f);
		if (minutes == 0)
		{
			return seconds + LocaleString.Find("Level.Window.LevelClearResult.Second");
		}
		return minutes + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " + seconds + LocaleString.Find("Level.Window.LevelClearResult.Second");
	}

	/// <summary>
	/// Party and supporter icons are filled first. The rank fetch must finish before
	/// MyGuildSiegeRankingInfo is read below.
	/// </summary>
	public IEnumerator UpdateSiegeBattleInfo()
	{
		yield return StartCoroutine(UpdatePartyInfo());
		yield return StartCoroutine(UpdateSupportersInfo());
		yield return StartCoroutine(GuildRankingManager.instance.Coroutine_GetMyGuildSiegeRank(GuildRankingManager.eRanking.eSiegeBattle_Castle));
		// Only the second or third castellan guild performs this extra board read before the
		// labels are written.
		if (GuildManager.instance.GuildSiegeBattleInfo.iCastellanGuildNo2 == GuildManager.instance.MyGuildInfo.guild_no || GuildManager.instance.GuildSiegeBattleInfo.iCastellanGuildNo3 == GuildManager.instance.MyGuildInfo.guild_no)
		{
			yield return StartCoroutine(GuildManager.instance.Coroutine_CLANNER_GAME_PLAY_BOARD_R());
		}
		Label_SiegePoint_Title.text = string.Format(LocaleString.Find("Lobby.Guild.SiegeBattle.RecordTitle"), GuildManager.instance.GuildSiegeBattleInfo.iCastleNo);
		Label_Guild_SiegePoint_Value.text = GuildRankingManager.instance.MyGuildSiegeRankingInfo.iSiegePoint.ToString() + LocaleString.Find("Wave.point");
		int iCurRanking = GuildRankingManager.instance.MyGuildSiegeRankingInfo.iRanking;
		Label_Guild_Siege_Rank_Value.text = iCurRanking + LocaleString.Find("Wave.rank");
		Label_MySiege_Point_Value.text = GuildManager.instance.GuildSiegeBattleInfo.iMy_SiegeScore + LocaleString.Find("Wave.point");
		// The join count depends on the guild's castellan role. The main castellan and
		// non-castellan guilds show current/max of their coin type, while the second and third
		// castellans show only the current count with their own suffix.
		if (GuildManager.instance.GuildSiegeBattleInfo.iCastellanGuildNo == GuildManager.instance.MyGuildInfo.guild_no)
		{
			PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildSiegeDungeon);
			Label_JoinCount_Value.text = playCoin.Current + "/" + playCoin.Max + LocaleString.Find("Common.Number");
		}
		else if (GuildManager.instance.GuildSiegeBattleInfo.iCastellanGuildNo2 == GuildManager.instance.MyGuildInfo.guild_no)
		{
			PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildSiegeDungeon);
			Label_JoinCount_Value.text = playCoin.Current + LocaleString.Find("Lobby.Guild.SiegeBattle.Count2");
		}
		else if (GuildManager.instance.GuildSiegeBattleInfo.iCastellanGuildNo3 == GuildManager.instance.MyGuildInfo.guild_no)
		{
			PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildSiegeDungeon);
			Label_JoinCount_Value.text = playCoin.Current + LocaleString.Find("Lobby.Guild.SiegeBattle.Count3");
		}
		else
		{
			PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildSiegeBattle);
			Label_JoinCount_Value.text = playCoin.Current + "/" + playCoin.Max + LocaleString.Find("Common.Number");
		}
	}

	/// <summary>
	/// For each slot, the hero is assigned to the icon when FindParty returns one. Otherwise the
	/// icon object is hidden, and for slots 1 and 2 the matching placeholder is shown instead.
	/// </summary>
	private IEnumerator UpdatePartyInfo()
	{
		for (int i = 0; i < m_PartySlotInfoList.Count; i++)
		{
			if (Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i) != null)
			{
				m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, (Player_Info.ePartySlot)i);
				if (i == 1)
				{
					PartySlotEmpty1.SetActive(false);
				}
				else if (i == 2)
				{
					PartySlotEmpty2.SetActive(false);
				}
				continue;
			}
			m_PartySlotInfoList[i].gameObject.SetActive(false);
			if (i == 1)
			{
				PartySlotEmpty1.SetActive(true);
			}
			else if (i == 2)
			{
				PartySlotEmpty2.SetActive(true);
			}
		}
		yield break;
	}

	private IEnumerator UpdateSupportersInfo()
	{
		for (int j = 0; j < m_SupportersInfoList.Count; j++)
		{
			// Example: j = 0 maps to slot 3 and j = 4 to slot 7. At j = 5 the slot would be 8, so
			// the loop stops.
			Player_Info.ePartySlot i = (Player_Info.ePartySlot)(3 + j);
			if (8 <= (int)i)
			{
				break;
			}
			if (Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, i) != null)
			{
				// IsEmpty is set alongside heroInfo so an empty slot clears any hero left from an
				// earlier show.
				m_SupportersInfoList[j].IsEmpty = false;
				m_SupportersInfoList[j].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentModePartyGroup, i);
			}
			else
			{
				m_SupportersInfoList[j].IsEmpty = true;
				m_SupportersInfoList[j].heroInfo = null;
			}
		}
		yield break;
	}

	private void OnClick_Exit()
	{
		// The 0.4 second touch lock drops repeated taps while the close is in progress.
		if (UITouchBlocker.TryLock(0.4f))
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen = false;
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseSiegeBattleInfo();
		}
	}

	public void OnClick_TeamSetting()
	{
		if (UITouchBlocker.TryLock(0.4f))
		{
			// Unlike the exit paths, this sets IsSiegeBattleOpen true. It then closes both the
			// castle map and this panel before opening team setting.
			RootScript.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen = true;
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseSiegeBattle_CastleMap();
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseSiegeBattleInfo();
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
		}
	}
}
