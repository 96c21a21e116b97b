/*
 * Sets up a stage run screen. When the panel begins showing, it fills the party slot icons and
 * supporter icons from the current party group, and every frame it shows the Pig play coin count.
 * Starting checks for a free hero slot and for supporters, then opens UIPanel_BuffShopNFriends
 * with the selected stage index. Exit and the undo command both go back through
 * UIEventReceiver_SelectCharState to the competition mode popup, and the team setting handlers
 * switch to team setting the same way.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab( "Prefabs/UI/PikunMountain/Panel_PikunMountain", RootScript.Anchor_Center )]
public class UIPanel_PikunMountain : MonoBehaviour 
{
    // 추가(common) TowerOfCards , PikunMountain
    public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
    public GameObject PartySlotEmpty1;
    public GameObject PartySlotEmpty2;

    private int selectedStageIndex = 0;
    public int SelectedStageIndex
    {
        get
        {
            return selectedStageIndex;
        }
        // A non-zero index enables Button_Start and zero disables it. Awake, UpdateInfo and the
        // exit paths write the backing field directly, which skips this, so UpdateInfo disables
        // the button itself.
        set
        {
            selectedStageIndex = value;

            if (selectedStageIndex != 0)
            {
                Button_Start.isEnabled = true;
            }
            else
            {
                Button_Start.isEnabled = false;
            }
        }
    }

    public UIButton Button_Start;
    public UILabel Label_Desc;
    public UILabel Label_JoinCount;
    public UILabel Label_JoinRecharge;
    public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

    void Awake()
    {
        PanelRoot.Register<UIPanel_PikunMountain>( this );

        UndoRoot.StackCommand( this, onExit, false );

        GetComponent<ShowHidePanel>().onShowBegin = startUpdatePikunMountainInfo;

        selectedStageIndex = 0;
    }

    void OnDestroy()
    {
        m_PartySlotInfoList = null;
        PartySlotEmpty1 = null;
        PartySlotEmpty2 = null;
        Button_Start = null;
        Label_Desc = null;
        Label_JoinCount = null;
        Label_JoinRecharge = null;
        m_SupportersInfoList = null;
    }


    void onExit()
    {
        selectedStageIndex = 0;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnClosePikunMountain();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }


    void startUpdatePikunMountainInfo()
    {
        UpdateInfo();
    }

    void Start()
    {
        // A maximum above 1 uses the notice with a count placeholder, e.g. 3 fills in "3"; a
        // maximum of 1 or less uses the plain notice.
        int maxSupply = (int)ConsoleValue.Find("PigMaxCoin");

        if (maxSupply > 1)
        {
            Label_Desc.text = string.Format(LocaleString.Find("PikunMoutain.notice.2_2"), maxSupply);
        }
        else
        {
            Label_Desc.text = LocaleString.Find("PikunMoutain.notice.2");
        }
    }

    void Update()
    {
        // Rebuilt every frame, so the label follows changes to the Pig play coin without any
        // event.
        PlayCoin m_playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig);

        Label_JoinCount.text = m_playCoin.Current + "/" + m_playCoin.Max + LocaleString.Find("Common.Number");
    }


    void UpdateInfo()
    {
        selectedStageIndex = 0;
        Button_Start.isEnabled = false;

        // List position i is read as ePartySlot i. Only positions 1 and 2 have a placeholder
        // object, which shows when that slot has no hero; position 0 has none, so only its icon is
        // hidden.
        for(int i=0; i<m_PartySlotInfoList.Count; ++i)
        {
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);

                if (i == 1)
                {
                    PartySlotEmpty1.SetActive(false);
                }
                else if (i == 2)
                {
                    PartySlotEmpty2.SetActive(false);
                }
            }
            else
            {
                m_PartySlotInfoList[i].gameObject.SetActive(false);

                if (i == 1)
                {
                    PartySlotEmpty1.SetActive(true);
                }
                else if (i == 2)
                {
                    PartySlotEmpty2.SetActive(true);
                }
            }
        }

        UpdateSupportersInfo();
    }


    public void UpdateSupportersInfo()
    {
        // 서포터 슬롯 - 슬롯수가 바뀌면 인덱스 수정
        for(int i=0; i<m_SupportersInfoList.Count; ++i)
        {
            // Supporter icon i maps to party slot 3 + i, e.g. icon 0 to slot 3. The loop returns
            // once the slot reaches eMax, leaving any further icons unchanged.
            Player_Info.ePartySlot tempSlot = (Player_Info.ePartySlot)(3 + i);
            if (tempSlot >= Player_Info.ePartySlot.eMax)
                return;

            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, tempSlot) != null)
            {
                m_SupportersInfoList[i].IsEmpty = false;
                m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, tempSlot);
            }
            else
            {
                m_SupportersInfoList[i].IsEmpty = true;
                m_SupportersInfoList[i].heroInfo = null;
            }
        }
    }


    void OnClick_Exit()
    {
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        selectedStageIndex = 0;

        RootScript.Get<UIEventReceiver_SelectCharState>().OnClosePikunMountain();
        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
    }


    public void OnClick_TeamSetting()
    {
        if (false == UITouchBlocker.TryLock(0.4f))
            return;

        RootScript.Get<UIEventReceiver_SelectCharState>().IsPikunMountain = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnClosePikunMountain();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }

    /// <summary>
    /// Confirm callback for the full-inventory message; it makes the same switch as
    /// OnClick_TeamSetting, without the touch lock.
    /// </summary>
    public void OnMove_TeamSetting()
    {
        RootScript.Get<UIEventReceiver_SelectCharState>().IsPikunMountain = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnClosePikunMountain();
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
    }


    public void OnClick_PikunMountainStart()
    {
        // Free inventory is HeroSlotCount minus the heroes owned. For example, 30 slots and 30
        // heroes give 0, which shows a message whose confirm goes to team setting instead of
        // starting.
        int extraSlotCount = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;

        // 빈 슬롯이 없으면 팀세팅으로 넘어간다!
        if (extraSlotCount < 1)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven"), OnMove_TeamSetting);
            return;
        }

        // 서포터가 0이면 경고창 띄운다!
		if(Player_Info.instance.GetSupportersCount() == 0)
		{   
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), OnStartGame, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
		}

        // 서포터가 1개 이상이면..
        OnStartGame();
    }

    public void OnStartGame()
    {
        // The battle state is set on the instance that Show returns, and the stage index is set
        // afterwards through Get.
        PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_PikunMoution;

        PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = selectedStageIndex;
    }
}
