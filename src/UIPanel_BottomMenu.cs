/*
 * Drives the bottom menu of the character-select lobby: it registers with PanelRoot, opens other
 * panels or asks UIEventReceiver_SelectCharState to open them, and shows or hides three flyout
 * groups (quest, book, item). Most click handlers first wait until SceneState_SelectChar reports
 * isAfterNoticeEnded and then need UITouchBlocker.TryLock(0.4f) to succeed. Each flyout has an
 * open flag; opening it hides some MenuPopup entries and registers a generic click callback, and
 * that callback hides the flyout and brings back the popups marked isUsed. Update polls the boss
 * raid game every 30 frames to show or hide the raid invite button and its effect.
 * OnClick_Button_RaidInvate accepts an invite after checking tickets, level and stamina, and can
 * offer gems instead of stamina.
 */
using UnityEngine;
using System.Collections;
using System;
using GameKernel;

public class UIPanel_BottomMenu : MonoBehaviour
{
	public	GameObject	sprite_TeamSetting;
	public	GameObject	sprite_RuneSetting;
	public	GameObject	sprite_Book;
	public	GameObject	sprite_Community;
	public	GameObject	sprite_Store;
	public	GameObject	sprite_Quest;
	
	/// <summary>
	/// These two sprites form the quest flyout. OnCkick_Button_Quest shows them through their
	/// UIShowHidePanelAlphaMove and Quset_Hide hides them.
	/// </summary>
	public	GameObject	sprite_CommonQuest;
    public GameObject sprite_AphroditeQuest;
	
	public	GameObject	arenaButton;
	public	GameObject	startButton;
	public	GameObject	timeAttackButton;
	
	public	GameObject	moveLobby;

//------------------------------------------------------------------

	public GameObject BookOpen;
	public GameObject sprite_BookOpen;

	/// <summary>
	/// These two objects form the book flyout. OnCkick_BookOpen shows them and Book_Hide hides
	/// them. Every handler that touches them reads UIShowHidePanelAlphaMove with no null check, so
	/// both must carry that component.
	/// </summary>
	public GameObject RuneBookOpen;
	public GameObject HeroBookOpen;

	/// <summary>
	/// RuneSetting, LuckyBox, GrowthPocket, Practise and HallOfHeroes form the item flyout, shown
	/// by OnClick_ItemOpen and hidden by Item_Hide. Each one needs a UIShowHidePanelAlphaMove
	/// component.
	/// </summary>
	public GameObject RuneSetting;
	public GameObject LuckyBox;
	public GameObject GrowthPocket;
	public GameObject Practise;
	public GameObject HallOfHeroes;
	
	 
//------------------------------------------------------------------

	public GameObject Button_Book;//���� ����� : ����,��ϸ����

	public GameObject Button_Item;//������ : ���Ȱ���,���Ⱚ

    /// <summary>
    /// Raid invite button. Start hides it, and CheckRaidInvate switches it on or off to match the
    /// invite flag of the boss raid game.
    /// </summary>
    public GameObject ObjectRaidInvate;

    /// <summary>
    /// Parent transform for the spawned invite effect.
    /// </summary>
    public GameObject RaidInvateFx;

	/// <summary>
	/// Cached in Awake from the SceneState_SelectChar singleton. Several handlers reach the same
	/// receiver through RootScript.Get instead.
	/// </summary>
	private UIEventReceiver_SelectCharState m_SelectCharState;
    /// <summary>
    /// Holds the one live invite effect instance. Null means no effect exists, and CheckRaidInvate
    /// creates one only in that state.
    /// </summary>
    private GameObject RaidInvatefxClone;

	/// <summary>
	/// Open flags for the quest, book and item flyouts. Each is set true when its flyout is shown
	/// and cleared by its matching hide callback, so a second open tap does nothing while the
	/// flyout is up. Book_Hide and Item_Hide also read each other's flag.
	/// </summary>
	private bool QuestisOpen;
	private bool bookisOpen;
	private bool itemisOpen;

//------------------------------------------------------------------

	void Awake()
	{
		// Registering lets PanelRoot.Show/Hide<UIPanel_BottomMenu> find this instance. The
		// hide-begin hook makes the flyout pieces vanish at once whenever the whole menu hides.
		PanelRoot.Register<UIPanel_BottomMenu>(this);
		GetComponent<UIShowHidePanelAlphaMove>().onHideBegin = onHideBegin;

		// SceneState_SelectChar.instance must already exist when Awake runs, or this lookup fails.
		m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
	}

	void OnDestroy()
	{
		sprite_TeamSetting	= null; sprite_RuneSetting = null; sprite_Book	= null;
		sprite_Community	= null; sprite_Store		= null;
		sprite_Quest		= null; arenaButton			= null; startButton = null;
		moveLobby	= null;

		BookOpen = null;
		sprite_BookOpen = null;

		RuneBookOpen = null; HeroBookOpen = null;

		RuneSetting = null; LuckyBox = null; GrowthPocket = null; Practise = null;
	
		Button_Book = null; Button_Item = null;

		HallOfHeroes = null; m_SelectCharState = null;
	}
	
	/// <summary>
	/// Waits one frame at a time until the scene state reports isStarted. It then makes sure the
	/// invite button starts hidden; the next CheckRaidInvate poll can turn it back on.
	/// </summary>
	IEnumerator Start()
	{
		// WorldMap��ư��.
		while(SceneState_SelectChar.instance.isStarted == false)
		{
			yield return new WaitForEndOfFrame();
		}
        if (ObjectRaidInvate.activeSelf)
        {
            ObjectRaidInvate.SetActive(false);
        }
	}

    /// <summary>
    /// Sets the hide duration of every flyout piece to zero, so the pieces disappear instantly and
    /// do not fade as the bottom menu goes away. It does not call Hide and does not reset the open
    /// flags. The open handlers set 0.15 again before their next Show.
    /// </summary>
    public void onHideBegin()
	{
		RuneBookOpen.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		HeroBookOpen.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;

		RuneSetting.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		LuckyBox.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		GrowthPocket.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		Practise.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		HallOfHeroes.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;

        sprite_CommonQuest.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
        sprite_AphroditeQuest.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
	}

    void Update()
    {
        // Throttles the invite check to frames whose count is divisible by 30 (30, 60, 90 ...). At
        // 60 fps that is twice a second.
        if (Time.frameCount % 30 != 0)
            return;

        CheckRaidInvate();
    }

    /// <summary>
    /// Mirrors the invite flag of the boss raid game onto the UI. With an invite, it turns the
    /// button on and spawns the effect once. Without one, it destroys the effect and turns the
    /// button off. If there is no game, nothing changes. Repeated polls cause no extra work because
    /// each step first checks the current state.
    /// </summary>
    void CheckRaidInvate()
    {
        NetPlay_BossRaidGame game = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
        if (null != game)
        {
            if (game.GetInvateData().m_Invate)
            {
                if (!ObjectRaidInvate.activeSelf)
                {
                    ObjectRaidInvate.SetActive(true);
                }
                if (RaidInvatefxClone == null)
                {
                    // Spawns the effect at zero position under RaidInvateFx. The parent is then
                    // assigned again explicitly.
                    RaidInvatefxClone = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/Button_Guild_Hikary02", RaidInvateFx.transform, Vector3.zero);
                    RaidInvatefxClone.transform.parent = RaidInvateFx.transform;
                }
            }
            else
            {
                if (RaidInvatefxClone != null)
                {
                    Destroy(RaidInvatefxClone);
                    RaidInvatefxClone = null;
                }
                if (ObjectRaidInvate.activeSelf)
                {
                    ObjectRaidInvate.SetActive(false);
                }
            }
        }
            
    }
 
//------------------------------------------------------------------

	public void OnCkick_Button_Start()
	{
		// Every handler here follows the same gate: taps are ignored until the notice sequence has
		// ended, and then a 0.4 second UITouchBlocker lock must be taken. When TryLock returns
		// false the tap is dropped.
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Opens the world map and leaves this panel visible.
		m_SelectCharState.OpenWorldMap();

		// Button_Z_Close ��ư�� ���� OnClick_Button_CloseWorldmap �Լ��� ȣ��Ǽ� Quest ��ư ������ �ʱ�ȭ �Ѵ�.
	}

	public void OnCkick_Button_Arena()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// The arena opens only after a successful login. The touch lock is still taken when login
		// has not succeeded.
		if (Player_Info.instance.LoginOK)
		{
			m_SelectCharState.OnOpenArena();
		}
	}
 
// "Ǯ���"��ư
	public void OnClick_Button_CloseWorldmap()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}
		RootScript.Get<UIEventReceiver_SelectCharState>().CloseWorldMap();//UI������.
	}

//------------------------------------------------------------------
//MENU EVENT:

// "ģ��"��ư
	void OnCkick_Button_TeamSetting()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}
		
		// Opens team setting and then hides this panel. onHideBegin therefore runs and zeroes the
		// flyout hide durations.
		m_SelectCharState.OnOpenTeamSetting();
		PanelRoot.Hide( this);
	}

// "����"��ư
	void OnCkick_Button_RuneSetting()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Zeroes the item flyout hide durations before opening rune convert and hiding this panel,
		// so those pieces vanish without a fade. itemisOpen stays as it was.
		LuckyBox.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		GrowthPocket.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		RuneSetting.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		Practise.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		HallOfHeroes.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;

		m_SelectCharState.OnOpenRuneConvert();
		PanelRoot.Hide( this);
	}

	void OnClick_Button_PractiseSetting()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Same zeroing as for rune setting, but this panel stays shown after practise setting
		// opens.
		LuckyBox.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		GrowthPocket.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		RuneSetting.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		Practise.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
		HallOfHeroes.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;

		m_SelectCharState.OnOpenPractiseSetting();
	}

	void OnCkick_Button_LuckyBox()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		PanelRoot.Show<UIPanel_LuckyBoxSetting>();
	}

	void OnClick_Button_GrowthPocket()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		PanelRoot.Show<UIPanel_GrowthPocket>();
	}

    //"����"��ư
    void OnCkick_Button_Book()
    {
        if (SceneState_SelectChar.instance.isAfterNoticeEnded == false)
        {
            return;
        }
        // �ߺ��� �ȵǰ� + ���ʹ������ġ�
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }
        #region PlayerInfo ����
        // Builds the hero book lists on first use only, while HeroBookList is still empty. The
        // new-list initialisation runs before the list itself.
        if (Player_Info.instance.HeroBookList.Count == 0)
        {
            Player_Info.instance.InitHeroBookNewList();
            Player_Info.instance.InitHeroBookList();
        }
        #endregion
        // Hide durations are set to zero before the hero book opens and this panel hides, so the
        // book flyout disappears instantly.
        HeroBookOpen.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
        RuneBookOpen.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.0f;
        m_SelectCharState.OnOpenHeroBook();
        PanelRoot.Hide( this);
    }

	void OnCkick_Button_Community()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		PanelRoot.Show<UIPanel_Community>();
	}
	
	void OnCkick_Button_Guild()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}


		// ���Ŀ� ��尡 ������ ���ٸ� ����
		if( GuildManager.instance.guildBaseInfo.joined_Guild)
		{
			PanelRoot.Show<UIPanel_Guild_Info>();
		}
		else
		{
			PanelRoot.Show<UIPanel_Guild>();
		}
		
	}

	//"����Ʈ"��ư
	void OnCkick_Button_Quest()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Opens the quest flyout only when it is closed. If any of the three quest/achieve popups
		// is marked isUsed and the world map is closed, all three are switched off so they do not
		// overlap the flyout.
		if( QuestisOpen == false )
		{
            // 20140731 ����ؿ� ������ ����Ʈ ���� action()�� ���ؼ� ������Ʈ ��Ƽ�� Ǯ�Ѵ�.(Bug#5203)
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Achieve_BaseInfo].isUsed || RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_3DayInfo].isUsed || RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_7DayInfo].isUsed)
            {
                if (!RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
                {
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Achieve_BaseInfo].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_7DayInfo].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_3DayInfo].Set_SelfActiveOnOff(false);
                }
            }

            // Sets the hide duration back to 0.15 before showing, because onHideBegin may have
            // left it at zero. The later Quset_Hide then fades instead of snapping.
            sprite_AphroditeQuest.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.15f;
            sprite_AphroditeQuest.GetComponent<UIShowHidePanelAlphaMove>().Show();

            sprite_CommonQuest  .GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.15f;
            sprite_CommonQuest  .GetComponent<UIShowHidePanelAlphaMove>().Show();

			// Quset_Hide is registered as a generic click callback, and the flyout closes when it
			// fires.
			UIGenericEventHandler.AddHandler( UIGenericEventHandler.eEventType.Click, Quset_Hide);
			QuestisOpen = true;
		}
	}
 
 //Close
    void Quset_Hide()
    {
        // Restores each of the three popups marked isUsed, but only while the world map is closed.
        // It then hides both quest sprites and clears the open flag so the quest button can open
        // the flyout again.
        if (!RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
        {
            // 20140731 ����ؿ� ������ ����Ʈ ���� action()�� ���ؼ� ������Ʈ ��Ƽ�� Ǯ�Ѵ�.(Bug#5203)
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_3DayInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_3DayInfo].Set_SelfActiveOnOff(true);
            }
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Achieve_BaseInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Achieve_BaseInfo].Set_SelfActiveOnOff(true);
            }
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_7DayInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_7DayInfo].Set_SelfActiveOnOff(true);
            }
        }

        sprite_AphroditeQuest.GetComponent<UIShowHidePanelAlphaMove>().Hide();
        sprite_CommonQuest.GetComponent<UIShowHidePanelAlphaMove>().Hide();
        QuestisOpen = false;
    }
 
    // ��ȸ��� 3�ϼҸ�Ʈ ��ư
    void OnClick_Button_Aphrodite_Quest()
    {
        if (SceneState_SelectChar.instance.isAfterNoticeEnded == false)
        {
            return;
        }

        // Unlike most handlers here, this one has no comment before the touch lock, but it uses
        // the same notice gate and lock.
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }

        PanelRoot.Show<UIPanel_QuestOfAphrodite>();
    }

    //���� �ʺ� ����Ʈ ���� ��ư
    void OnClick_Button_Common_Quest()
    {
        if (SceneState_SelectChar.instance.isAfterNoticeEnded == false)
        {
            return;
        }

        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }

        PanelRoot.Show<UIPanel_Quest>();
    }

	//"����Ʈ"��ư

	void OnCkick_Button_Store()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// When the free gacha is open, the store's ImmediatelyHeroTab is set on the panel returned
		// by Show.
		if(RootScript.Get<UIEventReceiver_SelectCharState>().IsFreeGachaOpen == true)
		{
			UIPanel_Store panelShop = PanelRoot.Show<UIPanel_Store>();
			panelShop.ImmediatelyHeroTab = true;
		}
		else
		{
			PanelRoot.Show<UIPanel_Store>();
		}
	}
 
	void OnClick_Button_Challenge()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Hides the top menu, the difficulty panel and this panel, starts loading the boss raid
		// period, and shows the competition popup at once without waiting for the load.
		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_LevelDifficulty>();
		PanelRoot.Hide<UIPanel_BottomMenu>();
		
		StartCoroutine(Coroutine_GetBossRaidPariod());
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

    /// <summary>
    /// Ends at once when there is no boss raid game. Otherwise it waits on the period request,
    /// which runs through RootScript.StartRootCoroutine.
    /// </summary>
    IEnumerator Coroutine_GetBossRaidPariod()
    {
		NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		if (null != netplaybossraid)
		{
			yield return RootScript.StartRootCoroutine(netplaybossraid.WebBossRaidPeriod());
        }
    }

	//"�������"��ư
	void OnClick_Button_Story()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Same panel changes as the Challenge handler, without the raid period request.
		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_LevelDifficulty>();
		PanelRoot.Hide<UIPanel_BottomMenu>();
		PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
	}

	//"��Ŭ��"��ư
	void OnClick_Button_RuneBook()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		PanelRoot.Show<UIPanel_RuneBook>();
	}
 
    //"��ξ� ����"��ư
	void OnClick_Button_HallOfHeroes()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Hides only the top menu and this panel. The difficulty panel is not hidden here, unlike
		// in the Challenge and Story handlers.
		PanelRoot.Hide<UIPanel_TopMenu>();
		PanelRoot.Hide<UIPanel_BottomMenu>();

		PanelRoot.Show<UIPanel_HallOfHeroes>();
	}
 
//------------------------------------------------------------------

	void OnCkick_BookOpen()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Opens the book flyout only when it is closed. If any of the hero book, gacha or rune
		// book popups is marked isUsed and the world map is closed, all three are switched off
		// first.
		if( bookisOpen == false )
		{
            // 20140731 ����ؿ� ������ ����Ʈ ���� action()�� ���ؼ� ������Ʈ ��Ƽ�� Ǯ�Ѵ�.(Bug#5203)
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Book_HeroInfo].isUsed || RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Gacha_3DayInfo].isUsed || RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.RuneBook_RuneInfo].isUsed)
            {
                if (!RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
                {
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Book_HeroInfo].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Gacha_3DayInfo].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.RuneBook_RuneInfo].Set_SelfActiveOnOff(false);
                }
            }

			// Sets hide durations to 0.15 before Show so the later Book_Hide fades; onHideBegin
			// may have set them to zero.
			HeroBookOpen.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.15f;
			RuneBookOpen.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.15f;

			HeroBookOpen.GetComponent<UIShowHidePanelAlphaMove>().Show();
			RuneBookOpen.GetComponent<UIShowHidePanelAlphaMove>().Show();

			UIGenericEventHandler.AddHandler( UIGenericEventHandler.eEventType.Click, Book_Hide);
			
			bookisOpen = true;
		}
	}
 
 // Close
    void Book_Hide()
    {
        // Restores the popups only when the world map is closed and the item flyout is not open.
        // The item flyout also switches these three popups off, so they stay hidden while it is
        // still showing.
        if (!RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen && !(itemisOpen == true))
        {
            // 20140731 ����ؿ� ������ ����Ʈ ���� action()�� ���ؼ� ������Ʈ ��Ƽ�� Ǯ�Ѵ�.(Bug#5203)
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Book_HeroInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Book_HeroInfo].Set_SelfActiveOnOff(true);
            }
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Gacha_3DayInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Gacha_3DayInfo].Set_SelfActiveOnOff(true);
            }
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.RuneBook_RuneInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.RuneBook_RuneInfo].Set_SelfActiveOnOff(true);
            }
        }
        HeroBookOpen.GetComponent<UIShowHidePanelAlphaMove>().Hide();
        RuneBookOpen.GetComponent<UIShowHidePanelAlphaMove>().Hide();

        bookisOpen = false;
    }
 
//------------------------------------------------------------------

	void OnClick_ItemOpen()
	{
		if(SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Opens the item flyout only when it is closed. If any of five popups (hero book, gacha,
		// quest 3-day, rune book, team setting tooltip) is marked isUsed and the world map is
		// closed, all five are switched off.
		if( itemisOpen == false )
		{
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Book_HeroInfo].isUsed ||
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Gacha_3DayInfo].isUsed ||
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_3DayInfo].isUsed ||
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.RuneBook_RuneInfo].isUsed ||
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.TeamSetting_Tooltip].isUsed)
            {
                if (!RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
                {
                    // 20140731 ����ؿ� ������ ����Ʈ ���� action()�� ���ؼ� ������Ʈ ��Ƽ�� Ǯ�Ѵ�.(Bug#5203)
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.TeamSetting_Tooltip].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Book_HeroInfo].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Gacha_3DayInfo].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.RuneBook_RuneInfo].Set_SelfActiveOnOff(false);
                    RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_3DayInfo].Set_SelfActiveOnOff(false);
                }
            }
			
			// ��Ŀ���� ��� ų ���.

			LuckyBox.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.15f;
			RuneSetting.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.15f;
			if(GameOption.enableGrowthPocket == true)
			{
				GrowthPocket.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.15f;
			}
			Practise.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.15f;
			HallOfHeroes.GetComponent<UIShowHidePanelAlphaMove>().DurationHide = 0.15f;
			
			LuckyBox.GetComponent<UIShowHidePanelAlphaMove>().Show();
			RuneSetting.GetComponent<UIShowHidePanelAlphaMove>().Show();
			if(GameOption.enableGrowthPocket == true)
			{
				GrowthPocket.GetComponent<UIShowHidePanelAlphaMove>().Show();
			}					
			Practise.GetComponent<UIShowHidePanelAlphaMove>().Show();
			HallOfHeroes.GetComponent<UIShowHidePanelAlphaMove>().Show();

			UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, Item_Hide);
			
			itemisOpen = true;
		}
	}
 
// Close
    void Item_Hide()
    {
        // Restores all five popups that are marked isUsed, but not while the world map or the book
        // flyout is open. Book_Hide applies the matching check the other way round.
        if (!RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen && !bookisOpen)
        {
            // 20140731 ����ؿ� ������ ����Ʈ ���� action()�� ���ؼ� ������Ʈ ��Ƽ�� Ǯ�Ѵ�.(Bug#5203)
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Book_HeroInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Book_HeroInfo].Set_SelfActiveOnOff(true);
            }
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Gacha_3DayInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Gacha_3DayInfo].Set_SelfActiveOnOff(true);
            }
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.RuneBook_RuneInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.RuneBook_RuneInfo].Set_SelfActiveOnOff(true);
            }
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_3DayInfo].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.Quest_3DayInfo].Set_SelfActiveOnOff(true);
            }
            if (RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.TeamSetting_Tooltip].isUsed)
            {
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[(int)UIPanel_SelectCharState.eMenuPopupCategory.TeamSetting_Tooltip].Set_SelfActiveOnOff(true);
            }
        }

        LuckyBox.GetComponent<UIShowHidePanelAlphaMove>().Hide();
        RuneSetting.GetComponent<UIShowHidePanelAlphaMove>().Hide();
        // The same GrowthPocket condition as on open, so a disabled pocket is never hidden either.
        if (GameOption.enableGrowthPocket == true)
        {
            GrowthPocket.GetComponent<UIShowHidePanelAlphaMove>().Hide();
        }
        Practise.GetComponent<UIShowHidePanelAlphaMove>().Hide();
        HallOfHeroes.GetComponent<UIShowHidePanelAlphaMove>().Hide();

        itemisOpen = false;
    }
 
//------------------------------------------------------------------

	//������������ ������ �ִ´�
	private Record_Level_Info InsertLevelInfo(int i_iLevelIndex)
	{
		//���̺��� ����������������, ���̺��� ���������������� ����������ʿ�����
		Record_Level_Info levelInfo = GameDatabase.FindRecord("Table_Level_Info", i_iLevelIndex) as Record_Level_Info;
		// Looks up the Table_Level_Info record for the given index, resets the player's
		// CurrentLevelInfo, copies the record's Index (cast to int) and Name into it, and returns
		// the record.
		Player_Info.instance.CurrentLevelInfo.Clear();
        Player_Info.instance.CurrentLevelInfo.Index = (int)levelInfo.Index;
		Player_Info.instance.CurrentLevelInfo.Name = levelInfo.Name;
		return levelInfo;

	}
 
    // �����Ӿ���
	void OnClick_TimeAttack()
	{
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// This handler takes only the touch lock. Unlike the others it has no notice gate.
		PanelRoot.Show<UIPanel_TimeAttack>();
	}

	#region RaidInvate ����
	void OnClick_Button_RaidInvate()
	{
		if (SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}
		// �ߺ��� �ȵǰ� + ���ʹ������ġ�
		if (UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		// Runs only while an invite is pending. The checks run in order: an empty NetPlay ticket,
		// then the level limit of Table_RaidInfo record 1, then Mission stamina. The first two
		// refusals clear the invite flag, so the next CheckRaidInvate poll hides the button.
		NetPlay_BossRaidGame game = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		if (game.GetInvateData().m_Invate)
		{
			PlayCoin ticket = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.NetPlay);
			if (ticket.isEmpty)
			{
				game.GetInvateData().m_Invate = false;
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.ShortageStaminaNumber");
				return;
			}

			Record_RaidInfo RaidInfo = GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
			// The record's LimitLevel is cast to int and then to UInt64 before comparing with Lv.
			// For example, a limit of 20 blocks a player at Lv 15.
			if ((UInt64)(int)RaidInfo.LimitLevel > Player_Info.instance.Lv)
			{
				game.GetInvateData().m_Invate = false;
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("NetPlay.LimitLevel"), RaidInfo.LimitLevel));

				return;
			}
			else if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < RaidInfo.UseStamina)
			{
				string strMessage = string.Format(LocaleString.Find("NetPlay.StaminaShortageUseGem"), RaidInfo.UseGemstone);

				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(strMessage, (int)RaidInfo.UseGemstone, OnUseGem_InstedTicket_RoomInvited, OnCloseGemShop);
				return;
			}

			// Every check passed, so the invite is accepted with UseGem set to false.
			game.UseGem = false;

			game.GetInvateData().RaidInviteAccept();
		}
	}

	/// <summary>
	/// Re-reads raid record 1. If the player has fewer gems than UseGemstone, they are offered the
	/// gem shop and the invite stays pending. Otherwise the invite is accepted with UseGem set to
	/// true.
	/// </summary>
	void OnUseGem_InstedTicket_RoomInvited()
	{
		Record_RaidInfo RaidInfo = GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
		if (Player_Info.instance.Gem < RaidInfo.UseGemstone)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, OnCloseGemShop, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

		NetPlay_BossRaidGame game = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();

		game.UseGem = true;
		game.GetInvateData().RaidInviteAccept();
	}

	/// <summary>
	/// Opens the gem shop. The invite is left pending, so the player can tap the invite button
	/// again after buying.
	/// </summary>
	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	/// <summary>
	/// Declining clears the invite flag, so CheckRaidInvate hides the button and removes the effect
	/// on its next poll.
	/// </summary>
	void OnCloseGemShop()
	{
		NetPlay_BossRaidGame game = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
		game.GetInvateData().m_Invate = false;
	}

	#endregion
}
