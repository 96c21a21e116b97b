/*
 * Drives the rune selling screen: runes picked from the inventory fill slots in order, and
 * CheckRuneSellCost sums their sale prices to set the cost label and enable the sell button.
 * Selling runs Coroutine_Sell_Event, which awaits the server request, then reports the gold
 * gained, updates quests and clears the slots. Type and class drop-downs filter the inventory
 * through panel_RuneConvertSort, and the continue-selection toggle keeps that filter across sales
 * instead of resetting it. The sellSucceeded and getCost fields carry the request's outcome back
 * to the event coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRune_Sell : MonoBehaviour
{
    const int SFX = RootScript.SOUND_ID.SND2D;

    public UIButton button_Sell;
    public UILabel label_Cost;

    /// <summary>
    /// Highest record class among runes sent in the last sell request; Reset sets it back to 0.
    /// </summary>
    int selectedRuneMaxClass = 0;

    /// <summary>
    /// Sum of the sale prices of the filled slots, recomputed by CheckRuneSellCost.
    /// </summary>
    private int sellCost = 0;
    /// <summary>
    /// Gold gained by the last sale: the server's new money minus the previous local gold.
    /// </summary>
    private long getCost = 0;
    /// <summary>
    /// Set by the request coroutine only after the server reports success.
    /// </summary>
    private bool sellSucceeded = false;

    public List<UIItem_RuneConvertSlot> m_runeSlotList = new List<UIItem_RuneConvertSlot>();
    public GameObject ContinueSelectionCheck;

    public GameObject Class_DropDown;
    public GameObject Type_DropDown;

    public UIPanel_RuneConvertSort panel_RuneConvertSort;

    public int RuneSlotCount
    {
        get
        {
            return m_runeSlotList.Count;
        }
    }

    void OnDestroy()
    {
        button_Sell = null;
        label_Cost = null;
        m_runeSlotList = null;
        ContinueSelectionCheck = null;
        Class_DropDown = null;
        Type_DropDown = null;

        panel_RuneConvertSort = null;
        m_Bg = null;
    }
    /// <summary>
    /// Releases the rune in the clicked slot: choicedCount drops by one, choiced clears at 0, the
    /// inventory is told, then the next input slot and the total price are recomputed.
    /// </summary>
    public void OnClick_RuneSlot(int index)
    {
        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
	    {
            if (index == slot.index)
            {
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
        CheckRuneSellCost();
    }

    // 메시지 전송 후 버튼을 빠르게 여타적으로 눌러 여러번의 패킷이 한 번에 전송되는 것을 막음.
    void OnClick_SellReset()
    {
        if (!UITouchBlocker.TryLock())
            return;

        AudioManager.instance.PlayOneShot(SFX, "rune_release");

        ContinueSelectionCheck.SetActive(false);

        Reset();
        panel_RuneConvertSort.Reset();
        PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList();
    }

    void OnClick_Sell()
    {
        if (!UITouchBlocker.TryLock())
            return;

        StartCoroutine(Coroutine_Sell_Event());
    }

    /// <summary>
    /// Clicking type while the class list is open only closes the class list, so at most one
    /// drop-down is open; OnClick_Sell_SortClass does the same the other way round.
    /// </summary>
    void OnClick_Sell_SortType()
    {
        if (!UITouchBlocker.TryLock())
            return;

        if (Class_DropDown.activeSelf)
        {
            Class_DropDown.SetActive(false);
            return;
        }

        if (!Type_DropDown.activeSelf)
        {
            Type_DropDown.SetActive(true);
        }else
        {
            Type_DropDown.SetActive(false);
        }
    }
    void OnClick_Sell_SortClass()
    {
        if (!UITouchBlocker.TryLock())
            return;

        // A class filter needs a type filter first; with no sort type chosen a message is shown
        // instead.
        if (UIPanel_RuneConvertSort.eSortType.eNone == panel_RuneConvertSort.CurrentSortType)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.sell.selectTypeRune"));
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
    void OnClick_Sell_ContinueSelection()
    {
        if (!UITouchBlocker.TryLock())
            return;

        if (ContinueSelectionCheck.activeSelf)
        {
            ContinueSelectionCheck.SetActive(false);
        }else
        {
            ContinueSelectionCheck.SetActive(true);
        }
    }

    /// <summary>
    /// getCost is cleared first so a failed sale leaves it at 0; the gold message and quest update
    /// run only after a successful sale.
    /// </summary>
    IEnumerator Coroutine_Sell_Event()
    {
        Player_Info.instance.useTouch(false);

        getCost = 0;
        sellSucceeded = false;

	    yield return StartCoroutine(Coroutine_P_MEMBER_RUNE_D());

        if (!sellSucceeded)
            yield break;

	    // 판매 메시지 박스 호출
	    string szCost = string.Format("{0:#,0}", getCost);
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(szCost + LocaleString.Find("Lobby.RuneConvert.sell.GetGold"));

	    AudioManager.instance.PlayOneShot(SFX, "get_gold");

        // 판매에 따른 퀘스트 체크
        QuestManager.instance.GetGold_QuestUpdate((int)getCost);
       
        // 체크 된 룬 리셋.
        ReFresh();
        Player_Info.instance.useTouch(true);

        // Waits frame by frame until the gold message is closed; then continue-selection is
        // switched off if the sort panel's check returns false.
        while (PanelRoot.Contains<UIPanel_Message_Confirm>())
        {
            yield return new WaitForEndOfFrame();
        }

        if (ContinueSelectionCheck.activeSelf && !panel_RuneConvertSort.ContinueSelectionCheck())
        {
            ContinueSelectionCheck.SetActive(false);
        }
    }

    public void initialize()
    {
        m_Bg.spriteName = "rune_under_sale";
        Reset();
        panel_RuneConvertSort.Reset();
        ContinueSelectionCheck.SetActive(false);

        PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.sell.select"), null, true);
    }

    /// <summary>
    /// Clears every slot, re-enables slot 0 for input, disables selling, clears the inventory's
    /// chosen-rune list and closes both drop-downs.
    /// </summary>
    public void Reset()
    {
        label_Cost.text = "0";
        selectedRuneMaxClass = 0;

        button_Sell.isEnabled = false;

        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
	    {
	        slot.runeInfo = null;

            if (0 == slot.index)
            {
                slot.SetEquipEnable(true);
            }
        }

        PanelRoot.Get<UIPanel_RuneConvertInventory>().ClearAllChoicedRuneList();
        Class_DropDown.SetActive(false);
        Type_DropDown.SetActive(false);
    }

    /// <summary>
    /// Used after a sale. Like Reset it empties the slots, but reloads the inventory list instead,
    /// and resets the sort panel only when continue-selection is off, so the current type and class
    /// filter stays for the next pick.
    /// </summary>
    public void ReFresh()
    {
	    label_Cost.text = "0";

        button_Sell.isEnabled = false;

        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
	    {
	        slot.runeInfo = null;

            if (0 == slot.index)
            {
                slot.SetEquipEnable(true);
            }
        }

        PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList();

        if (!ContinueSelectionCheck.activeSelf)
            panel_RuneConvertSort.Reset();
    }

    /// <summary>
    /// Returns the Sell value of the first cost entry matching the type in the class's record, or 0
    /// if either is missing.
    /// </summary>
    int GetSellCost(Record_Rune_Info.eType i_type, int i_class)
    {
        Record_Rune_Cost_Info info = GameKernel.GameDatabase.FindRecord("Table_Rune_Cost_Info", i_class) as Record_Rune_Cost_Info;
        if (null != info)
        {
            foreach (var item in info.RuneCostSubInfoList)
            {
                if (i_type == item.Type)
                {
                    return item.Sell;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Leaves filled slots alone and enables only the first empty one, e.g. filled, filled, empty
    /// enables the third.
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
    /// Sums GetSellCost over filled slots, e.g. runes worth 300 and 450 give 750, shown as 750 with
    /// selling enabled. A total of 0, including runes with no cost entry, keeps selling disabled.
    /// </summary>
    void CheckRuneSellCost()
    {
        sellCost = 0;

        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
	    {
		    if (null != slot.runeInfo)
		    {
			    sellCost += GetSellCost(slot.runeInfo.recordRuneInfo.Type, (int)slot.runeInfo.recordRuneInfo.Class);
		    }
	    }

        if (0 < sellCost)
        {
            button_Sell.isEnabled = true;
        }else
        {
            button_Sell.isEnabled = false;
        }

        label_Cost.text = string.Format("{0:#,0}", sellCost);
    }

    #region Rune Insert Function
    /// <summary>
    /// Selling puts no class or type limit on runes; the rune goes in the first empty slot, or a
    /// message appears and false is returned when all are filled.
    /// </summary>
    public bool AutoInsertRune(RuneInfo i_runeInfo)
    {
        if (null == i_runeInfo)
            return false;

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
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.RuneConvert.sell.NoMoreSelect");
            return false;
        }

        AudioManager.instance.PlayOneShot(SFX, "rune_equip");

        // 다음 룬 돌.
        NextRuneSlotEnable();

        CheckRuneSellCost();
        return true;
    }
    #endregion

    #region Child Code
    #region - Webservice for Rune -
    /// <summary>
    /// Collects the index of every filled slot and sends them in one request. On a nonzero result
    /// touch is restored and the error handled, leaving sellSucceeded false so Coroutine_Sell_Event
    /// stops there.
    /// </summary>
    public IEnumerator Coroutine_P_MEMBER_RUNE_D()
    {
        List<int> runeIndexList = new List<int>();
        runeIndexList.Clear();
        foreach (UIItem_RuneConvertSlot slot in m_runeSlotList)
        {
            if (slot.runeInfo == null)
            { continue; }

            if (selectedRuneMaxClass < (int)slot.runeInfo.recordRuneInfo.Class)
            {
                selectedRuneMaxClass = (int)slot.runeInfo.recordRuneInfo.Class;
            }

            runeIndexList.Add(slot.runeInfo.Index);
        }
        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_member_rune_d> awaiter = CryptoFacade.EncryptCallServiceEx<o_member_rune_d, i_member_rune_d, Shop>(
            webFacade,
            webFacade.Service.P_MEMBER_RUNE_D,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_member_rune_d()
            {
                i_user_no = Player_Info.instance.User_no,
                i_src_rune_index = runeIndexList.ToArray()
            }
        );
        yield return awaiter.coroutine;
        o_member_rune_d result = awaiter.Value;

        if (result.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            
            yield return RootScript.HandleLogicErrorWebService(result);

            yield break;
        }

        // 리스트에서 삭제. 
        foreach (int runeIndex in runeIndexList)
        {
            if (runeIndex == 0)
                continue;
            Player_Info.instance.RemoveRuneList(runeIndex, 1);
        }

        // Computed before Gold is overwritten below, e.g. local gold 1,000 and server money 1,750
        // give 750.
        getCost = (long)result.o_cur_money - Player_Info.instance.Gold;

        // 표시.
        Player_Info.instance.Gold = result.o_cur_money;
        sellSucceeded = true;
    }
    #endregion
    #endregion

	/// <summary>
	/// Background texture whose sprite name initialize sets to the sale image.
	/// </summary>
	[SerializeField]
	UITextureFromAssetBundle m_Bg;
}
