/*
 * Runs the bottom menu shown while visiting another user's lobby. On each show begin it places the
 * visible buttons into the button_positions slots: the hero button always goes in slot 0, the
 * friend request button comes next if the visited user is not a friend, and the guild button comes
 * next if the user belongs to a guild. Every click handler needs UITouchBlocker.TryLock(0.4f) to
 * succeed. The handlers open hero info, send a friend request, open the visited guild's info, or
 * close the visit.
 */
using UnityEngine;
using System.Collections;


public class UIPanel_BottomMenu_Visit : MonoBehaviour
{
	/// <summary>
	/// Layout slots filled in order by begineVisit. Up to three slots get used, for the hero,
	/// friend and guild buttons.
	/// </summary>
	public Transform[]	button_positions;
	public Transform	trans_hero;
	public Transform	trans_friend;
	public Transform	trans_guild;

	public	GameObject	sprite_HeroInfo;
	public	GameObject	button_Exit;
	public	GameObject	friendRequest;
	public	GameObject	button_guild;

	public	UITextureFromAssetBundle	GuildMarkIcon;
	public	UITextureFromAssetBundle	GuildMarkBack;
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_BottomMenu_Visit>(this);		
		// begineVisit is hooked to show begin, so the layout is rebuilt for every visit.
		GetComponent<ShowHidePanel>().onShowBegin = begineVisit;
	}

	void OnDestroy()
	{
		button_positions = null;
		trans_hero	= null;
		trans_friend	= null;
		trans_guild	= null;

		sprite_HeroInfo	= null;
		button_Exit		= null;
		friendRequest	= null;
		button_guild	= null;

		GuildMarkIcon = null;
		GuildMarkBack = null;
	}
	
	IEnumerator Start()
	{
		while(SceneState_SelectChar.instance.isStarted == false)
		{
			yield return new WaitForEndOfFrame();
		}
	}

	public void begineVisit()
	{
		// iIndex is the next free slot. For a visited user who is not a friend and has a guild,
		// the layout is hero 0, friend 1, guild 2. For a friend with a guild, it is hero 0, guild
		// 1.
		int iIndex = 0;
		
		trans_hero.parent = button_positions[iIndex].transform;
		trans_hero.localPosition = Vector3.zero;
		iIndex++;
		
		FriendInfo	friend_Info;
		VisitFriendManager.stVisitInfo visitInfo = VisitFriendManager.instance.VisitUserInfo;
		// A user_no of 0 only hides the friend request button. The guild button is not changed on
		// this path.
		if(visitInfo.user_no == 0)
		{
			friendRequest.SetActive(false);
		}
		else
		{
			friend_Info = CommunityManager.instance.FindFriendInfo(VisitFriendManager.instance.VisitUserInfo.user_no) as FriendInfo;
			
			if(friend_Info == null) // ģ���� �ƴ϶��
			{
				friendRequest.SetActive(true);
				trans_friend.parent = button_positions[iIndex].transform;
				trans_friend.localPosition = Vector3.zero;
				iIndex++;
			}
			else
			{
				friendRequest.SetActive(false);
			}
		
			if(VisitFriendManager.instance.VisitUserInfo.GuildNo > 0)
			{
				button_guild.SetActive(true);

				trans_guild.parent = button_positions[iIndex].transform;
				trans_guild.localPosition = Vector3.zero;
				iIndex++;
			}
			else
			{
				button_guild.SetActive(false);
			}
		}
	}
	

	void Update()
	{
		
	}
 
    void OnCkick_Button_HeroInfo()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }

        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenVisitHeroInfo();
    }

    void OnCkick_Button_FriendRequest()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }

        StartCoroutine(Coroutine_FriendRequest());
    }

	IEnumerator Coroutine_FriendRequest()
	{
		// If CheckSendFriendRequest returns false, a message is shown and no request is sent.
		if(CommunityManager.instance.CheckSendFriendRequest() == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.MaxRecommand"));
			yield break;
		}
		
		// ģ�� �ʴ�
		VisitFriendManager.stVisitInfo visitInfo = VisitFriendManager.instance.VisitUserInfo;
		// A user_no of 0 means there is no one to invite, so the coroutine ends without a request.
		if(visitInfo.user_no == 0)
		{
			yield break;
		}
		
		yield return StartCoroutine(CommunityManager.instance.Coroutine_UpdateAddFriendRequest(VisitFriendManager.instance.VisitUserInfo.user_no));
		
		yield break;
	}

    void OnCkick_Button_Guild()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
        {
            return;
        }

        StartCoroutine(Coroutine_RequestFriendGuild());
		Debug.Log("ģ�� �湮 : ���� ����");
    }

    IEnumerator Coroutine_RequestFriendGuild()
    {
		// Waits for the guild search by the visited user's GuildName. The info panel opens only
		// when ServerReadOK is true, and it receives GuildManager's VisitGuildInfo.
		yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Search_Visit(VisitFriendManager.instance.VisitUserInfo.GuildName));
		
		if(GuildManager.instance.ServerReadOK == true)
		{
			// ģ���� ��� ������ GuildManager.instance.VisitGuildInfo �� �����ִ�.
			// UIPanel_Guild_Visit_Info �α����ϰ� ���������.
			UIPanel_Guild_Visit_Info info = PanelRoot.Show<UIPanel_Guild_Visit_Info>();
			info.guildInfo = GuildManager.instance.VisitGuildInfo;
		}
    }

	void OnClick_Button_Close()
	{
		if( UITouchBlocker.TryLock( 0.4f) == false)
		{ return;}

		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseVisit();
	}
}
