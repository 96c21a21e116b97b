/*
 * Fills one row of the arena friend list from a FriendInfo. Its click handlers start a friend
 * match or visit the friend. Setting friendInfo redraws the row at once, and a row whose info or
 * hero is null keeps its previous contents.
 */
using UnityEngine;

public class UIItem_ArenaNet_Friend : cUIScrollListBase
{
	public UILabel label_Friend;
	public UILabel label_HeroName;
	public UILabel label_Lv;
	public UILabel Label_Nic;
    public UIHero_Icon Hero_Icon;
    public GameObject KakaoIcon;
    public UIVoteRankingIcon Vote_Reward_Icon;

    Vector3 prevPos;
	FriendInfo m_friendInfo;
	public FriendInfo friendInfo
	{
		get
		{
			return m_friendInfo;
		}
		set
		{
			m_friendInfo = value;
			Update_FriendInfo();
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		label_Friend = null;
		label_HeroName = null;
		label_Lv = null;
		Label_Nic = null;
		Hero_Icon = null;
        KakaoIcon = null;
        Vote_Reward_Icon = null;

        m_friendInfo = null;
	}

    bool bIsFirstSet = true;

	void Update_FriendInfo()
	{
		if (m_friendInfo == null)
		{
			return;
		}

		if (m_friendInfo.m_HeroInfo == null)
		{
			return;
		}

        // When ID is 0, the row shows the Lobby.HeroExample.Title text and an empty level instead
        // of the friend title and level.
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
        
		label_HeroName.text = m_friendInfo.m_HeroInfo.Name;
		Label_Nic.text = m_friendInfo.NicName;
		Hero_Icon.heroInfo = m_friendInfo.m_HeroInfo;
        // The nickname's starting position is captured only on the first fill, so each later shift
        // is measured from that base. For example, an icon width of 20 places the label at prevPos
        // plus 20 on x every time, not 20 further on.
        if(bIsFirstSet)
        {
            prevPos = Label_Nic.transform.localPosition;
            bIsFirstSet = false;
        }

        if(null != Vote_Reward_Icon)
        {
            if (Vote_Reward_Icon.SetHeroVoteRanking(m_friendInfo.ID) == true)
            {
                Label_Nic.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconSmallWith;
            }
            else
            {
                Label_Nic.transform.localPosition = prevPos;
            }
        }

        // The icon is shown for any login platform other than System.
        if (m_friendInfo.Flatform_Logined != FriendInfo.E_FlatformType.System)
        {
            KakaoIcon.SetActive(true);
        }
        else
        {
            KakaoIcon.SetActive(false);
        }

    }

	void OnClick_Ready()
	{
		// Taps that fall inside the touch blocker's lock window are dropped. A tap that passes
		// starts a new 0.4 second lock.
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		// Mode and friend number are stored on the manager even when the arena panel is not open.
		// In that case OnReady is not called.
		ArenaNetManager.instance.ArenaNetMode = ArenaNetManager.eArenaNetMode.Friend;
		ArenaNetManager.instance.FriendUserNo = m_friendInfo.ID;
		
        if (PanelRoot.Contains<UIPanel_BattleArenaNet>())
		{
            PanelRoot.Get<UIPanel_BattleArenaNet>().OnReady();
		}
	}

	void OnClick_Visit()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

        RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_ArenaNetFriend;
        VisitFriendManager.instance.OnVisit(friendInfo.ID, false);
	}
}
