/*
 * Shows the player's level, experience and three colored point balances, and lets the player spend
 * points on status entries from the extension table before committing them to the server. When the
 * panel begins to show, startUserLvExtension fills statusValueList from the player's data, or from
 * a visited user's data in visit mode, and then selects the Red tab. Each tab handler binds the
 * entries of its color to the reusable row widgets in statusList. OnStatusUpdate takes one entry
 * and an add or remove flag, and moves Cost between the panel's working balances and that entry's
 * pending count without touching Player_Info. Button_Decision asks for confirmation, and the
 * coroutine then sends the entries that have pending counts, writes the server's balances and the
 * status totals back into Player_Info, and closes the panel. thisTouchLock counts the forced touch
 * locks that are still held, so OnDestroy can release any left open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/UserLvExtension/Panel_UserLvExtension", "Anchor_Center")]
public class UIPanel_UserLvExtension : MonoBehaviour
{
    /// <summary>
    /// Selected color tab. It decides which entries UpdateStatusInfo and RefreshStatusInfo bind to
    /// rows, and which balance and icon the footer labels show.
    /// </summary>
    enum eTabState
    {
        Red = 0,
        Blue,
        Green,
    }

    #region Public Value

    /// <summary>
    /// Tab checkboxes wired to the OnClick_Radio_* handlers. Only a call with isActive true changes
    /// currentTabState and rebinds the rows.
    /// </summary>
    public UICheckbox           Radio_Red;
    public UICheckbox           Radio_Blue;
    public UICheckbox           Radio_Green;
    public UILabel              label_UserLv;
    public UILabel              label_UserExp;
    public UILabel              label_UserExpPercent;
    public UILabel              label_RedPoint;
    public UILabel              label_BluePoint;
    public UILabel              label_GreenPoint;
    public UILabel              label_CurrentPoint;
    public UILabel              label_CurrentPoint_Value;
    public UISprite             spriteIcon;
    
    /// <summary>
    /// Fixed pool of row widgets shared by all tabs. The Nth entry of the selected color is bound
    /// to the Nth row, and rows past the last entry are hidden. Entries beyond the pool's size get
    /// no row and are not shown.
    /// </summary>
    public List<UIItem_UserLvExtension>     statusList = new List<UIItem_UserLvExtension>();
    public UISlider             Progress_Exp;
    public GameObject           button_Decision;
    public GameObject           button_OK;
    public GameObject           MyInfo;

    /// <summary>
    /// Read-only access to the working balances. While additions are pending these are lower than
    /// the balances stored in Player_Info.
    /// </summary>
    public GameKernel.SecureInt Own_RedPoint { get { return own_RedPoint; } }
    public GameKernel.SecureInt Own_BluePoint { get { return own_BluePoint; } }
    public GameKernel.SecureInt Own_GreenPoint { get { return own_GreenPoint; } }
    /// <summary>
    /// Must be set before the panel begins to show, because startUserLvExtension reads it to choose
    /// between the player's own data and the visited user's data.
    /// </summary>
    public bool VisitMode { get { return visitMode; } set { visitMode = value; } }

    #endregion
        
    #region Private Value

    private eTabState           currentTabState;
    /// <summary>
    /// Holds one entry per record of the extension table and is rebuilt on every show. Each entry
    /// keeps the record, the count already applied, and the count added in this session
    /// (currentAddStatusCount).
    /// </summary>
    private List<UserLvExtension_Info> statusValueList = new List<UserLvExtension_Info>();
    private bool                visitMode = false;
    /// <summary>
    /// Working balances. They start from Player_Info, or at zero in visit mode. Each add lowers a
    /// balance by the record's Cost and each removal raises it. They are compared with Player_Info
    /// to tell whether anything is pending.
    /// </summary>
    private GameKernel.SecureInt own_RedPoint = 0;
    private GameKernel.SecureInt own_BluePoint = 0;
    private GameKernel.SecureInt own_GreenPoint = 0;

    /// <summary>
    /// Number of UITouchBlocker.ForcedtLock calls not yet matched by ForcedUnlock. The submit
    /// coroutine adds one when it starts and subtracts one on each of its exit paths.
    /// </summary>
    int thisTouchLock = 0;
    #endregion

    #region Static function



    #endregion

    #region MonoBehaviour Functions

    /// <summary>
    /// Hooking startUserLvExtension to the start of the show makes the data reload every time the
    /// panel is shown, not only when it is first created.
    /// </summary>
    void Awake()
    {
        PanelRoot.Register(this);
        GetComponent<ShowHidePanel>().onShowBegin = startUserLvExtension;

		// Undo
        UndoRoot.StackPanel(this);
	}

    /// <summary>
    /// If the panel is destroyed while the submit coroutine is still waiting on the server, that
    /// coroutine never reaches its unlock. This loop calls ForcedUnlock once for each lock still
    /// counted.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < thisTouchLock; i++)
        {
            UITouchBlocker.ForcedUnlock();
        }
        thisTouchLock = 0;
        Radio_Red = null;
        Radio_Blue = null;
        Radio_Green = null;
        label_UserLv = null;
        label_UserExp = null;
        label_UserExpPercent = null;
        label_RedPoint = null;
        label_BluePoint = null;
        label_GreenPoint = null;
        label_CurrentPoint = null;
        label_CurrentPoint_Value = null;
        spriteIcon = null;
        Progress_Exp = null;
        button_Decision = null;
        button_OK = null;
        MyInfo = null;
        statusList = null;
        statusValueList = null;
    }
    #endregion

    #region Local function

    /// <summary>
    /// Runs at the start of every show: it resets the lock count, reloads entries and balances for
    /// the current mode, then selects the Red tab so the rows are bound to the fresh list.
    /// </summary>
    void startUserLvExtension()
    {
        thisTouchLock = 0;
        // The two init methods differ in whose applied counts they read and in the starting
        // balances; visit mode starts all three at zero.
        if (visitMode)
            InitVisitUserLvInfo();
        else
            InitUserLvInfo();

        // Setting isChecked fires OnClick_Radio_Red, which fills the rows; if Red is already
        // checked no event fires, so the handler is called directly to rebind the rows to the
        // new statusValueList.
        if (Radio_Red.isChecked == false)
            Radio_Red.isChecked = true;
        else
            OnClick_Radio_Red(true);
    }

    /// <summary>
    /// Any call with isActive false returns at once, so only a call reporting the checked state
    /// changes the tab and rebinds the rows.
    /// </summary>
    void OnClick_Radio_Red(bool isActive)
    {
        if (isActive == false)
            return;

        currentTabState = eTabState.Red;
        UpdateStatusInfo();
    }

    void OnClick_Radio_Blue(bool isActive)
    {
        if (isActive == false)
            return;

        currentTabState = eTabState.Blue;
        UpdateStatusInfo();
    }

    void OnClick_Radio_Green(bool isActive)
    {
        if (isActive == false)
            return;

        currentTabState = eTabState.Green;
        UpdateStatusInfo();
    }


    /// <summary>
    /// Fills the level, experience and balance labels from Player_Info, shows MyInfo, hides the OK
    /// button, then rebuilds statusValueList with every pending count set to zero.
    /// </summary>
    public void InitUserLvInfo()
    {
        button_OK.SetActive(false);
        MyInfo.SetActive(true);

        label_UserLv.text = "Lv." + Player_Info.instance.Lv.ToString();
        own_RedPoint = Player_Info.instance.UserLvExtensionInfo.own_RedPoint;
        own_BluePoint = Player_Info.instance.UserLvExtensionInfo.own_BluePoint;
        own_GreenPoint = Player_Info.instance.UserLvExtensionInfo.own_GreenPoint;
        label_RedPoint.text = own_RedPoint.ToString();
        label_BluePoint.text = own_BluePoint.ToString();
        label_GreenPoint.text = own_GreenPoint.ToString();

        // At the maximum level there is no next-level requirement, so the bar is full and a
        // completion text replaces the exp figures.
        if (Player_Info.instance.Lv == Player_Info.instance.LvMax)
        {
            Progress_Exp.sliderValue = 1.0f;
            label_UserExp.text = LocaleString.Find("Common.LvMaxComplete");
            label_UserExpPercent.text = "100.000%";
        }
        else
        {
            // lvUpUserExp is filled by GetLevelUpUserExp for the current level, and progress is
            // current exp divided by it. Example: Exp 250 against 1000 gives "250/1000 EXP",
            // percent 25.000% (F3 keeps three decimals) and a slider value of 0.25.
            int lvUpUserExp = 0;
            Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out lvUpUserExp);

            label_UserExp.text = Player_Info.instance.Exp.ToString() + "/" + lvUpUserExp.ToString() + " EXP";

            float exppercent = (float)Player_Info.instance.Exp / ((float)lvUpUserExp) * 100.0f;
            label_UserExpPercent.text = string.Format("{0:F3}%", exppercent);

            float divValue1 = (float)lvUpUserExp;
            float divValue2 = (float)Player_Info.instance.Exp;

            Progress_Exp.sliderValue = divValue2 / divValue1;
        }
        
        // Clearing before refilling means a new show starts with no pending counts left over from
        // an earlier one.
        statusValueList.Clear();

        Record_UserLv_Extension_Info record = null;
        // 테이블에서 얻어온 정보로 레드/블루/그린 포인트 적용현황을 초기화 한다.
        foreach (IRecord iRecord in GameDatabase.FindTable("Table_UserLv_Extension_Info").Values)
        {
            // Records that are not Record_UserLv_Extension_Info are skipped, so the list holds
            // only typed entries.
            record = iRecord as Record_UserLv_Extension_Info;
            if (null == record)
                continue;

            UserLvExtension_Info userLvExtensionInfo = new UserLvExtension_Info();
            userLvExtensionInfo.recordUserLvExtensionInfo = record;
            // The applied count is looked up in the player's data by the record's CulName and cast
            // to int.
            userLvExtensionInfo.currentStatusCount = (int)Player_Info.instance.UserLvExtensionInfo.FindStatusCount(record.CulName);
            userLvExtensionInfo.currentAddStatusCount = 0;
            statusValueList.Add(userLvExtensionInfo);
        }
    }

    /// <summary>
    /// Shows the OK button instead of MyInfo and uses the visited user's level and applied counts.
    /// The exp text is either the completion text or "0/0 EXP", and the bar is full in both cases.
    /// </summary>
    public void InitVisitUserLvInfo()
    {
        button_OK.SetActive(true);
        MyInfo.SetActive(false);

        label_UserLv.text = "Lv." + VisitFriendManager.instance.VisitUserInfo.AccountLV;

        // Balances are set to zero rather than taken from the visited user.
        own_RedPoint = 0;
        own_BluePoint = 0;
        own_GreenPoint = 0;
        label_RedPoint.text = own_RedPoint.ToString();
        label_BluePoint.text = own_BluePoint.ToString();
        label_GreenPoint.text = own_GreenPoint.ToString();

        // The visited user's level is compared against the local player's LvMax.
        if (VisitFriendManager.instance.VisitUserInfo.AccountLV == Player_Info.instance.LvMax)
        {
            Progress_Exp.sliderValue = 1.0f;
            label_UserExp.text = LocaleString.Find("Common.LvMaxComplete");
        }
        else
        {
            Progress_Exp.sliderValue = 1.0f;
            label_UserExp.text = "0/0 EXP";
        }

        statusValueList.Clear();

        Record_UserLv_Extension_Info record = null;
        // 테이블에서 얻어온 정보로 레드/블루/그린 포인트 적용현황을 초기화 한다.
        foreach (IRecord iRecord in GameDatabase.FindTable("Table_UserLv_Extension_Info").Values)
        {
            record = iRecord as Record_UserLv_Extension_Info;
            if (null == record)
                continue;

            UserLvExtension_Info userLvExtensionInfo = new UserLvExtension_Info();
            userLvExtensionInfo.recordUserLvExtensionInfo = record;
            // The applied count comes from the visited user's data, looked up by CulName, so the
            // rows show that user's choices.
            userLvExtensionInfo.currentStatusCount = (int)VisitFriendManager.instance.VisitUserInfo.FindStatusCount(record.CulName);
            userLvExtensionInfo.currentAddStatusCount = 0;
            statusValueList.Add(userLvExtensionInfo);
        }
    }

    /// <summary>
    /// Binds the current tab's entries to rows in table order and sets the footer to that color's
    /// balance and icon. Example: with 5 rows and Red entries at list positions 0, 4 and 7, rows 0
    /// to 2 get those entries and are shown, and rows 3 and 4 are hidden.
    /// </summary>
    public void UpdateStatusInfo()
    {
        switch(currentTabState)
        {
            case eTabState.Red :
                
                int redItemIndex = 0;
                for (int i = 0; i < statusValueList.Count; i++)
                {
                    if (statusValueList[i].recordUserLvExtensionInfo.Type != Record_UserLv_Extension_Info.eType.Red)
                        continue;

                    // When a color has more entries than rows, the extra entries are skipped by
                    // continue rather than indexed past the end of statusList.
                    if (redItemIndex >= statusList.Count)
                        continue;

                    statusList[redItemIndex].UserLvExtensionInfo = statusValueList[i];

                    if (!statusList[redItemIndex].gameObject.activeSelf)
                        statusList[redItemIndex].gameObject.SetActive(true);

                    redItemIndex++;
                }

                // Hides the leftover rows so entries of the previously selected color do not stay
                // visible.
                for (; redItemIndex < statusList.Count; redItemIndex++)
                {
                    statusList[redItemIndex].gameObject.SetActive(false);
                }
                
                label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.RedPoint");
                label_CurrentPoint_Value.text = own_RedPoint.ToString();
                spriteIcon.spriteName = "icon_userpoint_red";
                
                break;

            case eTabState.Blue:

                int blueItemIndex = 0;
                for (int i = 0; i < statusValueList.Count; i++)
                {
                    if (statusValueList[i].recordUserLvExtensionInfo.Type != Record_UserLv_Extension_Info.eType.Blue)
                        continue;

                    if (blueItemIndex >= statusList.Count)
                        continue;

                    statusList[blueItemIndex].UserLvExtensionInfo = statusValueList[i];

                    if (!statusList[blueItemIndex].gameObject.activeSelf)
                        statusList[blueItemIndex].gameObject.SetActive(true);

                    blueItemIndex++;
                }

                for (; blueItemIndex < statusList.Count; blueItemIndex++)
                {
                    statusList[blueItemIndex].gameObject.SetActive(false);
                }

                label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.BluePoint");
                label_CurrentPoint_Value.text = own_BluePoint.ToString();
                spriteIcon.spriteName = "icon_userpoint_blue";

                break;

            case eTabState.Green:

                int greenItemIndex = 0;
                for (int i = 0; i < statusValueList.Count; i++)
                {
                    if (statusValueList[i].recordUserLvExtensionInfo.Type != Record_UserLv_Extension_Info.eType.Green)
                        continue;

                    if (greenItemIndex >= statusList.Count)
                        continue;

                    statusList[greenItemIndex].UserLvExtensionInfo = statusValueList[i];

                    if (!statusList[greenItemIndex].gameObject.activeSelf)
                        statusList[greenItemIndex].gameObject.SetActive(true);

                    greenItemIndex++;
                }

                for (; greenItemIndex < statusList.Count; greenItemIndex++)
                {
                    statusList[greenItemIndex].gameObject.SetActive(false);
                }

                label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.GreenPoint");
                label_CurrentPoint_Value.text = own_GreenPoint.ToString();
                spriteIcon.spriteName = "icon_userpoint_green";

                break;

        }
    }

    /// <summary>
    /// Redraws the active rows of the current tab without rebinding them. It walks the entries the
    /// same way as UpdateStatusInfo, so the Nth matching entry maps to the same row that
    /// UpdateStatusInfo bound it to.
    /// </summary>
    public void RefreshStatusInfo()
    {
        switch (currentTabState)
        {
            case eTabState.Red:

                int redItemIndex = 0;
                for (int i = 0; i < statusValueList.Count; i++)
                {
                    if (statusValueList[i].recordUserLvExtensionInfo.Type != Record_UserLv_Extension_Info.eType.Red)
                        continue;

                    if (redItemIndex >= statusList.Count)
                        continue;

                    // Inactive rows are not redrawn.
                    if (statusList[redItemIndex].gameObject.activeSelf)
                        statusList[redItemIndex].UpdateStatusInfo();
                    
                    redItemIndex++;
                }
                
                break;

            case eTabState.Blue:

                int blueItemIndex = 0;
                for (int i = 0; i < statusValueList.Count; i++)
                {
                    if (statusValueList[i].recordUserLvExtensionInfo.Type != Record_UserLv_Extension_Info.eType.Blue)
                        continue;

                    if (blueItemIndex >= statusList.Count)
                        continue;

                    if (statusList[blueItemIndex].gameObject.activeSelf)
                        statusList[blueItemIndex].UpdateStatusInfo();

                    blueItemIndex++;
                }

                break;

            case eTabState.Green:

                int greenItemIndex = 0;
                for (int i = 0; i < statusValueList.Count; i++)
                {
                    if (statusValueList[i].recordUserLvExtensionInfo.Type != Record_UserLv_Extension_Info.eType.Green)
                        continue;

                    if (greenItemIndex >= statusList.Count)
                        continue;

                    if (statusList[greenItemIndex].gameObject.activeSelf)
                        statusList[greenItemIndex].UpdateStatusInfo();
                    
                    greenItemIndex++;
                }

                break;

        }
    }

    /// <summary>
    /// 스테이터스 추가/뺄때 점수 변화 체크
    /// </summary>
    public bool OnStatusUpdate(UserLvExtension_Info i_userLvExtensionInfo, bool i_bAdd)
    {
        // Returns true only when the change was applied. In that case the entry's pending count
        // has moved by one, that color's balance has moved by Cost, and the labels are updated.
        // False means no state changed, and for a failed add a shortage message is also shown.
        if (null == i_userLvExtensionInfo)
            return false;

        switch (i_userLvExtensionInfo.recordUserLvExtensionInfo.Type)
        {
            case Record_UserLv_Extension_Info.eType.Red:
                
                if (i_bAdd)
                {
                    // An add needs the balance to cover Cost, and an equal balance is enough.
                    // Example: with balance 5 and Cost 3 the balance becomes 2 and pending becomes
                    // 1. A second add with 2 left shows the shortage message and returns false.
                    if (own_RedPoint < i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost)
                    {
                        string msg = string.Format(LocaleString.Find("Common.Extension.Msg.PointShortage"), LocaleString.Find("Common.Extension.RedPoint"));
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
                        return false;
                    }

                    i_userLvExtensionInfo.currentAddStatusCount++;
                    own_RedPoint = own_RedPoint - i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                }
                else
                {
                    // A removal is refused when the working balance is already at or above the
                    // stored balance, which means nothing of this color is pending. The next check
                    // also refuses entries with no pending count of their own, so counts already
                    // applied in Player_Info cannot be taken back here.
                    if (Player_Info.instance.UserLvExtensionInfo.own_RedPoint <= own_RedPoint)
                        return false;

                    if (i_userLvExtensionInfo.currentAddStatusCount == 0)
                        return false;

                    i_userLvExtensionInfo.currentAddStatusCount--;
                    own_RedPoint = own_RedPoint + i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                }

                // The footer is set to this entry's color, and the color's own label is updated to
                // the new balance as well.
                label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.RedPoint");
                label_CurrentPoint_Value.text = own_RedPoint.ToString();

                label_RedPoint.text = own_RedPoint.ToString();
                break;

            case Record_UserLv_Extension_Info.eType.Blue:

                if (i_bAdd)
                {
                    if (own_BluePoint < i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost)
                    {
                        string msg = string.Format(LocaleString.Find("Common.Extension.Msg.PointShortage"), LocaleString.Find("Common.Extension.BluePoint"));
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
                        return false;
                    }

                    i_userLvExtensionInfo.currentAddStatusCount++;
                    own_BluePoint = own_BluePoint - i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                }
                else
                {
                    if (Player_Info.instance.UserLvExtensionInfo.own_BluePoint <= own_BluePoint)
                        return false;

                    if (i_userLvExtensionInfo.currentAddStatusCount == 0)
                        return false;

                    i_userLvExtensionInfo.currentAddStatusCount--;
                    own_BluePoint = own_BluePoint + i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                }

                label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.BluePoint");
                label_CurrentPoint_Value.text = own_BluePoint.ToString();

                label_BluePoint.text = own_BluePoint.ToString();
                break;

            case Record_UserLv_Extension_Info.eType.Green:
                
                if (i_bAdd)
                {
                    if (own_GreenPoint < i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost)
                    {
                        string msg = string.Format(LocaleString.Find("Common.Extension.Msg.PointShortage"), LocaleString.Find("Common.Extension.GreenPoint"));
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
                        return false;
                    }

                    i_userLvExtensionInfo.currentAddStatusCount++;
                    own_GreenPoint = own_GreenPoint - i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                }
                else
                {
                    if (Player_Info.instance.UserLvExtensionInfo.own_GreenPoint <= own_GreenPoint)
                        return false;

                    if (i_userLvExtensionInfo.currentAddStatusCount == 0)
                        return false;

                    i_userLvExtensionInfo.currentAddStatusCount--;
                    own_GreenPoint = own_GreenPoint + i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                }

                label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.GreenPoint");
                label_CurrentPoint_Value.text = own_GreenPoint.ToString();

                label_GreenPoint.text = own_GreenPoint.ToString();
                break;

            // Types other than the three colors leave everything unchanged.
            default:
                return false;
        }

        return true;
    }

    void OnClose()
    {
        PanelRoot.Hide(this);
    }

    void OnClick_OK()
    {
        PanelRoot.Hide(this);
    }

    /// <summary>
    /// The press is ignored when TryLock(0.4f) fails. When all three balances still equal
    /// Player_Info's, nothing has been added, so a message is shown instead of the confirmation.
    /// </summary>
    void Button_Decision()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (Player_Info.instance.UserLvExtensionInfo.own_RedPoint == own_RedPoint &&
            Player_Info.instance.UserLvExtensionInfo.own_BluePoint == own_BluePoint &&
            Player_Info.instance.UserLvExtensionInfo.own_GreenPoint == own_GreenPoint)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Common.Extension.Msg.InsertPoint");
            return;
        }

        // OnDecision runs when the player confirms, and it starts the submit coroutine.
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Common.Extension.Msg.DecisionOK"), 
                                                            OnDecision, null, string.Empty, string.Empty);
    }

    void OnDecision()
    {
        StartCoroutine(this.Coroutine_P_USER_LEVEL_EXTENTION_USE());
    }

    /// <summary>
    /// Holds a forced touch lock and the sync loading panel for the whole server call. It builds
    /// one request item for each entry with a pending count, made of the record Index and the
    /// count, and sends them with the player's User_no.
    /// </summary>
    IEnumerator Coroutine_P_USER_LEVEL_EXTENTION_USE()
    {
        UITouchBlocker.ForcedtLock();
        thisTouchLock = thisTouchLock + 1;

        PanelRoot.Show<UIPanel_SyncLoading>();

        List<user_level_extention_info> extentionInfoList = new List<user_level_extention_info>();
        user_level_extention_info extentionInfo = null;
        foreach (UserLvExtension_Info item in statusValueList)
        {
            // Entries with nothing pending are left out of the request.
            if (0 >= item.currentAddStatusCount)
                continue;

            extentionInfo = new user_level_extention_info();
            extentionInfo.extention_index = (int)item.recordUserLvExtensionInfo.Index;
            extentionInfo.count = item.currentAddStatusCount;
            extentionInfoList.Add(extentionInfo);
        }

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_user_level_extention_use> coroutine = CryptoFacade.EncryptCallServiceEx<o_user_level_extention_use, i_user_level_extention_use, Game>
                                                                 (
            webFacade,
            webFacade.Service.P_USER_LEVEL_EXTENTION_USE,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_user_level_extention_use 
            { 
                i_user_no = Player_Info.instance.User_no,
                infos = extentionInfoList.ToArray()
            }
            );

        yield return coroutine.coroutine;

        o_user_level_extention_use output = coroutine.Value;

        // A nonzero o_result counts as a failure. The loading panel and lock are released before
        // the error handler runs, and the panel stays open with the local pending counts
        // unchanged.
        if (0 != output.o_result)
        {   
            PanelRoot.Hide<UIPanel_SyncLoading>();
            UITouchBlocker.ForcedUnlock();
            thisTouchLock = thisTouchLock - 1;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // The balances are taken from the server reply, not from the local working values.
        Player_Info.instance.UserLvExtensionInfo.own_RedPoint = output.o_cur_red_point;
        Player_Info.instance.UserLvExtensionInfo.own_BluePoint = output.o_cur_blue_point;
        Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = output.o_cur_green_point;

        // 적용된 UI 정보를 Player_Info.instance.UserLvExtensionInfo에 업데이트 한다.
        foreach (UserLvExtension_Info item in statusValueList)
        {
            // Only entries with a positive TotalStatusCount are written into Player_Info, keyed by
            // CulName.
            if (0 >= item.TotalStatusCount)
                continue;
            
            Player_Info.instance.UserLvExtensionInfo.UpdateStatus(item.recordUserLvExtensionInfo.CulName, item.TotalStatusCount);
        }

        // Waits for the hero formulas to be recomputed before releasing the lock and closing.
        yield return StartCoroutine(Player_Info.instance.Coroutine_Update_HerosFormula_ExtensionStatus());

        PanelRoot.Hide<UIPanel_SyncLoading>();
        UITouchBlocker.ForcedUnlock();
        thisTouchLock = thisTouchLock - 1;

        // The panel closes only on this success path.
        PanelRoot.Hide(this);
        yield break;
    }

    #endregion
}
