/*
 * Runs a rune-compose screen: the player fills a list of slot items with runes of one class and
 * gets one rune of the next class, paying honor points and, for some type and class pairs, karma,
 * as given by the rune cost table. Runes come in through FirstInsertRune or AutoInsertRune and
 * leave through OnClick_RuneSlot. Each change then calls ShowRuneResult or HideRuneResult,
 * NextRuneSlotEnable and CheckRuneSlot in that order, because CheckRuneSlot enables whichever
 * compose button ShowRuneResult made active. Composing runs Coroutine_Compose_Event, which calls
 * the server coroutine, reads the newRune it sets, shows the result and then advances quests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRune_Compose : MonoBehaviour {
    public UIButton button_Compose;
    public UILabel label_Cost;

    public UIButton addKarmaButton_Compose;
    public UILabel addKarmaLabel_Cost;
    public UILabel addKarmaKarma_Cost;

    public GameObject FxTrans;
    public GameObject UIFxPrefab;

    /// <summary>
    /// Preview slot showing the type of the first placed rune and its class plus one.
    /// </summary>
    public UIItem_RuneConvertSlot_Resurt runeResult;

    /// <summary>
    /// Set only by Coroutine_P_MEMBER_RUNE_COMPOSE; Coroutine_Compose_Event clears it first, so
    /// null afterwards means the server call failed or made no rune.
    /// </summary>
    private RuneInfo newRune;

    /// <summary>
    /// Slots are filled in list order, and the compose button is enabled only when none is empty,
    /// so the slot count is the number of runes one compose needs.
    /// </summary>
    public List<UIItem_RuneConvertSlot> m_runeSlotList = new List<UIItem_RuneConvertSlot>();

    /// <summary>
    /// Its active state is the "continue selection" toggle, read after a compose finishes.
    /// </summary>
    public GameObject ContinueSelectionCheck;

    public GameObject Class_DropDown;
    public GameObject Type_DropDown;

    public UIPanel_RuneConvertSort panel_RuneConvertSort;

	[SerializeField]			private UITextureFromAssetBundle m_Bg;

    public int RuneSlotCount
    {
        get
        {
            return m_runeSlotList.Count;
        }
    }

    void OnDestroy() {
        button_Compose = null;
        label_Cost = null;

        addKarmaButton_Compose = null;
        addKarmaLabel_Cost = null;
        addKarmaKarma_Cost = null;

        FxTrans = null;
        UIFxPrefab = null;

        runeResult = null;

        m_runeSlotList = null;

        newRune = null;

        ContinueSelectionCheck = null;

        Class_DropDown = null;
        Type_DropDown = null;

        panel_RuneConvertSort = null;

	m_Bg = null;
    }

    /// <summary>
    /// Finds the slot with this index and lowers its rune's choicedCount without going below zero;
    /// the rune stays chosen until the count reaches zero, e.g. a count of 2 drops to 1 and the
    /// rune keeps its mark.
    /// </summary>
    public void OnClick_RuneSlot(int index)
    {
        foreach (UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if (index == r.index)
            {
                if(0 < r.runeInfo.choicedCount)
                    r.runeInfo.choicedCount--;
                if (r.runeInfo.choicedCount == 0)
                    r.runeInfo.choiced = false;
                PanelRoot.Get<UIPanel_RuneConvertInventory>().UpdateChoicedRuneList();
                r.runeInfo = null;
                AudioManager.instance.PlayOneShot(2, "rune_release", true);
                break;
            }
        }

        // Removing the last rune resets the slots, the inventory and the sort panel; otherwise the
        // equip slot and button state are recomputed for the remaining runes.
        if (IsAllEmpty())
        {
            ReFresh();
            panel_RuneConvertSort.Reset();
        }
        else
        {
            // HideRuneResult hides the preview only when every slot is empty.
            HideRuneResult();
            NextRuneSlotEnable();
            CheckRuneSlot();
        }
    }

    /// <summary>
    /// The 0.4 second touch lock ignores repeated taps; ReFresh clears the slots and the inventory
    /// selection, then the toggle and sort are reset.
    /// </summary>
    void OnClick_ComposeReset()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        AudioManager.instance.PlayOneShot(2, "rune_release", true);

        ReFresh();

        ContinueSelectionCheck.SetActive(false);
        panel_RuneConvertSort.Reset();
    }

    /// <summary>
    /// Cost and karma come from the first filled slot's type and class. A zero from either lookup
    /// means no matching cost entry and is reported as a shortage, so no compose starts without a
    /// cost row. Example: 500 honor points against a cost of 1,000 shows the honor message.
    /// </summary>
    void OnClick_AddKarmaCompose()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;
        int cost = 0;
        int karma = 0;
        foreach (UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if (!r.IsEmpty)
            {
                cost = GetCost(r.runeInfo.recordRuneInfo.Type, r.runeInfo.recordRuneInfo.Class);
                karma = GetKarma(r.runeInfo.recordRuneInfo.Type, r.runeInfo.recordRuneInfo.Class);
                break;
            }
        }

        if (Player_Info.instance.Honor_point < cost || cost == 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"));
            return;
        }

        if (Player_Info.instance.Karma < karma || karma == 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.KarmaShortage"));
            return;
        }

        StartCoroutine(Coroutine_Compose_Event());
    }

    /// <summary>
    /// Same as the karma path but checks only honor points.
    /// </summary>
    void OnClick_Compose()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;
        int cost = 0;
        foreach(UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if (!r.IsEmpty)
            {
                cost = GetCost(r.runeInfo.recordRuneInfo.Type, r.runeInfo.recordRuneInfo.Class);
                break;
            }
        }

        if (Player_Info.instance.Honor_point < cost || cost == 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"));
            return;
        }

        StartCoroutine(Coroutine_Compose_Event());
    }

    /// <summary>
    /// An open class list is closed and the tap ends there; otherwise the type list toggles, so at
    /// most one list is opened by these handlers.
    /// </summary>
    void OnClick_Compose_SortType()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (Class_DropDown.activeSelf)
        {
            Class_DropDown.SetActive(false);
            return;
        }
        if (!Type_DropDown.activeSelf)
        {
            Type_DropDown.SetActive(true);
        }
        else
        {
            Type_DropDown.SetActive(false);
        }
    }

    void OnClick_Compose_SortClass()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // A class filter needs a type chosen first.
        if (panel_RuneConvertSort.CurrentSortType == UIPanel_RuneConvertSort.eSortType.eNone)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.selectTypeRune"));
            return;
        }

        if (Type_DropDown.activeSelf)
        {
            Type_DropDown.SetActive(false);
            return;
        }
        if (!Class_DropDown.activeSelf)
        {
            Class_DropDown.SetActive(true);
        }
        else
        {
            Class_DropDown.SetActive(false);
        }
    }

    void OnClick_Compose_ContinueSelection()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (ContinueSelectionCheck.activeSelf)
            ContinueSelectionCheck.SetActive(false);
        else
            ContinueSelectionCheck.SetActive(true);
    }

    /// <summary>
    /// Touch is disabled for the whole server call and effect and re-enabled on each exit path
    /// before waiting on the popup.
    /// </summary>
    IEnumerator Coroutine_Compose_Event()
    {
        Player_Info.instance.useTouch(false);
        newRune = null;
        yield return StartCoroutine(Coroutine_P_MEMBER_RUNE_COMPOSE());
        // Null means the call failed or returned no rune; the notice replaces the effect and the
        // quest update.
        if (newRune == null)
        {
            Player_Info.instance.useTouch(true);
            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.notCompose"), null, false);
            yield break;
        }
        AudioManager.instance.PlayOneShot(2, "soulstone_explosion", true);
        // The effect is parented under FxTrans so it follows that transform.
        GameObject fx = Instantiate(UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = FxTrans.transform;
        yield return new WaitForSeconds(1.5f);

        // ReFresh empties the slots while the result popup is open, before touch returns.
        PanelRoot.Show<UIPanel_Rooting_Item_Popup>().runeInfo = newRune;
        ReFresh();
		Player_Info.instance.useTouch(true);
        // Polls once per frame until the player closes the popup.
        while (PanelRoot.Contains<UIPanel_Rooting_Item_Popup>())
        {
            yield return new WaitForEndOfFrame();
        }

        

        // With the toggle on, the sort panel is asked to continue; a false answer turns the toggle
        // off. With it off, sorting resets.
        if (ContinueSelectionCheck.activeSelf)
        {
            if (!panel_RuneConvertSort.ContinueSelectionCheck())
            {
                ContinueSelectionCheck.SetActive(false);
            }
        }
        else
        {
            panel_RuneConvertSort.Reset();
        }

        // Each compose adds one step to daily and Aphrodite rune-convert quests, then the changes
        // are flushed.
        QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.convert_Rune, 1, 0);
        QuestManager.instance.UpdateAphroditeQuestProgress(Quest_Task.eType.convert_Rune, 1, 0);
        yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
    }

    /// <summary>
    /// Sets the background, empties the slots, resets sorting and turns continue selection off
    /// before prompting for a rune.
    /// </summary>
    public void initialize()
    {
		m_Bg.spriteName = "rune_under_mix";

        Clear();
        panel_RuneConvertSort.Reset();

        ContinueSelectionCheck.SetActive(false);

        PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.selectRune"), null, true); 
    }

    /// <summary>
    /// Unlike ReFresh, closes both sort lists and does not reset the inventory panel.
    /// </summary>
    public void Clear()
    {
        label_Cost.text = "0";
        addKarmaButton_Compose.gameObject.SetActive(false);
        button_Compose.gameObject.SetActive(true);

        button_Compose.isEnabled = false;
        addKarmaButton_Compose.isEnabled = false;

        foreach (UIItem_RuneConvertSlot runeSlot in m_runeSlotList)
        {
            if (runeSlot.runeInfo != null)
            {
                runeSlot.runeInfo.choicedCount = 0;
                runeSlot.runeInfo.choiced = false;
            }

            runeSlot.runeInfo = null;

            // Only the first slot is made equippable here; the others keep their current state.
            if (runeSlot.index == 0)
            {
                runeSlot.SetEquipEnable(true); 
            }
        }

        runeResult.gameObject.SetActive(false);
        Class_DropDown.SetActive(false);
        Type_DropDown.SetActive(false);
    }

    public void ReFresh()
    {
        label_Cost.text = "0";
        addKarmaButton_Compose.gameObject.SetActive(false);
        button_Compose.gameObject.SetActive(true);

        button_Compose.isEnabled = false;
        addKarmaButton_Compose.isEnabled = false;

        foreach (UIItem_RuneConvertSlot runeSlot in m_runeSlotList)
        {
            if (runeSlot.runeInfo != null)
            {
                runeSlot.runeInfo.choicedCount = 0;
                runeSlot.runeInfo.choiced = false;
            }

            runeSlot.runeInfo = null;

            if (runeSlot.index == 0)
            {
                runeSlot.SetEquipEnable(true);    
            }
        }

        runeResult.gameObject.SetActive(false);

        PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
    }

    /// <summary>
    /// Returns early while the preview is shown, so the cost and button choice are made from the
    /// first rune placed and not recomputed for later runes.
    /// </summary>
    void ShowRuneResult()
    {
        if (runeResult.gameObject.activeSelf)
            return;
        foreach(UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if (!r.IsEmpty)
            {
                runeResult.ExpectationRuneType = r.runeInfo.recordRuneInfo.Type;
                runeResult.ExpectationRuneClass = r.runeInfo.recordRuneInfo.Class + 1;
                runeResult.UpdateInfo();
                runeResult.gameObject.SetActive(true);
                // A nonzero karma cost swaps the plain compose button for the karma button and
                // fills that button's two labels instead of label_Cost.
                if (GetKarma(r.runeInfo.recordRuneInfo.Type, r.runeInfo.recordRuneInfo.Class) > 0)
                {
                    button_Compose.gameObject.SetActive(false);
                    addKarmaButton_Compose.gameObject.SetActive(true);
                    // The "#,0" format groups thousands, e.g. 12345 becomes "12,345" with the
                    // culture's separator.
                    addKarmaLabel_Cost.text = string.Format("{0:#,0}", GetCost(r.runeInfo.recordRuneInfo.Type, r.runeInfo.recordRuneInfo.Class));
                    addKarmaKarma_Cost.text = string.Format("{0:#,0}", GetKarma(r.runeInfo.recordRuneInfo.Type, r.runeInfo.recordRuneInfo.Class));
                }
                else
                {
                    addKarmaButton_Compose.gameObject.SetActive(false);
                    button_Compose.gameObject.SetActive(true);
                    label_Cost.text = string.Format("{0:#,0}", GetCost(r.runeInfo.recordRuneInfo.Type, r.runeInfo.recordRuneInfo.Class));
                }
                break;
            }
        }
    }

    /// <summary>
    /// The cost record is keyed by class; within it the first entry of the matching type gives the
    /// Compose price. No record or no match gives 0, which callers read as "cannot compose".
    /// </summary>
    int GetCost(Record_Rune_Info.eType i_type, int i_class)
    {
        Record_Rune_Cost_Info temp_costRecord = GameKernel.GameDatabase.FindRecord("Table_Rune_Cost_Info", i_class) as Record_Rune_Cost_Info; 

        if(temp_costRecord != null)
        {
            foreach(Rune_Cost_SubInfo r in temp_costRecord.RuneCostSubInfoList)
            {
                if (i_type == r.Type)
                {
                    return r.Compose;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same lookup as GetCost but returns the ComposeKarma field; 0 means no karma is needed or no
    /// entry exists.
    /// </summary>
    int GetKarma(Record_Rune_Info.eType i_type, int i_class)
    {
        Record_Rune_Cost_Info temp_costRecord = GameKernel.GameDatabase.FindRecord("Table_Rune_Cost_Info", i_class) as Record_Rune_Cost_Info;

        if (temp_costRecord != null)
        {
            foreach (Rune_Cost_SubInfo r in temp_costRecord.RuneCostSubInfoList)
            {
                if (i_type == r.Type)
                {
                    return r.ComposeKarma;
                }
            }
        }
        return 0;
    }

    void HideRuneResult()
    {
        if (!runeResult.gameObject.activeSelf)
            return;
        if (IsAllEmpty())
        {
            label_Cost.text = "0";
            runeResult.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Disables all empty slots, then enables only the first empty one. Example: four slots with 0
    /// and 1 filled leaves slot 2 enabled and slot 3 disabled.
    /// </summary>
    void NextRuneSlotEnable()
    {
        foreach (UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if (r.IsEmpty)
            {
                r.SetEquipEnable(false);
            }
        }

        foreach (UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if (r.IsEmpty)
            {
                r.SetEquipEnable(true);
                break;
            }
        }
    }

    /// <summary>
    /// Sets isEnabled on whichever compose button is active, true only when no slot is empty.
    /// </summary>
    void CheckRuneSlot()
    {
        bool allEquip = true;
        foreach(UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if(r.IsEmpty)
            {
                allEquip = false;
                break;
            }
        }

        if (NGUITools.GetActive(button_Compose.gameObject))
        {
            button_Compose.isEnabled = allEquip;
        }
        else
        {
            addKarmaButton_Compose.isEnabled = allEquip;
        }
    }

    /// <summary>
    /// Also true for an empty slot list.
    /// </summary>
    public bool IsAllEmpty()
    {
        bool isEmpty = true;
        foreach(UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if(!r.IsEmpty)
            {
                isEmpty = false;
                break;
            }
        }
        return isEmpty;
    }

    /// <summary>
    /// Accepts only classes below the RuneClassOpen value, e.g. with 5 open a class 4 rune goes in
    /// and a class 5 rune is refused. The rune goes into the first empty slot, is marked chosen and
    /// has its count raised. If no slot is empty nothing is placed, but the refresh steps still
    /// run. The inventory is then filtered to this rune's type and class.
    /// </summary>
    public void FirstInsertRune(RuneInfo i_runeInfo)
    {
        if (i_runeInfo == null)
            return;
		//합성 레벨 제한
		int openClass = (int)ConsoleValue.Find("RuneClassOpen");
		if (openClass <= i_runeInfo.recordRuneInfo.Class)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.notComposeClass"));
			return;
		}

        foreach (UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if (r.IsEmpty)
            {
                r.runeInfo = i_runeInfo;
                r.runeInfo.choiced = true;
                r.runeInfo.choicedCount++;
                break;
            }
        }
        AudioManager.instance.PlayOneShot(2, "rune_equip", true);
        ShowRuneResult();
        NextRuneSlotEnable();
        CheckRuneSlot();
        PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList_ComposeClass(i_runeInfo.recordRuneInfo.Type, i_runeInfo.recordRuneInfo.Class);
    }

    /// <summary>
    /// Same class limit as FirstInsertRune; returns true only when the rune was placed.
    /// </summary>
    public bool AutoInsertRune(RuneInfo i_runeInfo)
    {
        if (i_runeInfo == null)
            return false;
		//합성 레벨 제한
		int openClass = (int)ConsoleValue.Find("RuneClassOpen");
		if (openClass <= i_runeInfo.recordRuneInfo.Class)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.notComposeClass"));
			return false;
		}

        // Only the first filled slot is compared: classes must match, and gold runes cannot be
        // mixed with other types in either direction.
        foreach (UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if (!r.IsEmpty)
            {
                if (r.runeInfo.recordRuneInfo.Class.Value != i_runeInfo.recordRuneInfo.Class.Value)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.notComposeEqual"));
                    return false;
                }
				//전문화 룬과 RGB 수렴을 섞어 합성했을 경우 팝업 발생
				if(r.runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
				{
					if(i_runeInfo.recordRuneInfo.Type != Record_Rune_Info.eType.gold)
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.notComposeGold"));
						return false;
					}
				}
				else if(i_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.notComposeRGB"));
					return false;
				}
                break;
            }
        }
        
        // Unlike FirstInsertRune, this does not change choiced or choicedCount.
        bool insertCheck = false; 
        foreach (UIItem_RuneConvertSlot r in m_runeSlotList)
        {
            if (r.IsEmpty)
            {
                r.runeInfo = i_runeInfo;
                insertCheck = true;
                break;
            }
        }
        if (!insertCheck)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.noMoreSelect"));
            return false;
        }
        AudioManager.instance.PlayOneShot(2, "rune_equip", true);
        ShowRuneResult();
        NextRuneSlotEnable();
        CheckRuneSlot();
        return true;
    }

    /// <summary>
    /// Gathers the rune indices of filled slots in slot order; a rune placed in two slots appears
    /// twice.
    /// </summary>
    public IEnumerator Coroutine_P_MEMBER_RUNE_COMPOSE()
    {
        List<int> runeIndexList = new List<int>();
        runeIndexList.Clear();
        foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
        {
            if (item.runeInfo == null)
                continue;
            runeIndexList.Add(item.runeInfo.Index);
        }

        var webFacade = new WebServiceFacade<Shop>();
        // The crypto header is set on the service before the encrypted call is built.
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_member_rune_compose> async = CryptoFacade.EncryptCallServiceEx<o_member_rune_compose, i_member_rune_compose, Shop>(
            webFacade,
            webFacade.Service.P_MEMBER_RUNE_COMPOSE,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_member_rune_compose
            {
                i_user_no = Player_Info.instance.User_no,
                i_src_rune_index = runeIndexList.ToArray()
            }
        );

        yield return async.coroutine;

        o_member_rune_compose result = async.Value;
        // A nonzero o_result goes to the shared error handler with touch re-enabled; newRune stays
        // null, so the caller shows its failure notice.
        if (result.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            yield return RootScript.HandleLogicErrorWebService(result);
            yield break;
        }

        // Removes one unit per listed index, so a repeated index removes two; index 0 is skipped.
        foreach(int i in runeIndexList)
        {
            if (i == 0)
                continue;
            Player_Info.instance.RemoveRuneList(i, 1);
        }

        // Honor and karma are replaced with the server's current values, not computed locally.
        Player_Info.instance.Honor_point = result.o_cur_honor_point;
        Player_Info.instance.Karma = result.o_cur_karma; 
        // The made rune is added to the player's list, and the returned entry is flagged new for
        // the popup.
        newRune = Player_Info.instance.InsertRuneList(result.o_made_rune_index, result.o_made_rune_cnt);
        if(newRune != null)
        {
            newRune.newRune = true;
        }
    }
}
