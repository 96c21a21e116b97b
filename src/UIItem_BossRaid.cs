/*
 * Shows one boss raid difficulty as a scroll-list item and starts a network boss raid from it,
 * either by quick match or by creating a room. UpdateInfo fills the labels from the assigned
 * Stage_Info, from record 1 of the raid table (shared by every difficulty) and from the stage
 * appear-info record. The quick-start and create-room handlers apply the same checks in order:
 * touch lock, busy flag, player level against LimitLevel, a non-empty NetPlay coin, then the
 * Mission coin against UseStamina. With too little stamina they offer a gem dialog whose callback
 * checks the gem balance and sets UseGem true; otherwise UseGem is set false. Both paths end in a
 * coroutine that blocks touch, fetches the raid server address and, only if it is valid, runs the
 * match or room request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIItem_BossRaid : cUIScrollListBase
{
    public UILabel label_Title;//보스레이드 이름  
    public UILabel label_Stamana;
    public UILabel label_Stamina_CreateRoom;
    public UITypeIcon recommendType;
    public UISprite sprite_bg;
    /// <summary>
    /// Copied from the stage info in UpdateInfo, then used as the difficulty index for the reward
    /// list, room creation, quick match and the level sprite colour.
    /// </summary>
    public ushort BossRaidIndex = 0; 

    private Stage_Info m_stageInfo;
    public Stage_Info StageInfo
    {
        get
        {
            return m_stageInfo;
        }
        set
        {
            m_stageInfo = value;
        }
    }

    public UILabel label_ProperLevel;
    public UITextureFromAssetBundle BossSprite;
    public UISprite BossLevelSprite;

    /// <summary>
    /// Indexed by BossRaidIndex, so that index must stay between 0 and 4; index 0 leaves the sprite
    /// white.
    /// </summary>
    private Color[] BossLevelSpriteColor = 
    {
        Color.white,
        new Color(0.811f, 0.56f, 0f),
        new Color(0.784f, 0.368f, 0f),
        new Color(0.713f, 0f, 0f),
        new Color(0.698f,0.168f,0.901f)
    };
    /// <summary>
    /// Needs StageInfo assigned first; with null it returns without touching any widget. Both
    /// stamina labels show the same table cost, e.g. UseStamina 5 gives "-5" on each. If the
    /// appear-info record is missing, the labels and index are already set but the boss sprite,
    /// recommended type and colour keep their previous values.
    /// </summary>
    public void UpdateInfo()
    {
        if (m_stageInfo == null)
        {
            return;
        }
        Record_RaidInfo Raid_info = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
        // 스테이지 정보 출력
        label_Title.text = m_stageInfo.Name;
        label_ProperLevel.text = m_stageInfo.ProperLevel.ToString();
        //  플레이에 필요한 스태미나 출력
        label_Stamana.text = "-" + Raid_info.UseStamina;
		label_Stamina_CreateRoom.text = "-" + Raid_info.UseStamina;
        // Set before the appear-info lookup, so the buttons use the right difficulty even when
        // that lookup returns null.
        BossRaidIndex = (ushort)m_stageInfo.BossRaidIndex;

        // 보스 스프라이트 이름
        StageAppearInfo appearinfo = (StageAppearInfo)GameKernel.GameDatabase.FindRecord("Table_Stage_Appear_Info", m_stageInfo.StageAppearInfoIndex);
        if (appearinfo == null)
        {
            return;
        }
        BossSprite.spriteName = m_stageInfo.BossSpriteName;
        recommendType.HeroType = (Hero_Formula_Info.eType)appearinfo.RecommendType;
        BossLevelSprite.color = BossLevelSpriteColor[(int)m_stageInfo.BossRaidIndex];
    }

    //빨리시작 버튼 이벤트 
    private void OnClick_Button_QuickStart()
    {
        // When the blocker refuses the 0.4 second lock the click is dropped; every button here
        // uses the same guard.
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }
        // isQuickStart is only true while Coroutine_QuickStart runs, so a second quick start
        // cannot overlap the first.
        if (isQuickStart) { return; }
        Record_RaidInfo Raid_info = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
        // Checked before any coin: e.g. LimitLevel 20 and Lv 19 shows the message with 20 and
        // stops.
        if (Raid_info.LimitLevel > Player_Info.instance.Lv)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("NetPlay.LimitLevel"), Raid_info.LimitLevel));
            return;
        }

        PlayCoin play_Coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.NetPlay);
        // The NetPlay coin only has to be non-empty; the stamina cost itself is compared against
        // the Mission coin below.
        if (play_Coin.isEmpty)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.ShortageStaminaNumber");
            return;
        }

        play_Coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
        // E.g. Current 3 and UseStamina 5 opens the gem dialog priced at UseGemstone; confirming
        // calls OnUseGem_InstedTicketQuickStart and cancelling does nothing.
        if (play_Coin.Current < Raid_info.UseStamina)
        {//(Local.Key=NetPlay.StaminaShortageUseGem) "스태미나가 부족합니다.\n[FF7F00]{0}젬[-]을 이용하여 입장하시겠습니까?"
            string Message_Stamina = string.Format(LocaleString.Find("NetPlay.StaminaShortageUseGem"), Raid_info.UseGemstone);
            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(Message_Stamina, Raid_info.UseGemstone, OnUseGem_InstedTicketQuickStart, null);
        }
        else
        {
            NetPlay_BossRaidGame NetBossRaidGame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
            // Marks the entry as paid with stamina; the gem callbacks set true instead. It is set
            // before the coroutine starts, so the flag is in place for the whole request.
            NetBossRaidGame.UseGem = false;
            StartCoroutine(Coroutine_QuickStart());
        }
        return;
    }

    private bool isQuickStart = false;

    /// <summary>
    /// Touch stays disabled and isQuickStart stays true from the first line until the last. If the
    /// game object is null or the server address is invalid, the coroutine skips matching and only
    /// restores touch and the flag.
    /// </summary>
    public IEnumerator Coroutine_QuickStart()
    {
        Player_Info.instance.useTouch(false);
        isQuickStart = true;

        NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
        if (null != netplaybossraid)
        {
            yield return StartCoroutine(netplaybossraid.WebBossRaidServerIPandPort());
            if (netplaybossraid.IsValidServerIP() == true)
            {
                yield return StartCoroutine(netplaybossraid.Coroutine_QuickMatchStart((ushort)BossRaidIndex));
            }
        }

        isQuickStart = false;
        Player_Info.instance.useTouch(true);
    }

    private void OnClick_Button_Rewardlist()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }
        // Opens the reward list and then passes it this item's difficulty.
        PanelRoot.Show<UIPanel_RaidRewardList>().RaidDifficultyIndex = BossRaidIndex;
    }

    private void OnClick_Button_CreatRoom()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }
        // isCreating is only true while Coroutine_CreatRoom runs, which keeps room creation from
        // being started twice.
        if (isCreating) { return; }

        Record_RaidInfo Raid_info = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
        if (Raid_info.LimitLevel > Player_Info.instance.Lv)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("NetPlay.LimitLevel"), Raid_info.LimitLevel));
            return;
        }
        PlayCoin play_Coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.NetPlay);    
        if (play_Coin.isEmpty)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.ShortageStaminaNumber");
            return;
        }
        play_Coin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
        if (play_Coin.Current < Raid_info.UseStamina)
        {//(Local.Key=NetPlay.StaminaShortageUseGem) "스태미나가 부족합니다.\n[FF7F00]{0}젬[-]을 이용하여  입장하시겠습니까?"
            string Message_Stamina = string.Format(LocaleString.Find("NetPlay.StaminaShortageUseGem"), Raid_info.UseGemstone);
            PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(Message_Stamina, Raid_info.UseGemstone, OnUseGem_InstedTicket, null);
        }
        else
        {
            // The stamina path asks for confirmation first and names the difficulty; the room is
            // only created on Yes.
            string Message_Str = string.Format(LocaleString.Find("NetPlay.BossRaid.CreateRoomConfirm"), NetGameMode.GetDifficultyString(BossRaidIndex));
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(Message_Str, delegate
              {
                  NetPlay_BossRaidGame NetBossRaidGame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
                  NetBossRaidGame.UseGem = false;
                  StartCoroutine(Coroutine_CreatRoom());
                  return;
              });
        }

        return;
    }

    /// <summary>
    /// Gem-paid acceptance of a raid invitation. On too few gems it offers the gem shop, and
    /// choosing No there runs OnCloseGemShop, which drops the pending invitation.
    /// </summary>
    private void OnUseGem_InstedTicket_RoomInvited()//(UIPanel_Message_YesNo_UseGem.on_Callback)
    {
        Record_RaidInfo Raid_info = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
        // E.g. Gem 30 and UseGemstone 50 opens the shop prompt instead of accepting.
        if (Player_Info.instance.Gem < Raid_info.UseGemstone)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, OnCloseGemShop, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            NetPlay_BossRaidGame NetBossRaidGame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
            NetBossRaidGame.UseGem = true;

            NetBossRaidGame.GetInvateData().RaidInviteAccept();
        }
    }

    private bool isCreating = false;

    public IEnumerator Coroutine_CreatRoom()
    {
        Player_Info.instance.useTouch(false);

        isCreating = true;

        NetPlay_BossRaidGame netplaybossraid = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
        if (null != netplaybossraid)
        {
            // Stores the difficulty on the shared game object before the server address is
            // fetched.
            netplaybossraid.uBossRaidIndex = BossRaidIndex;

            yield return StartCoroutine(netplaybossraid.WebBossRaidServerIPandPort());
            if (netplaybossraid.IsValidServerIP() == true)
            {
                yield return StartCoroutine(netplaybossraid.Coroutine_CreateRoom((ushort)BossRaidIndex));
            }
        }

        isCreating = false;
        Player_Info.instance.useTouch(true);
    }

    /// <summary>
    /// Callback of the create-room gem dialog. With enough gems it sets UseGem and creates the room
    /// at once, without the confirmation that the stamina path shows; with too few it offers the
    /// shop and No does nothing.
    /// </summary>
    private void OnUseGem_InstedTicket()//(UIPanel_Message_YesNo_UseGem.on_Callback)
    {
        NetPlay_BossRaidGame NetBossRaidGame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
        Record_RaidInfo Raid_info = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;

        if (Player_Info.instance.Gem < Raid_info.UseGemstone)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            NetBossRaidGame.UseGem = true;

            StartCoroutine(Coroutine_CreatRoom());
        }
    }

    /// <summary>
    /// Quick-start counterpart of OnUseGem_InstedTicket, with the same gem check and shop prompt.
    /// </summary>
    private void OnUseGem_InstedTicketQuickStart()//(UIPanel_Message_YesNo_UseGem.on_Callback)
    {
        NetPlay_BossRaidGame NetBossRaidGame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
        Record_RaidInfo Raid_info = GameKernel.GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
        if (Player_Info.instance.Gem < Raid_info.UseGemstone)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            NetBossRaidGame.UseGem = true;
            StartCoroutine(Coroutine_QuickStart());
        }
    }

    void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    /// <summary>
    /// Only used as the No choice of the invitation shop prompt; it clears the invitation flag so
    /// the invitation is no longer pending.
    /// </summary>
    void OnCloseGemShop()
    {
        NetPlay_BossRaidGame NetBossRaidGame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
        NetBossRaidGame.GetInvateData().m_Invate = false; 
    }
}
