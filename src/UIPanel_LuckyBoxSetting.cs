/*
 * Lucky box slot panel that shows three box slots from Player_Info and copies box and key counts
 * into labels about every 0.5 seconds. The player can place a box from inventory into the first
 * empty slot, or spend a key to open the best owned box immediately. Placing calls
 * P_PREMIUM_LUCKYBOX_START and, on success, writes the new box count and slot state back into
 * Player_Info. The key path chains to P_PREMIUM_LUCKYBOX_IMMEDIATE_END and shows the rewards.
 * UITouchBlocker locks and bCheck_UseKey stop repeat taps, and RefreshInfo redraws the slots from
 * Player_Info after each request.
 */
using UnityEngine;
using System.Collections;
using System;

[UIPanelPrefab("Prefabs/UI/LuckyBox/Panel_LuckyBoxSetting", "Anchor_Center")]
public class UIPanel_LuckyBoxSetting : MonoBehaviour
{
    public UIItem_LuckyBox firstSlot;
    public UIItem_LuckyBox secondSlot;
    public UIItem_LuckyBox thirdSlot;

    public UILabel Label_normalBoxCount;
    public UILabel Label_rareBoxCount;
    public UILabel Label_uniqueBoxCount;
    public UILabel Label_LuckyKeyCount;

    /// <summary>
    /// Set while a key-driven open runs and cleared on each exit of both coroutines;
    /// OnClick_Select_Key starts nothing while it is set.
    /// </summary>
    bool bCheck_UseKey;

    /// <summary>
    /// Starts above activeTime, so the labels are filled on the first Update instead of after a 0.5
    /// second wait.
    /// </summary>
    private float deltaTime= 1.0f;
    private float activeTime= 0.5f;

    void Awake()
    {
        PanelRoot.Register(this);
        UndoRoot.StackCommand(this, OnClick_Button_Close);

        bCheck_UseKey = false;
    }

    void Start()
    {
        // Assumes UserApplyLuckyBoxInfo holds at least three entries, one per slot widget.
        firstSlot.SetBoxSlot(Player_Info.instance.UserApplyLuckyBoxInfo[0]);
        secondSlot.SetBoxSlot(Player_Info.instance.UserApplyLuckyBoxInfo[1]);
        thirdSlot.SetBoxSlot(Player_Info.instance.UserApplyLuckyBoxInfo[2]);
    }

    void Update()
    {
        deltaTime += Time.deltaTime;

        if (deltaTime < activeTime)
        {
            return;
        }
        deltaTime = 0.0f;

        Label_normalBoxCount.text = string.Format(LocaleString.Find("Shop.PremiumLuckyBox.BoxCount"), Player_Info.instance.LuckyBoxNormal);
        Label_rareBoxCount.text = string.Format(LocaleString.Find("Shop.PremiumLuckyBox.BoxCount"), Player_Info.instance.LuckyBoxRare);
        Label_uniqueBoxCount.text = string.Format(LocaleString.Find("Shop.PremiumLuckyBox.BoxCount"), Player_Info.instance.LuckyBoxUnique);
        Label_LuckyKeyCount.text = string.Format(LocaleString.Find("Shop.PremiumLuckyBox.BoxCount"), Player_Info.instance.LuckyKey);

        // Hides the lucky box icon on the character select receiver every time the labels refresh.
        RootScript.Get<UIEventReceiver_SelectCharState>().LuckyBox_Icon.SetActive(false);
    }

    void OnDestroy()
    {
        firstSlot = null;
        secondSlot = null;
        thirdSlot = null;
        Label_normalBoxCount = null;
        Label_rareBoxCount = null;
        Label_uniqueBoxCount = null;
        Label_LuckyKeyCount = null;
    }

    void OnClick_Button_Close()
    {
        PanelRoot.Hide(this);
    }

    void OnClick_LuckyBoxInfo()
    {
        PanelRoot.Show<UIPanel_LuckyBoxInfo>();
    }

    public void RefreshInfo()
    {
        firstSlot.RefreshBoxSlot();
        secondSlot.RefreshBoxSlot();
        thirdSlot.RefreshBoxSlot();
    }

    void OnClick_Select_InvenBox(Player_Info.eLuckyBox eBox)
    {
        // GetLuckyBoxItem is indexed by the eLuckyBox value, so each button checks the count of
        // its own tier.
        if (Player_Info.instance.GetLuckyBoxItem[(int)eBox] <= 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.PremiumLuckyBox.NotCountBox"));
            return;
        }

        int remainingBoxSlot = 0;
        // A slot whose LuckyBox is 3 is empty; the loop counts filled slots up to the first empty
        // one, so the result is that empty slot's index, e.g. filled, empty, filled gives 1.
        for (int i = 0; i < 3; ++i)
        {
            if (Player_Info.instance.UserApplyLuckyBoxInfo[i].LuckyBox != 3)
            {
                ++remainingBoxSlot;
            }
            else
            {
                break;
            }
        }

        // A count of 3 means no empty slot was found.
        if (3 <= remainingBoxSlot)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.PremiumLuckyBox.NotUseBoxSlot"));
            return;
        }
        
        Select_Box(remainingBoxSlot, (int)eBox);
    }

    void OnClick_Select_Normal()
    {
        // The 0.4 second lock drops taps that arrive while an earlier lock is still held.
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        OnClick_Select_InvenBox(Player_Info.eLuckyBox.eNormalBox);
    }

    void OnClick_Select_Rare()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        OnClick_Select_InvenBox(Player_Info.eLuckyBox.eRareBox);
    }

    void OnClick_Select_Unique()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        OnClick_Select_InvenBox(Player_Info.eLuckyBox.eUniqueBox);
    }

    void Select_Box(int value, int boxNum)
    {
        StartCoroutine(Coroutine_P_PREMIUM_LUCKYBOX_START(value, boxNum));
    }

    void OnClick_Select_Key()
    {
        if (UITouchBlocker.TryLock(1.0f) == false)
            return;

        if (1 > Player_Info.instance.LuckyKey)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.PremiumLuckyBox.NoKey"));
            return;
        }

        // 상자가 없다면 보여줄게 없으니감
        // 상자가 있는 우선순위는 어차피 유니크, 레어, 노멀 순서대로 존재하니 하나만 체크하면 됨.
        int boxnum = 0;
        if (0 < Player_Info.instance.LuckyBoxUnique)
        {
            boxnum = (int)Player_Info.eLuckyBox.eUniqueBox;
        }
        else if (0 < Player_Info.instance.LuckyBoxRare)
        {
            boxnum = (int)Player_Info.eLuckyBox.eRareBox;
        }
        else if (0 < Player_Info.instance.LuckyBoxNormal)
        {
            boxnum = (int)Player_Info.eLuckyBox.eNormalBox;
        }
        else
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.PremiumLuckyBox.NotCountBox"));
            return;
        }

        // Needs room for three more mails: with Mail_Current_Count 50 and 48 mails, 47 < 48 and
        // the open is refused.
        if (Player_Info.instance.Mail_Current_Count - 3 < MailManager.instance.MailCount)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.104030002"));
            return;
        }


        // A key opens a box in the first empty slot; that slot's index and the chosen tier go to
        // the coroutine.
        for (int i = 0; i < Player_Info.instance.UserApplyLuckyBoxInfo.Length; ++i )
        {
            if(Player_Info.instance.UserApplyLuckyBoxInfo[i].LuckyBox == 3)
            {
                // If a key open is already running, the tap is dropped without a message.
                if (!bCheck_UseKey)
                    StartCoroutine(Coroutine_P_PREMIUM_LUCKYBOX_START(i, boxnum, true));
                return;
            }
        }

        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.PremiumLuckyBox.NotMinBoxSlot"));
    }

    IEnumerator Coroutine_P_PREMIUM_LUCKYBOX_START(int value, int boxNum, bool KeyAutoOpen = false)
    {
        if(KeyAutoOpen)
        {
            bCheck_UseKey = true;
        }

        var f = new WebServiceFacade<Game>();
        f.Service.EShdValue = CryptoFacade._header;
        // The server takes 1-based values, so tier 0 in slot 0 is sent as index 1 and position 1.
        var ar = CryptoFacade.EncryptCallServiceEx<o_premium_luckybox_start, i_premium_luckybox_start, Game>(f,
                f.Service.P_PREMIUM_LUCKYBOX_START, f.Service.BeginSP_CALL_RAW_GAME, f.Service.EndSP_CALL_RAW_GAME,
                new i_premium_luckybox_start()
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_luckybox_index = boxNum + 1,
                    i_luckybox_pos = value + 1
                });

        yield return ar.coroutine;

        var output = ar.Value;
        if (output.o_result != 0)
        {

            // On a failed result Player_Info is left untouched and the key flag is released.
            yield return RootScript.HandleLogicErrorWebService(output);
            bCheck_UseKey = false;
            yield break;
        }

        // Only the count of the tier that was placed is replaced, using the remaining count the
        // server returns.
        switch (boxNum)
        {
            case (int)Player_Info.eLuckyBox.eNormalBox:
                Player_Info.instance.LuckyBoxNormal = output.o_remain_luckybox_count; 
                break;
            case (int)Player_Info.eLuckyBox.eRareBox:
                Player_Info.instance.LuckyBoxRare = output.o_remain_luckybox_count; 
                break;
            case (int)Player_Info.eLuckyBox.eUniqueBox:
                Player_Info.instance.LuckyBoxUnique = output.o_remain_luckybox_count; 
                break;
        }

        // 서버 현재 시간 기준 시간 표시(바로 등록후 활성화를 기다릴 수 없으니, 로그인 시간 + 시작 후 추가효과 시간 추가 + local time)
        DateTime LoginTime = Player_Info.instance.LoginRealTime;

        // On the key path the slot is written only if IMMEDIATE_END fails, so a box opened at once
        // is never shown as placed.
        if (!KeyAutoOpen)
        {
            Player_Info.instance.UserApplyLuckyBoxInfo[value].LuckyBox = boxNum;
            // Stores an absolute finish time: with login time 12:00:00, 90 seconds since startup
            // and o_remain_sec 600, the slot ends at 12:11:30.
            Player_Info.instance.UserApplyLuckyBoxInfo[value].LuckyBoxRemainTime = LoginTime.AddSeconds((float)Time.realtimeSinceStartup).AddSeconds(output.o_remain_sec);
            Player_Info.instance.UserApplyLuckyBoxInfo[value].SlotNumber = value+1;
        }        

        // Key를 가지고 자동으로 등록하여 바로 끝나는 경우를 위해서 Skip 처리
        if(KeyAutoOpen)
        {
            // Waits for the immediate end before RefreshInfo, so the slots are redrawn after its
            // outcome is known.
            yield return StartCoroutine(Coroutine_IMMEDIATE_END(value, boxNum, LoginTime.AddSeconds((float)Time.realtimeSinceStartup).AddSeconds(output.o_remain_sec)));
        }

        RefreshInfo();

        bCheck_UseKey = false;

        yield break;
    }

    IEnumerator Coroutine_IMMEDIATE_END(int value, int boxNum, DateTime remainTime)
    {
        var f = new WebServiceFacade<Game>();
        f.Service.EShdValue = CryptoFacade._header;
        var ar = CryptoFacade.EncryptCallServiceEx<o_premium_luckybox_immediate_end, i_premium_luckybox_immediate_end, Game>(f,
                f.Service.P_PREMIUM_LUCKYBOX_IMMEDIATE_END, f.Service.BeginSP_CALL_RAW_GAME, f.Service.EndSP_CALL_RAW_GAME,
                new i_premium_luckybox_immediate_end()
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_luckybox_index = boxNum+1,
                    i_luckybox_pos = value+1
                });

        yield return ar.coroutine;

        var output = ar.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            // START already placed the box on the server, so on failure the slot is filled locally
            // with the finish time passed in, like a normal timed box.
            Player_Info.instance.UserApplyLuckyBoxInfo[value].LuckyBox = boxNum;
            Player_Info.instance.UserApplyLuckyBoxInfo[value].LuckyBoxRemainTime = remainTime;
            Player_Info.instance.UserApplyLuckyBoxInfo[value].SlotNumber = value + 1;

            RefreshInfo();

            bCheck_UseKey = false;

            yield break;
        }
        else
        {
            // Success takes the key count from the server rather than decrementing it locally.
            Player_Info.instance.LuckyKey = (uint)output.o_current_premium_key_count;

            System.Collections.Generic.List<LuckyBoxRewardItems> Items = new System.Collections.Generic.List<LuckyBoxRewardItems>();
            Items.Clear();

            // Looks up the tier's reward table record by the same 1-based index that was sent to
            // the server.
            Record_LuckyBoxType luckyTable = GameKernel.GameDatabase.FindRecord("Table_LuckyBoxReward_Info", boxNum + 1) as Record_LuckyBoxType;
            for(int i=0; i< output.o_reward.Length; ++i)
            {
                LuckyBoxRewardItems item = new LuckyBoxRewardItems();
                item.Type = output.o_reward[i].AttachedItemJson_type;
                item.Index = output.o_reward[i].AttachedItemJson_index;
                item.Amount = output.o_reward[i].AttachedItemJson_amount;

                // The sprite comes from the table entry whose SubType matches the reward index; if
                // several match the last one wins, and if none match SpriteName stays unset.
                for (int j = 0; j < luckyTable.LuckyBoxRewardInfo.Length; ++j)
                {
                    if( luckyTable.LuckyBoxRewardInfo[j].SubType == output.o_reward[i].AttachedItemJson_index)
                    {
                        item.SpriteName = luckyTable.LuckyBoxRewardInfo[j].SpriteName;
                    }
                }

                Items.Add(item);
            }

            // The built reward list is assigned to the confirm popup that PanelRoot.Show returns.
            PanelRoot.Show<UIPanel_Message_LuckyBoxConfirm>().rewardItemList = Items;
        }

        bCheck_UseKey = false;

        yield break;
    }
}
