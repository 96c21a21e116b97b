/*
 * Runs the pre-battle panel. Here the player picks round buffs, a helper friend and optional stage
 * skips, then starts a battle in the mode held in CurrentBattleState. Awake registers the panel
 * and hooks onShowFinished. Start fills the labels and chooses between the plain Start button and
 * the auto-battle controls. The checkbox handlers fill buffList and WaveManager.QuickStart. Both
 * the manual and the auto paths check gold, inventory and stamina, and may pass through gem
 * prompts. Coroutine_Start then hands off to a mode-specific coroutine that calls the server,
 * copies the results into StartLevel_Info and loads the "Level" scene. The start flag and Blocker
 * mark a start in progress and gate every click handler, while the static
 * GameOption.enableAutoGame carries auto mode from one showing of the panel to the next.
 */
using UnityEngine;
using System.Collections;
using GameKernel;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Panel_BuffShopNFriends", "Anchor_Center")]
public class UIPanel_BuffShopNFriends : MonoBehaviour
{
    /// <summary>
    /// Parent of the friend entries: AddFriendsList adds one child per friend and
    /// DeleteAllFriendsList destroys them. Grid must carry a UIGrid, and its parent a
    /// UIDraggablePanel, because AddFriendsList calls both without null checks.
    /// </summary>
    public GameObject Grid;
    /// <summary>
    /// Instantiated once per friend entry. It must contain a UIHelperInfo component, because
    /// AddFriendsList and ClearAllSelectFriendsList use GetComponent&lt;UIHelperInfo&gt;() and
    /// dereference the result directly.
    /// </summary>
    public GameObject FriendInfoPrefab;

    /// <summary>
    /// Shows the description of the buff or skip option most recently checked. It is cleared
    /// whenever any option is unchecked or refused, even if other options stay checked.
    /// </summary>
    public UILabel label_ItemExplain  = null; 

    /// <summary>
    /// Overlay that is switched on together with start = true while a battle start is in flight,
    /// and switched off again on the failure paths.
    /// </summary>
    public GameObject Blocker;

    /// <summary>
    /// True once a start request is committed. OnClick_Button_Close, OnClick_Button_Auto,
    /// OnClick_Button_Start and every option checkbox handler return at once while it is set, so
    /// nothing in buffList or QuickStart can change mid-start. It is reset only by Start, Close,
    /// OnMoveTeamSetting and the failure branches of the start coroutines.
    /// </summary>
    private bool start = false;

	/// <summary>
	/// Stage key passed to WorldMapManager.FindRecordStageInfo by every check and start coroutine.
	/// The caller must set it through stageIndex before Start runs, because Start already reads the
	/// stage record.
	/// </summary>
	private int m_stageIndex = 0;

	public int stageIndex {
		get { return m_stageIndex; }
		set { m_stageIndex = value; }
	}

	/// <summary>
	/// Round buff ids the player has ticked: 1 HP, 2 Atk, 3 Def, 4 FriendTime. Each id appears at
	/// most once because the handlers test Contains before Add. The same ids serve as keys into
	/// Table_RoundBuffInfoList (for CalcCost) and as the start-skill values sent to the server.
	/// </summary>
	private List<int> buffList = new List<int> ();

    /// <summary>
    /// Outcome of the Wave-coin gem prompt in Coroutine_Start. none means no answer was given,
    /// useJem means the player accepted, notUseJem means the player declined, which cancels the
    /// Wave start.
    /// </summary>
    private enum E_UseJemStart {
        none,
        useJem,
        notUseJem,
    }

    /// <summary>
    /// Battle mode of this panel. It picks the layout in Start, the checks in the click handlers
    /// and the branch taken in Coroutine_Start. Check_EventMode treats only the Weapon, Armor, Acc
    /// and Hero event states as event mode; Electro is handled separately.
    /// </summary>
    public enum eBattleState {
        eBattleState_None,
        eBattleState_Wave,
        eBattleState_Tower,
        eBattleState_PikunMoution,
        eBattleState_GuildDungeon,
        eBattleState_AttributeDungeon, // 속성 던전.
        eBattleState_EventWeaponDungeon, // 이벤트 던전
        eBattleState_EventArmorDungeon, // 이벤트 던전
        eBattleState_EventAccDungeon, // 이벤트 던전
        eBattleState_EventHeroDungeon, // 이벤트 던전
        eBattleState_EventElectroDungeon, // 이벤트 던전
    }

    //사용할 요소 오브젝트 생성
    public GameObject Big;
    /// <summary>
    /// UpdateInfo always activates Big and deactivates Small, so only the Big group's
    /// HP/Atk/Def/FriendTime widgets are shown by this class.
    /// </summary>
    public GameObject Small;

    /// <summary>
    /// Big-group widgets. UpdateInfo fills each Explain/Price label pair from
    /// Table_RoundBuffInfoList records 1 to 4, and Start unchecks the four checkboxes so a fresh
    /// panel begins with an empty buffList.
    /// </summary>
    public UICheckbox checkbox_Add_HP           = null;
    public UILabel Label_Add_HP_Explain           = null;
    public UILabel Label_Add_HP_Price           = null;
    public UICheckbox checkbox_Add_Atk          = null;
    public UILabel Label_Add_Atk_Explain          = null;
    public UILabel Label_Add_Atk_Price          = null;
    public UICheckbox checkbox_Add_Def          = null;
    public UILabel Label_Add_Def_Explain          = null;
    public UILabel Label_Add_Def_Price          = null;
    public UICheckbox checkbox_Add_FriendTime   = null;
    public UILabel Label_Add_FriendTime_Explain   = null;
    public UILabel Label_Add_FriendTime_Price   = null;


    /// <summary>
    /// Small-group widgets. Of these, this class touches only the two skip-stage checkboxes, which
    /// OnClick_Skip_Stage_1/2 uncheck when a skip is refused or its table record is missing.
    /// </summary>
    public UICheckbox checkbox_Add_HP_Small = null;
    public UILabel Label_Add_HP_Explain_Small = null;
    public UILabel Label_Add_HP_Price_Small = null;
    public UICheckbox checkbox_Add_Atk_Small = null;
    public UILabel Label_Add_Atk_Explain_Small = null;
    public UILabel Label_Add_Atk_Price_Small = null;
    public UICheckbox checkbox_Add_Def_Small = null;
    public UILabel Label_Add_Def_Explain_Small = null;
    public UILabel Label_Add_Def_Price_Small = null;
    public UICheckbox checkbox_Add_FriendTime_Small = null;
    public UILabel Label_Add_FriendTime_Explain_Small = null;
    public UILabel Label_Add_FriendTime_Price_Small = null;
    public UICheckbox checkbox_Skip_Stage_1_Small = null;
    public UILabel Label_Skip_Stage_1_Value_Small = null;
    public UILabel Label_Skip_Stage_1_Explain_Small = null;
    public UILabel Label_Skip_Stage_1_Price_Small = null;
    public UICheckbox checkbox_Skip_Stage_2_Small = null;
    public UILabel Label_Skip_Stage_2_Value_Small = null;
    public UILabel Label_Skip_Stage_2_Explain_Small = null;
    public UILabel Label_Skip_Stage_2_Price_Small = null;

    /// <summary>
    /// Button_Start is the manual start button. autoBattle holds the auto-battle controls. Start
    /// shows one or the other depending on the battle state.
    /// </summary>
    public GameObject Button_Start              = null;
    public GameObject autoBattle = null;
    /// <summary>
    /// Background sprite of the auto button. UpdateAutoGameButton swaps it between a grey name
    /// while auto runs and a yellow name while it is off.
    /// </summary>
    public UISprite Sprite_button_auto    = null;

    public GameObject Auto_ButtonStart          = null;
    public GameObject Auto_ButtonStop           = null;
    /// <summary>
    /// autoBattle_Cost shows the stage AutoCost as a negative gold amount. auto_staminaUse shows
    /// the stamina cost, and is left empty for the tower.
    /// </summary>
    public UILabel autoBattle_Cost              = null;
    public UILabel auto_staminaUse = null;
    public GameObject noSpriteStamina = null;
    /// <summary>
    /// timer is the countdown widget shown only while auto mode is on. label_timer receives the
    /// 3-2-1-0 digits from Coroutine_AutoStart.
    /// </summary>
    public GameObject timer                     = null;
    public UILabel label_timer                  = null;
    public UILabel label_start                  = null;

    /// <summary>
    /// Set by the opening code through CurrentBattleState before Start runs. OnClick_Button_Close
    /// resets it to None.
    /// </summary>
    private eBattleState currentBattleState = eBattleState.eBattleState_None;

    public eBattleState CurrentBattleState
    {
        get { return currentBattleState; }
        set { currentBattleState = value; }
    }

    public delegate void CallBack_Dungeun();
    /// <summary>
    /// Written only by the Wave gem prompt callbacks. Coroutine_Start reads it once the prompt
    /// closes, and OnClickJumpYes reads it later. The Wave branch resets it to none before each
    /// prompt, so an earlier answer never carries over.
    /// </summary>
    private E_UseJemStart useJemStart = E_UseJemStart.none;
    public CallBack_Dungeun StartDunGeun;

    /// <summary>
    /// Registers the panel with PanelRoot and pushes OnClick_Button_Close onto the undo stack, so
    /// an undo/back action closes the panel through the same guarded path as the close button.
    /// </summary>
    void Awake()
    {
        PanelRoot.Register(this);

        // Undo씨스템 호환.
        UndoRoot.StackCommand(this, OnClick_Button_Close, false);

        // The panel object must also carry ShowHidePanel; otherwise handler is null and the next
        // line throws. onShowFinished is what drives auto-battle continuation and
        // StartLevel_Info.autoStart.
        ShowHidePanel handler = GetComponent<ShowHidePanel>();
        handler.onShowFinished = this.onShowFinished;
    }

    /// <summary>
    /// Drops the references to scene objects and empties buffList when the panel is destroyed.
    /// Shared static state such as StartLevel_Info and GameOption.enableAutoGame is left as it is.
    /// </summary>
    void OnDestroy()
    {
        Grid = null;
        FriendInfoPrefab = null;

        label_ItemExplain = null;

        Blocker = null;

        //사용할 요소 오브젝트 생성
        Big = null;
        Small = null;

        checkbox_Add_HP = null;
        Label_Add_HP_Explain = null;
        Label_Add_HP_Price = null;
        checkbox_Add_Atk = null;
        Label_Add_Atk_Explain = null;
        Label_Add_Atk_Price = null;
        checkbox_Add_Def = null;
        Label_Add_Def_Explain = null;
        Label_Add_Def_Price = null;
        checkbox_Add_FriendTime = null;
        Label_Add_FriendTime_Explain = null;
        Label_Add_FriendTime_Price = null;


        checkbox_Add_HP_Small = null;
        Label_Add_HP_Explain_Small = null;
        Label_Add_HP_Price_Small = null;
        checkbox_Add_Atk_Small = null;
        Label_Add_Atk_Explain_Small = null;
        Label_Add_Atk_Price_Small = null;
        checkbox_Add_Def_Small = null;
        Label_Add_Def_Explain_Small = null;
        Label_Add_Def_Price_Small = null;
        checkbox_Add_FriendTime_Small = null;
        Label_Add_FriendTime_Explain_Small = null;
        Label_Add_FriendTime_Price_Small = null;
        checkbox_Skip_Stage_1_Small = null;
        Label_Skip_Stage_1_Value_Small = null;
        Label_Skip_Stage_1_Explain_Small = null;
        Label_Skip_Stage_1_Price_Small = null;
        checkbox_Skip_Stage_2_Small = null;
        Label_Skip_Stage_2_Value_Small = null;
        Label_Skip_Stage_2_Explain_Small = null;
        Label_Skip_Stage_2_Price_Small = null;

        Button_Start = null;
        autoBattle = null;
        Sprite_button_auto = null;
        auto_staminaUse = null;

        Auto_ButtonStart = null;
        Auto_ButtonStop = null;
        autoBattle_Cost = null;
        timer = null;
        label_timer = null;
        label_start = null;
        noSpriteStamina = null;
		buffList.Clear ();
    }

    /// <summary>
    /// Runs when the show animation ends. With auto mode still on from a previous battle, it
    /// repeats the auto-start gate checks. Each failure shows a message and calls OnAutoRelese,
    /// which turns auto off. If every check passes it restarts the countdown without the Yes/No
    /// confirmation, because auto was already confirmed. Otherwise it honours a one-shot
    /// StartLevel_Info.autoStart request.
    /// </summary>
    void onShowFinished()
    {
        if (GameOption.enableAutoGame)
        {
            // AutoGameCost compares Gold with the stage's AutoCost. For example, Gold 900 against
            // AutoCost 1,000 fails here before the buff cost is even looked at.
            if (AutoGameCost() == false)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"));

                OnAutoRelese();
                return;
            }

            // 구매한 개수가 없으면 시작 못함.
            if (CalcCost() == false)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold_BuffItem"));

                OnAutoRelese();
                return;
            }

            // Free hero slots, which must be at least 2 for an auto run. For example, 50 slots
            // with 49 heroes gives 1, so the run is blocked and the dialog's confirm callback
            // OnMoveTeamSetting leaves for team setting.
            int invenCount = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
            if (invenCount < 2)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"), OnMoveTeamSetting);

                OnAutoRelese();
                return;
            }

            // Event item dungeons (not Electro) need room for drops. The run is refused if two
            // more items would exceed EquipItemSlotCount_Max. For example, max 100 with 99 items
            // gives 101 > 100, the full-inventory message. It is also refused if fewer than two
            // current slots are free, which offers the slot expansion instead. Then the join count
            // is checked for modes other than Electro.
            int arg = 0;
            if (Check_EventMode() == true)
            {
                arg = Player_Info.instance.EquipItemSlotCount - Player_Info.instance.EquipItemList.Count;
                if (Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max || (Player_Info.instance.EquipItemList.Count + 2) > Player_Info.instance.EquipItemSlotCount_Max)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Shop.Equip.FullInven"), Player_Info.instance.EquipItemSlotCount_Max));

                    OnAutoRelese();
                    return;
                }
                else if (arg < 2)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Equip.InvenShortage"), ShopManager.instance.OnOpenExtendEquipItemInven);

                    OnAutoRelese();
                    return;
                }
                else if (Player_Info.instance.CurrentEventDungeonMode != Player_Info.eEventDungeonMode.eElectro)
                {
                    // When the current event mode's CurrentCount has reached its maxCount, no more
                    // joins are allowed and auto is released.
                    if (Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].maxCount == Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].CurrentCount)
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.JoinOver"));

                        OnAutoRelese();
                        return;
                    }
                }
            }

            // True when any ExpPotion buff in the UI buff manager's shop or event lists is active.
            // It is only computed outside event item modes. When true, the stamina check below is
            // skipped entirely.
            bool useBuff = false;

            if (Check_EventMode() == false)
            {
                foreach (var item in Player_Info.instance.Buff_UI_Mgr.BuffShopList)
                {
                    if (item.buff_type == BuffInfo.FunctionType.ExpPotion && item.IsActive() == true)
                    {
                        useBuff = true;
                        break;
                    }
                }

                foreach (var item in Player_Info.instance.Buff_UI_Mgr.BuffEventList)
                {
                    if (item.buff_type == BuffInfo.FunctionType.ExpPotion && item.IsActive() == true)
                    {
                        useBuff = true;
                        break;
                    }
                }
            }

            // A missing stage record returns without a message and without calling OnAutoRelese,
            // so the auto flag and button state stay as they were.
            Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
            if (recordStageInfo == null)
            {
                return;
            }
            // The tower uses its own play coin instead of Mission stamina. On an empty coin this
            // branch clears GameOption.enableAutoGame directly, so no end notice is shown and
            // UpdateAutoGameButton is not called.
            if (currentBattleState == eBattleState.eBattleState_Tower)
            {
                if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower).isEmpty == true)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Arena.noEnterCoin"));

                    GameOption.enableAutoGame = false;
                    return;
                }
            }
            else if (useBuff == false)
            {
                // Mission stamina short of the stage cost. Auto is released first, so a gem-paid
                // start from the prompt below runs once, with continuation mode 0.
                if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < recordStageInfo.UseStamina)
                {
                    OnAutoRelese();

                    // Number of gems requested: when the stage costs more than 1 stamina the full
                    // cost is asked. For example, cost 3 with 1 stamina left still asks for 3. A
                    // cost of 1 asks for the shortfall, which is 1 - Current and so 1 when Current
                    // is 0. The gem callbacks compare Gem with the full UseStamina either way.
                    if (1 < recordStageInfo.UseStamina)
                    {
                        string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), recordStageInfo.UseStamina);

                        // Check_EventMode excludes Electro, so the Electro dungeon is added here
                        // to take the event dungeon gem callback on this path.
                        if (Check_EventMode() == true || currentBattleState == eBattleState.eBattleState_EventElectroDungeon)
                        {
                            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, recordStageInfo.UseStamina, OnUseGem_EventDungeon);
                        }
                        else
                        {
                            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, recordStageInfo.UseStamina, OnUseGem_AttributeDungeon);
                        }
                    }
                    else
                    {
                        // Shortfall between the stage cost and the current Mission coin. This
                        // branch is only reached when UseStamina is 1 or less.
                        int point = recordStageInfo.UseStamina - Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;

                        string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), point);

                        if (Check_EventMode() == true || currentBattleState == eBattleState.eBattleState_EventElectroDungeon)
                        {
                            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, point, OnUseGem_EventDungeon);
                        }
                        else
                        {
                            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, point, OnUseGem_AttributeDungeon);
                        }
                    }

                    return;
                }
            }

            // All checks passed and enableAutoGame is already true, so the countdown starts
            // directly. It is started by name so that OnAutoRelese can stop it with
            // StopCoroutine("Coroutine_AutoStart").
            StartCoroutine("Coroutine_AutoStart");
        }
        else
        {
            // One-shot request, set elsewhere, to press Start as soon as the panel has finished
            // showing. It is cleared afterwards so that reopening the panel does not start again.
            if (StartLevel_Info.autoStart == true)
            {
                OnClick_Button_Start();
                    

                StartLevel_Info.autoStart = false;
            }

        }

    }

    /// <summary>
    /// Ends auto mode only if it is on. Unlike OnAutoRelese, it hides the auto-battle message
    /// without first checking that it is open.
    /// </summary>
    void Release_Button_Auto()
    {
        if(GameOption.enableAutoGame == true)
        {
            PanelRoot.Hide<UIPanel_Message_AutoBattle>();
            PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");

            StopCoroutine("Coroutine_AutoStart");

            GameOption.enableAutoGame = false;

            UpdateAutoGameButton();
        }
    }

    /// <summary>
    /// Syncs the auto controls with GameOption.enableAutoGame: while on, the grey sprite, the stop
    /// button and the countdown timer are shown; while off, the yellow sprite and the start button
    /// are shown. All four referenced widgets must be assigned.
    /// </summary>
    void UpdateAutoGameButton()
    {
        if (GameOption.enableAutoGame)
        {
            Sprite_button_auto.spriteName = "s2_btn_default_gr";
            Auto_ButtonStart.SetActive(false);
            Auto_ButtonStop.SetActive(true);
            timer.SetActive(true);
        }
        else
        {
            Sprite_button_auto.spriteName = "s2_btn_default_y";
            Auto_ButtonStart.SetActive(true);
            Auto_ButtonStop.SetActive(false);
            timer.SetActive(false); 
        }
    }

    /// <summary>
    /// Returns false when the stage record is missing or Gold is below AutoCost. Equal amounts
    /// pass, so Gold 1,000 with AutoCost 1,000 returns true.
    /// </summary>
    bool AutoGameCost()
    {
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
        if (recordStageInfo == null)
        {
            return false;
        }
        if (Player_Info.instance.Gold >= recordStageInfo.AutoCost)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Toggles auto battle. When it is on, the click releases it. When it is off, the click runs
    /// the gold, buff-cost, hero-slot, event-inventory and stamina gates, then asks for
    /// confirmation; only the Yes answer actually turns auto on (in OnAutoGameStart).
    /// </summary>
    void OnClick_Button_Auto()
    {
        if (start == true)
        {
            return;
        }

        // UITouchBlocker.TryLock(0.4f) returning false means a recent touch still holds the lock,
        // so rapid repeated clicks are ignored.
        if( false == UITouchBlocker.TryLock(0.4f))
        {
            return;
        }

        if (GameOption.enableAutoGame)
        {
            OnAutoRelese();
        }
        else
        {
            if (AutoGameCost() == false)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"));
                return;
            }

            // 구매한 개수가 없으면 시작 못함.
            if (CalcCost() == false)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold_BuffItem"));
                return;
            }

            // Two free hero slots are required here too, compared with one for a manual start in
            // OnClick_Button_Start.
            int invenCount = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
            if(invenCount < 2)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"), OnMoveTeamSetting);
                return;
            }

            // Same active-ExpPotion test as in onShowFinished. Outside event item modes, an active
            // ExpPotion skips the stamina gate.
            bool useBuff = false;

            if (Check_EventMode() == false)
            {
                foreach (var item in Player_Info.instance.Buff_UI_Mgr.BuffShopList)
                {
                    if (item.buff_type == BuffInfo.FunctionType.ExpPotion && item.IsActive() == true)
                    {
                        useBuff = true;
                        break;
                    }
                }

                foreach (var item in Player_Info.instance.Buff_UI_Mgr.BuffEventList)
                {
                    if (item.buff_type == BuffInfo.FunctionType.ExpPotion && item.IsActive() == true)
                    {
                        useBuff = true;
                        break;
                    }
                }
            }

            // Event item inventory and join-count gates, identical to onShowFinished's but without
            // OnAutoRelese, because auto is still off on this path.
            int arg = 0;
            if (Check_EventMode() == true)
            {
                arg = Player_Info.instance.EquipItemSlotCount - Player_Info.instance.EquipItemList.Count;
                if (Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max || (Player_Info.instance.EquipItemList.Count + 2) > Player_Info.instance.EquipItemSlotCount_Max)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Shop.Equip.FullInven"), Player_Info.instance.EquipItemSlotCount_Max));
                    return;
                }
                else if (arg < 2)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Equip.InvenShortage"), ShopManager.instance.OnOpenExtendEquipItemInven);
                    return;
                }
                else if (Player_Info.instance.CurrentEventDungeonMode != Player_Info.eEventDungeonMode.eElectro)
                {
                    if (Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].maxCount == Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].CurrentCount)
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.JoinOver"));
                        return;
                    }
                }
            }

            Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
            if (recordStageInfo == null)
            {
                return;
            }
            // In tower mode only an empty Tower coin blocks the start. useBuff is not consulted
            // here.
            if (currentBattleState == eBattleState.eBattleState_Tower)
            {
                if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower).isEmpty == true)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Arena.noEnterCoin"));

                    GameOption.enableAutoGame = false;
                    return;
                }
            }
            else if (useBuff == false)
            {
                // Stamina shortage: auto is released, then the gem prompt is chosen by battle
                // state. States not listed in the switch get no prompt but still return here.
                if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < recordStageInfo.UseStamina)
                {
                    OnAutoRelese();

                    string msg = string.Empty;
                    int point = 0;
                    // Attribute dungeons use the attribute gem callback, and all five event
                    // states, Electro included, use the event callback. The requested amount
                    // follows the same rule as onShowFinished: the full cost when it exceeds 1,
                    // otherwise the shortfall.
                    switch (currentBattleState)
                    {
                        case eBattleState.eBattleState_AttributeDungeon:
                            if (1 < recordStageInfo.UseStamina)
                            {
                                msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), recordStageInfo.UseStamina);
                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, recordStageInfo.UseStamina, OnUseGem_AttributeDungeon);
                            }
                            else
                            {
                                point = recordStageInfo.UseStamina - Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
                                msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), point);
                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, point, OnUseGem_AttributeDungeon);
                            }
                            break;

                        case eBattleState.eBattleState_EventWeaponDungeon:
                        case eBattleState.eBattleState_EventArmorDungeon:
                        case eBattleState.eBattleState_EventAccDungeon:
                        case eBattleState.eBattleState_EventHeroDungeon:
                        case eBattleState.eBattleState_EventElectroDungeon:
                            if (1 < recordStageInfo.UseStamina)
                            {
                                msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), recordStageInfo.UseStamina);
                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, recordStageInfo.UseStamina, OnUseGem_EventDungeon);
                            }
                            else
                            {
                                point = recordStageInfo.UseStamina - Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
                                msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), point);
                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, point, OnUseGem_EventDungeon);
                            }
                            break;
                    }
                    return;
                }
            }

            // The confirmation shows the AutoCost value. Yes calls OnAutoGameStart; No passes
            // null, so nothing happens and auto stays off.
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(string.Format(LocaleString.Find("Lobby.AutoGameStart_Check"), recordStageInfo.AutoCost.Value), OnAutoGameStart, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }

    }

    /// <summary>
    /// Turns auto on before starting the countdown, so the later server requests send continuation
    /// mode 1 and onShowFinished continues auto after the battle.
    /// </summary>
    void OnAutoGameStart()
    {
        GameOption.enableAutoGame = true;

        UpdateAutoGameButton();

        StartCoroutine("Coroutine_AutoStart");
    }
    /// <summary>
    /// Counts 3, 2, 1, 0 one second apart with a sound on each digit, for about three seconds in
    /// all. OnAutoRelese can cancel it at any point before the final digit.
    /// </summary>
    IEnumerator Coroutine_AutoStart()
    {
        PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");

        label_timer.text = "3";
        AudioManager.instance.PlayOneShot(2, "numbercount", true);
        yield return new WaitForSeconds(1.0f);

       

        label_timer.text = "2";
        AudioManager.instance.PlayOneShot(2, "numbercount", true);
        yield return new WaitForSeconds(1.0f);

        

        label_timer.text = "1";
        AudioManager.instance.PlayOneShot(2, "numbercount", true);
        yield return new WaitForSeconds(1.0f);

        

        // The last digit plays its sound with no wait; the start follows in the same frame.
        label_timer.text = "0";
        AudioManager.instance.PlayOneShot(2, "numbercount", true);


        // Blocker and start are raised before Coroutine_Start so the close, auto and option
        // handlers stop reacting from this point.
        Blocker.SetActive(true);

        start = true;

        // Coroutine_Start is started as a separate coroutine by reference, so
        // StopCoroutine("Coroutine_AutoStart") after this point no longer affects the battle
        // start.
        StartCoroutine(Coroutine_Start());
    }

    /// <summary>
    /// Public way to leave auto mode. It hides the auto-battle message only when it is open, but
    /// always shows the end notice, including when called from the gate failures in onShowFinished.
    /// It then cancels the countdown, clears the flag and refreshes the buttons.
    /// </summary>
    public void OnAutoRelese()
    {
        if(PanelRoot.Contains<UIPanel_Message_AutoBattle>() == true)
        {
            PanelRoot.Hide<UIPanel_Message_AutoBattle>();    
        }
        

        PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");

        StopCoroutine("Coroutine_AutoStart");

        GameOption.enableAutoGame = false;

        UpdateAutoGameButton();
    }

	/// <summary>
	/// Resets the panel's per-opening state: buffList, the start flag, the blocker, the explanation
	/// label and the four Big checkboxes. It then sets up the cost labels and chooses the button
	/// layout for the battle state, which must already have been set.
	/// </summary>
	void Start()
	{
        buffList.Clear();

        Blocker.SetActive(false);
        start = false;
		label_ItemExplain.text = string.Empty;

        checkbox_Add_HP.isChecked = false;
        checkbox_Add_Atk.isChecked = false;
        checkbox_Add_Def.isChecked = false;
        checkbox_Add_FriendTime.isChecked = false;

        // AutoCost is shown with thousands grouping and a leading minus. For example, 12500
        // becomes "-12,500" with a comma group separator. When the stage record is missing the
        // label keeps its prefab text.
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
        if (recordStageInfo != null)
        {
            autoBattle_Cost.text = "-" + string.Format("{0:#,0}", recordStageInfo.AutoCost.Value);
        }

        // Attribute dungeons and all five event dungeons always get the auto controls and the
        // stamina cost label, for example "-5" for UseStamina 5. The manual Start button is
        // hidden.
        if (
            currentBattleState == eBattleState.eBattleState_AttributeDungeon ||
            currentBattleState == eBattleState.eBattleState_EventElectroDungeon ||
            currentBattleState == eBattleState.eBattleState_EventArmorDungeon ||
            currentBattleState == eBattleState.eBattleState_EventHeroDungeon ||
            currentBattleState == eBattleState.eBattleState_EventAccDungeon ||
            currentBattleState == eBattleState.eBattleState_EventWeaponDungeon
            )
        {
            autoBattle.SetActive(true);
            Auto_ButtonStart.SetActive(true);
            Auto_ButtonStop.SetActive(false);
            Button_Start.SetActive(false);

            if (noSpriteStamina != null)
                noSpriteStamina.SetActive(true);
            if (label_start != null)
                label_start.text = LocaleString.Find("Lobby.Start");

            auto_staminaUse.text = "-" + recordStageInfo.UseStamina.ToString();

            UpdateAutoGameButton();
        }
        else if (currentBattleState == eBattleState.eBattleState_Tower)
        {
            // Tower auto is enabled only when the console value "TowerAutoGame" is non-zero. The
            // stamina icon is hidden and the stamina text emptied, because towers spend their own
            // coin.
            if (ConsoleValue.Find("TowerAutoGame") != 0)
            {
                autoBattle.SetActive(true);
                Auto_ButtonStart.SetActive(true);
                Auto_ButtonStop.SetActive(false);
                Button_Start.SetActive(false);

                if (noSpriteStamina != null)
                    noSpriteStamina.SetActive(false);

                if (label_start != null)
                    label_start.text = "           "+LocaleString.Find("Lobby.Start");

                auto_staminaUse.text = string.Empty;

                UpdateAutoGameButton();
            }
            else
            {
                autoBattle.SetActive(false);
                Button_Start.SetActive(true);
            }
        }
        else
        {
            autoBattle.SetActive(false);
            Button_Start.SetActive(true);
        }

        // Resets the skip choice to no skip (stage0) and QuickStartStage to 1, so a skip accepted
        // on an earlier panel does not carry into this one.
        WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage0; 
        WaveManager.instance.QuickStartStage = 1;
       
        // Fills the buff labels, then rebuilds the friend list from CommunityManager's current
        // data.
        UpdateInfo();
		ReFreshFriendsList ();
	}

    /// <summary>
    /// Close path, shared by the close button and the undo stack. It is ignored while a start is in
    /// flight. It turns off auto, forgets the chosen join friend and party friend, resets
    /// StartLevel_Info.moveStageIndex and hides the panel.
    /// </summary>
    public void OnClick_Button_Close()
    {
        if (start == true)
        {
            return;
        }

        if (GameOption.enableAutoGame)
        {
            OnAutoRelese();
        }

        currentBattleState = eBattleState.eBattleState_None;
		CommunityManager.instance.JoinFriend = null;
		Player_Info.instance.PartyFriend = null;
        Blocker.SetActive(false);
        StartLevel_Info.moveStageIndex = 0;
        start = false;

        PanelRoot.Hide(this);
    }

	/// <summary>
	/// Rebuilds StartLevel_Info.startSkillList, replacing its contents. It takes the ticked round
	/// buff ids first, then buff_value_2 of in-game shop buffs of type ExpPotion, GoldPotion or
	/// CharacterStatusUp, then buff_value_1 of in-game event buffs of type ExpPotion or GoldPotion.
	/// </summary>
	private void Read_BuffInfo() {
		StartLevel_Info.startSkillList.Clear();
		foreach( int i in  buffList){
			StartLevel_Info.startSkillList.Add((SecureInt)i);
		}

		foreach(BuffInfo buffInfo in Player_Info.instance.Buff_InGame_Mgr.BuffShopList)
		{
            if (buffInfo.buff_type == BuffInfo.FunctionType.ExpPotion || buffInfo.buff_type == BuffInfo.FunctionType.GoldPotion || buffInfo.buff_type == BuffInfo.FunctionType.CharacterStatusUp)
            {
				StartLevel_Info.startSkillList.Add((SecureInt)buffInfo.buff_value_2);
			}
		}

		foreach(BuffInfo buffInfo in Player_Info.instance.Buff_InGame_Mgr.BuffEventList)
		{
            if (buffInfo.buff_type == BuffInfo.FunctionType.ExpPotion || buffInfo.buff_type == BuffInfo.FunctionType.GoldPotion)
            {
				StartLevel_Info.startSkillList.Add((SecureInt)buffInfo.buff_value_1);
			}
		} 
	}

    /// <summary>
    /// Rebuilds the friend entries from scratch. Deleting first keeps entries from stacking up when
    /// it is called again.
    /// </summary>
    public void ReFreshFriendsList()
    {
        DeleteAllFriendsList();
        AddFriendsList();
    }

    /// <summary>
    /// Fills the label pairs of the four round buffs from Table_RoundBuffInfoList keys 1 to 4,
    /// matching the ids stored in buffList. A missing record leaves that pair with its prefab text.
    /// Prices use grouping, so 1500 shows as "1,500".
    /// </summary>
    void UpdateInfo()
    {
        Big.SetActive(true);
        Small.SetActive(false);

        IRecord record = null;

        record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 1);
        if (record != null)
        {
            Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;
            Label_Add_HP_Explain.text = LocaleString.Find(roundBuffInfo.NameKey);
            Label_Add_HP_Price.text = string.Format("{0:#,0}", roundBuffInfo.Price);
        }
        record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 2);
        if (record != null)
        {
            Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;
            Label_Add_Atk_Explain.text = LocaleString.Find(roundBuffInfo.NameKey);
            Label_Add_Atk_Price.text = string.Format("{0:#,0}", roundBuffInfo.Price);
        }
        record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 3);
        if (record != null)
        {
            Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;
            Label_Add_Def_Explain.text = LocaleString.Find(roundBuffInfo.NameKey);
            Label_Add_Def_Price.text = string.Format("{0:#,0}", roundBuffInfo.Price);
        }
        record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 4);
        if (record != null)
        {
            Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;
            Label_Add_FriendTime_Explain.text = LocaleString.Find(roundBuffInfo.NameKey);
            Label_Add_FriendTime_Price.text = string.Format("{0:#,0}", roundBuffInfo.Price);
        }
    }

    /// <summary>
    /// Builds at most 10 friend entries in this order: one example hero with ID 0, when the table
    /// yields one; then friends without an active join tag, sorted by HeroLevelComparer; then
    /// friends with an active join tag, sorted by JoinTimeComparer. Join-tagged friends therefore
    /// come last and are the first dropped when the cap is hit.
    /// </summary>
    void AddFriendsList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);

        // widgetsAreStatic is turned off while children are added, so the panel picks up the new
        // widgets. The saved value is restored at the end.
        bool panel_widgetsAreStatic = panel.widgetsAreStatic;

        panel.widgetsAreStatic = false;

        List<FriendInfo> friendAllList = new List<FriendInfo>();

		// Only friends with the full chain m_HeroInfo, recordHeroInfo and HeroDescInfo are kept,
		// which lets the comparer and the entries read hero data without null checks.
		foreach( FriendInfo  friend in CommunityManager.instance.FriendInfoList.Values){ 
			if (friend == null) {
				continue;
			}
			if (friend.m_HeroInfo == null) {
				continue;
			}
			if (friend.m_HeroInfo.recordHeroInfo == null) {
				continue;
			}
			if (friend.m_HeroInfo.recordHeroInfo.HeroDescInfo == null) {
				continue;
			}

			friendAllList.Add (friend);
		}

		friendAllList.Sort (new HeroLevelComparer ());

		// Collects join_friend tags with remain_sec above 0 for real friends. ID 0 is the
		// example-hero value and is never looked up.
		List<friend_tag_info_v25> sortJoinList = new List<friend_tag_info_v25> ();
		foreach( FriendInfo  friend in CommunityManager.instance.FriendInfoList.Values){
			if (friend == null) {
				continue;
			}

			if (friend.ID == 0) {
				// 보스돌입용 친구는 제외.
				continue;
			}
			if (friend.m_HeroInfo == null) {
				continue;
			}

			friend_tag_info_v25 joinTag = CommunityManager.instance.FindFriendTagInfo (friend.ID, CommunityManager.E_TagType.join_friend);
			if (joinTag == null) {
				continue;
			}

			if (0 < joinTag.remain_sec) {
				sortJoinList.Add (joinTag);
			}
		}
		sortJoinList.Sort (new JoinTimeComparer ());

		// Maps the sorted tags back to FriendInfo by friend_user_no, keeping JoinTimeComparer
		// order. A tag whose user is not in FriendInfoList is dropped.
		List<FriendInfo> joinList = new List<FriendInfo> ();
		foreach (friend_tag_info_v25 joinFriend in sortJoinList) {
			FriendInfo info = null;
			if (CommunityManager.instance.FriendInfoList.TryGetValue (joinFriend.friend_user_no, out info)) {
				joinList.Add (info);
			}
		}

        int friendCount = 0;

		// Picks a random example hero key from 1 to the table's row count. Random.Range(int, int)
		// excludes its maximum, so with 5 rows Range(0, 5) + 1 gives 1 to 5. If that key has no
		// record, no example entry is added.
		TableBase table = GameDatabase.FindTable ("Table_Hero_Example");
		if (table != null) {
			int randomExample = UnityEngine.Random.Range(0, table.Values.Count)+1;
			Record_Hero_Example hero_Example = GameDatabase.FindRecord("Table_Hero_Example", randomExample) as Record_Hero_Example;
			if(hero_Example != null){
				CreateHeroDesc createInfo = new CreateHeroDesc ();
				createInfo.Clear ();
				createInfo.char_no = 0;
				createInfo.char_index = (int)hero_Example.HeroIndex;
				createInfo.char_level = (int)hero_Example.Level;
				createInfo.enchant_lv = (byte)hero_Example.Strengthen;
				HeroInfo heroInfo = Player_Info.instance.CreateHero (createInfo);

				if(heroInfo != null){
					// Example heroes of class MARINE or DEFENDER get transcend step 5 before
					// UpdateTranscend(true) applies it.
					if(heroInfo.Class == Datas.HeroClass.MARINE || heroInfo.Class == Datas.HeroClass.DEFENDER){
						heroInfo.transcend_Step = 5;
					}
					heroInfo.UpdateTranscend(true);

					// The example is wrapped as a FriendInfo with ID 0. The start coroutines test
					// JoinFriend.ID != 0L, so choosing this entry never counts toward friend_join
					// quest progress.
					FriendInfo friendInfo = new FriendInfo ();
					friendInfo.ID = 0;
					friendInfo.m_HeroInfo = heroInfo;
					friendInfo.NicName = LocaleString.Find ("Lobby.HeroExample.Name");
					friendInfo.Lv = 30;
					friendInfo.Flatform_Logined = FriendInfo.E_FlatformType.System;

					// The example entry counts toward the cap of 10, leaving room for at most 9
					// other friends.
					friendCount++;

					GameObject go = NGUITools.AddChild (Grid, FriendInfoPrefab);
					UIHelperInfo info = go.GetComponent<UIHelperInfo> ();
					info.friendInfo = friendInfo;
					go.SetActive (true);
				}
			}
		}

		// Friends that also appear in joinList, matched by Platform_User_ID, are skipped here and
		// added only in the join loop below. The cap test comes before each add, so friendCount
		// never passes 10.
		foreach( FriendInfo  friend in friendAllList){
			if (friend.m_HeroInfo == null) {
				continue;
			}

			bool isJoinFriend = false;
			foreach( FriendInfo joinFriend in joinList){
				if (friend.Platform_User_ID.Equals (joinFriend.Platform_User_ID)) {
					isJoinFriend = true;
					break;
				}
			}
			if (isJoinFriend) {
				continue;
			}

            if (friendCount == 10)
            {
                break;
            }

            friendCount++;

            GameObject go = NGUITools.AddChild(Grid, FriendInfoPrefab);
            UIHelperInfo info = go.GetComponent<UIHelperInfo>();
            info.friendInfo = friend;
            go.SetActive(true);
        }

		// Join-tagged friends take whatever room remains under the same cap of 10. For example,
		// the example entry plus 9 regular friends leaves none for them.
		foreach( FriendInfo  friend in joinList){
			if (friend.m_HeroInfo == null) {
				continue;
			}

			if (friendCount == 10) {
				break;
			}

			friendCount++;

			GameObject go = NGUITools.AddChild (Grid, FriendInfoPrefab);
			UIHelperInfo info = go.GetComponent<UIHelperInfo> ();
			info.friendInfo = friend;
			go.SetActive (true);
		}

        // After the children change, the scroll view is reset to its start and the grid re-laid
        // out. Then the panel is refreshed before its static flag is restored.
        Grid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
        Grid.GetComponent<UIGrid>().Reposition();

        panel.Refresh();
        panel.widgetsAreStatic = panel_widgetsAreStatic;
    }

    /// <summary>
    /// Destroys every entry under Grid. An empty grid returns before touching the panel. Children
    /// are walked from the last index down so that index i still names a remaining child on each
    /// step.
    /// </summary>
    void DeleteAllFriendsList()
    {
        int size = Grid.transform.childCount;

        if (size <= 0)
            return;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);

        bool panel_widgetsAreStatic = panel.widgetsAreStatic;

        panel.widgetsAreStatic = false;

        for (int i = size - 1; i >= 0; --i)
        {
            Transform child = Grid.transform.GetChild(i);
            if (child == null)
                    continue;

            GameObject child_object = child.gameObject;
            if (child_object == null)
                    continue;

            // DestroyImmediate removes the entry at once, so AddFriendsList, called right
            // afterwards in ReFreshFriendsList, sees an empty grid in the same frame.
            NGUITools.DestroyImmediate(child_object);

        }

        Grid.transform.DetachChildren();

        panel.widgetsAreStatic = panel_widgetsAreStatic;
    }

    /// <summary>
    /// Asks every friend entry to clear its selection through UIHelperInfo.Update_Button_Clear.
    /// Every child must carry UIHelperInfo.
    /// </summary>
    public void ClearAllSelectFriendsList()
    {
        int size = Grid.transform.childCount;

        if (size <= 0)
            return;

        for (int i = size - 1; i >= 0; --i)
        {
            Transform child = Grid.transform.GetChild(i);
            if (child == null)
                    continue;

            GameObject child_object = child.gameObject;
            if (child_object == null)
                    continue;

            UIHelperInfo info = child_object.GetComponent<UIHelperInfo>();
            info.Update_Button_Clear();
        }
    }

	/// <summary>
	/// Checkbox handler for round buff id 1 (HP). Checking adds the id once and shows the buff's
	/// DescKey text. Unchecking removes the id and clears the explanation. While a start is in
	/// flight the click is ignored and buffList stays unchanged.
	/// </summary>
	void OnClick_AddHP(bool i_flag)
	{
        if (start == true)
            return;

        if (i_flag == true)
        {
            if(buffList.Contains(1) ==false)
			{
                buffList.Add(1);
			}

            IRecord record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 1);
            if (record != null)
            {
                Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;
                label_ItemExplain.text = LocaleString.Find(roundBuffInfo.DescKey);
            }
        }
        else
        {
            if (buffList.Contains(1) == true)
            {
                buffList.Remove(1);
            }

            label_ItemExplain.text = string.Empty;
        }
	}

    /// <summary>
    /// Same pattern as OnClick_AddHP for round buff id 2 (Atk), using Table_RoundBuffInfoList
    /// record 2 for the description.
    /// </summary>
    void OnClick_AddAtk(bool i_flag)
    {
        if (start == true)
            return;

        if (i_flag == true)
        {
            if (buffList.Contains(2) == false)
            {
                buffList.Add(2);
            }

            IRecord record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 2);
            if (record != null)
            {
                Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;
                label_ItemExplain.text = LocaleString.Find(roundBuffInfo.DescKey);
            }
        }
        else
        {
            if (buffList.Contains(2) == true)
            {
                buffList.Remove(2);
            }

            label_ItemExplain.text = string.Empty;
        }
    }

    /// <summary>
    /// Same pattern as OnClick_AddHP for round buff id 3 (Def), using Table_RoundBuffInfoList
    /// record 3 for the description.
    /// </summary>
    void OnClick_AddDef(bool i_flag)
    {
        if (start == true)
            return;

        if (i_flag == true)
        {
            if (buffList.Contains(3) == false)
            {
                buffList.Add(3);
            }

            IRecord record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 3);
            if (record != null)
            {
                Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;
                label_ItemExplain.text = LocaleString.Find(roundBuffInfo.DescKey);
            }
        }
        else
        {
            if (buffList.Contains(3) == true)
            {
                buffList.Remove(3);
            }

            label_ItemExplain.text = string.Empty;
        }
    }

    /// <summary>
    /// Round buff id 4 (FriendTime) also requires a chosen join friend. Without one, a message is
    /// shown, the checkbox is set back to unchecked and nothing is added to buffList.
    /// </summary>
    void OnClick_AddFriendTime(bool i_flag)
    {
        if (start == true)
            return;

        if (i_flag == true)
        {
			if (CommunityManager.instance.JoinFriend == null) {
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartNotFriend"));
				checkbox_Add_FriendTime.isChecked = false;
				return; 
			}

            if (buffList.Contains(4) == false)
            {
               buffList.Add(4);
            }

            IRecord record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 4);
            if (record != null)
            {
                Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;
                label_ItemExplain.text = LocaleString.Find(roundBuffInfo.DescKey);
            }
        }
        else
        {
            if (buffList.Contains(4) == true)
            {
                buffList.Remove(4);
            }

            label_ItemExplain.text = string.Empty;
        }
    }

    /// <summary>
    /// Skip option backed by Table_RoundBuffInfoList record 5. QuickStart is reset to stage0 first,
    /// so unchecking, any refusal or a missing record leaves no skip. It is set to stage35 only
    /// when the player's cleared wave stage is at least Value_1 and Gem is at least GemPrice.
    /// </summary>
    void OnClick_Skip_Stage_1(bool i_flag)
    {
        if (start == true)
            return;

        WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage0;

        if (i_flag == true)
        {
            IRecord record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 5);
            if (record != null)
            {
                Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;
                // Value_1 is the stage the player must already have cleared. For example, Value_1
                // 30 with MyWaveClearStage 25 refuses the skip and shows Value_1 in the message.
                if (roundBuffInfo.Value_1 > RankingManager.instance.MyWaveClearStage)
                {
                    string msg = string.Format(LocaleString.Find("Lobby.NotSkipStage.Msg"), roundBuffInfo.Value_1);
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
                    checkbox_Skip_Stage_1_Small.isChecked = false;
                    label_ItemExplain.text = string.Empty;
                    return;
                }
                else if(Player_Info.instance.Gem < roundBuffInfo.GemPrice)
                {
                    // Too few gems: a Yes answer opens the gem shop through OnOpenGemShop, and the
                    // checkbox is unchecked either way.
                    PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                    checkbox_Skip_Stage_1_Small.isChecked = false;
                    label_ItemExplain.text = string.Empty;
                    return;
                }
                else
                {
                    // The accepted skip is stored only in WaveManager.QuickStart. Coroutine_Start
                    // reads it on the Wave path to show the jump confirmation.
                    WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage35;

                    label_ItemExplain.text = string.Format(LocaleString.Find(roundBuffInfo.DescKey), roundBuffInfo.Value_1);
                }
            }
            else
            {
                checkbox_Skip_Stage_1_Small.isChecked = false;
                label_ItemExplain.text = string.Empty;
            }
        }
        else
        {
            label_ItemExplain.text = string.Empty;
        }
    }

    /// <summary>
    /// Same as OnClick_Skip_Stage_1 but backed by record 6 and setting stage45. Both handlers write
    /// the one QuickStart value, so the last accepted skip wins. Unchecking either one resets it to
    /// stage0.
    /// </summary>
    void OnClick_Skip_Stage_2(bool i_flag)
    {
        if (start == true)
            return;

        WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage0;

        if (i_flag == true)
        {
            IRecord record = GameDatabase.FindRecord("Table_RoundBuffInfoList", 6);
            if (record != null)
            {
                Record_RoundBuffInfo roundBuffInfo = (Record_RoundBuffInfo)record;

                if (roundBuffInfo.Value_1 > RankingManager.instance.MyWaveClearStage)
                {
                    string msg = string.Format(LocaleString.Find("Lobby.NotSkipStage.Msg"), roundBuffInfo.Value_1);
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
                    checkbox_Skip_Stage_2_Small.isChecked = false;
                    label_ItemExplain.text = string.Empty;
                    return;
                }
                else if (Player_Info.instance.Gem < roundBuffInfo.GemPrice)
                {
                    PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                    checkbox_Skip_Stage_2_Small.isChecked = false;
                    label_ItemExplain.text = string.Empty;
                    return;
                }
                else
                {
                    WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage45;

                    label_ItemExplain.text = string.Format(LocaleString.Find(roundBuffInfo.DescKey), roundBuffInfo.Value_1);
                }
            }
            else
            {
                checkbox_Skip_Stage_2_Small.isChecked = false;
                label_ItemExplain.text = string.Empty;
            }
        }
        else
        {
            label_ItemExplain.text = string.Empty;
        }
    }

	/// <summary>
	/// Sums the Price of every round buff in buffList, where a missing record adds 0, and returns
	/// whether Gold covers the total. An empty buffList totals 0 and always passes. For example,
	/// buffs priced 1,000 and 2,000 against Gold 2,500 need 3,000 and fail.
	/// </summary>
	private bool CalcCost ()
	{
		int total =0;
		Record_RoundBuffInfo roundBuffInfo2 = null;
		foreach( int i in  buffList){
			IRecord record =  GameDatabase.FindRecord("Table_RoundBuffInfoList", i);
			if (record != null) {
				roundBuffInfo2 = (Record_RoundBuffInfo)record;
				total += roundBuffInfo2.Price;
			}
		}

		// 원이 모자라면 구매 불가.
		if (Player_Info.instance.Gold >= total)
		{
			return true;
		}
		return false;
	}
		
	/// <summary>
	/// Manual start, also invoked by onShowFinished for StartLevel_Info.autoStart. It checks the
	/// buff cost and, outside Wave mode, at least one free hero slot. The start flag is not raised
	/// here; each branch of Coroutine_Start raises it when it commits.
	/// </summary>
	public void OnClick_Button_Start()
    {
        if (start == true)
            return;

        // 원이 모자라면 구매 불가.
        if (CalcCost() == false)
		{
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"));
			return;
		}

        if (currentBattleState != eBattleState.eBattleState_Wave)
        {
            // Free hero slots. For example, 40 slots with 40 heroes gives 0, and the dialog offers
            // OnMoveTeamSetting.
            int invenCount = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
            if (invenCount < 1)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven"), OnMoveTeamSetting);
                return;
            }
        }
        StartCoroutine(Coroutine_Start());
    }

    /// <summary>
    /// Callback of the inventory-shortage dialogs. It forgets the chosen friends, lowers the
    /// blocker, hides this panel, then forwards to the team-setting action of the first open mode
    /// panel, checked in the order Wave, Tower, PikunMountain, AttributeDungeon, EventDungeon. If
    /// none is open, nothing further happens.
    /// </summary>
    void OnMoveTeamSetting()
    {
        CommunityManager.instance.JoinFriend = null;
        Player_Info.instance.PartyFriend = null;
        Blocker.SetActive(false);
        start = false;
        PanelRoot.Hide(this);

        if (PanelRoot.Contains<UIPanel_Wave>() == true)
        {
            PanelRoot.Get<UIPanel_Wave>().OnClick_TeamSetting();
        }
        else if (PanelRoot.Contains<UIPanel_TowerMenu>() == true)
        {
            PanelRoot.Get<UIPanel_TowerMenu>().OnMove_TeamSetting();
        }
        else if (PanelRoot.Contains<UIPanel_PikunMountain>() == true)
        {
            PanelRoot.Get<UIPanel_PikunMountain>().OnMove_TeamSetting();
        }
        else if (PanelRoot.Contains<UIPanel_AttributeDungeon>() == true)
        {
            PanelRoot.Get<UIPanel_AttributeDungeon>().OnMove_TeamSetting();
        }
        else if (PanelRoot.Contains<UIPanel_EventDungeon>() == true)
        {
            PanelRoot.Get<UIPanel_EventDungeon>().OnMove_TeamSetting();
        }
    }

    /// <summary>
    /// Dispatches the start by battle state. Most branches raise Blocker and start, then yield to a
    /// mode coroutine that talks to the server and loads the level. Branches that need gems or a
    /// confirmation instead show a prompt, whose callback starts the mode coroutine later. States
    /// with no case, such as None, fall through and end.
    /// </summary>
    IEnumerator Coroutine_Start()
    {
        switch (currentBattleState)
        {
            case eBattleState.eBattleState_Wave:
                // Cleared so that only an answer given to this start's prompt counts.
                useJemStart = E_UseJemStart.none;

                // An empty Wave coin offers a gem-paid start. The two callbacks only record the
                // answer; the decision is taken after the dialog closes.
                if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Wave).isEmpty == true)
                {
                    string msg = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);
                    PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, 5, OnUseGem_InstedStamina_Wave_Yes, OnUseGem_InstedStamina_Wave_No);
                }

				// Polls every frame until the gem dialog is gone. When no dialog was shown the
				// loop ends at once. A dialog closed without either callback leaves useJemStart at
				// none, which the code below treats like the no-prompt case.
				while (PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>() == true)
				{
					yield return new WaitForEndOfFrame();
				}

				
                // Only an explicit decline stops the Wave start. Both none and useJem continue.
                if (useJemStart != E_UseJemStart.notUseJem)
                {
				

                    // stage0 starts at once. stage35 and stage45, set by the skip checkboxes,
                    // first show a jump confirmation costing 10 or 30 gems, and only its Accept
                    // button, through OnClickJumpYes, starts the run.
                    switch (WaveManager.instance.QuickStart)
                    {

                    case WaveManager.E_QuickStart.stage0:
                            Blocker.SetActive(true);
                            start = true;

                            // Gems are used only when the player accepted the gem prompt during
                            // this start. A value of none means Wave
                            // coin was available and nothing is charged in gems.
                            bool isUseJam = false;
                            if (useJemStart == E_UseJemStart.useJem)
                            {
                                isUseJam = true;
                            }
                            else
                            {
                                isUseJam = false;
                            }
                            StartCoroutine(Coroutine_WaveStart(isUseJam));
                        break;
                    case WaveManager.E_QuickStart.stage35:
                        {
                                // The stage number in the message comes from the console value
                                // "Wave.StartStage35". Cancel passes null, so Blocker and start
                                // stay down.
                                string msg = string.Format(LocaleString.Find("Lobby.Wave.MissionJump"), (int)ConsoleValue.Find("Wave.StartStage35"));
                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, 10, OnClickJumpYes, null, LocaleString.Find("Common.Accept"), LocaleString.Find("Common.Cancel"));
                                
                            }
                            break;
                        case WaveManager.E_QuickStart.stage45:
                            {
                                string msg = string.Format(LocaleString.Find("Lobby.Wave.MissionJump"), (int)ConsoleValue.Find("Wave.StartStage45"));
                                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, 30, OnClickJumpYes, null, LocaleString.Find("Common.Accept"), LocaleString.Find("Common.Cancel"));
                                
                            }
                            break;
                    }
                }
                break;

            // No cost or prompt on the client side; the blocker goes up and the Pikun coroutine
            // does all server work.
            case eBattleState.eBattleState_PikunMoution:
                {
                    Blocker.SetActive(true);
                    start = true;
                    yield return StartCoroutine(Coroutine_PikunMoutionStrart());
                }
                break;

            case eBattleState.eBattleState_Tower:
                {
                    System.DateTime tmp = Player_Info.instance._serverDateTime.GetServerDateTime();
                    // Compares only the month numbers of the server time and the login time. For
                    // example, login in month 3 and server month 4 gives 4 > 3, so the message is
                    // shown and, on confirm, the panel closes and the tower is reopened, unless
                    // TowerNextMonthFlag is already set.
                    if (tmp.Month > Player_Info.instance.LoginRealTime.Month && Player_Info.instance.TowerNextMonthFlag == false) {
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TowerNextMonth"), 
                        () =>
                        {
                            PanelRoot.Hide(this);
                            SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenTower();
                        });
                        yield break;
                    }

                    // An empty Tower coin offers a 5-gem start. OnUseGem_InstedStamina_Tower
                    // checks the same 5-gem threshold before starting.
                    if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower).isEmpty == true)
                    {
                        string msg = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, 5, OnUseGem_InstedStamina_Tower);
                    }
                    else
                    {
                        Blocker.SetActive(true);
                        start = true;
                        yield return StartCoroutine(Coroutine_TowerStart(false));
                    }
                }

				break;

            case eBattleState.eBattleState_GuildDungeon:
				{
					Blocker.SetActive(true);
					start = true;
					yield return StartCoroutine(Coroutine_GuildDungeonStart());
				}
				break;

            // Stamina is checked again here because manual starts reach this point without the
            // auto-path gate. On a shortage, Blocker and start, which the auto countdown may have
            // raised, are lowered before the gem prompt.
            case eBattleState.eBattleState_AttributeDungeon:
                {
                    Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
                    if (recordStageInfo == null)
                    {
                        yield break;
                    }
                    if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < recordStageInfo.UseStamina)
                    {
                        Blocker.SetActive(false);
                        start = false;
                        string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), recordStageInfo.UseStamina);
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, recordStageInfo.UseStamina, OnUseGem_AttributeDungeon);
                    }
                    else
                    {
                        Blocker.SetActive(true);
                        start = true;
                        yield return StartCoroutine(Coroutine_AttributeDungeonStart(false));
                    }
                }
                break;

            // Electro needs only the stamina check, as in the attribute branch. The equipment and
            // join-count gates belong to the other four event states below.
            case eBattleState.eBattleState_EventElectroDungeon:
                {
                    Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
                    if (recordStageInfo == null)
                    {
                        yield break;
                    }
                    if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < recordStageInfo.UseStamina)
                    {
                        Blocker.SetActive(false);
                        start = false;
                        string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), recordStageInfo.UseStamina);
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, recordStageInfo.UseStamina, OnUseGem_EventDungeon);
                    }
                    else
                    {
                        Blocker.SetActive(true);
                        start = true;
                        yield return StartCoroutine(Coroutine_EventDungeonStart(false));
                    }
                }
                break;

            // The equipment inventory and join-count gates are repeated here because the manual
            // Start path reaches this branch without them. Only Electro skips the join-count
            // check, and that state never enters this case.
            case eBattleState.eBattleState_EventWeaponDungeon:
            case eBattleState.eBattleState_EventArmorDungeon:
            case eBattleState.eBattleState_EventAccDungeon:
            case eBattleState.eBattleState_EventHeroDungeon:
                {
                    Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
                    if (recordStageInfo == null)
                    {
                        yield break;
                    }

                    int invenCount = Player_Info.instance.EquipItemSlotCount - Player_Info.instance.EquipItemList.Count;
				    if (Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max || (Player_Info.instance.EquipItemList.Count + 2) > Player_Info.instance.EquipItemSlotCount_Max)
				    {
					    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Shop.Equip.FullInven"), Player_Info.instance.EquipItemSlotCount_Max));
                        yield break;
				    }
				    else if (invenCount < 2)
				    {
					    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Equip.InvenShortage"), ShopManager.instance.OnOpenExtendEquipItemInven);
                        yield break;
				    }
				    else if (Player_Info.instance.CurrentEventDungeonMode != Player_Info.eEventDungeonMode.eElectro)
                    {
                        if (Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].maxCount == Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].CurrentCount)
                        {
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.JoinOver"));
                            yield break;
                        }
                    }

                    // Mission stamina short of the stage cost: the full cost is offered in gems
                    // through the event dungeon callback.
                    if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < recordStageInfo.UseStamina)
                    {
                        string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), recordStageInfo.UseStamina);
                        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, recordStageInfo.UseStamina, OnUseGem_EventDungeon);
                    }
                    else
                    {
                        Blocker.SetActive(true);
                        start = true;
                        yield return StartCoroutine(Coroutine_EventDungeonStart(false));
                    }
                }
                break;
        }

        yield break;
    }

    /// <summary>
    /// Accept callback of the attribute gem prompt. Gem must be at least the stage's UseStamina, so
    /// a cost of 6 with 5 gems offers the gem shop instead. On success it starts the attribute
    /// coroutine with gem use on.
    /// </summary>
    void OnUseGem_AttributeDungeon()
    {
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
        if (recordStageInfo == null)
        {
            return;
        }
        if (Player_Info.instance.Gem < recordStageInfo.UseStamina)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }

        Blocker.SetActive(true);
        start = true;
        StartCoroutine(Coroutine_AttributeDungeonStart(true));
    }

    /// <summary>
    /// Accept callback of the event gem prompt, used for all five event states. It applies the same
    /// Gem &gt;= UseStamina test as the attribute callback, then starts the event coroutine with
    /// gem use on.
    /// </summary>
    void OnUseGem_EventDungeon()
    {
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
        if (recordStageInfo == null)
        {
            return;
        }
        if (Player_Info.instance.Gem < recordStageInfo.UseStamina)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }

        Blocker.SetActive(true);
        start = true;
        StartCoroutine(Coroutine_EventDungeonStart(true));
    }
	/// <summary>
	/// Accept handler of the wave jump confirmation. It raises the blocker and passes along whether
	/// the Wave coin was replaced by gems earlier in this start.
	/// </summary>
	void OnClickJumpYes()
	{
		Blocker.SetActive(true);
		start = true;
        bool isUseJam = false;
        if (useJemStart == E_UseJemStart.useJem)
        {
            isUseJam = true;
        }
        else
        {
            isUseJam = false;
        }
        StartCoroutine(Coroutine_WaveStart(isUseJam));
	}

    /// <summary>
    /// Records acceptance only. Coroutine_Start's wait loop sees the dialog close and then
    /// continues with gem use on.
    /// </summary>
    void OnUseGem_InstedStamina_Wave_Yes()
    {
        useJemStart = E_UseJemStart.useJem;
    }

    /// <summary>
    /// Records refusal only. Coroutine_Start then skips the Wave start entirely.
    /// </summary>
    void OnUseGem_InstedStamina_Wave_No()
    {
        useJemStart = E_UseJemStart.notUseJem;
    }
	
	/// <summary>
	/// Accept callback of the tower gem prompt. It needs at least 5 gems, the amount shown in the
	/// prompt; otherwise it offers the gem shop.
	/// </summary>
	void OnUseGem_InstedStamina_Tower()
    {
        if (Player_Info.instance.Gem < 5)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }
        else
        {
            Blocker.SetActive(true);
            start = true;
            StartCoroutine(Coroutine_TowerStart(true));
        }

        
    }

    /// <summary>
    /// Opens the gem shop panel; used as the Yes action of every gem-shortage message in this
    /// class.
    /// </summary>
    void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

	/// <summary>
	/// Starts a Wave round. It resets the shared start, reward, end and story state, records the
	/// stage and the ticked buffs in StartLevel_Info, lets WaveManager make the server call, then
	/// tags the join friend and loads the level. Gem use is forwarded to the server call.
	/// </summary>
	IEnumerator Coroutine_WaveStart (bool i_useGem)
    {
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);
        // StartLevel_Info.Clear runs before any field is assigned, because clearing afterwards
        // would erase the stage, mode and buff data that the level reads.
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();

        StartLevel_Info.recordStageInfo = recordStageInfo;

        StartLevel_Info.waveMode = true;
		StartLevel_Info.startSkillList.Clear();
        StartLevel_Info.enableAutoSkill = true;

        WaveManager.instance.CurMissionIndex = stageIndex;
        
		foreach( int i in  buffList){
			StartLevel_Info.startSkillList.Add((SecureInt)i);
		}
		// The quest completion count before the battle is saved so that later code can compare it
		// with the count after the battle.
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

        // Waits for WaveManager's round-start coroutine. Its outcome is read from
        // GAME_WAVE_ROUND_START_OK rather than from a return value.
        yield return StartCoroutine(WaveManager.instance.Coroutine_P_GAME_WAVE_ROUND_START(i_useGem));
        
        if (WaveManager.instance.GAME_WAVE_ROUND_START_OK == false)
        {
			Blocker.SetActive(false);  
            start = false;
            yield break;
        }

		// Records a join_friend tag for the chosen friend. AddFriendsList reads these tags through
		// remain_sec, which places that friend in the last group the next time the list is built.
		if (CommunityManager.instance.JoinFriend != null) {
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID, CommunityManager.E_TagType.join_friend, true));
		}

		// ID 0 is the example hero, which never counts for friend_join. On this Wave path only the
		// Aphrodite quest progress is updated.
		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0L) {
			QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.friend_join, 1, 0);
		}

        SceneState_SelectChar.instance.FadeOutLoadLevel("Level");

    }

    /// <summary>
    /// Starts a Pikun round. It sends the ticked buff ids and the used heroes to the server. On
    /// success it stores the game number and start time, syncs Gold and the in-game buffs, builds
    /// the party and deck for the level, tags the join friend and loads the level. Any failure
    /// lowers Blocker and start.
    /// </summary>
    public IEnumerator Coroutine_PikunMoutionStrart()
    {
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
        if (recordStageInfo == null)
        {
            Blocker.SetActive(false);
            start = false;
            yield break;
        }

        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();

        StartLevel_Info.recordStageInfo = recordStageInfo;

        StartLevel_Info.startSkillList.Clear();
        StartLevel_Info.enableAutoSkill = true;
		foreach( int i in  buffList){
			StartLevel_Info.startSkillList.Add((SecureInt)i);
		}
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

        // startSkillList holds SecureInt values. They are converted one by one to int because the
        // request field is a plain int array.
        List<int> listStartSkill = new List<int>();
        foreach (SecureInt index in StartLevel_Info.startSkillList)
        {
            listStartSkill.Add(index);
        }

        int[] buff_listField = listStartSkill.ToArray();
        // The request is sent encrypted with the CryptoFacade header value. Yielding on coroutine
        // waits for the reply, after which Value holds the decoded output.
        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_game_pig_round_start> Encryptlt = CryptoFacade.EncryptCallServiceEx(
                                                                        webFacade,
                                                                        webFacade.Service.P_GAME_PIG_ROUND_START,
                                                                        webFacade.Service.BeginSP_CALL_RAW_GAME, 
                                                                        webFacade.Service.EndSP_CALL_RAW_GAME,
                                                                        new i_game_pig_round_start
                                                                                    {
                                                                                        i_user_no = Player_Info.instance.User_no,
                                                                                        i_mission_index = m_stageIndex,
                                                                                        i_used_buff_list = buff_listField,
                                                                                        i_group_no = 106,
                                                                                        i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray()
                                                                                    } );
        yield return Encryptlt.coroutine;
        o_game_pig_round_start output = Encryptlt.Value;

        // A non-zero result lowers the blocker. The listed result codes each map to a specific
        // locale message, and any other code goes to RootScript.HandleLogicErrorWebService.
        if (output.o_result != 0)
        {
            Blocker.SetActive(false);
            start = false;
            switch (output.o_result)
            {
                case 220110002:
                case 220110003:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ShortageStamina"));
                    break;
                case 220110004:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.GoldShortageBuyGoldShop"));
                    break;
                case 220110005:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.PreMissionNotCleared"));
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            yield break;
        }
		StartLevel_Info.gameNo = output.o_game_no;
		StartLevel_Info.game_start_time = output.o_game_start_time;
		StartLevel_Info.pigMode = true;
        Player_Info.instance.Gold = output.o_cur_money;
        // RefreshInGameBuffInfo loads the server's active buffs into Buff_InGame_Mgr. The loop
        // after it appends the CharacterStatusUp value to startSkillList for the level only; the
        // request has already been sent by then.
        Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

        foreach (BuffInfo buffInfo in Player_Info.instance.Buff_InGame_Mgr.BuffShopList)
        {
            if (buffInfo.buff_type == BuffInfo.FunctionType.CharacterStatusUp)
            {
                StartLevel_Info.startSkillList.Add((SecureInt)buffInfo.buff_value_2);
            }
        }

        // partyList has four entries. Heroes in slots before eSupporters_1 are stored at their
        // slot's enum value. Index 3 is overwritten by PartyFriend whenever one is set.
        Play_Hero_Info[] partyList = new Play_Hero_Info[4];
        List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
        SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
        List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> value in Player_Info.instance.CurrentPartyList)
        {
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)value.Value.index);
			int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)value.Value.index, value.Value.lv, value.Value.enchant_lv, value.Value.transcend_Step, (int)value.Value.exp,
			value.Value.char_no, value.Value.Runes(), heroSkill, teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, value.Value.EssenceStempList, StatusBuffSkill, value.Value.EquipItemInfoList);
			playHeroInfo.recordHeroInfo = value.Value.recordHeroInfo;
            if (value.Key < Player_Info.ePartySlot.eSupporters_1)
            {
                partyList[(int)value.Key] = playHeroInfo;
            }
        }
        // Supporter slots fill the deck, capped at 5 entries and built without team deck buffs.
        // The SortedDictionary keyed by slot value keeps the deck in slot order whatever the
        // enumeration order of CurrentPartyList.
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> value in Player_Info.instance.CurrentPartyList)
        {
            if (value.Key >= Player_Info.ePartySlot.eSupporters_1 && sortedDeckHeroList.Count < 5)
            {
                int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)value.Value.index);
                int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)value.Value.index, value.Value.lv, value.Value.enchant_lv, value.Value.transcend_Step, (int)value.Value.exp,
                    value.Value.char_no, value.Value.Runes(), (SecureInt)heroSkill, null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, value.Value.EssenceStempList, StatusBuffSkill, value.Value.EquipItemInfoList);
                    playHeroInfo.recordHeroInfo = value.Value.recordHeroInfo;
                sortedDeckHeroList.Add((int)value.Key, playHeroInfo);
            }
        }
        // With no supporters, deckHeroList stays the empty list created above, so
        // deckHeroList.ToArray() yields an empty array rather than null.
        if (0 < sortedDeckHeroList.Count)
        {
            deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
        }

        // The party friend's hero is built without team deck buffs, level-extension status or
        // status buff, unlike the player's own heroes.
        if (Player_Info.instance.PartyFriend != null)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index, Player_Info.instance.PartyFriend.lv, Player_Info.instance.PartyFriend.enchant_lv,
                                                                        Player_Info.instance.PartyFriend.transcend_Step, (int)Player_Info.instance.PartyFriend.exp,
                                                                        Player_Info.instance.PartyFriend.char_no, Player_Info.instance.PartyFriend.Runes(), (SecureInt)heroSkill, null, null, Player_Info.instance.PartyFriend.EssenceStempList, null, Player_Info.instance.PartyFriend.EquipItemInfoList);
                                                                                playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
            partyList[3] = playHeroInfo;
        }

		StartLevel_Info.partyList = partyList;
        StartLevel_Info.deckHeroList = deckHeroList.ToArray();
		// After a successful start the join friend is tagged, and for real friends (ID other than
		// 0) the normal, Aphrodite and daily friend_join quests each advance by 1.
		if (CommunityManager.instance.JoinFriend != null) {
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID, CommunityManager.E_TagType.join_friend, true));
		}

        if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0L)
        {
            QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.friend_join, 1, 0);
            QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.friend_join, 1, 0);
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.friend_join, 1, 0);
        }

		SceneState_SelectChar.instance.FadeOutLoadLevel ("Level");
    }

    /// <summary>
    /// Starts an attribute dungeon round. It works like the Pikun start, but also saves the
    /// player's level and exp before the battle and sends the gem-use and auto-continuation flags.
    /// After success it also syncs Mission stamina, honor points and gems.
    /// </summary>
    public IEnumerator Coroutine_AttributeDungeonStart(bool i_UseGem)
    {
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
        if (recordStageInfo == null)
        {
            Blocker.SetActive(false);
            start = false;
            yield break;
        }

        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();
        StartLevel_Info.recordStageInfo = recordStageInfo;

        StartLevel_Info.startSkillList.Clear();
        StartLevel_Info.enableAutoSkill = true;
        StartLevel_Info.preUserLV = Player_Info.instance.Lv;
        StartLevel_Info.preUserExp = Player_Info.instance.Exp;
		foreach( int i in  buffList){
			StartLevel_Info.startSkillList.Add((SecureInt)i);
		}
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		List<int> listStartSkill = new List<int>();
		foreach (SecureInt index in StartLevel_Info.startSkillList) {
			listStartSkill.Add (index);
		}
		int[] buff_listField = listStartSkill.ToArray ();
        // The server expects bytes: 1 for a gem-paid start and 0 otherwise. Continuation mode is
        // sent as 1 when auto battle is on.
        byte useStamana = (byte)(i_UseGem == true ? 1 : 0);
        StartLevel_Info.useGemStone = i_UseGem;
		var webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		CoroutineExention.Coroutine<o_game_attribute_round_start> Encryptlt = CryptoFacade.EncryptCallServiceEx(
			webFacade,
			webFacade.Service.P_GAME_ATTRIBUTE_ROUND_START,
			webFacade.Service.BeginSP_CALL_RAW_GAME, 
			webFacade.Service.EndSP_CALL_RAW_GAME,
			new i_game_attribute_round_start { 
				use_gemstone = useStamana,
				i_user_no = Player_Info.instance.User_no,
				i_mission_index = m_stageIndex,
				i_used_buff_list = buff_listField,
				i_group_no = 115,
				i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray(),
                use_continuation_mode = (byte)(GameOption.enableAutoGame == true ? 1 : 0)
			} );

		yield return Encryptlt.coroutine;
		o_game_attribute_round_start output = Encryptlt.Value;

        // On failure Blocker and start are lowered before any message, so the player can retry or
        // close the panel.
        if (output.o_result != 0)
        {
            Blocker.SetActive(false);
            start = false;
            switch (output.o_result)
            {
                case 102260001:
                    // 속성 던전 입장 - 영웅 인벤토리가 가득찼습니다. 판매/분해 후 진행해 주세요.
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.102260001"));
                    break;

                case 102260002:
                    // 속성 던전 입장 - 이전 속성 던전을 1회 이상 통과 후 입장 가능합니다.
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.102260002"));
                    break;

                case 102260003:
                    // 속성 던전 입장 - 입장 가능 횟수(보유체력)이 부족합니다.
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.102260003"));
                    break;

                // This code also starts a reload of the attribute dungeon data, without waiting
                // for it, before showing its message.
                case 102260004:
                    // 속성 던전 입장 - 잠시 후 다시 시도해 주세요.
                    StartCoroutine(Player_Info.instance.Coroutine_P_GET_GAME_ATTRIBUTE_DATA());

                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.102260004"));
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            yield break;
        }

		StartLevel_Info.gameNo = output.o_game_no;
		StartLevel_Info.game_start_time = output.o_game_start_time;
        StartLevel_Info.attributeDungeonMode = true;

        Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

        // For attribute dungeons both ExpPotion and CharacterStatusUp values from the server's
        // active shop buffs are appended to the level's start skills.
        foreach (BuffInfo buffInfo in Player_Info.instance.Buff_InGame_Mgr.BuffShopList)
        {
            if (buffInfo.buff_type == BuffInfo.FunctionType.ExpPotion || buffInfo.buff_type == BuffInfo.FunctionType.CharacterStatusUp)
            {
                StartLevel_Info.startSkillList.Add((SecureInt)buffInfo.buff_value_2);
            }
        }

        Player_Info.instance.Gold = output.o_cur_money;
        // The Mission coin is resynced from the server's remaining count and elapsed seconds, so
        // any stamina spent on entry shows up right away.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
        Player_Info.instance.Honor_point = output.o_cur_honor_point;
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        // The party and deck are built the same way as in the Pikun start: main slots at their
        // enum index, up to 5 supporters ordered by slot, and the friend at index 3.
        Play_Hero_Info[] partyList = new Play_Hero_Info[4];
        List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
        SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
        List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> value in Player_Info.instance.CurrentPartyList)
        {
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)value.Value.index);
			int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)value.Value.index, value.Value.lv, value.Value.enchant_lv, value.Value.transcend_Step, (int)value.Value.exp,
            value.Value.char_no, value.Value.Runes(), heroSkill, teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, value.Value.EssenceStempList, StatusBuffSkill, value.Value.EquipItemInfoList);
			playHeroInfo.recordHeroInfo = value.Value.recordHeroInfo;
            if (value.Key < Player_Info.ePartySlot.eSupporters_1)
            {
                partyList[(int)value.Key] = playHeroInfo;
            }
        }
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> value in Player_Info.instance.CurrentPartyList)
        {
            if (value.Key >= Player_Info.ePartySlot.eSupporters_1 && sortedDeckHeroList.Count < 5)
            {
                int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)value.Value.index);
                int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)value.Value.index, value.Value.lv, value.Value.enchant_lv, value.Value.transcend_Step, (int)value.Value.exp,
                    value.Value.char_no, value.Value.Runes(), (SecureInt)heroSkill, null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, value.Value.EssenceStempList, StatusBuffSkill, value.Value.EquipItemInfoList);
                playHeroInfo.recordHeroInfo = value.Value.recordHeroInfo;
                sortedDeckHeroList.Add((int)value.Key, playHeroInfo);
            }
        }
        if (0 < sortedDeckHeroList.Count)
        {
            deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
        }

        if (Player_Info.instance.PartyFriend != null)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index, Player_Info.instance.PartyFriend.lv, Player_Info.instance.PartyFriend.enchant_lv,
                                                                        Player_Info.instance.PartyFriend.transcend_Step, (int)Player_Info.instance.PartyFriend.exp,
                                                                        Player_Info.instance.PartyFriend.char_no, Player_Info.instance.PartyFriend.Runes(), (SecureInt)heroSkill, null, null, Player_Info.instance.PartyFriend.EssenceStempList, null, Player_Info.instance.PartyFriend.EquipItemInfoList);
                                                                                playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
            partyList[3] = playHeroInfo;
        }

        StartLevel_Info.partyList = partyList;
        StartLevel_Info.deckHeroList = deckHeroList.ToArray();
		if (CommunityManager.instance.JoinFriend != null) {
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID, CommunityManager.E_TagType.join_friend, true));
		}

		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0L)
		{
			QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.friend_join, 1, 0);
			QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.friend_join, 1, 0);
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.friend_join, 1, 0);
		}

		SceneState_SelectChar.instance.FadeOutLoadLevel ("Level");
    }

    /// <summary>
    /// 이벤트 던전 시작.
    /// </summary>
    public IEnumerator Coroutine_EventDungeonStart(bool i_UseGem)
    {
        // Starts one of the five event dungeon rounds. The event key and the current event coin
        // come from EventDungeonMap for CurrentEventDungeonMode, so that mode must have an entry.
        // The group number 116 matches EventMode_StageNum. Apart from that it follows the
        // attribute start.
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
        if (recordStageInfo == null)
        {
            Blocker.SetActive(false);
            start = false;
            yield break;
        }

        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();
        StartLevel_Info.recordStageInfo = recordStageInfo;

        StartLevel_Info.startSkillList.Clear();
        StartLevel_Info.enableAutoSkill = true;
		foreach( int i in  buffList){
			StartLevel_Info.startSkillList.Add((SecureInt)i);
		}
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

        List<int> listStartSkill = new List<int>();
        foreach (SecureInt index in StartLevel_Info.startSkillList)
        {
            listStartSkill.Add(index);
        }

        int[] buff_listField = listStartSkill.ToArray();
        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_game_event_dungeon_round_start> Encryptlt = CryptoFacade.EncryptCallServiceEx(
                                                                        webFacade,
                                                                        webFacade.Service.P_GAME_EVENT_DUNGEON_ROUND_START,
                                                                        webFacade.Service.BeginSP_CALL_RAW_GAME,
                                                                        webFacade.Service.EndSP_CALL_RAW_GAME,
                                                                        new i_game_event_dungeon_round_start
                                                                        {
                                                                            i_event_key = Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].eventKey,
                                                                            i_user_no = Player_Info.instance.User_no,
                                                                            i_mission_index = m_stageIndex,
                                                                            i_used_buff_list = buff_listField,
                                                                            i_group_no = 116,
                                                                            i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray(),
                                                                            i_cur_event_coin = Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].coin,
                                                                            i_continuation_mode = (byte)(GameOption.enableAutoGame == true ? 1 : 0)
                                                                        } );

        yield return Encryptlt.coroutine;
        o_game_event_dungeon_round_start output = Encryptlt.Value;

        // On failure Blocker and start are lowered. Every result code, including the two annotated
        // ones, is passed to the generic error handler.
        if (output.o_result != 0)
        {
            Blocker.SetActive(false);
            start = false;
            switch (output.o_result)
            {
                case 102240003:
                    // 라운드 티켓 발급 실패.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;

                case 102240005:
                    // 잘못된 스테이지 index.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            yield break;
        }
        StartLevel_Info.gameNo = output.o_game_no;
        StartLevel_Info.game_start_time = output.o_game_start_time;

        // Exactly one of the five per-dungeon flags is true, matching currentBattleState, while
        // eventDungeonMode is true for all of them.
        StartLevel_Info.eventWeaponDungeon = currentBattleState == eBattleState.eBattleState_EventWeaponDungeon;
        StartLevel_Info.eventArmorDungeon = currentBattleState == eBattleState.eBattleState_EventArmorDungeon;
        StartLevel_Info.eventAccDungeon = currentBattleState == eBattleState.eBattleState_EventAccDungeon;
        StartLevel_Info.eventHeroDungeon = currentBattleState == eBattleState.eBattleState_EventHeroDungeon;
        StartLevel_Info.eventElectroDungeon = currentBattleState == eBattleState.eBattleState_EventElectroDungeon;
        StartLevel_Info.eventDungeonMode = true;
        StartLevel_Info.useGemStone = i_UseGem;

	    Player_Info.instance.Gold = output.o_cur_money;
        Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

        // Only the CharacterStatusUp value of the server's active shop buffs is appended here.
        foreach (BuffInfo buffInfo in Player_Info.instance.Buff_InGame_Mgr.BuffShopList)
        {
            if (buffInfo.buff_type == BuffInfo.FunctionType.CharacterStatusUp)
            {
                StartLevel_Info.startSkillList.Add((SecureInt)buffInfo.buff_value_2);
            }
        }

        // The party and deck are built as in the attribute start: main slots by enum index, up to
        // 5 supporters in slot order, and the party friend placed at index 3.
        Play_Hero_Info[] partyList = new Play_Hero_Info[4];
        List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
        SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
        List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> value in Player_Info.instance.CurrentPartyList)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)value.Value.index);
            int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)value.Value.index, value.Value.lv, value.Value.enchant_lv, value.Value.transcend_Step, (int)value.Value.exp,
            value.Value.char_no, value.Value.Runes(), heroSkill, teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, value.Value.EssenceStempList, StatusBuffSkill, value.Value.EquipItemInfoList);
            playHeroInfo.recordHeroInfo = value.Value.recordHeroInfo;
            if (value.Key < Player_Info.ePartySlot.eSupporters_1)
            {
                partyList[(int)value.Key] = playHeroInfo;
            }
        }
        foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> value in Player_Info.instance.CurrentPartyList)
        {
            if (value.Key >= Player_Info.ePartySlot.eSupporters_1 && sortedDeckHeroList.Count < 5)
            {
                int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)value.Value.index);
                int StatusBuffSkill = (int)Player_Info.instance.Buff_InGame_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)value.Value.index, value.Value.lv, value.Value.enchant_lv, value.Value.transcend_Step, (int)value.Value.exp,
                    value.Value.char_no, value.Value.Runes(), (SecureInt)heroSkill, null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, value.Value.EssenceStempList, StatusBuffSkill, value.Value.EquipItemInfoList);
                playHeroInfo.recordHeroInfo = value.Value.recordHeroInfo;
                sortedDeckHeroList.Add((int)value.Key, playHeroInfo);
            }
        }
        if (0 < sortedDeckHeroList.Count)
        {
            deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
        }

        if (Player_Info.instance.PartyFriend != null)
        {
            int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
            Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index, Player_Info.instance.PartyFriend.lv, Player_Info.instance.PartyFriend.enchant_lv,
                                                                        Player_Info.instance.PartyFriend.transcend_Step, (int)Player_Info.instance.PartyFriend.exp,
                                                                        Player_Info.instance.PartyFriend.char_no, Player_Info.instance.PartyFriend.Runes(), (SecureInt)heroSkill, null, null, Player_Info.instance.PartyFriend.EssenceStempList, null, Player_Info.instance.PartyFriend.EquipItemInfoList);
                                                                                playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
            partyList[3] = playHeroInfo;
        }

        StartLevel_Info.partyList = partyList;
        StartLevel_Info.deckHeroList = deckHeroList.ToArray();
		if (CommunityManager.instance.JoinFriend != null) {
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID, CommunityManager.E_TagType.join_friend, true));
		}
		
        if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0L)
        {
            QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.friend_join, 1, 0);
            QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.friend_join, 1, 0);
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.friend_join, 1, 0);
        }

		SceneState_SelectChar.instance.FadeOutLoadLevel ("Level");
    }

    /// <summary>
    /// Starts a tower round through TowerManager. The reward record is read from the
    /// UIPanel_TowerInfo panel, which must be registered with PanelRoot. Success is read from
    /// GAME_TOWER_ROUND_START_OK after the call finishes.
    /// </summary>
    IEnumerator Coroutine_TowerStart(bool i_useGem)
	{
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
        if (recordStageInfo == null)
        {
            Blocker.SetActive(false);
            start = false;
            yield break;
        }

        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();
        StartLevel_Info.recordStageInfo = recordStageInfo;
        StartLevel_Info.startSkillList.Clear();
        StartLevel_Info.enableAutoSkill = true;
		
		foreach( int i in  buffList){
			StartLevel_Info.startSkillList.Add((SecureInt)i);
		}
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;
		
		TowerManager towerManager = GameKernel.Document.GetClass<TowerManager>();
        Record_TowerReward_Info recordReward = PanelRoot.Get<UIPanel_TowerInfo>().Record;
        yield return StartCoroutine(towerManager.Coroutine_P_GAME_TOWER_ROUND_START(recordStageInfo, recordReward ,i_useGem));
        if (towerManager.GAME_TOWER_ROUND_START_OK == false)
        {
			Blocker.SetActive(false);
			start = false; 
            yield break;
		}

        // In auto mode the stage's Index is kept in getTowerAutoIndex for the level; 0 means a
        // single manual run.
        if (GameOption.enableAutoGame)
        {
            StartLevel_Info.getTowerAutoIndex = (int)recordStageInfo.Index;
        }
        else
        {
            StartLevel_Info.getTowerAutoIndex = 0;
        }

        // Join friend tagging and quest progress follow the same rules as the other start
        // coroutines, and the ID 0 example hero is excluded.
        if (CommunityManager.instance.JoinFriend != null)
        {
            yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID, CommunityManager.E_TagType.join_friend, true));
        }

        if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0L)
        {
            QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.friend_join, 1, 0);
            QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.friend_join, 1, 0);
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.friend_join, 1, 0);
        }

		SceneState_SelectChar.instance.FadeOutLoadLevel ("Level");
	}

    /// <summary>
    /// Starts a guild dungeon round through GuildManager. The reward record is read from
    /// UIPanel_GuildDungeonInfo, and success is read from CLAN_TOWER_START_OK. On failure Blocker
    /// and start are lowered.
    /// </summary>
    IEnumerator Coroutine_GuildDungeonStart()
    {
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
        if (recordStageInfo == null)
        {
            Blocker.SetActive(false);
            start = false;
            yield break;
        }

        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        EndLevel_Info.Clear();
        StoryManager.instance.Clear();
        StartLevel_Info.recordStageInfo = recordStageInfo;
        StartLevel_Info.startSkillList.Clear();
        StartLevel_Info.enableAutoSkill = true;

		foreach( int i in  buffList){
			StartLevel_Info.startSkillList.Add((SecureInt)i);
		}
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		Record_GuildDungeonReward_Info recordReward = PanelRoot.Get<UIPanel_GuildDungeonInfo>().Record;
        yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_TOWER_START(recordStageInfo, recordReward));

        if(GuildManager.instance.CLAN_TOWER_START_OK == false)
        {
            Blocker.SetActive(false);
            start = false;
            yield break;
        }

        if (CommunityManager.instance.JoinFriend != null)
        {
            yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID, CommunityManager.E_TagType.join_friend, true));
        }

        if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0L)
        {
            QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.friend_join, 1, 0);
            QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.friend_join, 1, 0);
            QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.friend_join, 1, 0);
        }

        // worldmapOpenMode records whether an object named "Panel_WorldMap2D" exists in the scene
        // at start time.
        if (null != GameObject.Find("Panel_WorldMap2D"))
            StartLevel_Info.worldmapOpenMode = true;
        else
            StartLevel_Info.worldmapOpenMode = false;

        SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
    }

    /// <summary>
    /// True only for the Weapon, Armor, Acc and Hero event dungeons. Electro is excluded, which is
    /// why several callers test for eBattleState_EventElectroDungeon separately.
    /// </summary>
    public bool Check_EventMode()
    {
        if (currentBattleState == eBattleState.eBattleState_EventWeaponDungeon ||
            currentBattleState == eBattleState.eBattleState_EventArmorDungeon ||
            currentBattleState == eBattleState.eBattleState_EventAccDungeon ||
            currentBattleState == eBattleState.eBattleState_EventHeroDungeon)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns 116 for all five event dungeon states, including Electro, and 0 for every other
    /// state. It is the same number sent as i_group_no in the event dungeon start request.
    /// </summary>
    public int EventMode_StageNum()
    {
        switch (currentBattleState)
        {
            case eBattleState.eBattleState_EventWeaponDungeon:
                return (int)116;
            case eBattleState.eBattleState_EventArmorDungeon:
                return (int)116;
            case eBattleState.eBattleState_EventAccDungeon:
                return (int)116;
            case eBattleState.eBattleState_EventHeroDungeon:
                return (int)116;
            case eBattleState.eBattleState_EventElectroDungeon:
                return (int)116;
            default:
                return 0;
        }
    }

}
