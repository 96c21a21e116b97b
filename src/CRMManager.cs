/*
 * Decides whether to offer a triggered purchase popup after game events, and sends a log of how
 * such a popup ended. Coroutine_CreatePopupShopInfoList must run first. It fills the shared popup
 * list by joining server cash-shop rows with the local popup table, and every check, lookup and
 * log call reads that list. The SetCrm* methods pick list entries by lowercase trigger name and
 * test their LimitValue fields, then leave the outcome in the current type or in flags. Per-user
 * cooldown times and already-offered rounds are kept in PlayerPrefs, and CheckRandom adds a
 * percent roll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using GameKernel;
using UnityEngine;



public class CRMManager
{
    /// <summary>
    /// Game events passed to SetCrmDay, SetCrmLevel and SetCrmHero. For the worldclear, wave,
    /// wavefail and strengthen events, a stored type of None afterwards means the checks rejected
    /// the popup.
    /// </summary>
    public enum E_CRM_TYPE : int
    {
        None = 0,

        Buy = 1,
        Evolution = 2,
        StrengthenGold = 3,
        StrengthenCount = 4,

        Arena = 5,

        Wave = 6,
        WaveFail = 7,
        WorldClear = 8,

        JoinAfterDay = 9,

        Transcend = 10,
        FinalityStrengthen = 11,
        ComeBack = 12,

        Test = 13,
    };

    private static CRMManager            _instance;


    /// <summary>
    /// Filled only by Coroutine_CreatePopupShopInfoList. Initialize does not clear it, so the
    /// entries survive a reset until that coroutine runs again.
    /// </summary>
    System.Collections.Generic.List<PopupShopItemInfo> m_PopupShopInfoList = new System.Collections.Generic.List<PopupShopItemInfo>();
    public System.Collections.Generic.List<PopupShopItemInfo> PopupShopInfoList
    {
        get { return m_PopupShopInfoList; }
    }

    /// <summary>
    /// Private copy of the hero from the last SetCrmHero call, made by Clone. The strengthen checks
    /// read its class, enchant level and char_no.
    /// </summary>
    private HeroInfo                     m_HeroInfo;
    /// <summary>
    /// Outcome of the last SetCrm* call; each call overwrites it before any checks run.
    /// </summary>
    private E_CRM_TYPE                   m_CrmType;

    /// <summary>
    /// Set true by a passing arena entry and cleared only by Initialize, so it stays true across
    /// later calls.
    /// </summary>
    private bool                         m_ArenaPopup;

    /// <summary>
    /// Sticky results of the two strengthen checks. Once one is true, SetCrmHero reports the other
    /// strengthen type as this one until Initialize clears both.
    /// </summary>
    private bool                         m_StrengthenGold;
    private bool                         m_StrengthenCount;

    /// <summary>
    /// Clear round, wave number or arena rank from the last SetCrmLevel call, depending on the
    /// event type.
    /// </summary>
    private int                          m_Round;

    /// <summary>
    /// Entry index that Coroutine_P_POPUP_EVENT_LOG_C looks up with FindCRMInfo; with no match the
    /// log carries "None" as its event id.
    /// </summary>
    public int                           ShopIndex;

    private bool                         OnceJoinAfterDay;

    /// <summary>
    /// The constructor overwrites _instance, so constructing another CRMManager replaces the shared
    /// instance and its popup list.
    /// </summary>
    public CRMManager() { _instance = this; }
    public static CRMManager instance
    {
        get
        {
            // Lazy creation depends on the constructor assigning _instance; fields keep their
            // defaults until Initialize is called.
            if (_instance == null)
                new CRMManager();
            return _instance;
        }
    }


    /// <summary>
    /// Resets the per-session decision state to its defaults and leaves the popup list as it is.
    /// </summary>
    public bool Initialize()
    {
        m_CrmType               = E_CRM_TYPE.None;
        m_HeroInfo              = null;
        m_ArenaPopup            = false;
        m_StrengthenGold        = false;
        m_StrengthenCount       = false;
        m_Round                 = 0;

        ShopIndex               = 0;

        OnceJoinAfterDay        = true;

        return true;
    }

    public void Release()
    {
    }

    /// <summary>
    /// Copies only the identity, level, enchant and bonus-stat fields into a fresh HeroInfo, so
    /// later reassignment of those fields on the caller's object does not reach the copy. A null
    /// hero gives null.
    /// </summary>
    private HeroInfo Clone(HeroInfo i_Hero)
    {
        if (i_Hero == null)
            return null;

        HeroInfo newHero = new HeroInfo();
        // Clear runs first, so the fields not copied below keep whatever Clear sets.
        newHero.Clear();
        
        newHero.recordHeroInfo    = i_Hero.recordHeroInfo;
        newHero.char_no           = i_Hero.char_no;
        newHero.index             = i_Hero.index;

        newHero.exp               = i_Hero.exp;
        newHero.lv                = i_Hero.lv;

        newHero.enchant_lv        = i_Hero.enchant_lv;
        newHero.enchant_exp       = i_Hero.enchant_exp;

        newHero.add_strength      = i_Hero.add_strength;
        newHero.add_offensive     = i_Hero.add_offensive;
        newHero.add_defensive     = i_Hero.add_defensive;

        return newHero;
    }

    /// <summary>
    /// Only stores the given type for later reading; no case changes any other state.
    /// </summary>
    public void SetCrmDay(CRMManager.E_CRM_TYPE i_Type)
    {
         m_CrmType = i_Type;
        switch (m_CrmType)
        {
            case E_CRM_TYPE.JoinAfterDay:

                {

                }
                break;
            
            case E_CRM_TYPE.Transcend:
                {

                }
                break;
            
            case E_CRM_TYPE.FinalityStrengthen:
                {

                }
                break;
        }
    }

    

    /// <summary>
    /// Stores the type and round. For the worldclear, wave and wavefail events it may then reset
    /// the type to None, and for arena it may set the arena flag.
    /// </summary>
    public void SetCrmLevel(CRMManager.E_CRM_TYPE i_Type, int i_ClearRound)
    {
        m_CrmType = i_Type;
        m_Round   = i_ClearRound;
        switch(m_CrmType)
        {
            case E_CRM_TYPE.WorldClear:
                {
                    // Starts at None, so the type becomes WorldClear only if some entry passes
                    // every check. A later matching entry that fails sets it back to None, so the
                    // last matching entry decides.
                    m_CrmType = E_CRM_TYPE.None;
                    foreach (PopupShopItemInfo popup_info in m_PopupShopInfoList)
                    {
                        if (popup_info.Trigger != "worldclear")
                            continue;

                        // LimitValue1 is the comma-split round list and is compared as text; e.g.
                        // round 3 matches a "3" token from "1,3,5" but not " 3".
                        foreach (string Round in popup_info.LimitValue1)
                        {
                            if (Round == m_Round.ToString())
                            {
                                long   UserNo       = Player_Info.instance.User_no;
                                // The key joins user and round, so each round can trigger this
                                // popup once per user. A stored value equal to the round means it
                                // was already offered; the default 0 counts only for round 0.
                                int    OldLevelRound = PlayerPrefs.GetInt(UserNo.ToString() + "." + m_Round.ToString() + ".WorldClearRound", 0);
                                if (m_Round == OldLevelRound)
                                {
                                    m_CrmType = E_CRM_TYPE.None;
                                    continue;
                                }
                                
                                
                                // RegenProb is a percent chance, rolled by CheckRandom.
                                if (!CheckRandom(popup_info.RegenProb))
                                {
                                    m_CrmType = E_CRM_TYPE.None;
                                    continue;
                                }

                                long    Key       = Player_Info.instance.User_no;

                                // The round is recorded as soon as the checks pass, so later calls
                                // for the same round are rejected whatever happens afterwards.
                                PlayerPrefs.SetInt(Key.ToString() + "." + m_Round.ToString() + ".WorldClearRound", m_Round);

                                m_CrmType = E_CRM_TYPE.WorldClear;
                            }
                        }
                    }
                }
                break;

            // The type stays Wave unless a wave entry rejects it. Every wave entry is checked, and
            // any one that fails sets None even if another passed.
            case E_CRM_TYPE.Wave:
                {
                    foreach (PopupShopItemInfo popup_info in m_PopupShopInfoList)
                    {
                        if (popup_info.Trigger != "wave")
                            continue;

                        // LimitValue2 is the wave that triggers this entry. A wave entry for a
                        // different wave also sets None, so with two wave entries at different
                        // waves, one of them always clears the type.
                        if (m_Round == popup_info.LimitValue2)
                        {   
                            long    UserNo        = Player_Info.instance.User_no;
                            // Only the last offered wave is stored per user, and the default is 1.
                            // For example, m_Round 1 with no stored key gives 1 == 1, so wave 1
                            // counts as already offered.
                            int     OldLevelRound = PlayerPrefs.GetInt(UserNo.ToString() + ".WaveClearRound", 1);
                            if (m_Round == OldLevelRound)
                            {
                                m_CrmType = E_CRM_TYPE.None;
                                continue;
                            }

                            if (!CheckRandom(popup_info.RegenProb))
                            {
                                m_CrmType = E_CRM_TYPE.None;
                                continue;
                            }

                            // Save writes the preference at once, unlike the worldclear branch,
                            // which only sets it.
                            PlayerPrefs.SetInt(Player_Info.instance.User_no.ToString() + ".WaveClearRound", m_Round);
                            PlayerPrefs.Save();
                        }
                        else
                            m_CrmType = E_CRM_TYPE.None;
                    }
                }
                break;

            // As with wave, any failing wavefail entry sets None. The order is cooldown, then the
            // percent roll, then the round limit, so the roll is spent even when the round check
            // then rejects.
            case E_CRM_TYPE.WaveFail:
                {
                    foreach (PopupShopItemInfo popup_info in m_PopupShopInfoList)
                    {
                        if (popup_info.Trigger != "wavefail")
                            continue;

                        if (!GetPurchaseTime(popup_info.Index, popup_info.ShopNo))
                        {
                            m_CrmType = E_CRM_TYPE.None;
                            continue;
                        }

                        if (!CheckRandom(popup_info.RegenProb))
                        {
                            m_CrmType = E_CRM_TYPE.None;
                            continue;
                        }

                        
                        // Keeps WaveFail only when the failed round reached LimitValue2; e.g.
                        // LimitValue2 40 passes rounds 40 and 45 and rejects 39.
                        if(m_Round >= popup_info.LimitValue2)
                            continue;
                        else
                            m_CrmType = E_CRM_TYPE.None;
                    }
                }
                break;
            // This case never sets the type to None. A passing entry only raises m_ArenaPopup, and
            // a failing entry leaves the flag as it was.
            case E_CRM_TYPE.Arena:
                {
                    
                    foreach (PopupShopItemInfo popup_info in m_PopupShopInfoList)
                    {
                        if (popup_info.Trigger != "arena")
                            continue;

                        // Passes on multiples of LimitValue2; e.g. m_Round 200 with LimitValue2
                        // 100 gives 0 and goes on, while 150 gives 50 and is skipped. LimitValue2
                        // must be nonzero, since % by zero throws DivideByZeroException.
                        int rankGap = (m_Round % popup_info.LimitValue2);
                        if (rankGap != 0)
                            continue;


                        if (!GetPurchaseTime(popup_info.Index, popup_info.ShopNo))
                        {
                            continue;
                        }

                        if (!CheckRandom(popup_info.RegenProb))
                        {
                            continue;
                        }

                        m_ArenaPopup = true;
                    }
                }
                break;

            case E_CRM_TYPE.FinalityStrengthen:
                {
                    
                }
                break;

        }
    }

    /// <summary>
    /// Clones the hero first, even for types that run no check, then applies the strengthen checks,
    /// which may change the type.
    /// </summary>
    public void SetCrmHero(CRMManager.E_CRM_TYPE i_Type, HeroInfo i_Hero)
    {
        m_HeroInfo = Clone(i_Hero);

        m_CrmType = i_Type;
        switch (m_CrmType)
        {
            case E_CRM_TYPE.Buy:
                {
                    
                }
                break;

            case E_CRM_TYPE.Evolution:
                {
                }
                break;


            // If the count check passed earlier, a gold request is reported as StrengthenCount
            // without a new check. Otherwise the gold check runs and its result is kept in
            // m_StrengthenGold.
            case E_CRM_TYPE.StrengthenGold:
                {
                    if (m_StrengthenCount)
                    {
                        m_CrmType = E_CRM_TYPE.StrengthenCount;
                    }
                    else
                    {
                        m_StrengthenGold = StrengthenGold();
                        if (!m_StrengthenGold)
                        {
                            m_CrmType = E_CRM_TYPE.None;
                        }
                    }


                }
                break;

            // Mirror of the gold case with the two flags swapped.
            case E_CRM_TYPE.StrengthenCount:
                {
                    if (m_StrengthenGold)
                    {
                        m_CrmType = E_CRM_TYPE.StrengthenGold;
                    }
                    else
                    {
                        m_StrengthenCount = StrengthenHeroCount();
                        if (!m_StrengthenCount)
                        {
                            m_CrmType = E_CRM_TYPE.None;
                        }
                    }

                }
                break;

            case E_CRM_TYPE.FinalityStrengthen:
                {
                    
                }break;
        }
    }

    /// <summary>
    /// Does nothing when the game option disables popup shops; otherwise starts the coroutine
    /// through RootScript.
    /// </summary>
    public void ShowPopupShop_ComeBack()
    {
        if (GameOption.enablepopupshop == false)
            return;

        RootScript.StartRootCoroutine(Coroutine_ShowPopupShop_ComeBack());
    }

    public IEnumerator Coroutine_ShowPopupShop_ComeBack()
    {
        // 0 means no entry is due, so the panel opens only for a nonzero index, and the coroutine
        // waits for the panel's open coroutine to end.
        int index = FindPopupItemIndex("ComeBack");
        if (index != 0)
            yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>().Coroutine_Open(index));
    }

    public void ShowPopupShop()
    {
    }


    /// <summary>
    /// Returns true at the first strengthengold entry that passes every check for the stored hero.
    /// It returns false when none passes or no hero is stored.
    /// </summary>
    private bool StrengthenGold()
    {
        if (m_HeroInfo == null)
            return false;

        foreach (PopupShopItemInfo popup_info in m_PopupShopInfoList)
        {
            if (popup_info.Trigger != "strengthengold")
                continue;

            bool isClassValue = false;
            // Each token must parse as an integer, or Convert.ToInt32 throws FormatException; the
            // loop keeps scanning after a match.
            foreach (string result in popup_info.LimitValue1)
            {
                if (Convert.ToInt32(result) == m_HeroInfo.Class)
                    isClassValue = true;
            }
            
            if (!isClassValue)
                continue;

            // Offered only to players low on gold: gold above LimitValue3 skips, so with
            // LimitValue3 1000 a player with exactly 1000 gold still passes.
            if (Player_Info.instance.Gold > popup_info.LimitValue3)
                continue;

            // LimitValue2 is the minimum enchant level of the stored hero.
            if (m_HeroInfo.enchant_lv < popup_info.LimitValue2)
                continue;

            if (!GetPurchaseTime(popup_info.Index, popup_info.ShopNo))
                continue;

            // The roll comes last, so it is spent only on entries that passed every other
            // condition.
            if (!CheckRandom(popup_info.RegenProb))
                continue;




            return true;
        }

        return false;
    }
    /// <summary>
    /// Same shape as StrengthenGold, but the limit is on how many of the player's other heroes of
    /// given classes exist.
    /// </summary>
    private bool StrengthenHeroCount()
    {
        if (m_HeroInfo == null)
            return false;

        foreach (PopupShopItemInfo popup_info in m_PopupShopInfoList)
        {
            if (popup_info.Trigger != "strengthencount")
                continue;

            bool isClassValue = false;
            foreach (string result in popup_info.LimitValue1)
            {
                if (Convert.ToInt32(result) == m_HeroInfo.Class)
                    isClassValue = true;
            }
            
            if (!isClassValue)
                continue;
            
            // Counts heroes that are not marked used, differ from the stored hero by char_no, and
            // have a class equal to LimitValue3, 4 or 5. E.g. classes 3, 3, 5 against limits 3, 5,
            // 0 give 3, and with LimitValue6 2 the entry is skipped.
            int heroCount = 0;
            foreach (HeroInfo hero in Player_Info.instance.HeroList.Values)
            {
                if(hero.used)
                    continue;

                if(hero.char_no == m_HeroInfo.char_no)
                    continue;

                if (popup_info.LimitValue3 == hero.Class || popup_info.LimitValue4 == hero.Class || popup_info.LimitValue5 == hero.Class)
                    heroCount++;
            }

            // Passes only while the count is at most LimitValue6.
            if (heroCount > popup_info.LimitValue6)
                continue;

            if (m_HeroInfo.enchant_lv < popup_info.LimitValue2)
                continue;

            if (!GetPurchaseTime(popup_info.Index, popup_info.ShopNo))
                continue;

            if (!CheckRandom(popup_info.RegenProb))
                continue;




            return true;
        }

        return false;
    }


    /// <summary>
    /// Stores the current tick count as text under a per-user, per-trigger key that
    /// FindPopupItemIndex reads back.
    /// </summary>
    public void SetTriggerPurchaseTime(string i_trigger)
    {
        PlayerPrefs.SetString(Player_Info.instance.User_no.ToString() + ".CRM." + i_trigger + ".PurchaseTime", Convert.ToString(System.DateTime.Now.Ticks));
    }

    /// <summary>
    /// Reads the stored time for the given trigger, but always picks the entry by the comeback
    /// trigger: the first non-null comeback entry with purchase_cnt at most 0. Returns that entry's
    /// Index once its RegenHour hours have passed, else 0.
    /// </summary>
    private int FindPopupItemIndex(string i_trigger)
    {
        // With no stored time, the default "0" gives the earliest DateTime, so the cooldown has
        // already passed.
        string    time_str = PlayerPrefs.GetString(Player_Info.instance.User_no.ToString() + ".CRM." + i_trigger + ".PurchaseTime", "0");
        System.DateTime stored_time = new System.DateTime(Convert.ToInt64(time_str));
        PopupShopItemInfo itemInfo = null;

        foreach (PopupShopItemInfo popup_info in m_PopupShopInfoList)
        {
            if (popup_info == null)
                continue;

            if (popup_info.Trigger.Equals("comeback") == false)
                continue;

            if (popup_info.purchase_cnt <= 0)
            {
                itemInfo = popup_info;
                break;
            }
        }

        if (itemInfo == null)
            return 0;

        // E.g. RegenHour 24 with a time stored 30 hours ago returns the Index, and one stored 10
        // hours ago returns 0. Both sides use local time.
        if (System.DateTime.Now > stored_time.AddHours(itemInfo.RegenHour))
        {
            return itemInfo.Index;
        }

        return 0;
    }

    /// <summary>
    /// Keyed by shop number, not entry index, so entries sharing a ShopNo share one cooldown.
    /// </summary>
    public void SetPurchaseTime(int i_ShopNo)
    {
        PlayerPrefs.SetString(Player_Info.instance.User_no.ToString() + "." + i_ShopNo + ".PurchaseTime", Convert.ToString(System.DateTime.Now.Ticks));
    }
    /// <summary>
    /// True when the entry with i_Index exists and more than its RegenHour hours have passed since
    /// the time stored for i_ShopNo. An unknown index gives false, and stored text that is not a
    /// long makes Convert.ToInt64 throw.
    /// </summary>
    private bool GetPurchaseTime(int i_Index, int i_ShopNo)
    {
        string    time_str = PlayerPrefs.GetString(Player_Info.instance.User_no.ToString() + "." + i_ShopNo + ".PurchaseTime", "0");
        System.DateTime stored_time = new System.DateTime(Convert.ToInt64(time_str));

        PopupShopItemInfo itemInfo = FindCRMInfo(i_Index);
        if (itemInfo == null)
            return false;


        if (System.DateTime.Now > stored_time.AddHours(itemInfo.RegenHour))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true with an i_Max percent chance. Range over ints excludes the upper bound, so the
    /// roll is 1 to 100; e.g. 30 passes on rolls 1 through 30. A value of 0 or less never passes,
    /// and 100 or more always does.
    /// </summary>
    public bool CheckRandom(int i_Max)
    {
        if (i_Max == 0)
            return false;

        int random = UnityEngine.Random.Range(1, 101);
        if (random <= i_Max)
            return true;

        return false;

    }

    /// <summary>
    /// Must finish before any check or lookup, since they all read the list it rebuilds. The list
    /// is cleared first, so it is empty during the web wait and may be partial after a failure.
    /// </summary>
    public IEnumerator Coroutine_CreatePopupShopInfoList()
    {
        m_PopupShopInfoList.Clear();

        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        // Asks the shop service for the table named "Popup" and yields until the async call
        // completes.
        IAsyncResult arAsyncResult = webFacade.Service.BeginReadCashShopTable("Popup", null, null);
        yield return RootScript.WaitWebService( arAsyncResult);
        try
        {
            CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable(arAsyncResult);
            PopupShopItemInfo itemInfo = null;
            Record_PopupShopInfo recordInfo = null;
            TableBase table = GameDatabase.FindTable("Table_PopupShop_Info");
            // Joins each server row with every local record of the same shop number. One row can
            // therefore yield several entries, each carrying its own record's Index and limits.
            foreach (CashShopInfo shopInfo in shopInfoList)
            {
                foreach(IRecord record in table.Values)
                {
                    recordInfo = record as Record_PopupShopInfo;
                    if (recordInfo == null)
                        continue;
                    
                    if (shopInfo.shop_no == recordInfo.ShopNo)
                    {
                        itemInfo = new PopupShopItemInfo();

                        itemInfo.Index = recordInfo.Index;

                        itemInfo.shop_type = shopInfo.shop_type;
                        itemInfo.Type = PopupShopItemInfo.E_Type.Package;
                        itemInfo.StoreProductId = shopInfo.product_id;
                        itemInfo.Price = shopInfo.price;
                        itemInfo.IsPremiumItem = false;
                        itemInfo.RegenHour = shopInfo.regen_hour;
                        itemInfo.RegenAfterPurchase = shopInfo.regen_after_purchase;
                        itemInfo.RegenProb = shopInfo.regen_prob;

                        itemInfo.ShopNo = recordInfo.ShopNo;
                        // Lowercased so the trigger comparisons elsewhere, all against lowercase
                        // literals, match whatever the table's casing.
                        itemInfo.Trigger = recordInfo.Trigger.ToLower();
                        // Split on commas only: tokens are not trimmed, and an empty field gives
                        // one empty token.
                        itemInfo.LimitValue1 = recordInfo.LimitValue1.Split(',');
                        itemInfo.LimitValue2 = recordInfo.LimitValue2;
                        itemInfo.LimitValue3 = recordInfo.LimitValue3;
                        itemInfo.LimitValue4 = recordInfo.LimitValue4;
                        itemInfo.LimitValue5 = recordInfo.LimitValue5;
                        itemInfo.LimitValue6 = recordInfo.LimitValue6;
                        itemInfo.LimitValue7 = recordInfo.LimitValue7;
                        itemInfo.LimitValue8 = recordInfo.LimitValue8;

                        m_PopupShopInfoList.Add(itemInfo);
                    }    
                }
            }
            
        }
        catch (Exception ex)
        {
            // An exception from the end call or the join is logged and shown as a notice; entries
            // added before it stay in the list.
            Debug.Log(ex.Message);
            string szMsg = "read Popuphop Error";
            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg);

            yield break;

        }
        
        yield break;
    }

    /// <summary>
    /// Linear search returning the first entry with that Index, or null.
    /// </summary>
    public PopupShopItemInfo FindCRMInfo(int i_Index)
    {
        foreach(PopupShopItemInfo popupInfo in m_PopupShopInfoList)
        {
            if (popupInfo == null)
                continue;

            if (i_Index == popupInfo.Index)
                return popupInfo;
        }
        return null;
    }

    /// <summary>
    /// First entry whose store product id equals i_ProductID. i_ProductID must not be null, since
    /// Equals is called on it.
    /// </summary>
    public PopupShopItemInfo FindCRMProductIDInfo(string i_ProductID)
    {
        foreach (PopupShopItemInfo popupInfo in m_PopupShopInfoList)
        {
            if (popupInfo == null)
                continue;

            if (i_ProductID.Equals(popupInfo.StoreProductId))
                return popupInfo;
        }
        return null;
    }

    /// <summary>
    /// Outcome of an opened popup; its int value is sent as the open result in the event log.
    /// </summary>
    public enum PopupOpenResult
    {
        INVALID = 0,
        BUY     = 1,
        CLOSE   = 2,
        ERROR   = 3
    }

    /// <summary>
    /// Int values sent as the open condition. Only the mapped triggers set one; all others stay
    /// INVALID.
    /// </summary>
    enum PopupOpenCondition
    {
        INVALID              = 0,
        WIN                  = 1,
        DEFEAT               = 2,
        ENTER_GAME           = 3,
        StrengthenGold       = 4,
        StrengthenCount      = 5,
        Evolution4           = 6,
        Evolution5           = 7,
        Evolution6           = 8,
        Buy4                 = 9,
        Buy5                 = 10,
        Buy6                 = 11,
        Arena100             = 12,
        WaveClear            = 13,
        WaveFail40           = 14,
        WorldClearEasy       = 15,
        WorldClearNomal      = 16,
        WorldClearHard       = 17,
        JoinAfterDay         = 18,
        FinalityStrengthen   = 19,
    }

    /// <summary>
    /// Int values sent as the open position; only the arena, wave, wavefail and worldclear triggers
    /// set one.
    /// </summary>
    enum PopupOpenPosition
    {
        INVALID = 0,
        TUTORIAL = 1,
        MISSION = 2,
        ARENA = 3,
        WAVE = 4,
        TOWER = 5
    }

    /// <summary>
    /// Sends the entry chosen by ShopIndex, a snapshot of the player's level, currencies, last
    /// stage and mission play coin, and the given result and transaction number through the
    /// encrypted game service call.
    /// </summary>
    public IEnumerator Coroutine_P_POPUP_EVENT_LOG_C(PopupOpenResult i_openRsult, long i_tranNo)
    {
        int stageNo = 0;
        StageManager.Stage stageInfo = WorldMapManager.instance.FindLastStageInfo();
        if (stageInfo != null)
            stageNo = stageInfo.Index;

        PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);


        // Defaults that are sent when ShopIndex matches no entry or the trigger is not mapped.
        string eventId = "None";
        PopupOpenCondition popupCondition = PopupOpenCondition.INVALID;
        PopupOpenPosition popupOpen = PopupOpenPosition.INVALID;
        PopupShopItemInfo Info = CRMManager.instance.FindCRMInfo(ShopIndex);
        if (Info != null)
        {
            eventId = Info.StoreProductId;
            switch (Info.Trigger)
            {
                case "strengthengold":
                    popupCondition = PopupOpenCondition.StrengthenGold;
                    break;

                case "strengthencount":
                    popupCondition = PopupOpenCondition.StrengthenCount;
                    break;

                case "evolution":
                    {
                        // Evolution and buy conditions come from the entry Index; e.g. Index 4
                        // maps to Evolution5 and Index 7 to Buy5, and any other Index leaves
                        // INVALID.
                        switch (Info.Index)
                        {
                            case 3:
                                popupCondition = PopupOpenCondition.Evolution4;
                                break;
                            case 4:
                                popupCondition = PopupOpenCondition.Evolution5;
                                break;
                            case 5:
                                popupCondition = PopupOpenCondition.Evolution6;
                                break;
                        }
                    }break;

                case "buy":
                    {
                        switch(Info.Index)
                        {
                            case 6:
                                popupCondition = PopupOpenCondition.Buy4;
                                break;
                            case 7:
                                popupCondition = PopupOpenCondition.Buy5;
                                break;
                            case 8:
                                popupCondition = PopupOpenCondition.Buy6;
                                break;
                        }
                    }break;
                case "arena":
                    popupOpen = PopupOpenPosition.ARENA;
                    popupCondition = PopupOpenCondition.Arena100;
                    break;

                case "wave":
                    popupOpen = PopupOpenPosition.WAVE;
                    popupCondition = PopupOpenCondition.WaveClear;
                    break;

                case "wavefail":
                    popupOpen = PopupOpenPosition.WAVE;
                    popupCondition = PopupOpenCondition.WaveFail40;
                    break;

                case "worldclear":
                    {
                        popupOpen = PopupOpenPosition.MISSION;
                        // The condition follows the player's current difficulty setting; any other
                        // difficulty leaves INVALID.
                        switch (Player_Info.instance.difficulty)
                        {
                            case Player_Info.eDificulty.eEasy:
                                popupCondition = PopupOpenCondition.WorldClearEasy;
                                break;
                            case Player_Info.eDificulty.eNormal:
                                popupCondition = PopupOpenCondition.WorldClearNomal;
                                break;
                            case Player_Info.eDificulty.eHard:
                                popupCondition = PopupOpenCondition.WorldClearHard;
                                break;
                        }
                    } break;

                case "joinafterday":
                    popupCondition = PopupOpenCondition.JoinAfterDay;
                    break;

                case "finalitystrengthen":
                    popupCondition = PopupOpenCondition.FinalityStrengthen;
                    break;
            }
        }

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        // The header value is set on the service before the encrypted call is built.
        webFacade.Service.EShdValue = CryptoFacade._header;
        
        // Runs P_POPUP_EVENT_LOG_C through the raw encrypted begin and end pair; i_mission_index
        // is always sent as 0.
        CoroutineExention.Coroutine<o_popup_event_log_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_popup_event_log_c, i_popup_event_log_c, Game>(webFacade
                                                                            , new CryptoFacade.serviceMethod<o_popup_event_log_c, i_popup_event_log_c>(webFacade.Service.P_POPUP_EVENT_LOG_C)
                                                                            , new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME)
                                                                            , new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME)
                                                                            , new i_popup_event_log_c
                                                                            {
                                                                                i_user_no               = Player_Info.instance.User_no,
                                                                                i_user_level            = Player_Info.instance.Lv,
                                                                                i_user_exp              = Player_Info.instance.Exp,
                                                                                i_max_stage_no          = stageNo,
                                                                                i_play_coin             = playCoin.Current,
                                                                                i_friendship_point      = Player_Info.instance.Friendship_point,
                                                                                i_honor_point           = Player_Info.instance.Honor_point,
                                                                                i_gemstone              = Player_Info.instance.Gem,
                                                                                i_money                 = Player_Info.instance.Gold,

                                                                                i_popup_event_open_time = DateTime.Now,
                                                                                i_popup_event_id        = eventId,
                                                                                i_popup_open_condition  = (int)popupCondition,
                                                                                i_popup_open_result     = (int)i_openRsult,
                                                                                i_popup_open_position   = (int)popupOpen,

                                                                                i_mission_index         = 0,

                                                                                i_tran_no               = i_tranNo

                                                                            });
        yield return arEncrypt.coroutine;
        o_popup_event_log_c output = arEncrypt.Value;

        // o_result is the only field read from the reply; a nonzero value ends the coroutine at
        // once.
        int result = output.o_result;
        if (result != 0)
            yield break;

    }
}
