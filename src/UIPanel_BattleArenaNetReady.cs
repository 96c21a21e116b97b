using System.Collections;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/ArenaNet/Panel_BattleArenaNetReady", "Anchor_Center")]
public class UIPanel_BattleArenaNetReady : MonoBehaviour {
	[SerializeField]
	private UIHeroIcon_ArenaNet[] m_PartyAll1;				// 트로피 랭킹 전체 1번 그룹
	[SerializeField]
	private UIHeroIcon_ArenaNet[] m_PartyAll2;				// 트로피 랭킹 전체 2번 그룹
	[SerializeField]
	private UIHeroIcon_ArenaNet[] m_PartyAll3;				// 트로피 랭킹 전체 3번 그룹
	[SerializeField]
	private UIHeroIcon_ArenaNet[] m_PartyAll4;				// 트로피 랭킹 전체 4번 그룹
	[SerializeField]
	private UIHeroIcon_ArenaNet[] m_EnemyPartyAll1;			// 트로피 랭킹 전체 1번 그룹
	[SerializeField]
	private UIHeroIcon_ArenaNet[] m_EnemyPartyAll2;			// 트로피 랭킹 전체 2번 그룹
	[SerializeField]
	private UIHeroIcon_ArenaNet[] m_EnemyPartyAll3;			// 트로피 랭킹 전체 3번 그룹
	[SerializeField]
	private UIHeroIcon_ArenaNet[] m_EnemyPartyAll4;			// 트로피 랭킹 전체 4번 그룹
	
	
	
	[SerializeField]
	private UIHeroIconSelected_ArenaNet[] m_MyParty;		// 자신이 선택한 파티 정보
	
	[SerializeField]
	private UIHeroIconSelected_ArenaNet[] m_EnemyParty;		// 상대가 선택한 파티 정보



	
	[SerializeField]
	private GameObject				m_SelectTime;			// 선택시간
	[SerializeField]
	private UILabel					m_Label_SelectTime;		// 선택시간

	[SerializeField]
	private UILabel					m_Label_WaitForStartTime;// 시작 대기 시간



	[SerializeField]
	private UIButton				m_Button_ReadyComplete;	// 준비완료 버튼

	[SerializeField]
	private UILabel					m_Label_NickName;		// 자신의 닉네임
	[SerializeField]
	private UILabel					m_Label_EnemyNickName;	// 상대의 닉네임
	
	// 타이머
	[SerializeField]
	private TweenScale				m_TweenScale_Count;


	


	// 최대 대기 시간
	public static int				MAX_HERO_SELECT_TIME = 15;
	public static int				MAX_WAIT_FOR_BATTLE_START_TIME = 5;
	private float					m_PassedTime;			// 진행된 시간
	/// <summary>
	/// Set when the line-up has been sent, by button or timeout, so the timeout branch runs only
	/// once.
	/// </summary>
	private bool					m_Ready;				// 준비 완료
	
	
	

	// UIPanel_BattleReady 중 Panel 관련 처리
	private void Awake()
	{
		// 메시지 대기 관련 처리
		m_PassedTime = 0;
		m_Ready = false;

		// 패널 등록
		PanelRoot.Register<UIPanel_BattleArenaNetReady>(this);
	}

	private void Start()
	{
		// 히어로 정보
		UpdateHeroInfo();
	}
	
	/// <summary>
	/// 진행 시간 체크
	/// </summary>
	private void Update()
	{
		// Pumped every frame before the timer so network messages are handled even after selection
		// ends.
		Swift.Infra.Manager.INSTANCE.Update();

		// 선택 시간이 지나지 않았다면
		m_PassedTime += Time.deltaTime;
		if (m_PassedTime < MAX_HERO_SELECT_TIME)
		{
			m_Label_SelectTime.text = string.Format("{0}", (int)(MAX_HERO_SELECT_TIME - m_PassedTime));
		}
		// 준비가 아직 안되었으면
		else if (m_Ready == false)
		{
			// 선택 시간 제거
			m_SelectTime.SetActive(false);

			// 준비완료 버튼 비활성
			m_Button_ReadyComplete.isEnabled = false;

			// 아직 선택을 다 하지 못했다면 자동 선택
			for (int repeat = 0; repeat < 3; repeat++)
			{
				m_PartyAll1[repeat].OnAutoSelect();
				m_PartyAll2[repeat].OnAutoSelect();
				m_PartyAll3[repeat].OnAutoSelect();
				m_PartyAll4[repeat].OnAutoSelect();
			}

			// 히어로 정보 갱신
			RefreshHeroInfo();
			
			// 선택 완료
			Swift.Infra.Manager.INSTANCE.Entity.SendCharacterInfos();
			
			
			m_Ready = true;
		}

		// Unlike the league panel there is no once-only flag here; repeated messages are only
		// prevented because each case resets the state it reacted to.
		CheckSession();
	}

	private void OnDestroy()
	{
		m_PartyAll1 = null;
		m_PartyAll2 = null;
		m_PartyAll3 = null;
		m_PartyAll4 = null;
		m_EnemyPartyAll1 = null;
		m_EnemyPartyAll2 = null;
		m_EnemyPartyAll3 = null;
		m_EnemyPartyAll4 = null;
		m_MyParty = null;
		m_EnemyParty = null;
		m_SelectTime = null;
		m_Label_SelectTime = null;
		m_Label_WaitForStartTime = null;
		m_Button_ReadyComplete = null;
		m_Label_NickName = null;
		m_Label_EnemyNickName = null;
		
		m_TweenScale_Count = null;
	}

	/// <summary>
	/// 네트웍 상태 체크
	/// </summary>
	private void CheckSession()
	{
		if (ArenaNetManager.instance.IsStart)
			return;

		// 네트웍 접속이 끊겼는지 체크
		if (Swift.Infra.Manager.INSTANCE.Entity == null)
			return;

		LevelArenaNetReceiver_Swift.GameResultState gameResult =
			Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE;
		switch (gameResult)
		{
			case LevelArenaNetReceiver_Swift.GameResultState.Draw:
				Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
				Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;

				// 상대가 나갔다고 패널을 보여준다.
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>()
					.Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Draw"), GotoLobby));

				break;

			case LevelArenaNetReceiver_Swift.GameResultState.Win:
				Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
				Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;

				// 상대가 나갔다고 패널을 보여준다.
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>()
					.Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Win"), GotoLobby));
				break;

			case LevelArenaNetReceiver_Swift.GameResultState.Lose:
				Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
				Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;
				
				// 상대가 나갔다고 패널을 보여준다.
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>()
					.Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected.Lose"), GotoLobby));
				break;
		}

		if (LevelArenaNetReceiver_Swift.UIFlow.Disconnected == Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW)
		{
			Swift.Infra.Manager.INSTANCE.Entity.Logic.UIFLOW = LevelArenaNetReceiver_Swift.UIFlow.None;

			// A zero result state means no result has arrived yet, so the match is ended as a loss
			// before the message.
			if ((int)Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE == 0)
			{
				// PvP를 종료 시킨다. ☆ 패배 처리
				RootScript.StartRootCoroutine(ArenaNetManager.instance.Coroutine_ArenaPvPEnd((int) ArenaNetManager.SKIP_REASON.CONTINUE, 0));
			}
			Swift.Infra.Manager.INSTANCE.Entity.Logic.GAME_RESULT_STATE = LevelArenaNetReceiver_Swift.GameResultState.None;
			
			
			// 최대치까지 재접속 시도
			if (Swift.Infra.Manager.INSTANCE.Entity.ReconnectSuccessCount >= LevelArenaNetReceiver_Swift.MAX_RECONNECT_COUNT)
			{
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>()
					.Coroutine_ShowMessage(LocaleString.Find("Arena.Net.Network.Reconnect.Limit.Msg"), GotoLobby));
			}
			else
			{
				// 상대가 나갔다고 패널을 보여준다.
				RootScript.StartRootCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>()
					.Coroutine_ShowMessage(LocaleString.Find("Arena.Net.NetworkDisconnected"), GotoLobby));
			}
		}
	}


	/// <summary>
	/// 로비로 가기
	/// </summary>
	private void GotoLobby()
	{
		// Unlike the league panel, this path does not disconnect the network entity before
		// leaving.
		Time.timeScale = 1;

		PanelRoot.Hide(this);
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
	}

	#region 히어로 관련 처리
	/// <summary>
	/// 히어로 정보 갱신
	/// </summary>
	private void UpdateHeroInfo()
	{
		// 먼저 초기화
		ArenaNetManager.instance.ClearSelectedHero();

		// 자신의 닉네임
		m_Label_NickName.text = Player_Info.instance.NicName;

		// 상대의 닉네임
		m_Label_EnemyNickName.text = ArenaNetManager.instance.EnemyNickName;

		// 상대,자신의 선택한 히어로 재설정
		for (int repeatgroup = 0; repeatgroup < 4; repeatgroup++)
		{
			// Group index 0 to 3 and slot 0 to 2 are cast straight to the enums, so these ranges
			// must match ePartyGroup and ePartySlot.
			for (int repeat = 0; repeat < 3; repeat++)
			{
				HeroInfo heroInfo = null;

				// 자신
				{
					heroInfo = ArenaNetManager.instance.GetMyHeroAll((Player_Info.ePartyGroup) repeatgroup,
						(Player_Info.ePartySlot) repeat);
					if (null != heroInfo)
						heroInfo.selected = false;

					SetPartyHero(false, (Player_Info.ePartyGroup) repeatgroup, (Player_Info.ePartySlot) repeat, heroInfo);
				}
				
			}
		}
		
		for (int repeatgroup = 0; repeatgroup < 4; repeatgroup++)
		{
			for (int repeat = 0; repeat < 3; repeat++)
			{
				HeroInfo heroInfo = null;
				
				// 상대
				{
					heroInfo = ArenaNetManager.instance.GetEnemyHeroAll((Player_Info.ePartyGroup)repeatgroup, (Player_Info.ePartySlot)repeat);
					if (null != heroInfo)
						heroInfo.selected = false;
					
					SetPartyHero(true, (Player_Info.ePartyGroup) repeatgroup, (Player_Info.ePartySlot) repeat, heroInfo);
				}
				
				
		
			}
		}

		// 전투 중인 정보도 갱신
		for (int repeat = 0; repeat < m_MyParty.Length; repeat++)
		{
			m_MyParty[repeat].heroInfo = null;
		}
		for (int repeat = 0; repeat < m_EnemyParty.Length; repeat++)
		{
			m_EnemyParty[repeat].heroInfo = null;
		}
	}


	/// <summary>
	/// Places a hero in one group icon; a group value outside the four cases is ignored.
	/// </summary>
	public void SetPartyHero(bool isEnemy, Player_Info.ePartyGroup group, Player_Info.ePartySlot slot, HeroInfo hero)
	{
		if (false == isEnemy)
		{
			switch(group)
			{
			case Player_Info.ePartyGroup.eGroup_1:
				m_PartyAll1[(int)slot].heroInfo = hero;
				break;
				
			case Player_Info.ePartyGroup.eGroup_2:
				m_PartyAll2[(int)slot].heroInfo = hero;
				break;
				
			case Player_Info.ePartyGroup.eGroup_3:
				m_PartyAll3[(int)slot].heroInfo = hero;
				break;
				
			case Player_Info.ePartyGroup.eGroup_4:
				m_PartyAll4[(int)slot].heroInfo = hero;
				break;
			}
		}
		else
		{
			switch(group)
			{
			case Player_Info.ePartyGroup.eGroup_1:
				m_EnemyPartyAll1[(int)slot].heroInfo = hero;
				break;
				
			case Player_Info.ePartyGroup.eGroup_2:
				m_EnemyPartyAll2[(int)slot].heroInfo = hero;
				break;
				
			case Player_Info.ePartyGroup.eGroup_3:
				m_EnemyPartyAll3[(int)slot].heroInfo = hero;
				break;
				
			case Player_Info.ePartyGroup.eGroup_4:
				m_EnemyPartyAll4[(int)slot].heroInfo = hero;
				break;
			}
		}
	}
	
	/// <summary>
	/// 히어로 정보 갱신
	/// </summary>
	public void RefreshHeroInfo()
	{
		// 자신의 선택한 히어로 재설정
		for (int repeatgroup = 0; repeatgroup < 4; repeatgroup++)
		{
			for (int repeat = 0; repeat < 3; repeat++)
			{
				HeroInfo heroInfo = null;

				// 자신
				{
					heroInfo = ArenaNetManager.instance.GetMyHeroAll((Player_Info.ePartyGroup) repeatgroup, (Player_Info.ePartySlot) repeat);
					
					SetPartyHero(false, (Player_Info.ePartyGroup)repeatgroup, (Player_Info.ePartySlot)repeat, heroInfo);
				}

				
				
			}
		}



		// 전투 중인 정보도 갱신
		for (int repeat = 0; repeat < m_MyParty.Length; repeat++)
		{
			HeroInfo heroInfo = ArenaNetManager.instance.GetMySelectedHero(repeat);

			m_MyParty[repeat].heroInfo = heroInfo;
		}
	}

	/// <summary>
	/// 시작하기 버튼 누르면 발생
	/// </summary>
	private void OnClick_Start()
	{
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

		// Set before sending so the timeout in Update cannot auto-select and send a second time.
		m_Ready = true;

		// 선택 시간은 비활성화
		m_SelectTime.SetActive(false);

		// 선택 완료
		Swift.Infra.Manager.INSTANCE.Entity.SendCharacterInfos();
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

		// 상대가 선택한 히어로 갱신
		for (int i = 0; i < ArenaNetManager.MAX_SELECTED_HERO_COUNT; i++)
		{
			HeroInfo heroInfo = ArenaNetManager.instance.GetEnemySelectedHero(i);
			// Only filled slots are updated, so an icon keeps its earlier value when the enemy has
			// no hero there.
			if (null != heroInfo)
				m_EnemyParty[i].heroInfo = heroInfo;
		}


		// 몇 초 뒤에 시작할 지 관련 처리
		TimerEffect(5);

		yield return new WaitForSeconds(1.0f);
		TimerEffect(4);

		yield return new WaitForSeconds(1.0f);
		TimerEffect(3);

		yield return new WaitForSeconds(1.0f);
		TimerEffect(2);

		yield return new WaitForSeconds(1.0f);
		TimerEffect(1);

		yield return new WaitForSeconds(1.0f);
		TimerEffect(0);
	}

	/// <summary>
	/// 시간을 표시하고 효과음
	/// </summary>
	/// <param name="time"></param>
	private void TimerEffect(int time)
	{
		m_Label_WaitForStartTime.text = string.Format("{0}", time);

		m_TweenScale_Count.gameObject.SetActive(true);
		// Resets before playing so the scale pop restarts on every number instead of running only
		// once.
		m_TweenScale_Count.Reset();
		m_TweenScale_Count.Play(true);
		AudioManager.instance.PlayOneShot(2, "numbercount", true);
	}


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
