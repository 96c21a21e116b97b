/*
 * Runs the end-of-level reward screen. Three face-down cards slide in and the player, or
 * auto-battle after a delay, picks one. The picked card is given the first entry of
 * Reward_Info.RewardItemList, and the other cards show entries from the candidate list. Start
 * fills the cards through Coroutine_UpdateInfo, then plays the appear and gather-and-spread
 * animations, after which the cards accept clicks; opening a card flips it, flips the others 0.3
 * seconds later and chooses whether the buttons group or the OK button is shown. After tutorial,
 * gem and hero-slot checks, the re-draw handler asks the server for a new reward, moves the
 * returned candidate into the reward list, copies the server's balances into Player_Info and
 * replays a two-card draw. The flags blockCardClick, blockButton and blockExitButton, shared by
 * these coroutines, keep presses from starting overlapping animations or requests, and OK or
 * auto-battle fades the panel out before the exit callback runs and the panel hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelRewardPanel", "Anchor_Center")]
public class UIPanel_Level_Reward : MonoBehaviour
{
    /// <summary>
    /// Signature of the exit callback: it takes no arguments and returns nothing.
    /// </summary>
    public delegate void on_Callback();

    /// <summary>
    /// OnExit invokes this just before hiding the panel; while it is null, exit only hides the
    /// panel.
    /// </summary>
    public on_Callback _onExitcallBack = null;

	public UILabel label_Title;
    public GameObject buttons;
    public GameObject celebrate;
    public GameObject Button_OK;
    public UILabel Label_gemValue;
    public UILabel Label_ReDiceAmount;

    /// <summary>
    /// False for the first three-card draw and true after a paid re-draw. When true,
    /// Coroutine_UpdateInfo and Coroutine_Card_Open_Event use only slots 0 and 1, and the open
    /// event shows the OK button instead of the buttons group.
    /// </summary>
    private bool isReDice = false;
    /// <summary>
    /// The code indexes slots 0, 1 and 2 directly, so the list must hold at least three cards. Each
    /// card's Index of 0, 1 or 2 gives its x position of -360, 0 or 360 in the three-card layout.
    /// </summary>
    public List<UIRewardCardItem> m_RewardCardList = new List<UIRewardCardItem>();

    /// <summary>
    /// While true, OnClick_Card ignores clicks. It is set when a card open or re-draw starts and
    /// cleared when that animation ends, and SetSelected lets other code write it too.
    /// </summary>
    private bool blockCardClick = false;
    /// <summary>
    /// Guards the re-draw and OK handlers against repeated presses. It stays set through a re-draw
    /// request and its animation until a card is opened again or the request fails.
    /// </summary>
    private bool blockButton = false;
    /// <summary>
    /// Lets OnExit run its callback and Hide only once, even if the fade-out coroutine is started
    /// twice.
    /// </summary>
    private bool blockExitButton = false;

    //------------------------------------------------------------------------------------------
    private void Awake()
	{
		// Registration lets PanelRoot calls, such as the Hide in OnExit, find this instance.
		PanelRoot.Register<UIPanel_Level_Reward>(this);
    }

    // Use this for initialization
    private void Start()
	{
        // A new panel always starts with the three-card draw.
        isReDice = false;

        // The format "{0:#,0}" groups thousands, so 12345 gems show as 12,345 under an English
        // culture, and zero shows as 0.
        Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
        // Matches the five-gem requirement checked in OnClick_ReDice.
        Label_ReDiceAmount.text = "5";

        // Optimize 2016-02-16
        StartCoroutine(Coroutine_Start_RewardEvent());
    }

    // Update is called once per frame
    private void Update()
    {
        // Refreshed every frame so the label follows gem changes made elsewhere, such as after a
        // re-draw or a purchase in the gem shop opened from this panel.
        Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
    }

    //------------------------------------------------------------------------------------------
    private void OnDestroy()
	{
        //-----// Optimize 2016-02-16 //-----//
        _onExitcallBack = null;
		label_Title = null;
		buttons = null;
		celebrate = null;
        Button_OK = null;
        Label_gemValue = null;

        m_RewardCardList = null;
    }

    //------------------------------------------------------------------------------------------
    private void OnClick_ReDice()
	{
        // A false result from UITouchBlocker.TryLock(0.4f) ends the handler before any other check
        // runs.
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        if (blockButton)
            return;

        // Re-draws are refused until "EndTutorial" is in the event history; a notice is shown
        // instead.
        if (GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial") == false)
        {
            PanelRoot.Show<UIPanel_Message_Notice>()
                .ShowLocaleString("Tutorial.System.CannotRedice", null, true);
            return;
        }

        // Five gems are required. With fewer, a yes/no prompt offers to open the gem shop through
        // OnOpenGemShop, and the No choice has no callback.
        if (Player_Info.instance.Gem < 5)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
                LocaleString.Find("Shop.GemShortageBuyGem"),
                OnOpenGemShop,
                null,
                LocaleString.Find("Common.Yes"),
                LocaleString.Find("Common.No"));
            return;
        }

		// Requires a free hero slot. For example, with 30 slots and 30 heroes, 30 < 31 holds, so
		// the re-draw is refused with an inventory-full message.
		if (Player_Info.instance.HeroSlotCount < Player_Info.instance.HeroList.Count + 1)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>()
				.ShowMessage(LocaleString.Find("Shop.InvenShortage"));
			return;
		}

        // Set before the request starts so another press cannot send a second request.
        // Coroutine_RequestRoundReward clears it on failure, and Coroutine_Card_Open_Event clears
        // it after the next card opens.
        blockButton = true;

        StartCoroutine(Coroutine_RequestRoundReward());
	}

    private void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    /// <summary>
    /// Lets other code block or unblock card clicks by writing blockCardClick directly.
    /// </summary>
    public void SetSelected(bool selected)
    {
        blockCardClick = selected;
    }

    private void OnClick_OK()
    {
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        if (blockButton)
            return;

        // Set before the fade starts so neither OK nor re-draw can start again while the panel
        // fades.
        blockButton = true;

        StartCoroutine(Coroutine_FadeOut());
        return;
    }

    //-----------------------------------------------------------
    // 처음 보상화면 연출 이벤트
    public IEnumerator Coroutine_Start_RewardEvent()
    {
        // Card data is filled first and the appear animation runs second; each yield waits for the
        // inner coroutine to finish.
        yield return StartCoroutine(Coroutine_UpdateInfo());
        yield return StartCoroutine(Coroutine_Card_Appear_Event());
    }


    /// <summary>
    /// Turns the auto-battle option off, hides its message and shows a notice. The pending
    /// automatic pick is stopped by name, which works only because Coroutine_Card_Appear_Event
    /// started it with the string overload of StartCoroutine.
    /// </summary>
    public void OnAutoRelese()
    {
		GameOption.enableAutoGame = false;
		PanelRoot.Hide<UIPanel_Message_AutoBattle>();
		PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
		StopCoroutine("Coroutine_AutoCardSelect");
	}
	
    /// <summary>
    /// Receives the card's slot index. A manual click during auto-battle turns auto-battle off
    /// first, so the automatic pick does not open a second card.
    /// </summary>
    public void OnClick_Card( int i_index)
    {
        if (blockCardClick)
            return;

        if (GameOption.enableAutoGame)
        {
            OnAutoRelese();
        }

        StartCoroutine(Coroutine_Card_Open_Event(i_index));
    }

    #region 카드 연출
    //===================================================================================
    /// <summary>
    /// 보상아이템 정보 갱신하기.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Coroutine_UpdateInfo()
    {
        // Copies the candidate values into a list so they can be taken by position. With no
        // candidates, the cards keep whatever data they already had.
        List<Candidate_RewardItem> candidateItemList = new List<Candidate_RewardItem>( Reward_Info.instance.CandidateRewardItemList.Values );

        if( candidateItemList.Count == 0 )
            yield break;
        
        List<int> randonIndexList = new List<int>();

        // The slot order is shuffled so the actual reward lands on a random card. The first draw
        // uses three slots; after a re-draw only slots 0 and 1 are used, because slot 2 is hidden.
        if (false == isReDice)
        {
            randonIndexList.Add(0);
            randonIndexList.Add(1);
            randonIndexList.Add(2);
        }
        else
        {
            randonIndexList.Add(0);
            randonIndexList.Add(1);
        }

        Player_Info.ListRandomShuffle(randonIndexList);

        int index = 0;
        int count1 = 0;
        // Example: the shuffle gives [2, 0, 1]. Card 2 gets the first RewardItemList entry, card 0
        // gets candidate 0 and card 1 gets candidate 1. An inactive card is skipped without using
        // up a candidate.
        for (int i = 0; i < randonIndexList.Count; ++i)
        {
            index = randonIndexList[i];
            if (m_RewardCardList[index].gameObject.activeSelf)
            {
                if( i == 0 )
                {
                    // The loop with break takes only the first entry the collection enumerates; an
                    // empty list leaves this card unchanged.
                    foreach (var rewarditem in Reward_Info.instance.RewardItemList)
                    {
                        m_RewardCardList[index].RewardItemInfo = rewarditem.Value;
                        break;
                    }
                }
                else
                {
                    m_RewardCardList[index].RewardItemInfo = candidateItemList[count1];
                    ++count1;
                }
            }
        }
    }

    //-----------------------------------------------------------
    // 카드 오픈 연출
    public IEnumerator Coroutine_Card_Open_Event(int i_index)
    {
        // Block Immediatly!
        blockCardClick = true;
        
        // Reward 정보 갱신
        foreach (var rewarditem in Reward_Info.instance.RewardItemList)
        {
            // Whichever card was clicked is given the first RewardItemList entry and shows its
            // selection effect, replacing what Coroutine_UpdateInfo placed on that card.
            m_RewardCardList[i_index].RewardItemInfo = rewarditem.Value;
            if (null != m_RewardCardList[i_index].fx_Select)
            {
                m_RewardCardList[i_index].fx_Select.SetActive(true);
            }
            break;
        }

        // 나머지 카드 정보 갱신.
        List<Candidate_RewardItem> candidateItemList = new List<Candidate_RewardItem>(Reward_Info.instance.CandidateRewardItemList.Values);

        // With no candidates, the coroutine ends here, before the other cards, the buttons and the
        // flips are updated.
        if (candidateItemList.Count == 0)
            yield break;

        List<int> randonIndexList = new List<int>();

        if (false == isReDice)
        {
            randonIndexList.Add(0);
            randonIndexList.Add(1);
            randonIndexList.Add(2);
        }
        else
        {
            randonIndexList.Add(0);
            randonIndexList.Add(1);
        }

        Player_Info.ListRandomShuffle(randonIndexList);

        // The clicked slot is removed so only the other cards receive candidates. Example:
        // clicking card 1 with a shuffle of [2, 1, 0] leaves [2, 0], so card 2 gets candidate 0
        // and card 0 gets candidate 1.
        if(randonIndexList.Contains(i_index))
        {
            randonIndexList.Remove(i_index);
        }

        int index = 0;
        // Candidates are taken by loop position, so the candidate list needs at least as many
        // entries as remaining slots: two on the first draw and one after a re-draw.
        for (int i = 0; i < randonIndexList.Count; ++i)
        {
            index = randonIndexList[i];
            if (m_RewardCardList[index].gameObject.activeSelf)
            {
                m_RewardCardList[index].RewardItemInfo = candidateItemList[i];
            }
        }

        // The title is hidden while the result is shown; the re-draw animation shows it again.
        label_Title.gameObject.SetActive(false);

        // Buttons are chosen in priority order. Daily missions, re-draw results and event dungeons
        // show only OK, auto-battle shows neither, and any other case shows the buttons group.
        if( Level.instance.type == Level.eType.DailyMission )
        {
            buttons.SetActive(false);
            Button_OK.SetActive(true);
        }
		else if (GameOption.enableAutoGame)
		{
			buttons.SetActive(false);
            Button_OK.SetActive(false);
        }
		else if (isReDice)
        {
            buttons.SetActive(false);
            Button_OK.SetActive(true);
        }
        else if (StartLevel_Info.eventDungeonMode)
        {
            // 이벤트 던젼은 무조건 한번만 돌기 때문에 한번더 돌기 버튼 없앰.
            buttons.SetActive(false);
            Button_OK.SetActive(true);
        }
        else
        {
            Button_OK.SetActive(false);
            buttons.SetActive(true);
        }

		// unlock
		blockButton = false;

		celebrate.SetActive(true);

        // The chosen card flips first, and the others follow after 0.3 seconds.
        m_RewardCardList[i_index].OpenCard(true);
        m_RewardCardList[i_index].OnSelect();

        yield return new WaitForSeconds(0.3f);

        // Every other active card, matched by its Index rather than its list position, gets a
        // direct OnDisable call and then OpenCard(true).
        foreach (UIRewardCardItem item in m_RewardCardList)
        {
            if ( item.gameObject.activeSelf && i_index != item.Index)
            {
                item.OnDisable();
                item.OpenCard(true);
            }
        }

        // Clicks are allowed again and the button choice is repeated. Under auto-battle, this pass
        // instead waits one second and starts the fade-out with blockButton set, so the panel
        // closes without input.
        blockCardClick = false;

        // 데일리 미션 보상은 클릭해서 엿볼수 없음 + 확인버튼만.
        if (Level.instance.type == Level.eType.DailyMission)
        {
            buttons.SetActive(false);
            Button_OK.SetActive(true);
        }
		// 자동 진행 중
		else if (GameOption.enableAutoGame)
		{
			yield return new WaitForSeconds(1.0f);
			blockButton = true;
            StartCoroutine(Coroutine_FadeOut());
        }
        else if( isReDice )
        {
            buttons.SetActive(false);
            Button_OK.SetActive(true);
        }
        else if (StartLevel_Info.eventDungeonMode)
        {
            // 이벤트 던젼은 무조건 한번만 돌기 때문에 한번더 돌기 버튼 없앰.
            buttons.SetActive(false);
            Button_OK.SetActive(true);
        }
        else
        {
            Button_OK.SetActive(false);
            buttons.SetActive(true);
        }
    }

    //-----------------------------------------------------------
    // 카드 등장 연출
    public IEnumerator Coroutine_Card_Appear_Event()
    {
        // All cards appear together: clicks are disabled, alpha fades in over 0.5 seconds, and
        // each card rises from y -60 to y -14 at its slot's x position.
        foreach (UIRewardCardItem item in m_RewardCardList)
        {
            item.SetClick(false); // 카드 등장시 클릭 막기.

            item.GetComponent<TweenAlpha>().duration = 0.5f;
            item.GetComponent<TweenAlpha>().Play(true);

            Vector3 from = Vector3.zero;
            Vector3 to = Vector3.zero;

            // A card whose Index is not 0, 1 or 2 keeps both positions at the origin.
            if (item.Index == 0)
            {
                from = new Vector3(-360, -60, -20);
                to = new Vector3(-360, -14, -20);
            }
            else if (item.Index == 1)
            {
                from = new Vector3(0, -60, -20);
                to = new Vector3(0, -14, -20);
            }
            else if (item.Index == 2)
            {
                from = new Vector3(360, -60, -20);
                to = new Vector3(360, -14, -20);
            }

            item.GetComponent<TweenPosition>().position = from;
            TweenPosition.Begin(item.gameObject, 0.5f, to);
        }

        // The one-second wait covers the 0.5-second tweens plus a pause before the
        // gather-and-spread animation.
        yield return new WaitForSeconds(1.0f);
        
        // 카드 안쪽에 나타났다가 다시 밀려나오는 연출
        yield return StartCoroutine(Coroutine_Card_InsideOut_toCenter_Event());

		if (GameOption.enableAutoGame)
		{
			// Only when auto-battle is on is a card picked without input.
			StartCoroutine("Coroutine_AutoCardSelect");
		}
	}

	/// <summary>
	/// Waits two seconds, then opens a random card in slots 0 to 2, because Random.Range with
	/// integer arguments excludes its upper bound. The open is skipped if auto-battle was switched
	/// off during the wait.
	/// </summary>
	IEnumerator Coroutine_AutoCardSelect()
	{
		yield return new WaitForSeconds(2.0f);

		int iRandom = Random.Range(0, 3);

		iRandom = Random.Range(0, 3);
		if (2 < iRandom)
			iRandom = 2;

		if (GameOption.enableAutoGame)
		{
			StartCoroutine(Coroutine_Card_Open_Event(iRandom));
		}
	}

    //-----------------------------------------------------------
    // 카드 등장 연출 보조.
    public IEnumerator Coroutine_Card_InsideOut_toCenter_Event()
    {
        // Cards are set face-down, gathered at the center over 0.3 seconds, and then spread back
        // out to x -360, 0 and 360 once the title appears.
        foreach (UIRewardCardItem item in m_RewardCardList)
        {
            item.OpenCard(false);
        }

        yield return new WaitForSeconds(0.5f);

        foreach (UIRewardCardItem item in m_RewardCardList)
        {
            Vector3 from = Vector3.zero;
            Vector3 to = new Vector3(0, -14, -20);

            if (item.Index == 0)
            {
                from = new Vector3(-360, -14, -20);
            }
            else if (item.Index == 1)
            {
                from = new Vector3(0, -14, -20);
            }
            else if (item.Index == 2)
            {
                from = new Vector3(360, -14, -20);
            }

            item.GetComponent<TweenPosition>().position = from;
            TweenPosition.Begin(item.gameObject, 0.3f, to);
        }

        yield return new WaitForSeconds(0.5f);

        label_Title.gameObject.SetActive(true);

        foreach (UIRewardCardItem item in m_RewardCardList)
        {
            Vector3 from = new Vector3(0, -14, -20);
            Vector3 to = Vector3.zero;

            if (item.Index == 0)
            {
                to = new Vector3(-360, -14, -20);
            }
            else if (item.Index == 1)
            {
                to = new Vector3(0, -14, -20);
            }
            else if (item.Index == 2)
            {
                to = new Vector3(360, -14, -20);
            }

            item.GetComponent<TweenPosition>().position = from;
            TweenPosition.Begin(item.gameObject, 0.3f, to);
        }

        yield return new WaitForSeconds(0.4f);

        // Clicks are enabled only after the spread has finished, so a pick cannot start in the
        // middle of the animation.
        foreach (UIRewardCardItem item in m_RewardCardList)
        {
            item.SetClick(true);
        }
        blockCardClick = false;
    }
    #endregion

    //-----------------------------------------------------------
    // 이벤트 던전 스테이지 이므로 일반던전 리워드 회피
    private bool Check_EventDungeon()
    {
        if (Player_Info.instance.EventDungeonMap.ContainsKey(Player_Info.instance.CurrentEventDungeonMode))
        {
            for (int j = 0; j < Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].missionIndex.Length; ++j)
            {
                if (StartLevel_Info.recordStageInfo.Index == Player_Info.instance.EventDungeonMap[Player_Info.instance.CurrentEventDungeonMode].missionIndex[j])
                {
                    return true;
                }
            }
        }

        return false;
    }

    //-----------------------------------------------------------
    // [이벤트 던젼 보상][재화 소모하여 재추첨 하기] 서버에 요청.
    public IEnumerator Coroutine_RequestEventReward()
    {
        // Follows the same request pattern as Coroutine_RequestRoundReward, but uses the event
        // dungeon service method and handles more reward types.
        WebServiceFacade<Game> webFacadeGame = new WebServiceFacade<Game>();
		webFacadeGame.Service.EShdValue = CryptoFacade._header;

        var f = webFacadeGame;
        // The service method and its begin/end pair are passed to
        // CryptoFacade.EncryptCallServiceEx; its coroutine is awaited before Value is read.
        CryptoFacade.serviceMethod<o_game_round_reward_bygem, i_game_round_reward_bygem> ws = f.Service.P_GAME_EVENT_DUNGEON_REWARD_BYGEM;
        CryptoFacade.encryptServiceMethod bc = f.Service.BeginSP_CALL_RAW_GAME;
        CryptoFacade.encryptServiceMethodEnd ec = f.Service.EndSP_CALL_RAW_GAME;

        var s = new i_game_round_reward_bygem();
        s.i_user_no = Player_Info.instance.User_no;
        s.i_game_no = StartLevel_Info.gameNo;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx(f, ws, bc, ec, s);
        yield return arEncrypt.coroutine;
		var output = arEncrypt.Value;

		// On a server error, the shared error handler runs and the coroutine ends without changing
		// any rewards or balances.
		if (output.o_result != (int)ERROR_CODE.ERROR_CODE_SUCCESS)
        {
            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        // The gem count from the server replaces the local value; no cost is subtracted locally.
        Player_Info.instance.Gem = (uint) output.o_db.o_cur_gemstone;

        // The reward list is emptied so the server's pick becomes its only entry, which is the
        // entry Coroutine_UpdateInfo and Coroutine_Card_Open_Event place on a card.
        Reward_Info.instance.RewardItemList.Clear();

        // The server's reward_index selects the candidate, which is moved from the candidate list
        // to the reward list so it is not also shown on another card. If no candidate matches, no
        // balances change, but the re-draw animation still plays.
        Candidate_RewardItem rewardItem = Reward_Info.instance.Find_Candidate_RewardItem(output.reward_index);
        if (rewardItem != null)
        {
            Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
            Reward_Info.instance.RemoveCandidateRewardItemList(rewardItem.index);

            if (rewardItem.type == Candidate_RewardItem.eRewardType.Gold)
            {
                Player_Info.instance.Gold = output.o_db.o_cur_money;
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.Hero)
            {
                // A hero is created only when its table record exists; the server's character
                // number and level 1 describe the new hero.
                Record_Hero_Info hero_info = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardItem.value) as Record_Hero_Info;
                if (hero_info != null)
                {
                    CreateHeroDesc heroDesc = new CreateHeroDesc();
                    heroDesc.Clear();
                    heroDesc.char_no = output.o_db.o_char_no;
                    heroDesc.char_index = rewardItem.value;
                    heroDesc.char_level = 1;

                    // A null hero shows an error and ends the coroutine before the re-draw
                    // animation.
                    HeroInfo newHero = Player_Info.instance.CreateHeroInfo(heroDesc);
                    if (newHero == null)
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>()
                            .ShowLocaleString("Error.client.HeroReward");
                        yield break;
                    }
                    newHero.new_hero = true;
					// 던전 확정보상의 이벤트 스킬도 반영
					newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
					// user extension : 던전보상의 기본 성장치에는 영웅 조각 성장도 넣어준다.
					newHero.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;

					// 캐릭터 성장
					newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);

					// The illustration update for the new hero index finishes before the re-draw
					// animation starts.
					int[] heroIndex = new int[] { heroDesc.char_index };
					yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
                }
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.Rune)
            {
                // The rune index is passed together with the server's rune count, and the returned
                // rune, if any, is flagged as new.
                RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardItem.value, output.o_db.o_cur_rune_count);
                if (newRune != null)
                {
                    newRune.newRune = true;
                }
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.elemPoint)
            {
                // value_b selects which counter receives the server value; values outside the
                // listed cases change nothing.
                switch (rewardItem.value_b)
                {
                    case 1: // ice
                        Player_Info.instance.IceEssence = output.o_db.o_cur_elem_ice_point;
                        break;
                    case 2: // electric
                        Player_Info.instance.ElectricEssence = output.o_db.o_cur_elem_electric_point;
                        break;
                    case 3: // earth
                        Player_Info.instance.EarthEssence = output.o_db.o_cur_elem_earth_point;
                        break;
                    case 4: // fire
                        Player_Info.instance.FireEssence = output.o_db.o_cur_elem_fire_point;
                        break;
                }
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.karma)
            {
                Player_Info.instance.Karma = output.o_db.o_cur_karma;
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.LuckyBox)
            {
                switch (rewardItem.value_b)
                {
                    case 1:
                        Player_Info.instance.LuckyBoxNormal = output.o_db.o_cur_luck_box_L1;
                        break;
                    case 2:
                        Player_Info.instance.LuckyBoxRare = output.o_db.o_cur_luck_box_L2;
                        break;
                    case 3:
                        Player_Info.instance.LuckyBoxUnique = output.o_db.o_cur_luck_box_L3;
                        break;
                }
            }
			else if (rewardItem.type == Candidate_RewardItem.eRewardType.enchantStone)
			{
				switch ((AttachedItemJson.E_EnchantStone)rewardItem.value_b)
				{
					case AttachedItemJson.E_EnchantStone.Weapon:
						Player_Info.instance.WeaponStone = output.o_db.o_cur_weapon_enchant_stone;
						break;
					case AttachedItemJson.E_EnchantStone.Aromr:
						Player_Info.instance.ArmorStone = output.o_db.o_cur_armor_enchant_stone;
						break;
					case AttachedItemJson.E_EnchantStone.Accessory:
						Player_Info.instance.AccStone = output.o_db.o_cur_acc_enchant_stone;
						break;
				}
			}
			else if (rewardItem.type == Candidate_RewardItem.eRewardType.equipItemIndex
					|| rewardItem.type == Candidate_RewardItem.eRewardType.equipItemGacha
					|| rewardItem.type == Candidate_RewardItem.eRewardType.equipItemPackage)
			{
				// Equipment rewards are built from the server's item number, item index and
				// ability list, with each ability's t and v converted into a formula value name
				// and a float.
				CreateEquipItemDesc desc = new CreateEquipItemDesc();
				desc.Clear();
				desc.item_no = output.o_db.o_item_no;
				desc.item_index = output.o_db.o_item_info.item_index;

				EquipItemEffectInfo effectValue = null;
				foreach (ability_info itemEffectInfo in output.o_db.o_item_info.ability_list)
				{
					effectValue = new EquipItemEffectInfo();
					effectValue.ValueName = (Formula.eValue)itemEffectInfo.t;
					effectValue.value = (float)itemEffectInfo.v;
					desc.itemEffectValues.Add(effectValue);
				}

				EquipItemInfo newEquipItem = Player_Info.instance.CreateEquipItemInfo(desc);
				if (newEquipItem == null)
				{
					yield break;
				}

				newEquipItem.isNew = true;
			}
			else if (rewardItem.type == Candidate_RewardItem.eRewardType.eGrowthPotion)
			{
				// 1~3
				switch ((AttachedItemJson.E_GrowthPocket)rewardItem.value_b)
				{
				case AttachedItemJson.E_GrowthPocket.Normal: Player_Info.instance.Growth_Potion_Noraml_Count = output.o_db.o_cur_exp_potion1; break;
				case AttachedItemJson.E_GrowthPocket.Rare: Player_Info.instance.Growth_Potion_Rare_Count = output.o_db.o_cur_exp_potion2; break;
				case AttachedItemJson.E_GrowthPocket.Unique: Player_Info.instance.Growth_Potion_Unique_Count = output.o_db.o_cur_exp_potion3; break;
				}
			}
        }
        

        // Started without waiting, so this request coroutine finishes while the re-draw animation
        // runs on its own.
        StartCoroutine(Coroutine_Card_ReDice_Event());
    }

    //-----------------------------------------------------------
    // [던전 보상][재화 소모하여 재추첨 하기] 서버에 요청. // 리빌드 2015-07-06
    public IEnumerator Coroutine_RequestRoundReward()
    {
        // Requests the normal dungeon re-draw. The flow matches the event version apart from its
        // own error messages and a narrower set of reward types.
        WebServiceFacade<Game> webFacadeGame = new WebServiceFacade<Game>();
		webFacadeGame.Service.EShdValue = CryptoFacade._header;

		var f = webFacadeGame;
        CryptoFacade.serviceMethod<o_game_round_reward_bygem, i_game_round_reward_bygem> ws = f.Service.P_GAME_ROUND_REWARD_BYGEM;
        CryptoFacade.encryptServiceMethod bc = f.Service.BeginSP_CALL_RAW_GAME;
        CryptoFacade.encryptServiceMethodEnd ec = f.Service.EndSP_CALL_RAW_GAME;
        
        var s = new i_game_round_reward_bygem();
        s.i_user_no = Player_Info.instance.User_no;
        s.i_game_no = StartLevel_Info.gameNo;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx(f, ws, bc, ec, s);
        yield return arEncrypt.coroutine;
		var output = arEncrypt.Value;

		if (output.o_result != (int)ERROR_CODE.ERROR_CODE_SUCCESS)
        {
            // Two error codes get their own messages; any other code goes to the shared handler.
            switch (output.o_result)
            {
                case (int)ERROR_CODE.ERROR_CODE_CASH_NO_USER: 
                    PanelRoot.Show<UIPanel_Message_Confirm>()
                        .ShowLocaleString("Error.client.nouserInfo");
                    break;
                case (int)ERROR_CODE.ERROR_CODE_BUY_NOT_ENOUGH_CASH: 
                    PanelRoot.Show<UIPanel_Message_Confirm>()
                        .ShowLocaleString("Shop.GemShortage");
                    break;
                default:
                    // blockButton is cleared after any failure, so the buttons respond again.
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            blockButton = false;
            yield break;
        }

        if (0 != output.o_db.o_cur_gemstone)
        {
            Player_Info.instance.Gem = (uint)output.o_db.o_cur_gemstone;
        }

        Reward_Info.instance.RewardItemList.Clear();

        Candidate_RewardItem rewardItem = Reward_Info.instance.Find_Candidate_RewardItem(output.reward_index);
        if (rewardItem != null)
        {
            Reward_Info.instance.InsertRewardItemList(rewardItem.index, rewardItem);
            Reward_Info.instance.RemoveCandidateRewardItemList(rewardItem.index);

            if (rewardItem.type == Candidate_RewardItem.eRewardType.Gold)
            {
                Player_Info.instance.Gold = output.o_db.o_cur_money;
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.Hero)
            {
                Record_Hero_Info hero_info = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", rewardItem.value) as Record_Hero_Info;
                if (hero_info != null)
                {
                    CreateHeroDesc heroDesc = new CreateHeroDesc();
                    heroDesc.Clear();
                    heroDesc.char_no = output.o_db.o_char_no;
                    heroDesc.char_index = rewardItem.value;
                    heroDesc.char_level = 1;

                    HeroInfo newHero = Player_Info.instance.CreateHeroInfo(heroDesc);
                    if (newHero == null)
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>()
                            .ShowLocaleString("Error.client.HeroReward");
                        yield break;
                    }
                    newHero.new_hero = true;

					newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
					// user extension : 던전보상의 기본 성장치에는 영웅 조각 성장도 넣어준다.
					newHero.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;

					// 캐릭터 성장
					newHero.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);

					int[] heroIndex = new int[] { heroDesc.char_index };
					yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
                }
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.Rune)
            {
                RuneInfo newRune = Player_Info.instance.InsertRuneList(rewardItem.value, output.o_db.o_cur_rune_count);
                if (newRune != null)
                {
                    newRune.newRune = true;
                }
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.elemPoint)
            {
                switch (rewardItem.value_b)
                {
                    case 1: // ice
                        Player_Info.instance.IceEssence = output.o_db.o_cur_elem_ice_point;
                        break;
                    case 2: // electric
                        Player_Info.instance.ElectricEssence = output.o_db.o_cur_elem_electric_point;
                        break;
                    case 3: // earth
                        Player_Info.instance.EarthEssence = output.o_db.o_cur_elem_earth_point;
                        break;
                    case 4: // fire
                        Player_Info.instance.FireEssence = output.o_db.o_cur_elem_fire_point;
                        break;
                }
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.karma)
            {
                Player_Info.instance.Karma = output.o_db.o_cur_karma;
            }
            else if (rewardItem.type == Candidate_RewardItem.eRewardType.LuckyBox)
            {
                switch (rewardItem.value_b)
                {
                    case 1:
                        Player_Info.instance.LuckyBoxNormal = output.o_db.o_cur_luck_box_L1;
                        break;
                    case 2:
                        Player_Info.instance.LuckyBoxRare = output.o_db.o_cur_luck_box_L2;
                        break;
                    case 3:
                        Player_Info.instance.LuckyBoxUnique = output.o_db.o_cur_luck_box_L3;
                        break;
                }
            }
        }
        
        // Plays the two-card draw; if no candidate matched, the cards are refilled from the
        // unchanged lists.
        StartCoroutine(Coroutine_Card_ReDice_Event());
    }

    //-----------------------------------------------------------
    // 재추첨 카드 연출
    public IEnumerator Coroutine_Card_ReDice_Event()
    {
        // isReDice must be set before Coroutine_UpdateInfo runs below so that only slots 0 and 1
        // are filled.
        blockCardClick = true;
        isReDice = true;

        label_Title.gameObject.SetActive(false);

        buttons.SetActive(false);
        celebrate.SetActive(false);

        // 아래로 나가는 카드들
        foreach (UIRewardCardItem item in m_RewardCardList)
        {
            // Clicks are disabled, and every card slides to the center over 0.3 seconds.
            item.SetClick(false);
            
            Vector3 from = Vector3.zero;
            Vector3 to = new Vector3(0, -14, -20);

            if (item.Index == 0)
            {
                from = new Vector3(-360, -14, -20);
            }
            else if (item.Index == 1)
            {
                from = new Vector3(0, -14, -20);
            }
            else if (item.Index == 2)
            {
                from = new Vector3(360, -14, -20);
            }

            item.GetComponent<TweenPosition>().position = from;
            TweenPosition.Begin(item.gameObject, 0.3f, to);
        }

        yield return new WaitForSeconds(0.3f);
        
        // Cards are turned face-down, and any selection effect from the previous pick is hidden.
        foreach (UIRewardCardItem item in m_RewardCardList)
        {
            item.OpenCard(false);
            if (null != item.fx_Select)
            {
                item.fx_Select.SetActive(false);
            }
        }

        yield return new WaitForSeconds(0.5f);

        label_Title.gameObject.SetActive(true);

        // Slot 2 is hidden so only two cards remain; Coroutine_UpdateInfo and
        // Coroutine_Card_Open_Event both skip inactive cards.
        m_RewardCardList[2].gameObject.SetActive(false);

        yield return StartCoroutine(Coroutine_UpdateInfo());

        // The two remaining cards spread from the center to x -180 and 180, chosen by their Index
        // rather than their list position.
        for (int i = 0; i < 2; ++i )
		{
            Vector3 from = new Vector3(0, -14, -20);
            Vector3 to = Vector3.zero;

            if (m_RewardCardList[i].Index == 0)
            {
                to = new Vector3(-180, -14, -20);
            }
            else if (m_RewardCardList[i].Index == 1)
            {
                to = new Vector3(180, -14, -20);
            }
            
            m_RewardCardList[i].GetComponent<TweenPosition>().position = from;
            TweenPosition.Begin(m_RewardCardList[i].gameObject, 0.3f, to);
        }

        yield return new WaitForSeconds(0.4f);

        // Clicking resumes only after the 0.4-second wait lets the 0.3-second tweens finish.
        foreach (UIRewardCardItem item in m_RewardCardList)
            item.SetClick(true);
        blockCardClick = false;
    }

    public IEnumerator Coroutine_FadeOut()
    {
        // Setting alpha to 1 - factor fades the panel, each card and each active gray sprite
        // together; each step waits for a fixed update.
        foreach (float factor in FixedLoops.LinearFactor(0.7f))
        {
            gameObject.GetComponent<UIPanel>().alpha = 1 - factor;
            foreach (UIRewardCardItem item in m_RewardCardList)
            {
                item.gameObject.GetComponent<UIPanel>().alpha = 1 - factor;
                if (item.sprite_gray.activeSelf)
                {
                    item.sprite_gray.GetComponent<UIPanel>().alpha = 1 - factor;
                }
            }
            yield return new WaitForFixedUpdate();
        }

        // The exit runs only after the last factor has been applied.
        OnExit();
    }

    private void OnExit()
    {

        // Repeated calls return here, so the callback and Hide happen only once.
        if (blockExitButton)
            return;
        blockExitButton = true;

        // The callback runs before the panel is hidden.
        if (_onExitcallBack != null)
            _onExitcallBack();
        PanelRoot.Hide<UIPanel_Level_Reward>();
    }
}
