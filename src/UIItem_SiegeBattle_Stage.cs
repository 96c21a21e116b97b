/*
 * Drives one stage entry in the guild siege list, either a castle siege stage or an underground
 * dungeon. The owner sets the castle number and dungeon info, then calls UpdateSiegeStageInfo or
 * UpdateeUnderStageInfo; whichever ran last sets eStageType, and OnClick_Join uses that to pick
 * its checks. After the player confirms, a coroutine resets the shared StartLevel_Info,
 * EndLevel_Info and reward list, sends the start request through GuildManager, waits for
 * CLAN_SIEGE_START_OK and loads the Level scene only when ErrorCode is 0. ReleaseAutoGame ends
 * auto play when the coin, slot or stamina check fails, and it is also handed to the confirm panel
 * as a callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIItem_SiegeBattle_Stage : cUIScrollListBase
{

	/// <summary>
	/// Selects which branch OnClick_Join runs; only the two Update methods set it.
	/// </summary>
	public enum eStage
	{
		eStage_Siege			= 0,
		eStage_Under			= 1,
	}
	
	[SerializeField] 
	private UITextureFromAssetBundle m_MapImage;
	
	public GameObject m_Item_Castle;
	public GameObject m_Item_UndergroundDungeon;
	
	public UILabel Label_Name;
	public UILabel staminaUse;
	public UILabel label_Difficulty;
	public UILabel Label_DungeonName;
	
	/// <summary>
	/// Castle number sent with both start requests, alongside the stage index.
	/// </summary>
	private int m_iCastleNo = 0;
	private eStage eStageType = eStage.eStage_Siege;
	/// <summary>
	/// Starts as an empty instance; SetDungeonInfo replaces it, and the Update, join and start
	/// methods read StageInfo from it.
	/// </summary>
	private Guild_Siege_DungeonInfo m_SiegeStageInfo = new Guild_Siege_DungeonInfo();
	public GameObject Blocker;
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		m_MapImage = null;
		m_Item_Castle = null;
		m_Item_UndergroundDungeon = null;
		this.Label_Name = null;
		this.staminaUse = null;
		this.label_Difficulty = null;
		this.Label_DungeonName = null;
		m_SiegeStageInfo = null;
		Blocker = null;
	}
	
	public void SetCastleNo( int i_iCastleNo )
	{
		m_iCastleNo = i_iCastleNo;
	}
	
	public void SetDungeonInfo( Guild_Siege_DungeonInfo i_StageInfo )
	{
		m_SiegeStageInfo = i_StageInfo;
	}
	
	public int GetMapIndex()
	{
		return (int)m_SiegeStageInfo.StageInfo.Index;
	}
	
	public bool IsNull()
	{
		if( null == m_SiegeStageInfo ) return true;
		
		return false;
	}
	
	/// <summary>
	/// Shows only the dungeon half of the item, shows stamina as a negative cost such as -10, and
	/// switches the click branch to the dungeon.
	/// </summary>
	public void UpdateeUnderStageInfo()
	{
		this.m_Item_Castle.SetActive(false);
		this.m_Item_UndergroundDungeon.SetActive(true);
		
		this.m_MapImage.spriteName = this.m_SiegeStageInfo.GetSpriteName();
		this.staminaUse.text = "-" + this.m_SiegeStageInfo.StageInfo.UseStamina.ToString();
		
		this.Label_DungeonName.text = this.m_SiegeStageInfo.StageInfo.Name;
		this.eStageType = eStage.eStage_Under;
	}
	
	public void UpdateSiegeStageInfo()
	{
		// Only the three castle difficulties toggle the objects and set the map image; any other
		// dungeon type leaves those as they were but still sets the name and siege mode.
		switch( this.m_SiegeStageInfo.GetDungeonType() )
		{
			case Guild_Siege_DungeonInfo.eDungeonType.eDungeon_Castle_Easy :
				this.m_Item_Castle.SetActive(true);
				this.m_Item_UndergroundDungeon.SetActive(false);
				this.m_MapImage.spriteName = this.m_SiegeStageInfo.GetSpriteName();				
				this.label_Difficulty.text = LocaleString.Find("siege.CastleDiff.Easy");
				break;
			case Guild_Siege_DungeonInfo.eDungeonType.eDungeon_Castle_Nomarl :
				this.m_Item_Castle.SetActive(true);
				this.m_Item_UndergroundDungeon.SetActive(false);
				this.m_MapImage.spriteName = this.m_SiegeStageInfo.GetSpriteName();
				this.label_Difficulty.text = LocaleString.Find("siege.CastleDiff.Normal");		
				break;
			case Guild_Siege_DungeonInfo.eDungeonType.eDungeon_Castle_Hard :
				this.m_Item_Castle.SetActive(true);
				this.m_Item_UndergroundDungeon.SetActive(false);
				this.m_MapImage.spriteName = this.m_SiegeStageInfo.GetSpriteName();
				this.label_Difficulty.text = LocaleString.Find("siege.CastleDiff.Hard");
				break;
		}
		
		this.Label_Name.text = this.m_SiegeStageInfo.StageInfo.Name;

		this.eStageType = eStage.eStage_Siege;
	}
	
	/// <summary>
	/// Used as the callback of the inventory-shortage message: flags the siege battle as open,
	/// closes the castle map and info panels, then opens team setting.
	/// </summary>
	private void OnMoveTeamSetting()
	{
		UIEventReceiver_SelectCharState root = RootScript.Get<UIEventReceiver_SelectCharState>();
		root.IsSiegeBattleOpen = true;
		root.OnCloseSiegeBattle_CastleMap();
		root.OnCloseSiegeBattleInfo();
		root.OnOpenTeamSetting();
	}
	
	public void OnClick_Join()
	{
		// When auto game is off, a click goes on only if UITouchBlocker.TryLock(0.4f) returns
		// true; with auto game on, the lock is skipped.
		if (!GameOption.enableAutoGame && !UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		
		string messageText;
		
		if( eStage.eStage_Siege == eStageType )
		{
			// An empty guild siege play coin stops the join before any confirm panel is shown.
			if( Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildSiegeBattle).isEmpty)
			{
				ReleaseAutoGame();
				
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.SiegeBattleStage.ShortageJoinCount"), null);
				return;
			}
			
			messageText = string.Format(LocaleString.Find("Lobby.Guild.SiegeBattleStage.Join"), this.m_SiegeStageInfo.StageInfo.Name);
			
			UIPanel_Message_SiegeBattle siegeDungeonJoin = PanelRoot.Show<UIPanel_Message_SiegeBattle>();
			siegeDungeonJoin.ShowMessage( messageText,
				(int)this.m_SiegeStageInfo.StageInfo.Index, onSiegeBattleStart,  ReleaseAutoGame);
		}
		else if( eStage.eStage_Under == eStageType )
		{
			// At least two free hero slots are required; for example, 40 slots holding 39 heroes
			// gives 1 and sends the player toward team setting.
			int heroSpace = (int)(Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count);
			if(heroSpace < 2)
			{
				ReleaseAutoGame();
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"), OnMoveTeamSetting);
				return;
			}
			
			Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo((int)this.m_SiegeStageInfo.StageInfo.Index);
			if( null == stageInfo ) return;
			
			// Stamina is checked against the record stage from WorldMapManager; on a shortage,
			// that stage's UseStamina is both the message value and the number passed to the gem
			// panel.
			if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < (int)stageInfo.UseStamina)
			{
				ReleaseAutoGame();
				messageText = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), stageInfo.UseStamina);

				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage( messageText,
					(int)stageInfo.UseStamina, OnUseGem_UnderDungeon, null, string.Empty, string.Empty );
				return;
			}
			
			messageText = string.Format(LocaleString.Find("Lobby.Guild.UndergroundDungeon.Join"), this.m_SiegeStageInfo.StageInfo.UseStamina);
			
			UIPanel_Message_SiegeBattle siegeDungeonJoin = PanelRoot.Show<UIPanel_Message_SiegeBattle>();
			siegeDungeonJoin.ShowMessage( messageText,
				(int)this.m_SiegeStageInfo.StageInfo.Index, onUnderStageStart,  ReleaseAutoGame);
		}
	}
	
	/// <summary>
	/// Does nothing unless auto game is on; otherwise it turns auto game off, resets
	/// StartLevel_Info.moveStageIndex to 0, hides the auto battle panel if present and shows the
	/// notice under Common.AutoBattleEnd.Msg.
	/// </summary>
	private void ReleaseAutoGame()
	{
		if( GameOption.enableAutoGame )
		{
			GameOption.enableAutoGame = false;
			StartLevel_Info.moveStageIndex = 0;
			
			if( PanelRoot.Contains<UIPanel_Message_AutoBattle>() )
			{
				PanelRoot.Hide<UIPanel_Message_AutoBattle>();
			}
			
			PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString( "Common.AutoBattleEnd.Msg", null, false );	
		}
	}
	
	private void onSiegeBattleStart()
	{
		StartCoroutine( Coroutine_SiegeBattleStart() );
	}
	
	private void onUnderStageStart()
	{
		StartCoroutine( Coroutine_SiegeDungeonStart(false) );
	}
	
	private void OnUseGem_UnderDungeon()
	{		
		Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo((int)this.m_SiegeStageInfo.StageInfo.Index);
		if( null == stageInfo ) return;
			
		// The gem count is compared with the stage's UseStamina; for example, 5 gems against a
		// cost of 8 opens the buy-gem prompt instead of starting.
		if ((long)(ulong)Player_Info.instance.Gem < (int)stageInfo.UseStamina)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"),
				OnOpenGemShop, null,
				LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		
		// Blocker stays on until Coroutine_SiegeDungeonStart finishes or finds no stage record.
		this.Blocker.SetActive(true);		
		StartCoroutine( Coroutine_SiegeDungeonStart(true) );
		
	}
	
	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
	
	private IEnumerator Coroutine_SiegeBattleStart()
	{
		Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo((int)this.m_SiegeStageInfo.StageInfo.Index);
		if( null == stageInfo )
		{
			this.Blocker.SetActive(false);
			yield break;
		}
		
		// Shared level-start state is cleared before the new stage and flags are written, so
		// nothing from a previous run carries into this one.
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();			
		
		StartLevel_Info.guildSiegeBattleMode = true;
		StartLevel_Info.guildUnderDungeonOpen = false;
		StartLevel_Info.recordStageInfo = stageInfo;
		StartLevel_Info.startSkillList.Clear();
		StartLevel_Info.enableAutoSkill = true;

		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;
				
		yield return StartCoroutine( GuildManager.instance.Coroutine_GUILD_SIEGEBATTLE_START((int)this.m_SiegeStageInfo.StageInfo.Index, this.m_iCastleNo) );					
		
		// After the request coroutine returns, CLAN_SIEGE_START_OK is polled at the end of each
		// frame until it is true; ErrorCode is read only after that.
		while( false == GuildManager.instance.CLAN_SIEGE_START_OK )
		{
			yield return new WaitForEndOfFrame();
		}
		
		// Only ErrorCode 0 clears the castle ranking list and loads the Level scene; any other
		// code just turns the Blocker off.
		if( 0 == GuildManager.instance.ErrorCode )
		{
			GuildRankingManager.instance.CastleRankingListClear();
			
			yield return StartCoroutine (SceneState_SelectChar.instance.Coroutine_FadeOut_LoadLevel ("Level"));
		}
		
		this.Blocker.SetActive(false);
		
		yield break;
	}
	
	private IEnumerator Coroutine_SiegeDungeonStart(bool i_bUseGemston)
	{
		Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo((int)this.m_SiegeStageInfo.StageInfo.Index);
		if( null == stageInfo )
		{
			this.Blocker.SetActive(false);
			yield break;
		}
		
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		
		// The dungeon start writes the same flags as the siege start, including
		// guildSiegeBattleMode true and guildUnderDungeonOpen false.
		StartLevel_Info.guildSiegeBattleMode = true;
		StartLevel_Info.guildUnderDungeonOpen = false;
		StartLevel_Info.recordStageInfo = stageInfo;
		StartLevel_Info.startSkillList.Clear();
		StartLevel_Info.enableAutoSkill = true;
			
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;
			
		// i_bUseGemston is passed on unchanged; it is true only when the start comes from
		// OnUseGem_UnderDungeon.
		yield return StartCoroutine( GuildManager.instance.Coroutine_P_CASTLE_DUNGEON_START(
																		(int)this.m_SiegeStageInfo.StageInfo.Index,
																		this.m_iCastleNo,
																		i_bUseGemston) );
		
		while( false == GuildManager.instance.CLAN_SIEGE_START_OK )
		{
			yield return new WaitForEndOfFrame();
		}
		
		// Unlike the siege start, this path also hides the auto battle panel once the start is
		// acknowledged, whatever the error code.
		if( PanelRoot.Contains<UIPanel_Message_AutoBattle>() )
		{
			PanelRoot.Hide<UIPanel_Message_AutoBattle>();
		}
		
		if( 0 == GuildManager.instance.ErrorCode )
		{
			GuildRankingManager.instance.CastleRankingListClear();
			
			yield return StartCoroutine (SceneState_SelectChar.instance.Coroutine_FadeOut_LoadLevel ("Level"));
		}		
		
		this.Blocker.SetActive(false);
		
		yield break;
	}

}
