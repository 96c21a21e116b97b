/*
 * Shows one time-attack stage row and launches that stage from it. Assigning Record fills the row
 * right away: the difficulty name comes from the stage group, then the stage name, the boss name,
 * type and image, and the top and own weekly ranking blocks. The enter button is enabled only when
 * the stage's pre-clear stage is found and cleared. On a click the player's difficulty is switched
 * to the stage group's level, the world map opens on the stage, and the time-attack panel is
 * hidden.
 */
using UnityEngine;

public class UIItem_TimeAttackStage : cUIScrollListBase
{
	public UILabel	m_Label_Difficulty = null;			//난이도 이름
	public UILabel	m_Label_StageName = null;			//난이도 스테이지 이름

	public UILabel	m_Label_BossName = null;			//보스 이름
	public UITypeIcon m_BossTypeIcon = null;			//보스 속성 아이콘
	public UITextureFromAssetBundle m_Sprite_BossImage = null;		//보스 이미지

	public GameObject TopRanking = null;						//주간 최고 랭킹 정보
	public UILabel	m_Label_TopUserName = null;					//주간 최고 랭킹 유저 이름
	public UILabel	m_Label_TopUserClearTime = null;			//주간 최고 랭킹 유저 클리어 시간
	public UILabel	m_Label_TopUserRankPoint = null;			//주간 최고 랭킹 유저 랭킹 점수
	public GameObject MyRanking = null;							//나의 주간 랭킹 정보
	public UILabel	m_Label_MyClearTime = null;					//나의 클리어 시간
	public UILabel	m_Label_MyRankPoint = null;					//나의 랭킹 점수
	public UIButton m_Button_Enter = null;

	Record_TimeAttackStageInfo	m_Record	= null;
	/// <summary>
	/// There is only a setter, and every assignment redraws the row, so assigning the same record
	/// again acts as a refresh.
	/// </summary>
	public Record_TimeAttackStageInfo	Record	{	set 
													{
														m_Record	= value;
														UpdateInfo();
													}
												}

	void UpdateInfo()
	{
		// The button is disabled first, so it stays off for a null record, missing stage info or a
		// missing pre-clear stage.
		m_Button_Enter.isEnabled = false;

		if( m_Record == null ) return;

		int stageGroup = (int)WorldMapManager.instance.FindStageGroupIndex( m_Record.Index );

		Record_SelectLevelGroup recordGroup = GameKernel.GameDatabase.FindRecord ("Table_SelectLevelGroup", stageGroup) as Record_SelectLevelGroup;
		if( recordGroup != null )
		{
			m_Label_Difficulty.text = recordGroup.Name;
		}

		Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo( m_Record.Index );
		if( stageInfo != null)
		{
			m_Label_StageName.text = string.Format( "{0} {1}", LocaleString.Find( "Lobby.TimeAttack.Stage" ), stageInfo.MapIndex );

			StageManager.Stage preClearStage = StageManager.instance.FindStage( (int)stageInfo.PreClearStageIndex );
			if( preClearStage != null )
			{
				// The button follows the clear state of the stage that must be cleared before this
				// one.
				m_Button_Enter.isEnabled = preClearStage.isClear;
			}
		}

		Record_Hero_Info record_bossData = GameKernel.GameDatabase.FindRecord( "Table_Hero_Info", m_Record.BossIndex ) as Record_Hero_Info;
		if( record_bossData != null )
		{
			m_Label_BossName.text = record_bossData.Name;
			m_BossTypeIcon.HeroType = record_bossData.HeroFormulaInfo.Type;
		}

		m_Sprite_BossImage.spriteName = m_Record.BossIcon;

		//랭킹 정보
		UserRankingInfo_Total record_topInfo = RankingManager.instance.FindTopUserTimeAttackRankingInfo( m_Record.Index );
		if( record_topInfo != null )
		{
			TopRanking.SetActive( true );

			System.DateTime dateTime_Clear = System.DateTime.MinValue;
			// Seconds are turned into milliseconds past DateTime.MinValue so they can be formatted
			// as a time, e.g. 83.456 s gives 83456 ms and shows as "01:23.45".
			dateTime_Clear = dateTime_Clear.AddMilliseconds( record_topInfo.clearTime_RealNumber*1000 );

			m_Label_TopUserName.text = record_topInfo.user_name;
			m_Label_TopUserClearTime.text = dateTime_Clear.ToString( "mm:ss.ff" );
			// "###,###" groups thousands, e.g. 1234567 gives "1,234,567", and a value of 0 gives
			// an empty label.
			m_Label_TopUserRankPoint.text = record_topInfo.user_RankingPoint.ToString("###,###");
		}
		else
		{
			TopRanking.SetActive( false );
		}

		UserRankingInfo_Total record_myInfo = RankingManager.instance.FindMyTimeAttackRankingInfo( m_Record.Index );
		if( record_myInfo != null )
		{
			MyRanking.SetActive( true );

			System.DateTime dateTime_Clear = System.DateTime.MinValue;
			dateTime_Clear = dateTime_Clear.AddMilliseconds( record_myInfo.clearTime_RealNumber*1000 );
			
			m_Label_MyClearTime.text = dateTime_Clear.ToString( "mm:ss.ff" );
			m_Label_MyRankPoint.text = record_myInfo.user_RankingPoint.ToString("###,###");
		}
		else
		{
			MyRanking.SetActive( false );
		}
	}

	void OnClick_StartStage()
	{
		// A lock that is already held makes the tap do nothing for this press.
		if(!UITouchBlocker.TryLock(0.4f))		//터치 블럭 잠그기
			return;
		
		if (m_Record == null)
		{
			return;
		}

		StageManager.StageGroup stageGroup = StageManager.instance.FindStageGroupInStageIndex(m_Record.Index);

		// The click does nothing unless the group's level index matches a defined eDificulty
		// value.
		if (stageGroup != null
			&& System.Enum.IsDefined(typeof(Player_Info.eDificulty), (int)stageGroup.recordLevelInfo.Index))
		{
			Player_Info.eDificulty difficulty = (Player_Info.eDificulty)(int)stageGroup.recordLevelInfo.Index;
			// The player's difficulty is changed first, because the background below reads it back
			// from Player_Info.
			Player_Info.instance.ChangeDifficulty( difficulty );
			PanelRoot.Get<UIPanel_LevelDifficulty>().SetDifficulty( difficulty );
			RootScript.Get<LobbyBGRoot>().SetBG( Player_Info.instance.difficulty, false );

			// The map page is set before OpenWorldMap so the map opens on the part that holds this
			// stage.
			WorldMapManager.instance.CurWorldMapPage = WorldMapManager.instance.FindWroldPartSeq( m_Record.Index );
			RootScript.Get<UIEventReceiver_SelectCharState>().OpenWorldMap();
			SceneState_SelectChar.instance.gameObject.GetComponent<UIEventReceiver_SelectCharState>().OnSelectStage( m_Record.Index );
			
			PanelRoot.Hide< UIPanel_TimeAttack >();
		}
	}
}
