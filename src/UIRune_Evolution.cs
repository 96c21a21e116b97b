/*
 * Drives the rune evolution screen: one target slot, a list of material slots, a preview of the
 * evolved rune and two evolve buttons, plain and karma-costing, only one of which is shown at a
 * time. Inventory picks enter through InsertTargetRune or AutoInsertRune, which check class and
 * type, fill slots, then call NextRuneSlotEnable and CheckRuneSlot to decide which slot takes
 * input and whether evolving is allowed. Pressing a button checks honor points and karma, then
 * Coroutine_Evolution_Event runs the server request, which sets newRune, plays an effect and opens
 * the result popup. Reset and ReFresh clear the slots and the choiced state of every held rune;
 * ReFresh also resets the inventory panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRune_Evolution : MonoBehaviour
{
    /// <summary>
    /// Sound channel id passed to every PlayOneShot call in this class.
    /// </summary>
    const int SFX = RootScript.SOUND_ID.SND2D;

    public UIButton button_Evolution;
    public UILabel label_Cost;

    public UIButton addKarmaButton_Evolution;
    public UILabel addKarmaLabel_Cost;
    public UILabel addKarmaKarma_Cost;

    public GameObject FxTrans;
    public GameObject UIFxPrefab;

    /// <summary>
    /// Rune being evolved; its record's class and type decide the costs and which material runes
    /// AutoInsertRune accepts.
    /// </summary>
    public UIItem_RuneConvertSlot runeTarget;
    /// <summary>
    /// Preview slot showing the rune the target evolves into; active only while ShowRuneResult has
    /// a preview to show.
    /// </summary>
    public UIItem_RuneConvertSlot_Resurt runeResult;

	/// <summary>
	/// Material slots, filled in list order; CheckRuneSlot allows evolving only when every one is
	/// filled.
	/// </summary>
	public List<UIItem_RuneConvertSlot> m_runeSlotList = new List<UIItem_RuneConvertSlot>();
    /// <summary>
    /// Rune returned by the last evolution request; null means no rune was made, which
    /// Coroutine_Evolution_Event reports as a failed evolution.
    /// </summary>
    RuneInfo newRune;

    void OnDestroy()
    {
        button_Evolution = null;
        label_Cost = null;
        addKarmaButton_Evolution = null;
        addKarmaLabel_Cost = null;
        addKarmaKarma_Cost = null;
        FxTrans = null;
        UIFxPrefab = null;
        runeTarget = null;
        runeResult = null;
        m_runeSlotList = null;
        newRune = null;
        m_Bg = null;
    }
	/// <summary>
	/// Clicking the target clears the whole setup, since materials are only valid relative to the
	/// target's class and type. Clicking a material slot releases just that rune: its choicedCount
	/// drops by one, choiced clears once the count reaches 0, the inventory is told, and slot
	/// enabling and the evolve button are recomputed.
	/// </summary>
	public void OnClick_RuneSlot(int index, bool i_isTarget)
    {
        if (i_isTarget)
        {
            AudioManager.instance.PlayOneShot(SFX, "rune_release");

            ReFresh();
        }else
        {
	    	foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
    		{
                if (index == slot.index)
                {
                    // The count is never taken below 0.
                    if (0 < slot.runeInfo.choicedCount)
                    {
                        slot.runeInfo.choicedCount--;
                    }

                    if (0 == slot.runeInfo.choicedCount)
                    {
			            slot.runeInfo.choiced = false;
                    }

                    PanelRoot.Get<UIPanel_RuneConvertInventory>().UpdateChoicedRuneList();

                    slot.runeInfo = null;

                    AudioManager.instance.PlayOneShot(SFX, "rune_release");

		            break;
                }
	        }

            NextRuneSlotEnable();
	        CheckRuneSlot();
        }
    }

    // 메시지 전송 후 버튼을 빠르게 여타적으로 눌러 여러번의 패킷이 한 번에 전송되는 것을 막음.
    void OnClick_EvolutionReset()
    {
        if (!UITouchBlocker.TryLock())
            return;

        AudioManager.instance.PlayOneShot(SFX, "rune_release");

	    ReFresh();
    }

    void OnClick_Evolution()
    {
        if (!UITouchBlocker.TryLock())
            return;

        // Both evolve buttons need the honor-point cost from GetCost; with too few points a
        // message is shown and no request is sent.
        if (Player_Info.instance.Honor_point < GetCost(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"));
            return;
        }
        
        StartCoroutine(Coroutine_Evolution_Event());
    }

    void OnClick_AddKarmaEvolution()
    {
        if (!UITouchBlocker.TryLock())
            return;

        if (Player_Info.instance.Honor_point < GetCost(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"));
            return;
        }

        // The karma button also needs the amount from GetKarma; honor points are checked first, so
        // only one shortage message appears.
        if (Player_Info.instance.Karma < GetKarma(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.KarmaShortage"));
            return;
        }

        StartCoroutine(Coroutine_Evolution_Event());
    }

    /// <summary>
    /// Touch is blocked for the whole request and restored on each exit. A failed server call
    /// leaves newRune null, so besides the error handling in the request coroutine this also shows
    /// the not-evolved notice. On success the effect is spawned under FxTrans, the result popup
    /// opens 1.5 seconds later with the new rune, and ReFresh clears the used slots.
    /// </summary>
    IEnumerator Coroutine_Evolution_Event()
    {
	    Player_Info.instance.useTouch(false);

        // Cleared first so a rune from an earlier evolution can't be taken as this request's
        // result.
        newRune = null;
    	
	    yield return StartCoroutine(Coroutine_P_MEMBER_RUNE_EVOLUTION());
        
        if(newRune == null)
        {
            Player_Info.instance.useTouch(true);

            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Evolution.notEvolution"), null, false);
            
            yield break;
        }

        AudioManager.instance.PlayOneShot(SFX, "soulstone_explosion");

        GameObject fx = Instantiate(UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = FxTrans.transform;
	    
        yield return new WaitForSeconds(1.5f);

        PanelRoot.Show<UIPanel_Rooting_Item_Popup>().runeInfo = newRune;

        ReFresh();
        Player_Info.instance.useTouch(true);
    }
    
    /// <summary>
    /// Sets the evolution background, clears all slots and prompts the player to pick a target
    /// rune.
    /// </summary>
    public void initialize()
    {	
        m_Bg.spriteName = "rune_under_reinforce";

        Reset();
        
        PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Evolution.selectEvolutionRune"), null, true);
    }

    /// <summary>
    /// Unlike ReFresh, leaves the inventory panel untouched. Both make the plain button the visible
    /// one with both buttons disabled, zero the choiced state of each held rune before dropping it,
    /// and re-enable the target slot for input.
    /// </summary>
    public void Reset()
    {
        label_Cost.text = "0";

        addKarmaButton_Evolution.gameObject.SetActive(false);
        button_Evolution.gameObject.SetActive(true);

        button_Evolution.isEnabled = false;
        addKarmaButton_Evolution.isEnabled = false;

        // The count is zeroed rather than decremented because the rune leaves the setup entirely.
        if (null != runeTarget.runeInfo)
        {
	        runeTarget.runeInfo.choicedCount = 0;
	        runeTarget.runeInfo.choiced = false;
        }

        runeTarget.runeInfo = null;
        runeTarget.SetEquipEnable(true);

        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
	    {		
            if (null != slot.runeInfo)
            {
	            slot.runeInfo.choicedCount = 0;
	            slot.runeInfo.choiced = false;
            }

	        slot.runeInfo = null;
        }

        runeResult.gameObject.SetActive(false);
    }

    public void ReFresh()
    {
	    label_Cost.text = "0";

        addKarmaButton_Evolution.gameObject.SetActive(false);
        button_Evolution.gameObject.SetActive(true);

        button_Evolution.isEnabled = false;
        addKarmaButton_Evolution.isEnabled = false;

        if (null != runeTarget.runeInfo)
        {
	        runeTarget.runeInfo.choicedCount = 0;
	        runeTarget.runeInfo.choiced = false;
        }

        runeTarget.runeInfo = null;
        runeTarget.SetEquipEnable(true);

        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
	    {
            if (null != slot.runeInfo)
            {
	            slot.runeInfo.choicedCount = 0;
	            slot.runeInfo.choiced = false;
            }

	        slot.runeInfo = null;
        }

        runeResult.gameObject.SetActive(false);

        // ReFresh additionally resets the inventory panel so it matches the emptied slots and any
        // runes an evolution removed.
        PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
    }

    /// <summary>
    /// Builds a preview from the target's EvolutionIndex; an index of 0 shows nothing. If the cost
    /// table gives a karma amount above 0 the karma button replaces the plain one and shows both
    /// costs; otherwise the plain button shows the honor cost. Costs get group separators, e.g.
    /// 12500 is shown as 12,500. Returns at once while a preview is already shown.
    /// </summary>
    void ShowRuneResult()
    {
        if (runeResult.gameObject.activeSelf)
            return;

        if (null != runeTarget.runeInfo && 0 != runeTarget.runeInfo.recordRuneInfo.EvolutionIndex)
        {
            RuneInfo evolutionRuneInfo = Player_Info.instance.CreateRune(runeTarget.runeInfo.recordRuneInfo.EvolutionIndex, 1);
            if( null != evolutionRuneInfo)
            {
                runeResult.runeInfo = evolutionRuneInfo;
                runeResult.gameObject.SetActive(true);

                // 진화에 Karma 수치가 있다면.
                if (0 < GetKarma(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class))
                {
                    button_Evolution.gameObject.SetActive(false);
                    addKarmaButton_Evolution.gameObject.SetActive(true);

                    addKarmaLabel_Cost.text = string.Format("{0:#,0}",GetCost(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class));
                    addKarmaKarma_Cost.text = string.Format("{0:#,0}",GetKarma(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class));
                }else
                {
                    addKarmaButton_Evolution.gameObject.SetActive(false);
                    button_Evolution.gameObject.SetActive(true);

                    label_Cost.text = string.Format("{0:#,0}",GetCost(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class));
                }
            }
        }
    }

    /// <summary>
    /// Looks up the cost record for the class, then returns the Evolution value of the first entry
    /// whose type matches. A missing record or no matching type yields 0.
    /// </summary>
    int GetCost(Record_Rune_Info.eType i_type, int i_class)
    {
        Record_Rune_Cost_Info info = GameKernel.GameDatabase.FindRecord("Table_Rune_Cost_Info", i_class) as Record_Rune_Cost_Info;
        if (null != info)
        {
            foreach (var item in info.RuneCostSubInfoList)
            {
                if (i_type == item.Type)
                {
                    return item.Evolution;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Same lookup as GetCost but returns EvolutionKarma; 0, including a missing entry, makes
    /// ShowRuneResult use the plain button.
    /// </summary>
    int GetKarma(Record_Rune_Info.eType i_type, int i_class)
    {
        Record_Rune_Cost_Info info = GameKernel.GameDatabase.FindRecord("Table_Rune_Cost_Info", i_class) as Record_Rune_Cost_Info;
        if (null != info)
        {
            foreach (var item in info.RuneCostSubInfoList)
            {
                if (i_type == item.Type)
                {
                    return item.EvolutionKarma;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Hides the preview and zeroes the cost label only while it is shown and the target slot is
    /// empty.
    /// </summary>
    void HideRuneResult()
    {
        if (!runeResult.gameObject.activeSelf)
            return;

        if (null == runeTarget.runeInfo)
        {
            label_Cost.text = "0";
            runeResult.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Filled slots are left alone. Example: with slots filled, empty, empty, only the second slot
    /// takes input; with all filled, no slot is changed.
    /// </summary>
    void NextRuneSlotEnable()
    {
        //  모든 Slot Disable
        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
        {
            if (slot.IsEmpty)
            {
                slot.SetEquipEnable(false);
            }
        }

        //  첫번째 Empty Slot만 Enable
        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
        {
            if (slot.IsEmpty)
            {
                slot.SetEquipEnable(true);
                break;
            }
        }
    }     

    /// <summary>
    /// With no target, falls back to the disabled plain button. Otherwise enables whichever evolve
    /// button is active only when every material slot is filled, e.g. two of three filled keeps it
    /// disabled; an empty material list counts as full.
    /// </summary>
    void CheckRuneSlot()
    {
        bool isAllFull = true;

        if (runeTarget.runeInfo == null)
        {
			addKarmaButton_Evolution.gameObject.SetActive(false);
			button_Evolution.gameObject.SetActive(true);
            button_Evolution.isEnabled = false;
            addKarmaButton_Evolution.isEnabled = false;
			return;
		}

        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
    	{	
	        if (slot.IsEmpty)
	        {
	        	isAllFull = false;
	        	break;
	        }
        }

        if (NGUITools.GetActive (button_Evolution.gameObject))
        {
            button_Evolution.isEnabled = isAllFull;
        }
		else
        {
            addKarmaButton_Evolution.isEnabled = isAllFull;
		}
    }

    #region Rune Insert Function
    public bool IsTargetEmpty()
    {
        return this.runeTarget.IsEmpty;
    }

    /// <summary>
    /// Places a rune in the empty target slot and marks it chosen; does nothing if a target is
    /// already set. Runes whose class is at or above the RuneClassOpen console value are refused,
    /// e.g. with value 5 a class 5 rune is rejected and a class 4 one accepted. The inventory is
    /// then filtered by the target's type and class.
    /// </summary>
    public void InsertTargetRune(RuneInfo i_runeInfo)
    {
        if (null == i_runeInfo)
            return;

        if (null == runeTarget.runeInfo)
        {
            int itemClass = (int)ConsoleValue.Find("RuneClassOpen");
            if (itemClass <= (int)i_runeInfo.recordRuneInfo.Class)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NoMore");
                return;
            }

            runeTarget.runeInfo = i_runeInfo;
            runeTarget.runeInfo.choiced = true;
            ++runeTarget.runeInfo.choicedCount;

            ShowRuneResult();
            NextRuneSlotEnable();

            PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList_EvolutionClass(i_runeInfo.recordRuneInfo.Type, (int)i_runeInfo.recordRuneInfo.Class);
        }
    }

    /// <summary>
    /// Returns true when the rune was placed. The first rune becomes the target, with the same
    /// class cap as InsertTargetRune but without marking it chosen or filtering the inventory.
    /// Later runes become materials: they must be exactly one class above the target (target class
    /// 3 needs class 4), and a gold target takes only gold runes while any other target refuses
    /// gold ones. A valid rune fills the first empty slot.
    /// </summary>
    public bool AutoInsertRune(RuneInfo i_runeInfo)
    {
        if (null == i_runeInfo)
            return false;

        // Target Empty라면.
        if (null == runeTarget.runeInfo)
        {
            int itemClass = (int)ConsoleValue.Find("RuneClassOpen");
            if (itemClass <= (int)i_runeInfo.recordRuneInfo.Class)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NoMore");
                return false;
            }

            runeTarget.runeInfo = i_runeInfo;

            ShowRuneResult();
			NextRuneSlotEnable();
			return true;
		}

        int prevClass = (int)runeTarget.runeInfo.recordRuneInfo.Class + 1;
        //  Next Class 룬이 아니면 처리 하지 않게 함.
        if (prevClass != (int)i_runeInfo.recordRuneInfo.Class)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NeedNextClass");
            return false;
        }

        // target Gold 는 Gold로만.
        if (runeTarget.runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
        {
            if (i_runeInfo.recordRuneInfo.Type != Record_Rune_Info.eType.gold)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NeedGoldRune");
                return false;
            }
        }
        else if (i_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.EanbleEqualRune");
            return false;
        }

        bool isInsert = false;

        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
        {
            if (slot.IsEmpty)
            {
                slot.runeInfo = i_runeInfo;
                isInsert = true;
                break;
            }
        }

        if (false == isInsert)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.Evolution.NoMoreSelect");
            return false;
        }

        AudioManager.instance.PlayOneShot(SFX, "rune_equip");

        // 다음 룬 돌.
        NextRuneSlotEnable();

        // 합성 가능 여부.
        CheckRuneSlot();
        return true;
    }
    #endregion

    #region Child Code
    #region - Webservice for Rune -

    /// <summary>
    /// Sends the target's index and each filled material slot's index to the server. On a nonzero
    /// result code touch is restored, the error is handled and newRune stays null. On success the
    /// target and materials leave the local rune list, honor points and karma take the server's
    /// current values, and the made rune is inserted and flagged new.
    /// </summary>
    public IEnumerator Coroutine_P_MEMBER_RUNE_EVOLUTION()
    {
        List<int> runeIndexList = new List<int>();
        runeIndexList.Clear();
        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
        {
            if (slot.runeInfo == null)
                continue;
            runeIndexList.Add(slot.runeInfo.Index);
        }
        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_member_rune_evolution> awaiter = CryptoFacade.EncryptCallServiceEx<o_member_rune_evolution, i_member_rune_evolution, Shop>(
            webFacade,
            webFacade.Service.P_MEMBER_RUNE_EVOLUTION,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_member_rune_evolution()
            {
                i_user_no = Player_Info.instance.User_no,
                i_dest_rune_index = runeTarget.runeInfo.Index,
                i_src_rune_index = runeIndexList.ToArray()
            }
        );
        yield return awaiter.coroutine;
        o_member_rune_evolution result = awaiter.Value;
        if (result.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            
            yield return RootScript.HandleLogicErrorWebService(result);
            
            yield break;
        }

        // 리스트에서 삭제. 
        Player_Info.instance.RemoveRuneList(runeTarget.runeInfo.Index, 1);

        foreach (int runeIndex in runeIndexList)
        {
            if (runeIndex == 0)
                continue;
            Player_Info.instance.RemoveRuneList(runeIndex, 1);
        }

        Player_Info.instance.Honor_point = result.o_cur_honor_point;
        Player_Info.instance.Karma = result.o_cur_karma;

        newRune = Player_Info.instance.InsertRuneList(result.o_made_rune_index, result.o_made_rune_cnt);
        if (newRune != null)
            newRune.newRune = true;
    }
    #endregion
    #endregion

	/// <summary>
	/// Background texture whose sprite name initialize sets.
	/// </summary>
	[SerializeField]
	UITextureFromAssetBundle m_Bg;
}
