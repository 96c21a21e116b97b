/*
 * Runs the ready screen before a networked league arena match. Start hides both player and enemy
 * boxes and plays the versus animation. It fills in the nicknames, clears and sorts the player's
 * hero list, and seeds the selection with the current party's leader and two party slots. After a
 * short wait it sends the character infos. Every frame, Update pumps the Swift manager; until a
 * result or disconnect has been handled once, CheckSession reads the result and UI-flow values
 * shared on the Swift entity's Logic, resets them, and shows a confirm message whose callback is
 * GotoLobby. Coroutine_WaitForBattleStart hides stray popups, refreshes both parties and runs a
 * second-by-second countdown that reveals scores and rank medals partway through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/ArenaNet/Panel_BattleArenaNetLeagueReady", "Anchor_Center")]
public class UIPanel_BattleArenaNetLeagueReady : MonoBehaviour
{
	[SerializeField]
	private UILabel m_Label_MyNickName;					// 자신의 닉네임
	[SerializeField]
	private UILabel m_Label_EnemyNickName;				// 상대의 닉네임

	[SerializeField]
	private UIShowHidePanelAlphaMove m_PlayerTween;
	
	[SerializeField]
	private UIShowHidePanelAlphaMove m_EnemyTwwen;

	[SerializeField]
	private GameObject m_PlayerTextBox;

	[SerializeField]
	private GameObject m_EnemyTextBox;

	[SerializeField]
	private UILabel m_PlayerWinCount;

	[SerializeField]
	private UISprite m_PlayerRankSprite;

	[SerializeField]
	private UILabel m_EnemyWinCount;
	
	[SerializeField]
	private UISprite m_EnemyRankSprite;

	
	[SerializeField]
	private UIHeroIconSelected_ArenaNet[] m_MyParty;	// 자신이 선택한 파티 정보

	[SerializeField]
	private UIHeroIconSelected_ArenaNet[] m_EnemyParty;	// 상대가 선택한 파티 정보

	[SerializeField]
	private GameObject m_Time;

	[SerializeField]
	private UILabel m_Label_Title;						// 타이틀 명
	

    

	[SerializeField]
	private UIButton m_Button_ReadyComplete;			// 준비완료 버튼

	[SerializeField]
	private GameObject fxClickPreFab;

	[SerializeField]
	private GameObject vsObject;
	
	/// <summary>
	/// Copy of the player's hero values, sorted with HeroInfoComparer_Class; AutoSelect and
	/// UpdateItem_InvenHeroList read it by index.
	/// </summary>
	private List<HeroInfo>		m_HeroList;
	/// <summary>
	/// Once CheckSession has shown a result or disconnect message it sets this false, which stops
	/// further checks so the message appears only once; nothing sets it back to true.
	/// </summary>
	private bool				m_isLoop = true;

	public const int MAX_BANPICK_TIME = 15;
	public const int MAX_HERO_SELECT_TIME = 30;
	/// <summary>
	/// Coroutine_WaitForBattleStart counts from this value down to 0 inclusive, so 7 gives eight
	/// one-second steps.
	/// </summary>
	public const int MAX_TIMER_TIME = 7;


	private void Awake()
	{
		// Registration happens in Awake, so the panel is in PanelRoot before the Start coroutine
		// begins.
		PanelRoot.Register<UIPanel_BattleArenaNetLeagueReady>(this);
	}
	
	/// <summary>
	/// Unity runs this coroutine up to its first yield in the first frame, so all setup before the
	/// 0.2 second wait happens at once.
	/// </summary>
	private IEnumerator Start()
	{
		m_PlayerTween.gameObject.SetActive(false);
		m_EnemyTwwen.gameObject.SetActive(false);
		fxClickPreFab.SetActive(false);

		vsObject.SetActive(true);
		vsObject.GetComponent<UIShowHidePanelAlphaScale>().Show();

		m_PlayerTextBox.SetActive(false);
		m_EnemyTextBox.SetActive(false);

		m_PlayerTween.Show();
		m_EnemyTwwen.Show();

		// 자신의 닉네임
		m_Label_MyNickName.text = Player_Info.instance.NicName;

		// 상대의 닉네임
		m_Label_EnemyNickName.text = ArenaNetManager.instance.EnemyNickName;

		// 히이로 리스트
		m_HeroList = new List<HeroInfo>(Player_Info.instance.HeroList.Values);

		// 일단 선택 초기화
		foreach (HeroInfo heroInfo in m_HeroList)
		{
			// Every hero's selected flag is cleared before the list is sorted and the default
			// party is seeded.
			heroInfo.selected = false;
		}

		// 정렬
		m_HeroList.Sort(new HeroInfoComparer_Class());

		// 히어로 정보 초기화
		Refresh_HeroInfo();

		// 준비완료 버튼 활성
		m_Button_ReadyComplete.isEnabled = true;


		// 파티 구성하는 타이틀
		m_Label_Title.text = LocaleString.Find("Arena.Net.Party.Panel.Ready.Title");

		// 일단 기본 파티 설정
		ArenaNetManager.instance.AddMySelectedHero(Player_Info.instance.FindCurrentModeParty(Player_Info.ePartySlot.eLeader));
		ArenaNetManager.instance.AddMySelectedHero(Player_Info.instance.FindCurrentModeParty(Player_Info.ePartySlot.eParty_1));
		ArenaNetManager.instance.AddMySelectedHero(Player_Info.instance.FindCurrentModeParty(Player_Info.ePartySlot.eParty_2));

		
		// WaitForSeconds uses scaled time, so this pause stretches if Time.timeScale has been
		// lowered.
		yield return new WaitForSeconds(0.2f);

		// The seeded selection is sent here without waiting for OnClick_Start. The timer object is
		// then hidden.
		Swift.Infra.Manager.INSTANCE.Entity.SendCharacterInfos();

		m_Time.SetActive(false);
	}

	
	private void Update()
	{
		// The manager is pumped every frame, even after m_isLoop turns false; only the session
		// check stops.
		Swift.Infra.Manager.INSTANCE.Update();

		if (false == m_isLoop)
			return;

		CheckSession();
	}


	#region 제거
	private void OnDestroy()
	{
		m_Label_MyNickName = null;
		m_Label_EnemyNickName = null;

		m_MyParty = null;
		m_EnemyParty = null;

		m_Time = null;

		m_Label_Title = null;

		m_Button_ReadyComplete = null;

		m_HeroList = null;
		
		fxClickPreFab = null;
		vsObject = null;
		
		m_Label_MyNickName = null;
		m_Label_EnemyNickName = null;
		
		m_PlayerTween = null;
		m_EnemyTwwen = null;
		m_PlayerTextBox = null;
		m_EnemyTextBox = null;
		m_PlayerWinCount = null;
		m_PlayerRankSprite = null;
		m_EnemyWinCount = null;
		m_EnemyRankSprite = null;
	}
	#endregion 제거

	/// <summary>
	/// 네트웍 상태 체크
	/// </summary>
	private void CheckSession()
	{
		// Once the arena has started, results and disconnects are not handled by this panel.
		if (ArenaNetManager.instance.IsStart)
			return;

		// 네트웍 접속이 끊겼는지 체크
		if (Swift.Infra.Manager.INSTANCE.Entity == null)
			return;

		// Each result case resets both GAME_RESULT_STATE and UIFLOW to None. This means the
		// Disconnected check below cannot also fire in the same frame after a result has been
		// handled.
		LevelArenaNetReceiver_Swift.GameResultState gameResult = Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE;
		switch (gameResult)
		{
			case LevelArenaNetReceiver_Swift.GameResultState.Draw:
				Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
				Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;

				// 상대가 나갔다고 패널을 보여준다.
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Draw"), GotoLobby));

				// 끊겼다고 UI 보여주는 건 한번만 해야한다.
				m_isLoop = false;
				break;

			case LevelArenaNetReceiver_Swift.GameResultState.Win:
				Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
				Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;

				// 상대가 나갔다고 패널을 보여준다.
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Win"), GotoLobby));

				// 끊겼다고 UI 보여주는 건 한번만 해야한다.
				m_isLoop = false;
				break;

			case LevelArenaNetReceiver_Swift.GameResultState.Lose:
				Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
				Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;

				// 상대가 나갔다고 패널을 보여준다.
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Lose"), GotoLobby));

				// 끊겼다고 UI 보여주는 건 한번만 해야한다.
				m_isLoop = false;
				break;
		}

		// A disconnect with no result yet is treated as ending the PvP match. Either way the
		// result is cleared, and the player is sent to the lobby with one of two messages.
		if (LevelArenaNetReceiver_Swift.UIFlow.Disconnected == Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW)
		{
			Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;

			// The result is compared by its raw numeric value; when that is 0,
			// Coroutine_ArenaPvPEnd runs with reason CONTINUE and a second argument of 0.
			if((int)Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == 0)
			{
				// PvP를 종료 시킨다. 패배 처리
				RootScript.StartRootCoroutine(ArenaNetManager.instance.Coroutine_ArenaPvPEnd((int)ArenaNetManager.SKIP_REASON.CONTINUE, 0));
			}
			Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;



			// 최대치까지 재접속 시도
			if (Swift.Infra.Manager.INSTANCE.Entity.ReconnectSuccessCount >= LevelArenaNetReceiver_Swift.MAX_RECONNECT_COUNT)
			{
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.Network.Reconnect.Limit.Msg"), GotoLobby));
			}
			else
			{
				// 상대가 나갔다고 패널을 보여준다.
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected"), GotoLobby));
			}

			// 끊겼다고 UI 보여주는 건 한번만 해야한다.
			m_isLoop = false;
		}
	}

	/// <summary>
	/// 로비로 가기
	/// </summary>
	public void GotoLobby()
	{
		// Restores normal time, then drops the network entity if one exists. It then hides this
		// panel and reopens the arena lobby through UIEventReceiver_SelectCharState.
		Time.timeScale = 1;

		if (Swift.Infra.Manager.INSTANCE.Entity != null)
		{
			Swift.Infra.Manager.INSTANCE.Entity.Disconnect(false);
		}

		PanelRoot.Hide(this);
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
	}

	#region 히어로 관련 처리
	/// <summary>
	/// 히어로 정보 갱신
	/// </summary>
	public void Refresh_HeroInfo()
	{
		// 자신이 선택한 히어로 갱신
		for (int i = 0; i < m_MyParty.Length; i++)
		{
			// The number of slots filled comes from the serialized array lengths, not from the
			// manager's selected count; slot i shows selected hero i.
			HeroInfo heroInfo = ArenaNetManager.instance.GetMySelectedHero(i);

			m_MyParty[i].heroInfo = heroInfo;
		}

		// 상대가 선택한 히어로 갱신
		for (int i = 0; i < m_EnemyParty.Length; i++)
		{
			HeroInfo heroInfo = ArenaNetManager.instance.GetEnemySelectedHero(i);

			m_EnemyParty[i].heroInfo = heroInfo;
		}
	}
	
	/// <summary>
	/// 시작하기 버튼 누르면 발생
	/// </summary>
	private void OnClick_Start()
	{
		// A lock of 0.4 seconds guards against repeated taps; while it is held, the click is
		// ignored.
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		// 인원이 부족하면 등록 불가
		if (ArenaNetManager.instance.GetMySelectedHeroCount() < ArenaNetManager.MAX_SELECTED_HERO_COUNT)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.Net.HeroNotSelected"));
			return;
		}

		// 준비완료 버튼 비활성
		m_Button_ReadyComplete.isEnabled = false;

		// 타이머는 비활성화
		m_Time.SetActive(false);

		// 선택 완료
		Swift.Infra.Manager.INSTANCE.Entity.SendCharacterInfos();
	}
	
	
	/// <summary>
	/// 자동 선택
	/// </summary>
	private void AutoSelect()
	{
		// 한 사람당 최대 3명
		for (int repeat = 0; repeat < m_HeroList.Count; repeat++)
		{
			// Walks m_HeroList in sorted order and adds heroes until the selection is full,
			// skipping heroes that IsHeroLimit rejects and heroes that IsSameHero matches to one
			// already chosen. For example, take a sorted list A, A2, B, where A2 is the same hero
			// as A, with nothing selected and a limit of 2: A is added, A2 is skipped and B is
			// added.
			if (ArenaNetManager.instance.GetMySelectedHeroCount() >= ArenaNetManager.MAX_SELECTED_HERO_COUNT)
				break;

			if (ArenaNetManager.instance.IsHeroLimit(m_HeroList[repeat]))
				continue;

			bool found = false;

			// 중복 체크
			for (int repeatSelected = 0; repeatSelected < ArenaNetManager.instance.GetMySelectedHeroCount(); repeatSelected++)
			{
				HeroInfo selectedHeroInfo = ArenaNetManager.instance.GetMySelectedHero(repeatSelected);
				if (selectedHeroInfo == null)
					continue;

				// The inner loop re-reads the selected count on every pass, and null entries are
				// skipped.
				if (ArenaNetManager.instance.IsSameHero((int)m_HeroList[repeat].index, (int)selectedHeroInfo.index))
				{
					found = true;
					break;
				}
			}

			if (found)
				continue;

			// 선택 목록에 등록
			ArenaNetManager.instance.AddMySelectedHero(m_HeroList[repeat]);
		}
	}

	#endregion 히어로 관련 처리

	/// <summary>
	/// 전투 시작 대기
	/// </summary>
	/// <returns></returns>
	public IEnumerator Coroutine_WaitForBattleStart()
	{
		// 쓸데없는 창은 모두 숨기기
		if (PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		}

		if (PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>())
		{
			PanelRoot.Hide<UIPanel_HeroInfo_Simple_Popup>();
		}

		if (PanelRoot.Contains<UIPanel_Detail>())
		{
			PanelRoot.Hide<UIPanel_Detail>();
		}


		// 히어로 정보 갱신
		Refresh_HeroInfo();

		// 서로의 점수를 불러온다.
		int realEnemyRank = RankingManager.instance.GetPvpLeagueRealRankingFriend(ArenaNetManager.instance.EnemyUserID);
		// These friend-ranking positions choose the medal sprites below. The rank points choose
		// the fallback sprite.
		int realUserRank = RankingManager.instance.GetPvpLeagueRealRankingFriend(Player_Info.instance.User_no);
		
		
		// 몇 초 뒤에 시작할 지 관련 처리
		for (int i = MAX_TIMER_TIME; 0 <= i; --i)
		{
			// 부활 사운드
			if (i == 6)
			{
				// Because the loop starts at 7 and waits one second per step, this sound plays one
				// second in.
				AudioManager.instance.PlayOneShot(2, "resurrection_effect", true);
			}
			
			// 양쪽 이름과 티어 표시
			if (i == 5)
			{
				// At step 5, two seconds in, both text boxes appear with their rank points.
				m_EnemyTextBox.SetActive(true);
				m_PlayerTextBox.SetActive(true);
				
				
				m_EnemyWinCount.text = "점수 : " + ArenaNetManager.instance.EnemyPvpLeagueRankPoint.ToString();
				m_PlayerWinCount.text = "점수 : " + Player_Info.instance.Pvp_League_Rank_Point.ToString();
				
				
				Record_ArenaNetLeagueRankInfo rankInfo = null;
				// A point total with no matching rank record hides the sprite. Otherwise a ranking
				// position of 1, 2 to 10, or 11 to MAX_HERO_SELECT_TIME (30) picks a medal named
				// from ConsoleValue; any other position, such as 31, uses the record's SpriteName.
				rankInfo	= Record_ArenaNetLeagueRankInfo.FindRankInfo((int)Player_Info.instance.Pvp_League_Rank_Point);
				if (null == rankInfo)
				{
					m_PlayerRankSprite.gameObject.SetActive(false);
				}
				else
				{
					m_PlayerRankSprite.gameObject.SetActive(true);
					
					if (realUserRank == 1)
					{
						m_PlayerRankSprite.spriteName = string.Format("medal_"+ConsoleValue.Find("PvpLeagueRank1"));
					}else if( realUserRank > 1 && realUserRank <= 10)
					{
						m_PlayerRankSprite.spriteName = string.Format("medal_"+ConsoleValue.Find("PvpLeagueRank2"));
					}else if(realUserRank > 10 && realUserRank <= MAX_HERO_SELECT_TIME)
					{
						m_PlayerRankSprite.spriteName = string.Format("medal_"+ConsoleValue.Find("PvpLeagueRank3"));
					}else
					{
						m_PlayerRankSprite.spriteName =	rankInfo.SpriteName;
					}
				}
				
				
				// The enemy sprite follows the same rules, using the enemy's rank points and
				// ranking position.
				rankInfo	= Record_ArenaNetLeagueRankInfo.FindRankInfo(ArenaNetManager.instance.EnemyPvpLeagueRankPoint);
				if (null == rankInfo)
				{
					m_EnemyRankSprite.gameObject.SetActive(false);
				}
				else
				{
					m_EnemyRankSprite.gameObject.SetActive(true);
					
					if (realEnemyRank == 1)
					{
						m_EnemyRankSprite.spriteName = string.Format("medal_"+ConsoleValue.Find("PvpLeagueRank1"));
					}else if( realEnemyRank > 1 && realEnemyRank <= 10)
					{
						m_EnemyRankSprite.spriteName = string.Format("medal_"+ConsoleValue.Find("PvpLeagueRank2"));
					}else if(realEnemyRank > 10 && realEnemyRank <= MAX_HERO_SELECT_TIME)
					{
						m_EnemyRankSprite.spriteName = string.Format("medal_"+ConsoleValue.Find("PvpLeagueRank3"));
					}else
					{
						m_EnemyRankSprite.spriteName = rankInfo.SpriteName;
					}
				}
			}
			
			
			// In the same step 5, the click effect and both tween objects are activated alongside
			// the score display.
			if (i == 5)
			{
				fxClickPreFab.SetActive(true);
				m_PlayerTween.gameObject.SetActive(true);
				m_EnemyTwwen.gameObject.SetActive(true);
			}


			// The wait follows every step, including step 0, so the coroutine finishes one second
			// after the last step, eight seconds in total.
			yield return new WaitForSeconds(1.0f);
		}
	}

	/// <summary>
	/// 카운트 효과음
	/// </summary>
	/// <param name="time"></param>
	private void TimerEffect(int time)
	{
		AudioManager.instance.PlayOneShot(2, "numbercount", true);
	}

	/// <summary>
	/// 밴픽 사진들의 아이템 갱신
	/// </summary>
	/// <param name="item"></param>
	private void UpdateItem_BanPickList(UIListItem item, int index)
	{
		// The item keeps its current heroInfo when the ban-pick list is empty or the index is past
		// its end.
		UIItem_BanPick itemBase = item.Target.GetComponent<UIItem_BanPick>();
		
		// 밴픽 카운트가 0이면 나옴수 없음
		if (ArenaNetManager.instance.BanPickHeroList.Count <= 0)
			return;

		// index가 범위를 벗어난 경우
		if (ArenaNetManager.instance.BanPickHeroList.Count <= index)
			return;

		HeroInfo heroInfo = ArenaNetManager.instance.BanPickHeroList[index];
		
		itemBase.heroInfo = heroInfo;
	}

	/// <summary>
	/// 인벤토리 갱신하기
	/// </summary>
	/// <param name="item"></param>
	/// <param name="index"></param>
	private void UpdateItem_InvenHeroList(UIListItem item, int index)
	{
		UIItem_HeroSelect itemBase = item.Target.GetComponent<UIItem_HeroSelect>();
		// The index is used without a bounds check, so it must lie within m_HeroList.Count.
		itemBase.heroInfo = m_HeroList[index];
	}


    /// <summary>
    /// Pause and resume are forwarded to the Swift entity only while one exists.
    /// </summary>
    private void OnApplicationPause(bool i_isPause)
	{
		if (Swift.Infra.Manager.INSTANCE.Entity == null)
			return;

		// pause
		if (true == i_isPause)
		{
			Swift.Infra.Manager.INSTANCE.Entity.ApplicationPause();
		}
		else
		{
			Swift.Infra.Manager.INSTANCE.Entity.ApplicationResume();
		}
	}
}
