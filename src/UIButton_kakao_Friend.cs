/*
 * Drives one row of a friend list. It binds a FriendInfo to the name, profile image and
 * last-contact labels. It also keeps three action buttons (key sending, friendly battle and wake
 * invite) in step with cooldown data from CommunityManager. UpdateInfo fills the labels and then
 * calls the three Update*Time methods. Each of those looks up the friend's tag info for its own
 * tag type, then either enables its button or disables it and starts a countdown coroutine that
 * runs once per second. Each button handler shows a yes/no dialog whose yes path sends the
 * matching CommunityManager request; the key path then refreshes the grid's summary labels.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class UIButton_kakao_Friend : cUIScrollListBase
{
    /// <summary>
    /// The friend this row shows. When it is null, UpdateInfo does nothing, each Update*Time shows
    /// its disabled sprite, the countdown coroutines exit and no request is sent.
    /// </summary>
    public FriendInfo friendInfo;
    public UILabel label_Name;
    public UILabel label_ContactTime;
    public GameObject sprite_User_Image;

    // 스테미너
    public GameObject button_SendKey;
    /// <summary>
    /// Each button group has an icon, enabled and disabled backgrounds and a countdown label, all
    /// toggled together. The button's BoxCollider is switched along with them, so a disabled button
    /// takes no touches.
    /// </summary>
    public GameObject keySprite;
    public GameObject keyButtonEnable_Sprite;
    public GameObject keyButtonDisable_Sprite;
    public UILabel label_Time;

    // 친선대전    
    public GameObject button_Fight;
    public GameObject fightSprite;
    public GameObject fightButtonEnable_Sprite;
    public GameObject fightButtonDisable_Sprite;
    public UILabel label_FightTime;

    // 깨우기 초대
    public GameObject button_WakeInvite;
    public GameObject wakeinviteSprite;
    public GameObject wakeinviteButtonEnable_Sprite;
    public GameObject wakeinviteButtonDisable_Sprite;
    public UILabel label_wakeinviteTime;


    /// <summary>
    /// Runs the base cleanup first, then drops every reference so the destroyed row no longer holds
    /// the friend data or scene objects.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        friendInfo = null;
        label_Name = null;
        label_ContactTime = null;
        sprite_User_Image = null;
        button_SendKey = null;
        keySprite = null;
        keyButtonEnable_Sprite = null;
        keyButtonDisable_Sprite = null;
        label_Time = null;
        button_Fight = null;
        fightSprite = null;
        fightButtonEnable_Sprite = null;
        fightButtonDisable_Sprite = null;
        label_FightTime = null;
        button_WakeInvite = null;
        wakeinviteSprite = null;
        wakeinviteButtonEnable_Sprite = null;
        wakeinviteButtonDisable_Sprite = null;
        label_wakeinviteTime = null;
        
    }

    public void UpdateInfo()
    {
        if (friendInfo == null)
        {
            return;
        }

        // Skips all work while the community panel's KakaoFriends list is hidden, so the labels
        // keep whatever text they had.
        if (PanelRoot.Get<UIPanel_Community>().KakaoFriends.gameObject.activeSelf == false)
        {
            return;
        }
        // Labels are cleared first, so a friend missing from appFriends ends up with an empty name
        // rather than stale text.
        label_ContactTime.text = string.Empty;
        label_Name.text = string.Empty;

        label_Time.text = string.Empty;

        // Linear search of the platform friend list by platform user id; the first match wins.
        KakaoFriends.Friend findFriend = null;
        foreach (KakaoFriends.Friend fi in KakaoFriends.Instance.appFriends)
        {
            if (fi.userid == friendInfo.Platform_User_ID)
            {
                findFriend = fi;
                break;
            }
        }

        if (findFriend != null)
        {
            // Emoji are stripped from the platform nickname, and the in-game NicName is added in
            // brackets, giving "PlatformName(NicName)". The image URL is only set when a match
            // exists.
            string buddyName = string.Copy(findFriend.nickname);
            string newBuddyName = CommunityManager.instance.RemoveEmoji(buddyName);

            label_Name.text = string.Format("{0}({1})", newBuddyName, friendInfo.NicName);
            sprite_User_Image.GetComponent<ImageDownLoader>().URL = findFriend.profileImageUrl;
        }

        // Uses only the month and day of LoginTime. For example, month 5 and day 3 give the
        // latelyContact text, then " 5" plus the Month word, then " 3" plus the Day word, with a
        // trailing space.
        StringBuilder meg = new StringBuilder();
        meg.Append(LocaleString.Find("Common.latelyContact"));
        meg.Append(" " + friendInfo.LoginTime.Month + LocaleString.Find("Common.Month") + " ");
        meg.Append(friendInfo.LoginTime.Day + LocaleString.Find("Common.Day") + " ");
        label_ContactTime.text = meg.ToString();

        // The three calls touch separate objects, so their order does not matter.
        UpdateStaminaTime();
        UpdateFightTime();
        UpdateWakeInviteTime();
    }

    /// <summary>
    /// Missing tag info, or a remain_sec of zero or less, means there is no cooldown and the button
    /// is enabled. A positive remain_sec disables the button, shows the countdown label and
    /// restarts Coroutine_FightUpdate.
    /// </summary>
    public void UpdateFightTime()
    {
        if (friendInfo == null)
        {
            fightButtonDisable_Sprite.SetActive(true);
            fightButtonEnable_Sprite.SetActive(false);
            fightSprite.SetActive(false);
            return;
        }

        friend_tag_info_v25 info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.friend_battle);
        if (info != null)
        {
            if (info.remain_sec <= 0)
            {
                fightButtonDisable_Sprite.SetActive(false);
                label_FightTime.gameObject.SetActive(false);
                fightButtonEnable_Sprite.SetActive(true);
                fightSprite.SetActive(true);

                button_Fight.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                fightButtonDisable_Sprite.SetActive(true);
                label_FightTime.gameObject.SetActive(true);
                fightButtonEnable_Sprite.SetActive(false);
                fightSprite.SetActive(false);

                button_Fight.GetComponent<BoxCollider>().enabled = false;

                // Stopping by name before starting keeps a single countdown per row when this
                // method runs again. String-based StopCoroutine only stops coroutines that were
                // started with the same string.
                StopCoroutine("Coroutine_FightUpdate");
                StartCoroutine("Coroutine_FightUpdate");
            }
        }
        else
        {
            fightButtonDisable_Sprite.SetActive(false);
            label_FightTime.gameObject.SetActive(false);
            fightButtonEnable_Sprite.SetActive(true);
            fightSprite.SetActive(true);

            button_Fight.GetComponent<BoxCollider>().enabled = true;
        }

    }

    /// <summary>
    /// Re-reads the tag info on each pass instead of counting down locally, so the shown time
    /// changes only as CommunityManager's remain_sec changes. The loop ends when the friend or the
    /// tag info is gone.
    /// </summary>
    IEnumerator Coroutine_FightUpdate()
    {
        while (true)
        {
            if (friendInfo == null)
            {
                yield break;
            }

            friend_tag_info_v25 info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.friend_battle);

            if (info == null)
                yield break;
            // When the cooldown is over, this restores the enabled look and stops the named
            // coroutine. The label is hidden at that point, so the text written below in the same
            // pass is not seen.
            if (info.remain_sec <= 0)
            {
                fightButtonDisable_Sprite.SetActive(false);
                label_FightTime.gameObject.SetActive(false);
                fightButtonEnable_Sprite.SetActive(true);
                fightSprite.SetActive(true);

                button_Fight.GetComponent<BoxCollider>().enabled = true;
                StopCoroutine("Coroutine_FightUpdate");
            }

            // Formats remain_sec as HH:MM:SS; for example, 3725 gives 01:02:05. Only
            // TimeSpan.Hours is used, so 90000 seconds (one day and one hour) shows as 01:00:00.
            StringBuilder textTime = new StringBuilder();
            textTime.Append(TimeSpan.FromSeconds(info.remain_sec).Hours.ToString("D2"));
            textTime.Append(":");
            textTime.Append(TimeSpan.FromSeconds(info.remain_sec).Minutes.ToString("D2"));
            textTime.Append(":");
            textTime.Append(TimeSpan.FromSeconds(info.remain_sec).Seconds.ToString("D2"));
            label_FightTime.text = textTime.ToString();
            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// Same scheme as UpdateFightTime, but for the key tag type, using label_Time, button_SendKey
    /// and Coroutine_StamanaUpdate.
    /// </summary>
    public void UpdateStaminaTime()
    {
        if (friendInfo == null)
        {
            keyButtonDisable_Sprite.SetActive(true);
            keyButtonEnable_Sprite.SetActive(false);
            keySprite.SetActive(false);
            return;
        }

        friend_tag_info_v25 info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.key);
        if (info != null)
        {
            if (info.remain_sec <= 0)
            {
                keyButtonDisable_Sprite.SetActive(false);
                label_Time.gameObject.SetActive(false);
                keyButtonEnable_Sprite.SetActive(true);
                keySprite.SetActive(true);

                button_SendKey.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                keyButtonDisable_Sprite.SetActive(true);
                label_Time.gameObject.SetActive(true);
                keyButtonEnable_Sprite.SetActive(false);
                keySprite.SetActive(false);

                button_SendKey.GetComponent<BoxCollider>().enabled = false;

                // Same stop-then-start pairing as the fight countdown, so repeated calls leave one
                // key countdown running.
                StopCoroutine("Coroutine_StamanaUpdate");
                StartCoroutine("Coroutine_StamanaUpdate");
            }
        }
        else
        {
            keyButtonDisable_Sprite.SetActive(false);
            label_Time.gameObject.SetActive(false);
            keyButtonEnable_Sprite.SetActive(true);
            keySprite.SetActive(true);

            button_SendKey.GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Same once-per-second loop as Coroutine_FightUpdate, but for the key tag, writing to
    /// label_Time.
    /// </summary>
    IEnumerator Coroutine_StamanaUpdate()
    {
        while (true)
        {
            if (friendInfo == null)
            {
                yield break;
            }

            friend_tag_info_v25 info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.key);
            if (info == null)
                yield break;
            if (info.remain_sec <= 0)
            {
                keyButtonDisable_Sprite.SetActive(false);
                label_Time.gameObject.SetActive(false);
                keyButtonEnable_Sprite.SetActive(true);
                keySprite.SetActive(true);

                button_SendKey.GetComponent<BoxCollider>().enabled = true;
                StopCoroutine("Coroutine_StamanaUpdate");
            }

            StringBuilder textTime = new StringBuilder();
            textTime.Append(TimeSpan.FromSeconds(info.remain_sec).Hours.ToString("D2"));
            textTime.Append(":");
            textTime.Append(TimeSpan.FromSeconds(info.remain_sec).Minutes.ToString("D2"));
            textTime.Append(":");
            textTime.Append(TimeSpan.FromSeconds(info.remain_sec).Seconds.ToString("D2"));
            label_Time.text = textTime.ToString();
            yield return new WaitForSeconds(1.0f);
        }
    }

    public void OnPress_Button_Fight()
    {
        // A press is ignored when UITouchBlocker.TryLock(0.4f) returns false; the same guard opens
        // every button handler here.
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        // The cancel callback is null, so only the OK path does anything, and that runs
        // OnFightYes.
        PanelRoot.Show<UIPanel_Message_YesNo>()
            .ShowMessage(
                LocaleString.Find("Lobby.Community.Friend.FriendBattle"),
                OnFightYes,
                null,
                LocaleString.Find("Common.OK"),
                LocaleString.Find("Common.Cancel"));
    }


    void OnFightYes()
    {
        if (friendInfo == null)
        {
            return;
        }
        // The friend is read again at confirmation time, because the row may have been cleared
        // while the dialog was open.
        CommunityManager.instance.OnFriendMatchStart(friendInfo.ID);
    }




    public void OnPress_Button_Visit()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        if (friendInfo == null)
        {
            return;
        }

        // The back state is set before OnVisit, so it is already in place when the visit starts.
        RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_KaKaoFriends;
        VisitFriendManager.instance.OnVisit(friendInfo.ID, false);
    }

    /// <summary>
    /// A dialog appears only for friends found in appFriends. A message block on either side
    /// changes only the wording, and both dialogs send through OnClickYes.
    /// </summary>
    void OnButton_SendStamina()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        if (friendInfo != null)
        {
            KakaoFriends.Friend findFriend = null;
            foreach (KakaoFriends.Friend fi in KakaoFriends.Instance.appFriends)
            {
                if (fi.userid == friendInfo.Platform_User_ID)
                {
                    findFriend = fi;
                    break;
                }
            }

            if (findFriend == null)
                return;


            if (friendInfo.MessageBlocked ||
                findFriend.messageBlocked)
            {
                PanelRoot.Show<UIPanel_Message_YesNo>()
                .ShowMessage(
                    string.Format(LocaleString.Find("Lobby.Community.kakao.rejection"), findFriend.nickname),
                    OnClickYes,
                    null,
                    LocaleString.Find("Common.OK"),
                    LocaleString.Find("Common.Cancel"));
            }
            else
            {
                PanelRoot.Show<UIPanel_Message_YesNo>()
                .ShowMessage(
                    string.Format(LocaleString.Find("Lobby.Community.kakao.sendStamina"), findFriend.nickname),
                    OnClickYes,
                    null,
                    LocaleString.Find("Common.OK"),
                    LocaleString.Find("Common.Cancel"));
            }
        }

    }

    void OnClickYes()
    {
        StartCoroutine(Coroutine_SendStamana());
    }

    IEnumerator Coroutine_SendStamana()
    {
        if (friendInfo != null)
        {
            // Waits for the key tag request to finish, then calls RefreshLabelInfo on the
            // KakaoFriends list's UIGrid_Kakao_Friend. The button state is not updated here.
            yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(friendInfo.ID, CommunityManager.E_TagType.key, true));

            PanelRoot.Get<UIPanel_Community>().KakaoFriends.GetComponent<UIGrid_Kakao_Friend>().RefreshLabelInfo();
        }
    }

    /// <summary>
    /// While a wake-invite tag exists, this works like the other two methods. Without one, the
    /// button is enabled only when the friend's last login is at least KakaoFriendWake_Days whole
    /// days old.
    /// </summary>
    public void UpdateWakeInviteTime()
    {
        if (friendInfo == null)
        {
            wakeinviteButtonDisable_Sprite.SetActive(true);
            wakeinviteButtonEnable_Sprite.SetActive(false);
            wakeinviteSprite.SetActive(false);
            return;
        }

        friend_tag_info_v25 info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.friend_wakeinvite);
        if (info != null)
        {
            if (info.remain_sec <= 0)
            {
                wakeinviteButtonDisable_Sprite.SetActive(false);
                label_wakeinviteTime.gameObject.SetActive(false);
                wakeinviteButtonEnable_Sprite.SetActive(true);
                wakeinviteSprite.SetActive(true);

                button_WakeInvite.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                wakeinviteButtonDisable_Sprite.SetActive(true);
                label_wakeinviteTime.gameObject.SetActive(true);
                wakeinviteButtonEnable_Sprite.SetActive(false);
                wakeinviteSprite.SetActive(false);

                button_WakeInvite.GetComponent<BoxCollider>().enabled = false;

                StopCoroutine("Coroutine_WakeInviteUpdate");
                StartCoroutine("Coroutine_WakeInviteUpdate");
            }
        }
        else
        {
            // 친구가 로그인 한지 설정된 일수가 지났는지 확인
            TimeSpan ts = DateTime.Now - friendInfo.LoginTime;

            int day = (int)ConsoleValue.Find("KakaoFriendWake_Days");
            if (day <= ts.Days)
            {
                wakeinviteButtonDisable_Sprite.SetActive(false);
                label_wakeinviteTime.gameObject.SetActive(false);
                wakeinviteButtonEnable_Sprite.SetActive(true);
                wakeinviteSprite.SetActive(true);

                button_WakeInvite.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                // In this disabled case the icon stays visible and no countdown starts, since
                // there is no remain_sec to show.
                wakeinviteButtonDisable_Sprite.SetActive(true);
                label_wakeinviteTime.gameObject.SetActive(false);
                wakeinviteButtonEnable_Sprite.SetActive(false);
                wakeinviteSprite.SetActive(true);

                button_WakeInvite.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Same once-per-second loop as the other countdowns, but for the wake-invite tag, writing to
    /// label_wakeinviteTime.
    /// </summary>
    IEnumerator Coroutine_WakeInviteUpdate()
    {
        while (true)
        {
            if (friendInfo == null)
            {
                yield break;
            }

            friend_tag_info_v25 info = CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.friend_wakeinvite);

            if (info == null)
                yield break;
            if (info.remain_sec <= 0)
            {
                wakeinviteButtonDisable_Sprite.SetActive(false);
                label_wakeinviteTime.gameObject.SetActive(false);
                wakeinviteButtonEnable_Sprite.SetActive(true);
                wakeinviteSprite.SetActive(true);

                button_WakeInvite.GetComponent<BoxCollider>().enabled = true;
                StopCoroutine("Coroutine_WakeInviteUpdate");
            }

            StringBuilder textTime = new StringBuilder();
            textTime.Append(TimeSpan.FromSeconds(info.remain_sec).Hours.ToString("D2"));
            textTime.Append(":");
            textTime.Append(TimeSpan.FromSeconds(info.remain_sec).Minutes.ToString("D2"));
            textTime.Append(":");
            textTime.Append(TimeSpan.FromSeconds(info.remain_sec).Seconds.ToString("D2"));
            label_wakeinviteTime.text = textTime.ToString();
            yield return new WaitForSeconds(1.0f);
        }
    }

    void OnButton_SendWakeInvite()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        if (friendInfo == null)
            return;

        // The message uses the in-game NicName, whereas the key dialog uses the platform nickname.
        PanelRoot.Show<UIPanel_Message_YesNo>()
        .ShowMessage(
            string.Format(LocaleString.Find("Lobby.Community.Friend.WakeInvite_Msg"), friendInfo.NicName),
            OnWakeInviteYes,
            null,
            LocaleString.Find("Common.OK"),
            LocaleString.Find("Common.Cancel"));
    }

    void OnWakeInviteYes()
    {
        StartCoroutine(Coroutine_SendFriendWakeInvite());
    }

    public IEnumerator Coroutine_SendFriendWakeInvite()
    {
        if (friendInfo == null)
        {
            yield break;
        }
        // Unlike Coroutine_SendStamana, this coroutine refreshes nothing after the request.
        yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(friendInfo.ID, CommunityManager.E_TagType.friend_wakeinvite, true));
    }
}
