/*
 * A list item that shows one friend's hero for party selection. OnEnable resets the buttons to the
 * select state, then fills the labels from friendInfo. If CommunityManager holds a join_friend tag
 * for this friend with seconds remaining, the buttons are hidden and a countdown appears instead.
 * A coroutine then redraws that countdown each second until remain_sec reaches zero. The select
 * and clear handlers toggle the same four objects and set or clear CommunityManager.JoinFriend and
 * Player_Info.PartyFriend.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class UIHelperInfo : MonoBehaviour
{
    public UILabel      label_Friend;
    public UILabel      label_HeroName;
    public UILabel      label_Lv;
    public UILabel      Label_Nic;
    public UIHero_Icon  Hero_Icon;
    
    public GameObject   button_Clear;
    public GameObject   button_Select;

    public GameObject   Select;
    public GameObject   Remind_Time;
    public GameObject   KakaoIcon;

    public UILabel      label_Time;

    public UIVoteRankingIcon Vote_Reward_Icon;

    /// <summary>
    /// True while the countdown is showing, so Update_Button_Clear leaves the item alone. Only
    /// OnEnable sets it back to false.
    /// </summary>
    private bool isUse = false;

    private FriendInfo m_friendInfo;
    
    public FriendInfo friendInfo
    {
        get { return m_friendInfo; }
        set { m_friendInfo = value; }
    }

    private friend_tag_info_v25 tagInfo = null;

    /// <summary>
    /// The nickname label's starting local position, captured on the first fill. Later vote-icon
    /// shifts are measured from it, so repeated fills don't push the label further right.
    /// </summary>
    private Vector3 prevPos;
    private bool bIsFirstSet = true;

    void OnEnable()
    {
        isUse = false;
        Update_Button_Clear();
        Update_FriendInfo();
    }

    void OnDestroy()
    {
        label_Friend = null;
        label_HeroName = null;
        label_Lv = null;
        Label_Nic = null;
        Hero_Icon = null;
        button_Clear = null;
        button_Select = null;
        Select = null;
        Remind_Time = null;
        KakaoIcon = null;
        label_Time = null;
        m_friendInfo = null;
        Vote_Reward_Icon = null;
    }

    private void Update_FriendInfo()
    {
        if (m_friendInfo == null)
        {
            return;
        }
        if (m_friendInfo.m_HeroInfo == null)
        {
            return;
        }
        // ID 0 is shown with the example-hero title and no level text.
        if (m_friendInfo.ID == 0)
        {
            label_Friend.text = LocaleString.Find("Lobby.HeroExample.Title");
            label_Lv.text = string.Empty;
        }
        else
        {
            label_Lv.text = "Lv. " + m_friendInfo.Lv.ToString();
            label_Friend.text = LocaleString.Find("Lobby.Friend");
        }
        label_HeroName.text     = m_friendInfo.m_HeroInfo.Name;
        Label_Nic.text          = m_friendInfo.NicName;

        Hero_Icon.heroInfo      = m_friendInfo.m_HeroInfo;

        // KakaoIcon is only switched on here, never off.
        if (m_friendInfo.Flatform_Logined != FriendInfo.E_FlatformType.System)
        {
            KakaoIcon.SetActive(true);
        }

        if (bIsFirstSet)
        {
            prevPos = Label_Nic.transform.localPosition;
            bIsFirstSet = false;
        }
        // Skipped for ID 0. When the friend has a vote ranking, the nickname moves right by the
        // icon width from prevPos; otherwise it returns to prevPos.
        if (null != Vote_Reward_Icon && m_friendInfo.ID != 0)
        {
            if (Vote_Reward_Icon.SetHeroVoteRanking(m_friendInfo.ID))
                Label_Nic.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconSmallWith;
            else
                Label_Nic.transform.localPosition = prevPos;
        }

        // The tag lookup picks one of three states: no tag or an expired tag makes the item
        // selectable, and remaining time shows the countdown.
        tagInfo = CommunityManager.instance.FindFriendTagInfo(m_friendInfo.ID, CommunityManager.E_TagType.join_friend);

        if(tagInfo != null)
        {
            if(tagInfo.remain_sec <= 0)
            {
                Select.SetActive(false);
                button_Clear.SetActive(false);
                button_Select.SetActive(true);
                Remind_Time.SetActive(false);
            }
            else
            {
                isUse = true;
                Select.SetActive(false);
                button_Clear.SetActive(false);
                button_Select.SetActive(false);
                Remind_Time.SetActive(true);
                StartCoroutine("Coroutine_Update");
            }
        }
        else
        {
            Select.SetActive(false);
            button_Clear.SetActive(false);
            Remind_Time.SetActive(false);
            button_Select.SetActive(true);
        }
    }

    /// <summary>
    /// Re-reads tagInfo.remain_sec once a second and shows it as hours, minutes and seconds, each
    /// two digits. For example, 3725 seconds becomes "01:02:05".
    /// </summary>
    IEnumerator Coroutine_Update()
    {
        while (true)
        {
            // When the time runs out, the item switches back to the selectable state.
            if(tagInfo.remain_sec <= 0)
            {
                Select.SetActive(false);
                button_Clear.SetActive(false);
                Remind_Time.SetActive(false);
                button_Select.SetActive(true);
                StopCoroutine("Coroutine_Update");
            }
            StringBuilder textTime = new StringBuilder();
            textTime.Append(System.TimeSpan.FromSeconds(tagInfo.remain_sec).Hours.ToString("D2"));
            textTime.Append(":");
            textTime.Append(System.TimeSpan.FromSeconds(tagInfo.remain_sec).Minutes.ToString("D2"));
            textTime.Append(":");
            textTime.Append(System.TimeSpan.FromSeconds(tagInfo.remain_sec).Seconds.ToString("D2"));
            if (null != label_Time)
                label_Time.text = textTime.ToString(); 
            yield return new WaitForSeconds(1.0f);
        }
    }

    void Awake()
    {

    }

    private void OnClick_Button_Hero()
    {
        
    }

    private void OnClick_Button_Select()
    {
        // A 0.4 s touch lock. The click is ignored if the lock can't be taken, which drops rapid
        // repeat taps.
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        // Clears selections in whichever panel is open, preferring BuffShopNFriends, before
        // marking this item, so only one friend stays selected.
        if (PanelRoot.Contains<UIPanel_BuffShopNFriends>())
            PanelRoot.Get<UIPanel_BuffShopNFriends>().ClearAllSelectFriendsList();
        else
            PanelRoot.Get<UIPanel_StageInfo>().ClearAllSelectFriendsList();

        button_Select.SetActive(false);

        Remind_Time.SetActive(false);
        button_Clear.SetActive(true);
        Select.SetActive(true);
        // Records the choice globally; OnClick_Button_Clear sets both values back to null.
        CommunityManager.instance.JoinFriend = m_friendInfo;
        Player_Info.instance.PartyFriend = m_friendInfo.m_HeroInfo;
    }

    private void OnClick_Button_Clear()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        Select.SetActive(false);
        button_Clear.SetActive(false);

        Remind_Time.SetActive(false);
        button_Select.SetActive(true);

        // Clearing also unchecks the extra friend-time checkbox on the same panel.
        if (PanelRoot.Contains<UIPanel_BuffShopNFriends>())
        {
            if (PanelRoot.Get<UIPanel_BuffShopNFriends>().checkbox_Add_FriendTime.isChecked)
            {
                PanelRoot.Get<UIPanel_BuffShopNFriends>().checkbox_Add_FriendTime.isChecked = false;
            }
        }
        else
            if (PanelRoot.Get<UIPanel_StageInfo>().checkbox_Add_FriendTime.isChecked)
            {
                PanelRoot.Get<UIPanel_StageInfo>().checkbox_Add_FriendTime.isChecked = false;
            }
        
        CommunityManager.instance.JoinFriend = null;
        Player_Info.instance.PartyFriend = null;
    }

    /// <summary>
    /// Resets the item to the select state unless a countdown is running.
    /// </summary>
    public void Update_Button_Clear()
    {
        if (!isUse)
        {
            Select.SetActive(false);
            button_Clear.SetActive(false);
            Remind_Time.SetActive(false);
            button_Select.SetActive(true);
        }
    }


}
