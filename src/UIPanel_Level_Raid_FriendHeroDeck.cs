/*
 * Shows the other players in a network boss raid as hero buttons and sends room events and chat to
 * them. Start waits each fixed update until the level is loaded and the local avatar has play hero
 * info. It then deactivates the panel outside NetBossRaid levels, hides the pool, registers as the
 * mode's event callback and fills one pooled button for each other user. OnEvent, OnTagHero and
 * OnChat then work through deckHeroButtons, and UpdateDeckHeroButtonPosition re-centres those
 * buttons and stretches the background. OnDestroy unregisters the callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Raid 라이벌 HeroButton 관리 스크립트
public class UIPanel_Level_Raid_FriendHeroDeck : MonoBehaviour, INetGameModeCallBack
{
    /// <summary>
    /// Slot ii-1 holds matched user ii, so the pool needs at least as many entries as there are
    /// other users.
    /// </summary>
    public UIButton_Level_Raid_FriendHeroDeck[] deckHeroButtonPool;
    public UIButton_Level_RaidChatiing RaidChatiing;
    public GameObject BackGround;   // 가리키는 화살표 배경 오브젝트

    /// <summary>
    /// Holds only filled buttons, in user order; layout, loading, tagging and chat all iterate this
    /// list, while leave handling also hides the pool entry.
    /// </summary>
    public List<UIButton_Level_Raid_FriendHeroDeck> deckHeroButtons
        = new List<UIButton_Level_Raid_FriendHeroDeck>();

    private void Awake()
    {
        // The background stays hidden until the first layout pass.
        if (BackGround.activeSelf == true)
        {
            BackGround.SetActive(false);
        }
    }

    private IEnumerator Start()
    {
        // 레벨 로딩과 싱글 플레이어 아바타 로딩이 완료되기 기다린다.
        while (true)
        {
            if (null != SceneState_Level.instance && true == SceneState_Level.instance.isDone && null != AvatarManager.instance.avatarPlayer && null != AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo)
            {
                break;
            }
            yield return new WaitForFixedUpdate();
        }
        // In other level types the panel turns itself off before registering for events.
        if (Level.instance.type != Level.eType.NetBossRaid)
        {
            gameObject.SetActive(false);
            yield break;
        }

        // 레이드 루트 아래에 있는 HeroButton의 비활성화
        foreach (UIButton_Level_Raid_FriendHeroDeck button in deckHeroButtonPool)
        {
            button.gameObject.SetActive(false);
        }

        NetGameMode.GetGameModet<NetBossRaidGameMode>().SetEventCallBack(this);

        // 멀티 매칭 유저 리스트 받아오기
        List<NetInfo> matchuserList = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetUserInfos();

        // A null list or one containing only the local player leaves every button and the
        // background hidden.
        if (null == matchuserList || 1 >= matchuserList.Count)
        {
            yield break;
        }

        // 나는 제외 그 외 1명 이상 일때
        for (int ii = 0; ii < matchuserList.Count; ii++)
        { 
            // Entry 0 is treated as the local player and skipped.
            if (ii == 0)
            {
                continue;
            }            
            NetGameUserInfo user = matchuserList[ii] as NetGameUserInfo;
            // A missing user or hero list ends Start here, before UpdateDeckHeroButtonPosition
            // runs.
            if (null == user || null == user.GetPlayHeroInfos())
            {
                Debug.Log("No RaidFriend Hero");
                yield break;
            }

            // 미리 만들어둔 Button 리스트 전부 꺼내 활성화 해주고
            deckHeroButtonPool[ii - 1].gameObject.SetActive(true);

            // Button 리스트에 Hero 정보와 Hero 리스트를 갖고 있는 유저 리스트를 저장해주고
            deckHeroButtonPool[ii - 1].playHeroInfo = user.GetPlayHeroInfos()[0];
          
            deckHeroButtonPool[ii - 1].NicNameSet(user.GetNickName());
            deckHeroButtonPool[ii - 1].netAvatarSet(user.GetAvatarNetUnit() );
            deckHeroButtonPool[ii - 1].NetIdSet(user.GetNetID());
            deckHeroButtonPool[ii - 1].RatingLabelSet(user.GetUserRatingPoint());
            // Hero를 가진 Button 리스트에 추가해 줍니다.
            deckHeroButtons.Add(deckHeroButtonPool[ii - 1]);
        }
        UpdateDeckHeroButtonPosition();
    }

    private void OnDestroy()
    {
        NetGameMode.GetGameModet<NetBossRaidGameMode>().SetEventCallBack(null);
    }

    private void UpdateDeckHeroButtonPosition()
    {
        if (null == deckHeroButtons)
        {
            return;
        }
        int i = 0;
        foreach ( UIButton_Level_Raid_FriendHeroDeck button in deckHeroButtons)
        {
            Vector3 position = button.transform.localPosition;
            // Centres the row on 0 with 120 units between buttons: for 3 buttons x = i*120 - 120
            // gives -120, 0, 120, reached by a 0.5 second local tween.
            position.x = i * 120.0f - (deckHeroButtons.Count - 1) * 120.0f * 0.5f;
            iTween.MoveTo(button.gameObject, iTween.Hash(
                    "position", position,
                    "time", 0.5f,
                    "easetype", iTween.EaseType.easeOutQuint,
                    "islocal", true));
            ++i;
        }
        if (BackGround.activeSelf == false)
        {
            BackGround.SetActive(true);
        }
        // The background is 240 wide per button, e.g. 3 buttons give 720 by 110.
        Vector3 scale = new Vector3(240 * deckHeroButtons.Count, 110f, 1f);
        BackGround.transform.localScale = scale;
    }

    // 외부에서 발동시켜 줄 태깅 메소드 - 받아온 정보를 통해 비교하여 멀티 매칭 ID가 같은 Button 찾고 playHeroInfo만 바꿔줍니다.
    public void OnTagHero( Avatar_NetRaid avatar, Play_Hero_Info playHeroInfo)
    {
        if ( null == deckHeroButtons || 0 >= deckHeroButtons.Count)
        {
            return;
        }

        for (int i = 0; i < deckHeroButtons.Count; i++)
        {
            // Matches by avatar reference and updates every matching button, not just the first.
            if (deckHeroButtons[i].netAvatarGet() == avatar)
            { 
                deckHeroButtons[i].playHeroInfo = playHeroInfo;
            }
        }
    }

    public void OnEvent(NetGameMode.ELogicProgressState state, NetInfo.NetID netID)
    {
        // Game start is handled before the empty-list check, so the waiting panel is hidden even
        // with no other players.
        if (state == NetGameMode.ELogicProgressState.Room_GameStart)
        {
            AllLodingComplite();
            return;
        }

        if ( null == deckHeroButtons || 0 >= deckHeroButtons.Count )
        {
            return;
        }
        if (state == NetGameMode.ELogicProgressState.Room_UserLoadingComplete)
        {
            for (int i = 0; i < deckHeroButtons.Count; i++)
            {
                if (netID == deckHeroButtons[i].NetIdGet())
                {
                    deckHeroButtons[i].LodingUpdate(false);
                }
            }
        }

        if (state == NetGameMode.ELogicProgressState.Room_LeaveUser)
        {
            // On leave, the first pool entry with that ID is hidden and the first matching list
            // entry is removed; the relayout below then closes the gap.
            for (int i = 0; i < deckHeroButtonPool.Length; i++)
            {
                if (deckHeroButtonPool[i].NetIdGet() == netID)
                {
                    deckHeroButtonPool[i].gameObject.SetActive(false);
                    break;
                }
            }
            for (int i = 0; i < deckHeroButtons.Count; i++)
            {
                if (deckHeroButtons[i].NetIdGet() == netID)
                {
                    deckHeroButtons.Remove(deckHeroButtons[i]);
                    break;
                }
            }
        }
        // Reached for every state except game start once the list is non-empty, including states
        // that changed nothing.
        UpdateDeckHeroButtonPosition();
    }

    void AllLodingComplite()
    {
        if (PanelRoot.Contains<UIPanel_Message_WatingDirectHide>())
            PanelRoot.Hide<UIPanel_Message_WatingDirectHide>();
        
        for (int i = 0; i < deckHeroButtons.Count; i++)
        {
            deckHeroButtons[i].LodingUpdate(false);
        }
    }

    /// <summary>
    /// Text up to and including the first " : " (three characters, hence +3) is cut off for
    /// display, e.g. "Name : hi" shows "hi". The player's own lines go to RaidChatiing and other
    /// lines go to the matching hero button, while the full message is always added to the chat log
    /// as "NetPlay".
    /// </summary>
    public void OnChat(NetInfo.NetID netID, string message)
    {
        string DesignedMark = " : ";
        if(netID == NetGameMode.GetGameModet<NetBossRaidGameMode>().MyAvatarNet().GetNetInfo().GetNetID())
        {
            if (message.Contains(DesignedMark))
            {
                int TagIndex = message.IndexOf(DesignedMark);
                string Message_ = message.Substring(TagIndex + 3); ;
                RaidChatiing.ShowMessage(Message_);

            }
            else
            {
                RaidChatiing.ShowMessage(message);
            }
        }
        else if (null != deckHeroButtons && 0 < deckHeroButtons.Count)
        {
            for (int i = 0; i < deckHeroButtons.Count; i++)
            {
                if (deckHeroButtons[i].NetIdCheck(netID))
                {
                    if (message.Contains(DesignedMark))
                    {
                        int TagIndex = message.IndexOf(DesignedMark);
                        string Message_ = message.Substring(TagIndex + 3); ;
                        deckHeroButtons[i].ShowMessage(Message_);
                    }
                    else
                    {
                        deckHeroButtons[i].ShowMessage(message);
                    }
                }
            }
        }
        // This runs even when no button matches the sender.
        RootScript.Get<UIChatting>().ShowText(true);
        ChattingManager.chat_msg msg = new ChattingManager.chat_msg();
        msg.type = "NetPlay";
        msg.body = message;
        ChattingManager.instance.AddMessage(msg);
    }
}
