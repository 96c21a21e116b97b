/*
 * Drives the lobby's top bar: it polls the player's state on a timer, shows the results in its
 * labels, opens other panels from its buttons, and lays out the optional shop buttons. Start waits
 * for the character-select scene before setting the started flag. Update does nothing until that
 * flag is set, and after that refreshes at most about twice a second. Each refresh rewrites the
 * level, experience, currency and stamina labels and rebuilds the row of buff icons through
 * UpdateBuffInfo. The click handlers open panels through PanelRoot, and SetShowTopSubButtons
 * decides which optional buttons are visible and where they sit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPanel_TopMenu : MonoBehaviour
{
	public UILabel Label_LV_Num;
	public UILabel Label_Exp_Remain_Num;
	public UILabel Label_NicName;
	public UILabel Label_Stamina_Num;
	public UILabel Label_Stamina_Time;
	public UILabel Label_FriendShipPT;
	public UILabel Label_HonorPT;
	public UISlider Progress_Exp;
	public UILabel Label_Gold;
	public UILabel Label_Jam;

	public GameObject button_Research;
	public GameObject Button_Event;
    public GameObject Button_EventStore;
    public GameObject Button_Event30Days;
	public GameObject Button_CouponEvent;
	public GameObject Button_EventHero;
    public GameObject Button_AttendReward;
    public GameObject Button_WebEvent;
    public GameObject Button_Mileage;
    public GameObject Buttton_PremiumShop;
    public GameObject PremiumShopTab;
   public GameObject Button_UserLvExtension;
   public GameObject UserLvExtensionCount;
    public GameObject Button_ShopLuckyBox;
    public GameObject Button_ShopFriday;
    public UILabel label_LvExtensionCount;
    public GameObject User_ThumbNail;

    /// <summary>
    /// Icon that shows the player's hero vote ranking; when it is visible, Update shifts the
    /// nickname label to the right to make room for it.
    /// </summary>
    public UIVoteRankingIcon VoteRewardIcon;
    [SerializeField] UILabel labelChattingNotice = null;

    public UIPanel_Buff_Desc panel_Buff_Desc;
    /// <summary>
    /// Nickname label's local position as first captured by Update; each shift is measured from
    /// this base, so repeated refreshes never add up.
    /// </summary>
    Vector3 prevPos = Vector3.zero;
    /// <summary>
    /// Stays true until the first refresh has stored prevPos, so the base position is read only
    /// once.
    /// </summary>
    bool bIsFirstSet = true;

    /// <summary>
    /// Number of active buffs seen at the last refresh; UpdateBuffInfo redraws the icon row only
    /// when this count changes.
    /// </summary>
    int buffCount;

	void Awake()
	{
		// Registers with PanelRoot and makes the buff description popup close as soon as this
		// panel begins to hide; this needs a ShowHidePanel component on the same object.
		PanelRoot.Register(this);

		GetComponent<ShowHidePanel>().onHideBegin = OnHide;
	}

	/// <summary>
	/// Drops every reference to scene objects, and clears and drops the buff icon list, when the
	/// component is destroyed.
	/// </summary>
	void OnDestroy()
	{
		Label_LV_Num = null;
		Label_Exp_Remain_Num = null;
		Label_NicName = null;
		Label_Stamina_Num = null;
		Label_Stamina_Time = null;
		Label_FriendShipPT = null;
		Label_HonorPT = null;
		Progress_Exp = null;
		Label_Gold = null;
		Label_Jam = null;

		button_Research = null;
		Button_Event = null;
		Button_EventStore = null;
		Button_Event30Days = null;
		Button_CouponEvent = null;
		Button_EventHero = null;
        Button_AttendReward = null;
        Button_WebEvent = null;
        Button_Mileage = null;
        Button_UserLvExtension = null;
        UserLvExtensionCount = null;
        label_LvExtensionCount = null;
        User_ThumbNail = null;
        Button_ShopLuckyBox = null;
        Button_ShopFriday = null;
        labelChattingNotice = null;


        buffList.Clear();
        buffList = null;
        panel_Buff_Desc = null;

        VoteRewardIcon = null;
	}

	/// <summary>
	/// Runs when this panel starts hiding, so the buff description popup does not stay open after
	/// the bar is gone.
	/// </summary>
	void OnHide()
	{
		if(panel_Buff_Desc.gameObject.activeSelf)
			panel_Buff_Desc.gameObject.SetActive(false);
	}

    /// <summary>
    /// Set to true only at the end of Start; Update checks it, and other code can read it through
    /// isStarted to know the bar is ready.
    /// </summary>
    bool m_isStarted = false;
    public bool isStarted { get { return m_isStarted; } }
	/// <summary>
	/// Shows the web event button when the console value "WebEventOpen" is exactly 1, then waits
	/// one frame at a time until SceneState_SelectChar reports started. Only then does it pass the
	/// local user's profile image URL to the thumbnail downloader and set the started flag, which
	/// lets Update begin. buffCount is reset so the first UpdateBuffInfo call compares against
	/// zero.
	/// </summary>
	IEnumerator Start()
	{
        m_isStarted = false;

        if(ConsoleValue.Find("WebEventOpen") == 1.0f)
        {
            Button_WebEvent.SetActive(true);
        }

        while (!SceneState_SelectChar.instance.isStarted)
		{
			yield return new WaitForEndOfFrame();
		}

        User_ThumbNail.GetComponent<ImageDownLoader>().URL = KakaoLocalUser.Instance.profileImageUrl;

        m_isStarted = true;

        buffCount = 0;
		yield break;
	}

	/// <summary>
	/// Gives UIChatting this panel's notice label while the panel is enabled; OnDisable passes
	/// null, so the two calls always come in pairs.
	/// </summary>
	void OnEnable()
	{
        if( true == RootScript.ContainsKey<UIChatting>() )
        {
            RootScript.Get<UIChatting>().SetLabel( labelChattingNotice );
        }
    }

	void OnDisable()
	{
        if( true == RootScript.ContainsKey<UIChatting>() )
        {
            RootScript.Get<UIChatting>().SetLabel( null );
        }
    }

	/// <summary>
	/// Time gathered since the last refresh. It starts at 1, above activeTime, so the first Update
	/// after Start refreshes at once.
	/// </summary>
	float delaTime = 1;
	/// <summary>
	/// Shortest gap between refreshes in seconds: after each refresh delaTime goes back to 0, so
	/// the labels update roughly every 0.5 s.
	/// </summary>
	float activeTime = 0.5f;

	/// <summary>
	/// Refreshes the bar on the timer set by delaTime and activeTime. It skips the frame if Start
	/// has not finished or there is no Player_Info.
	/// </summary>
	void Update()
	{
		if (!m_isStarted)
			return;
		
		delaTime += Time.deltaTime;
		if (delaTime < activeTime)
			return;
		
		delaTime = 0;

		if (Player_Info.instance == null)
			    return;

		Label_NicName.text = Player_Info.instance.NicName;
		Label_LV_Num.text = Player_Info.instance.Lv.ToString();

        if(bIsFirstSet)
        {
            prevPos = Label_NicName.transform.localPosition;
            bIsFirstSet = false;
        }

        // If the vote ranking icon is shown, the nickname moves right by half the icon width,
        // measured from the saved base. For example, a width of 40 puts it 20 units right of
        // prevPos; otherwise it goes back to prevPos.
        if(VoteRewardIcon.SetHeroVoteRanking(Player_Info.instance.User_no))
        {
            Label_NicName.transform.localPosition = prevPos + Vector3.right * VoteRewardIcon.IconSmallWith * 0.5f;
        }
        else
        {
            Label_NicName.transform.localPosition = prevPos;
        }

        long remainExp;
        // At the level cap the bar is full and shows the localized max-level text, and no level-up
        // threshold is looked up.
        if ((Player_Info.instance.Lv == Player_Info.instance.LvMax))
        {
            Progress_Exp.sliderValue = 1;
            Label_Exp_Remain_Num.text = LocaleString.Find("Common.LvMaxComplete");
        }
        else
        {
            int upExp = 0;
            // upExp receives the experience threshold for the current level. The label shows upExp
            // minus Exp, and the bar shows Exp divided by upExp as floats. For example, upExp 1000
            // and Exp 250 show "750  EXP" and a bar at 0.25. The format puts a space before "
            // EXP", so two spaces come out.
            Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out upExp);

            remainExp = upExp - Player_Info.instance.Exp;
            Label_Exp_Remain_Num.text = string.Format("{0} {1}", remainExp.ToString(), " EXP");

            float maxExp = upExp;
            float exp = (float)Player_Info.instance.Exp;
            Progress_Exp.sliderValue = exp / maxExp;
        }

        // The extension point count is kept up to date only while its button is visible. A count
        // of zero hides the badge, and any other count shows it with that number.
        if(Button_UserLvExtension.activeSelf)
        {
            int extensionPoint = Player_Info.instance.UserLvExtensionInfo.TotalOwnPoint;
            if(extensionPoint == 0)
            {
                if(UserLvExtensionCount.activeSelf)
                    UserLvExtensionCount.SetActive(false);
            }
            else
            {
                label_LvExtensionCount.text = extensionPoint.ToString();
                if(!UserLvExtensionCount.activeSelf)
                    UserLvExtensionCount.SetActive(true);
            }            
        }


        PlayCoin coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
        // Mission play coins appear as current over max, for example "45/60", with the time until
        // the next charge on the label below.
        Label_Stamina_Num.text = string.Format("{0}/{1}", coin.Current, coin.Max);
        Label_Stamina_Time.text = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SecondsToChargeText;

		// 한 Column 에 000,000,000 표기

		string strMaxValue = "";

		// The "n0" format adds the current culture's group separators and no decimals; for
		// example, 1234567 becomes "1,234,567" under an English culture.
		strMaxValue = string.Format("{0:n0}", Player_Info.instance.Gold);
		Label_Gold.text = strMaxValue.ToString();

		strMaxValue = string.Format("{0:n0}", Player_Info.instance.Gem);
		Label_Jam.text = strMaxValue.ToString();

		strMaxValue = string.Format("{0:n0}", Player_Info.instance.Honor_point);
		Label_HonorPT.text = strMaxValue.ToString();

        // At or above the friendship point cap, the label shows "MAX" in place of the number.
        if (Player_Info.instance.Friendship_point >= Player_Info.instance.FriendShip_Point_Max)
        {
            Label_FriendShipPT.text = "MAX";
        }
        else
        {
            strMaxValue = string.Format("{0:n0}", Player_Info.instance.Friendship_point);
            Label_FriendShipPT.text = strMaxValue.ToString();
        }


        // The buff row is rebuilt last, after every label has been written.
        UpdateBuffInfo();
	}

	/// <summary>
	/// Every button handler below starts with the same two checks. It does nothing until
	/// SceneState_SelectChar reports that the notices have ended, and nothing if
	/// UITouchBlocker.TryLock refuses a 0.4-second lock. Only then does it open its panel. This one
	/// opens the store on the gold tab.
	/// </summary>
	void OnClick_Button_BuyGold()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;
		
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		PanelRoot.Show<UIPanel_Store>().CurrentTabState = UIPanel_Store.eTabState.eGold;
	}

	/// <summary>
	/// Opens the store panel on the gem tab.
	/// </summary>
	void OnClick_Button_BuyJam()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;
		
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		PanelRoot.Show<UIPanel_Store>().CurrentTabState = UIPanel_Store.eTabState.eGem;
	}

    /// <summary>
    /// Looks for the function shop item whose type is Stamina and whose Index is 2, and opens the
    /// stamina recovery panel for the first match. If the function item list is empty, a coroutine
    /// is started to build it; the loop below then searches whatever the list holds at that moment.
    /// If nothing matches, no panel opens.
    /// </summary>
    void OnClick_Button_BuyStamina()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // 스태미너 회복 구매 아이템 찾기
        if (ShopManager.instance.FunctionItemInfoList.Count == 0)
        {
            StartCoroutine(ShopManager.instance.Coroutine_CreateFunctionItemInfoList());
        }

        foreach (ShopItemInfo iter in ShopManager.instance.FunctionItemInfoList)
        {
            if (iter.Type == ShopItem.eType.Stamina && iter.Index == 2)
            {
                PanelRoot.Show<UIPanel_Store_StaminaRecovery>().ItemInfo = iter;
                break;
            }
        }
    }

	void OnClick_Button_Setting()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;
		
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		PanelRoot.Show<UIPanel_Setting>();
	}

    public void OnClick_Chatting()
    {
        if( false == SceneState_SelectChar.instance.isAfterNoticeEnded )
        {
            return;
        }

        if( false == UITouchBlocker.TryLock( 0.4f ) )
        {
            return;
        }

        PanelRoot.Show<UIPanel_Chatting>();
    }

	void OnClick_Button_Research()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;
		
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		// Players below level 8 get a localized message and nothing else; from level 8 up, an
		// external survey page opens in the system browser.
		if (8 > Player_Info.instance.Lv)
		{
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.CBT.Message.notResearch");
			return ;
		}
		
        Application.OpenURL("https://survey.example/research/viewform");
	}

	void OnClick_Button_Event()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;
		
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		PanelRoot.Show<UIPanel_ShortcutEvents>();
	}

    void OnClick_Button_EventStore()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;
		
		if (!UITouchBlocker.TryLock(0.4f))
			return;

        // The event store opens only when its open flag is set and time remains. If the flag is
        // set but no time remains, the flag is cleared and the timeout message appears. If the
        // flag is already clear, the same timeout message appears.
        if (true == Player_Info.instance.EventStoreOpen)
		{
            if (0.0 >= Player_Info.instance.EventStoreRemainTime.TotalSeconds)
			{
                Player_Info.instance.EventStoreOpen = false;
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.EventShop.MessageBox.TimeOut"));
			}
			else
				PanelRoot.Show<UIPanel_EventStore>();
		}
		else
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.EventShop.MessageBox.TimeOut"));
    }

    void OnClick_Button_WebEvent()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // Sets the web lobby page URL on the shown web event panel, then registers the quest
        // manager's special-event update to run when that panel closes.
        PanelRoot.Show<UIPanel_WebEvent>().PageURL = Protocol_beldetix_WebLobby.GetUrl();
        PanelRoot.Get<UIPanel_WebEvent>().OnCloseCallback(QuestManager.instance.CheckSpecialEvent_QuestUpdate);
    }
    /// <summary>
    /// Despite its name, this handler opens the lucky box shop panel.
    /// </summary>
    void OnClick_Button_Test()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

        if (!UITouchBlocker.TryLock(0.4f))
            return;
        PanelRoot.Show<UIPanel_LuckyBoxShop>();
    }
    void OnClick_Button_30DaysEvent()
	{
		if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;
		
		if (!UITouchBlocker.TryLock(0.4f))
			return;
		
		PanelRoot.Show<UIPanel_BlessShop>();
	}

    void OnClick_Button_FridayShop()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

        if (!UITouchBlocker.TryLock(0.4f))
            return;

        PanelRoot.Show<UIPanel_FridayShop>();
    }

    void OnClick_Button_CouponEvent()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

        if (!UITouchBlocker.TryLock(0.4f))
            return;

        PanelRoot.Show<UIPanel_Coupon>();
    }
	
	void OnClick_Button_EventHero()
	{
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
			return;
		
		if (!UITouchBlocker.TryLock(0.4f))
			return;

        // With no event heroes in the buff manager's list, a localized message appears and the
        // event hero panel is not opened.
        if (0 == Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList.Count)
		{
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Event.Message.noEventHero");
            return;
		}
		
		PanelRoot.Show<UIPanel_EventHero>();
	}

    void OnClick_Button_AttendReward()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;

        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // Opens the attendance reward panel in its Confirm mode.
        PanelRoot.Show<UIPanel_AttendRewardLoginEvent>().Open(UIPanel_AttendRewardLoginEvent.E_OPEN_TYPE.Confirm);
    }

    void OnClick_Button_UserLvExtension()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
            return;
        
        if (!UITouchBlocker.TryLock(0.4f))
            return;
        
        PanelRoot.Show<UIPanel_UserLvExtension>();
    }

    /// <summary>
    /// Buff icon slots in display order. They are filled from the front, and slots left over stay
    /// hidden. The slot index matches the Index that the OnClick_Buff handlers pass to the
    /// description popup.
    /// </summary>
    public List<GameObject> buffList = new List<GameObject>();
	/// <summary>
	/// Refreshes the buff manager, then redraws the icon row only when the active count has changed
	/// since the last call.
	/// </summary>
	void UpdateBuffInfo()
	{
        Player_Info.instance.Buff_UI_Mgr.RefreshBuffList();
        int nActiveBuffCount = Player_Info.instance.Buff_UI_Mgr.GetActiveBuffCount();

        // With no active buffs, every slot is hidden and the stored count becomes zero. Because of
        // this, a later nonzero count always counts as a change.
        if(nActiveBuffCount == 0)
        {
            foreach(GameObject go in buffList)
            {
                go.SetActive(false);
            }
            buffCount = nActiveBuffCount;
            return;			
        }
        else
        {
            // If the count is unchanged, the row is left as drawn, even if the active buffs
            // themselves have changed. When the count does change, an open description popup is
            // closed, since its index may now point at a different buff.
            if(buffCount == nActiveBuffCount)
                return;

            if(panel_Buff_Desc.gameObject.activeSelf)
                panel_Buff_Desc.gameObject.SetActive(false);
        }
        
        buffCount = nActiveBuffCount;
        int buffIndex = 0;

        // Active shop buffs fill the first slots, then event buffs, then the guild's buffs, each
        // in list order. For example, with two shop buffs, one event buff and four slots, slots 0
        // and 1 show shop buffs, slot 2 the event buff, and slot 3 is hidden. Filling stops as
        // soon as the slots run out.
        foreach(BuffInfo buffInfo in Player_Info.instance.Buff_UI_Mgr.BuffShopList)
        {
            if(!buffInfo.IsActive())
                continue;
            
            if(buffIndex >= buffList.Count)
                break;

            if(!buffList[buffIndex].activeSelf)
                buffList[buffIndex].SetActive(true);

            buffList[buffIndex].GetComponentInChildren<UISprite>().spriteName = buffInfo.sprite;
            ++buffIndex;
        }
        
        foreach(BuffInfo buffInfo in Player_Info.instance.Buff_UI_Mgr.BuffEventList)
        {
            if(!buffInfo.IsActive())
                continue;
            
            if(buffIndex >= buffList.Count)
                break;

            if(!buffList[buffIndex].activeSelf)
                buffList[buffIndex].SetActive(true);

            buffList[buffIndex].GetComponentInChildren<UISprite>().spriteName = buffInfo.sprite;
            ++buffIndex;
        }
        
        // Guild buffs are added only when the player has guild info.
        if(GuildManager.instance.MyGuildInfo != null)
        {
            foreach(BuffInfo buffInfo in GuildManager.instance.MyGuildInfo.guild_BuffList)
            {
                if(!buffInfo.IsActive())
                    continue;
                
                if(buffIndex >= buffList.Count)
                    break;

                if(!buffList[buffIndex].activeSelf)
                    buffList[buffIndex].SetActive(true);

                buffList[buffIndex].GetComponentInChildren<UISprite>().spriteName = buffInfo.sprite;
                ++buffIndex;
            }
        }

        // Hides every slot after the last one filled, so icons from an earlier, longer row do not
        // linger.
        for(; buffIndex < buffList.Count; ++buffIndex)
        {
            if(buffList[buffIndex].activeSelf)
                buffList[buffIndex].SetActive(false);
        }
	}
    
    /// <summary>
    /// Points the buff description popup at slot 0, opens the popup if it is hidden, and adds its
    /// exit handler for generic click events. OnClick_Buff_2 to OnClick_Buff_14 do the same for
    /// slots 1 to 13.
    /// </summary>
    void OnClick_Buff_1()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 0;
        }
        else
        {
            panel_Buff_Desc.Index = 0;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_2()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 1;
        }
        else
        {
            panel_Buff_Desc.Index = 1;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_3()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 2;
        }
        else
        {
            panel_Buff_Desc.Index = 2;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_4()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 3;
        }
        else
        {
            panel_Buff_Desc.Index = 3;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_5()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 4;
        }
        else
        {
            panel_Buff_Desc.Index = 4;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_6()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 5;
        }
        else
        {
            panel_Buff_Desc.Index = 5;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_7()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 6;
        }
        else
        {
            panel_Buff_Desc.Index = 6;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_8()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 7;
        }
        else
        {
            panel_Buff_Desc.Index = 7;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_9()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 8;
        }
        else
        {
            panel_Buff_Desc.Index = 8;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_10()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 9;
        }
        else
        {
            panel_Buff_Desc.Index = 9;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_11()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 10;
        }
        else
        {
            panel_Buff_Desc.Index = 10;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_12()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 11;
        }
        else
        {
            panel_Buff_Desc.Index = 11;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }
    
    void OnClick_Buff_13()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 12;
        }
        else
        {
            panel_Buff_Desc.Index = 12;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }

    /// <summary>
    /// The fourteenth and last buff slot handler, using zero-based index 13.
    /// </summary>
    void OnClick_Buff_14()
    {
        if(panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 13;
        }
        else
        {
            panel_Buff_Desc.Index = 13;
            panel_Buff_Desc.gameObject.SetActive(true);
        }

        UIGenericEventHandler.AddHandler(UIGenericEventHandler.eEventType.Click, panel_Buff_Desc.OnClick_Exit);
    }

    
    /// <summary>
    /// Shows or hides the top sub-buttons by i_flag. Buttons for disabled features are hidden
    /// whatever the flag says. It also places the lucky box and Friday shop buttons, and their menu
    /// popups, according to which other shops are enabled.
    /// </summary>
    public void SetShowTopSubButtons(bool i_flag)
    {
        Button_Event.SetActive(i_flag);
        Buttton_PremiumShop.SetActive(i_flag);
        PremiumShopTab.SetActive(i_flag);
        // The premium shop tab is moved back to its parent's origin each time the buttons are
        // shown or hidden.
        PremiumShopTab.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

        if (GameOption.enable30DaysShop)
        {
            Button_Event30Days.SetActive(i_flag);
        }
        else
        {
            Button_Event30Days.SetActive(false);					
        }
		
        if(GameOption.enableLuckyBoxShop)
        {
            // Without the 30-day shop, the lucky box button takes over the 30-day button's
            // position, and popup entry 20 moves to 30 units above it. Otherwise the button goes
            // to the fixed position (-583, -430) and the popup to y -425.
            if(GameOption.enable30DaysShop == false)
            {
                Button_ShopLuckyBox.transform.localPosition = Button_Event30Days.transform.localPosition;
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[20].gameObject.transform.localPosition = new Vector3(RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[20].gameObject.transform.localPosition.x, Button_Event30Days.transform.localPosition.y + 30.0f, -2.0f);
                Button_ShopLuckyBox.SetActive(i_flag);
            }
            else
            {
                Button_ShopLuckyBox.transform.localPosition = new Vector3(-583.0f, -430.0f, -2.0f);
                RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[20].gameObject.transform.localPosition = new Vector3(RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[20].gameObject.transform.localPosition.x, -425.0f, -2.0f);
                Button_ShopLuckyBox.SetActive(i_flag);
            }            
        }
        else
        {
            Button_ShopLuckyBox.SetActive(false);		
        }

        if(GameOption.enablefridayshop)
        {
            // The Friday shop button appears only when its option is on and
            // ReadEventDayOfWeekShopSync_Request returns true. It sits 98.5 units below the lucky
            // box button's y, and popup entry 21 sits 30 units above it. For example, a lucky box
            // at y -430 puts the Friday button at -528.5 and its popup at -498.5.
            if(Player_Info.instance.ReadEventDayOfWeekShopSync_Request() == true)
            {
                Button_ShopFriday.transform.localPosition = new Vector3(-583.0f, Button_ShopLuckyBox.transform.localPosition.y - 98.5f, -2.0f);
				RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[21].gameObject.transform.localPosition = new Vector3(RootScript.Get<UIEventReceiver_SelectCharState>().MenuPopup[21].gameObject.transform.localPosition.x, Button_ShopFriday.transform.localPosition.y + 30.0f, -2.0f);
                Button_ShopFriday.SetActive(i_flag);
            }
            else
            {
                Button_ShopFriday.SetActive(false);
            }          
        }
        else
        {
            Button_ShopFriday.SetActive(false);		
        }

        // The mileage button is hidden, and its update flag cleared, once the remaining time
        // measured against the server's current time reaches zero. It is also hidden while the
        // update flag is false. Only when time remains and the flag is set does it follow i_flag.
        DateTime utcNow = Player_Info.instance._serverDateTime.GetServerDateTime();
        if(0.0 >= (Player_Info.instance.MileageRemainTime - utcNow).TotalSeconds)
        {
            Player_Info.instance.MileageUpdateTime = false;
            Button_Mileage.SetActive(false);
        }
        else
        {
            if(Player_Info.instance.MileageUpdateTime == false)
            {
                Player_Info.instance.MileageUpdateTime = false;
                Button_Mileage.SetActive(false);
            }
            else
            {
                Button_Mileage.SetActive(i_flag);
            }
        }

        // Same open-and-time check as the event store click handler. The open flag is cleared once
        // time runs out, and the button follows i_flag only while the store is open and time
        // remains.
        if(true == Player_Info.instance.EventStoreOpen)
        {
            if (0.0 >= Player_Info.instance.EventStoreRemainTime.TotalSeconds)
            {
                Player_Info.instance.EventStoreOpen = false;
                Button_EventStore.SetActive(false);
            }
            else
            {
                Button_EventStore.SetActive(i_flag);
            }
        }
        else
        {
            Button_EventStore.SetActive(false);
        }
    }

    /// <summary>
    /// This handler and the premium shop handler below open their panels directly, without the
    /// notice and touch-lock checks the other buttons use.
    /// </summary>
    void OnClick_Mileage()
    {
        PanelRoot.Show<UIPanel_Mileage>();
    }

    void OnClick_Button_PremiumShop()
    {
        PanelRoot.Show<UIPanel_PremiumShop>();
    }
}
