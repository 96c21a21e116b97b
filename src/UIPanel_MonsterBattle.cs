/*
 * Fills a monster battle panel with the player's strike rate, rank, points, win and loss counts,
 * stored win message and monster party slots each time it begins to show, and refreshes the
 * monster play coin count and recharge text every frame. A submitted win message is checked,
 * filtered, stored on Player_Info and sent to the server in a coroutine. Starting a battle passes
 * a touch lock, the start flag, a party check and a coin check, with a 5-gem offer when coins are
 * empty. It then runs two server calls in order before showing the ready panel.
 */
using UnityEngine;
using System;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/MonsterBattle/Panel_MonsterBattle", "Anchor_Center")]
public class UIPanel_MonsterBattle : MonoBehaviour {
    public System.Collections.Generic.List<UIHero_Icon> m_MonsterPartySlotInfoList = new System.Collections.Generic.List<UIHero_Icon>();
    public System.Collections.Generic.List<GameObject> m_MonsterPartySlotEmptyList = new System.Collections.Generic.List<GameObject>();
    public UILabel Label_MonsterRank_Value;
    public UILabel Label_MonsterRankPoint_Value;
    public UILabel Label_Strikerate_Value;
    public UILabel Label_WinCount_Value;
    public UILabel Label_DefeatCount_Value;
    public UILabel Label_JoinCount_Value;
    public UILabel Label_JoinRecharge_Value;
    public UIInput input_WinMessage;

    /// <summary>
    /// Set true just before Coroutine_BattleReady runs and cleared on each of its early exits or on
    /// close; while true, the battle start button does nothing.
    /// </summary>
    private bool start = false;

    // Use this for initialization
    void Awake() {
        PanelRoot.Register(this);
        UndoRoot.StackCommand(this, OnCallback_Close, false);
        // Hooks the show-begin callback so that the labels are refilled through
        // OnCallback_ShowBegin.
        GetComponent<ShowHidePanel>().onShowBegin = OnCallback_ShowBegin;
        start = false;
    }
    //-----------
    void Update() {
        {
            PlayCoin _monsterCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Monster);
            // This is rebuilt every frame so that the count and the countdown follow coin
            // recharge; 3 of 5 coins renders "3/5" followed by the localized number suffix.
            Label_JoinCount_Value.text = _monsterCoin.Current + "/" + _monsterCoin.Max + LocaleString.Find("Common.Number");
            Label_JoinRecharge_Value.text = _monsterCoin.SecondsToChargeText;
        }
    }
    //------------
    void OnDestroy() {

        m_MonsterPartySlotInfoList = null;
        m_MonsterPartySlotEmptyList = null;
        Label_MonsterRank_Value = null;
        Label_MonsterRankPoint_Value = null;
        Label_Strikerate_Value = null;
        Label_WinCount_Value = null;
        Label_DefeatCount_Value = null;
        Label_JoinCount_Value = null;
        Label_JoinRecharge_Value = null;
        input_WinMessage = null;
    }
    //-------------
    void OnCallback_Close() {
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseMonsterBattle();

        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }

    //-----------
    void OnCallback_ShowBegin() {
        StartCoroutine(Coroutine_UpdateMonsterBattleInfo());
    }
    //-------------
    void UpdateMonsterBattleInfo() {
        // Strike rate is wins over all finished battles as a percentage, and zero battles is
        // special-cased to avoid dividing by zero. For example, 3 wins and 1 defeat gives 3 / 4 *
        // 100 = 75, shown as "75.00%".
        int _total_count = Player_Info.instance.Monster_win_count + Player_Info.instance.Monster_defeat_count;
        if (_total_count == 0) {
            Label_Strikerate_Value.text = "0%";
        } else {

            float _result = (((float)Player_Info.instance.Monster_win_count / (float)_total_count) * 100.0f);
            Label_Strikerate_Value.text = _result.ToString("0.00") + "%";
        }
        string percentText;
        // The percentile in brackets is shown only when it is positive; 12.5 formats as "12.50"
        // through F2.
        if (0.0 < RankingManager.instance.MonsterRankPercent) {
            percentText = string.Format("{0:F2}", RankingManager.instance.MonsterRankPercent);
            Label_MonsterRank_Value.text = RankingManager.instance.MonsterRank + LocaleString.Find("Monster.rank") + "(" + percentText + "%)";
        } else {
            Label_MonsterRank_Value.text = RankingManager.instance.MonsterRank + LocaleString.Find("Monster.rank");
        }
        Label_MonsterRankPoint_Value.text = Player_Info.instance.Monster_rank_point + LocaleString.Find("Monster.point");
        Label_WinCount_Value.text = Player_Info.instance.Monster_win_count + LocaleString.Find("Monster.Win");
        Label_DefeatCount_Value.text = Player_Info.instance.Monster_defeat_count + LocaleString.Find("Monster.Lose");


        // A null or empty stored message only puts the localized default into the input; the
        // stored value stays empty.
        if (string.IsNullOrEmpty(Player_Info.instance.Arena_win_message)) {
            input_WinMessage.text = LocaleString.Find("Monster.DefaultWinMessage");
        } else {
            input_WinMessage.text = Player_Info.instance.Arena_win_message;
        }

        // Index i of both lists maps to party slot enum value i, so the empty list needs at least
        // as many entries as the icon list. A filled slot shows its icon with the hero info and
        // hides its placeholder, and an empty slot does the reverse.
        for (int _i = 0; _i < m_MonsterPartySlotInfoList.Count; _i++) {
            if (Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)_i) != null) {
                m_MonsterPartySlotInfoList[_i].gameObject.SetActive(true);
                m_MonsterPartySlotEmptyList[_i].SetActive(false);

                m_MonsterPartySlotInfoList[_i].heroInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)_i);
            } else {
                m_MonsterPartySlotInfoList[_i].gameObject.SetActive(false);
                m_MonsterPartySlotEmptyList[_i].gameObject.SetActive(true);
            }
        }
    }
    //-----------
    void OnClick_ModifyButton() {
        input_WinMessage.selected = true;
    }
    //-------
    void OnSubmit(string i_inputString) {

        // Empty input, input over 26 characters (which shows a localized limit message) and input
        // equal to the stored message all leave the message unchanged and send nothing. The
        // equality check compares the raw input, before filtering.
        if (string.IsNullOrEmpty(i_inputString)) {
            return;
        }
        if (i_inputString.Length > 26) {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.WinMessageMax"), null);
            return;
        }

        if (string.Equals(Player_Info.instance.Arena_win_message, i_inputString)) {
            return;
        }

        // Matched words are replaced with '*', and the filtered text is what the input shows, what
        // is stored and what the server receives.
        string _text = SlangFilter.instance.ReplaceFiltered(i_inputString, '*');
        input_WinMessage.text = _text;

        // 合言葉を更新
        Player_Info.instance.Arena_win_message = _text;
        // The local value is set before the server call finishes.
        StartCoroutine(Coroutine_UpdateWinMessage(Player_Info.instance.Arena_win_message));
    }
    IEnumerator Coroutine_UpdateWinMessage(string i_victoryMessage) {
        var webFacade = new WebServiceFacade<Arena>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        // Builds the request from the user number and the message, then waits on the encrypted
        // call's coroutine before reading its output.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_arena_victory_message_u, i_arena_victory_message_u, Arena>(webFacade,
            webFacade.Service.P_ARENA_VICTORY_MESSAGE_U,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_arena_victory_message_u() {
                i_user_no = Player_Info.instance.User_no,
                i_victory_message = i_victoryMessage
            });
        yield return arEncrypt.coroutine;
        o_arena_victory_message_u output = arEncrypt.Value;

        // A nonzero o_result goes to the shared web-service error handler, and the message already
        // stored locally is left as it is.
        if ((output.o_result != 0)) {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield return output.o_result;
        }
    }
    //-----------
    void OnButtonClick_TeamSetting() {

        if (!UITouchBlocker.TryLock(0.4f)) {
            return;
        }

        OpenTeamSetting();
    }
    void OpenTeamSetting() {
        // The flag is set before this panel closes and team setting opens. This method is also the
        // callback of the invalid-party message, so that path skips the touch lock.
        RootScript.Get<UIEventReceiver_SelectCharState>().IsMonsterOpen = true;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseMonsterBattle();

        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }
    //-------------

    void OnButtonClick_BattleStart() {
        if (!UITouchBlocker.TryLock(0.4f)) {
            return;
        }

        if (start) {
            return;
        }

        // The party check comes before the coin check, so an invalid party never reaches the gem
        // offer.
        if (!Player_Info.instance.IsValidMonsterParty) {
            PanelRoot.Show<UIPanel_Message_Confirm>()
                .ShowLocaleString("Lobby.Monster.DoesNotStart", OpenTeamSetting);
            return;
        }

        if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Monster).isEmpty) {
            // The literal 5 is both the gem count placed in the message and the amount passed to
            // the gem dialog; OnUseGem_InstedStamina_MonsterArena checks Player_Info.Gem against
            // the same 5.
            string _message = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);
            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(_message, 5, OnUseGem_InstedStamina_MonsterArena, null, string.Empty, string.Empty);
            return;
        }

        start = true;
        StartCoroutine(Coroutine_BattleReady(false));
    }
    void OnButtonClick_Close() {
        if (!UITouchBlocker.TryLock(0.4f)) {
            return;
        }

        start = false;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseMonsterBattle();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }
    void OnUseGem_InstedStamina_MonsterArena() {
        // ジェム所持数チェック
        if (Player_Info.instance.Gem < 5) {
            // With fewer than 5 gems no battle starts, and only the Yes answer opens the gem shop.
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }

        // This path is reached from the gem dialog, so it sets start itself and runs the ready
        // sequence with gem use on.
        start = true;
        StartCoroutine(Coroutine_BattleReady(true));
    }

    void OnOpenGemShop() {
        PanelRoot.Show<UIPanel_GemShop>();
    }
    //-------------
    IEnumerator Coroutine_UpdateMonsterBattleInfo() {
        // Wraps the synchronous update in a coroutine that finishes in its first step.
        UpdateMonsterBattleInfo();
        yield break;
    }

    IEnumerator Coroutine_BattleReady(bool i_usegem) {
        // Start-level and reward data are cleared before the round call, so the coming battle
        // starts from empty lists.
        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();
        var readMONSTER_ROUND_C = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_C(i_usegem));
        yield return readMONSTER_ROUND_C.coroutine;
        int result = readMONSTER_ROUND_C.Value;

        // Each server step returns an int where 0 means continue; any other value clears start and
        // stops the sequence.
        if (result != 0) {
            start = false;
            yield break;
        }

        // モンスターアリーナの参加条件を満たしていない
        if (ArenaManager.instance.Monster_Arena_no == 0) {
            start = false;
            yield break;
        }

        // The currency type sent is 1 when paying with gems and 2 otherwise.
        byte currencyType = i_usegem ? (byte)1 : (byte)2;

        var readUSER = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_BATTLE_USER_R(currencyType));
        yield return readUSER.coroutine;
        result = readUSER.Value;
        if (result != 0) {
            start = false;
            yield break;
        }

        // The ready panel is shown and this panel is closed only after both calls have returned 0.
        PanelRoot.Show<UIPanel_MonsterBattleReady>();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseMonsterBattle();
    }
}
