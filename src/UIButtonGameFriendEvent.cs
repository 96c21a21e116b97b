/*
 * Drives one row of the in-game friends list. UpdateInfo fills the hero icon, profile image, name,
 * last-login date and stamina line from friendInfo. Start, and then every frame Update, ask
 * CommunityManager for the key and battle tag timers and switch each button between an enabled
 * look and a disabled countdown. The delete, send-key, visit and fight handlers take a short touch
 * lock, then either open a yes/no panel or start a manager coroutine. After a delete or a key send
 * finishes, the row asks the friend list grid to refresh.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// friendInfo must be assigned before Start runs, because Start and every Update read friendInfo.ID
/// to look up the timers.
/// </summary>
public class UIButtonGameFriendEvent : cUIScrollListBase
{
	public FriendInfo		friendInfo;
	public GameObject		button_SendKey;
	public GameObject		keySprite;
	public GameObject		keyButtonEnable_Sprite;
	public GameObject		keyButtonDisable_Sprite;
	public UILabel			label_Time;
	public GameObject		heroIcon;
	public UILabel			Label_LoginTime;
	public UILabel			Label_SendStamanaTime;
	public UILabel			label_Name;
	public GameObject		button_Fight;
	public GameObject		fightSprite;
	public GameObject		fightButtonEnable_Sprite;
	public GameObject		fightButtonDisable_Sprite;
	public UILabel			label_FightTime;
	public GameObject		sprite_User_Image;
	public UIVoteRankingIcon Vote_Reward_Icon;

	/// <summary>
	/// These two fields record the name label's layout position once, so the vote icon offset is
	/// always applied from the original spot.
	/// </summary>
	bool bIsFirstSet = true;
	Vector3 prevPos;

	public override void OnDestroy()
	{
		base.OnDestroy();

		friendInfo = null;
		button_SendKey = null;
		keySprite = null;
		keyButtonEnable_Sprite = null;
		keyButtonDisable_Sprite = null;
		label_Time = null;
		heroIcon = null;
		Label_LoginTime = null;
		Label_SendStamanaTime = null;
		label_Name = null;
		button_Fight = null;
		fightSprite = null;
		fightButtonEnable_Sprite = null;
		fightButtonDisable_Sprite = null;
		label_FightTime = null;
		sprite_User_Image = null;
		Vote_Reward_Icon = null;
	}

	public void UpdateInfo()
	{

		if (friendInfo == null)
		{
			return;
		}

		// Skips all work while the game-friends tab object is inactive, so hidden rows do not
		// touch their components.
		if (!PanelRoot.Get<UIPanel_Community>().GameFriends.gameObject.activeSelf)
			return;

		heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = friendInfo.m_HeroInfo;

		// When the profile image is flagged as blocked, an empty URL is assigned in place of the
		// friend's link.
		if (!friendInfo.KakaoProfileImageBlocked)
			sprite_User_Image.GetComponent<ImageDownLoader>().URL = friendInfo.Img_Link_Url;
		else
			sprite_User_Image.GetComponent<ImageDownLoader>().URL = string.Empty;

		label_Name.text = friendInfo.NicName;

		// Without this one-time capture, every later UpdateInfo call would add IconWith again and
		// push the name further right.
		if (bIsFirstSet)
		{
			prevPos = label_Name.transform.localPosition;
			bIsFirstSet = false;
		}

		if (null != Vote_Reward_Icon)
		{
			if (Vote_Reward_Icon.SetHeroVoteRanking(friendInfo.ID))
			{
				//label_Name 보정
				label_Name.transform.localPosition = prevPos + Vector3.right * Vote_Reward_Icon.IconWith;
			}
			else
			{
				label_Name.transform.localPosition = prevPos;
			}
		}

		System.Text.StringBuilder sb = new System.Text.StringBuilder();

		// 마지막접속일
		sb.Append(LocaleString.Find("Common.latelyContact"));

		// 월
		sb.Append(" " + friendInfo.LoginTime.Month + LocaleString.Find("Common.Month") + " ");

		// 일
		sb.Append(friendInfo.LoginTime.Day + LocaleString.Find("Common.Day") + " ");

		Label_LoginTime.text = sb.ToString();

		// A count of zero shows the "none" text. Otherwise month, day and count fill arguments 0
		// to 2 of the localized format.
		if (friendInfo.TagmeCount == 0)
		{
			Label_SendStamanaTime.text = LocaleString.Find("Lobby.Community.NoneStamanaTime");
		}
		else
		{
			// [u] 스태미너 [c][ffe400]00.00 00:00 - 000[-][/c]
			Label_SendStamanaTime.text = string.Format(LocaleString.Find("Lobby.Community.SendStamanaTime"),
				friendInfo.TagmeTime.Month, friendInfo.TagmeTime.Day, friendInfo.TagmeCount);
		}
	}

	void Start()
	{
		UpdateStaminaTime();
		UpdateFightTime();
	}

	void Update()
	{
		UpdateStaminaTime();
		UpdateFightTime();
	}

	public void UpdateFightTime()
	{
		// The battle timer uses the same three outcomes as UpdateStaminaTime: no tag info, a
		// remain_sec of zero or less, or a positive countdown.
		friend_tag_info_v25 info =
			CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.friend_battle);
		if (info != null)
		{
			// A finished or negative timer shows the enabled sprites, hides the countdown and
			// turns the collider on so presses reach the button.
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
				// Turning off the BoxCollider stops touches on the button while the countdown
				// runs.
				button_Fight.GetComponent<BoxCollider>().enabled = false;

				long time = info.remain_sec;

				// TimeSpan components drop whole days. For example, 3725 seconds shows 01:02:05,
				// while 90000 seconds (one day and one hour) shows 01:00:00.
				label_FightTime.text = string.Format("{0}:{1}:{2}",
					System.TimeSpan.FromSeconds(time).Hours.ToString("D2"),
					System.TimeSpan.FromSeconds(time).Minutes.ToString("D2"),
					System.TimeSpan.FromSeconds(time).Seconds.ToString("D2"));
			}
		}
		else
		{
			// If there is no tag record for this friend, the button is treated as ready.
			fightButtonDisable_Sprite.SetActive(false);
			label_FightTime.gameObject.SetActive(false);
			fightButtonEnable_Sprite.SetActive(true);
			fightSprite.SetActive(true);
			button_Fight.GetComponent<BoxCollider>().enabled = true;

		}
	}

	public void UpdateStaminaTime()
	{
		friend_tag_info_v25 info =
			CommunityManager.instance.FindFriendTagInfo(friendInfo.ID, CommunityManager.E_TagType.key);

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

				long time = info.remain_sec;

				label_Time.text = string.Format("{0}:{1}:{2}",
					System.TimeSpan.FromSeconds(time).Hours.ToString("D2"),
					System.TimeSpan.FromSeconds(time).Minutes.ToString("D2"),
					System.TimeSpan.FromSeconds(time).Seconds.ToString("D2"));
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

	public void OnPress_Button_Delete()
	{
		if (friendInfo == null)
			return;

		// 중첩 터치 가드
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		// Confirming in the dialog runs OnClickYes, which starts Coroutine_Delete. Cancel passes
		// null, so nothing happens.
		string msg = string.Format(LocaleString.Find("Lobby.Community.kakao.DelFriend"), friendInfo.NicName);

		// 네
		// 아니오
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
			msg,
			OnClickYes, null,
			LocaleString.Find("Common.Delete"),
			LocaleString.Find("Common.Cancel"));
	}

	void OnClickYes()
	{
		StartCoroutine(Coroutine_Delete());
	}

	IEnumerator Coroutine_Delete()
	{
		// The list refresh waits for the manager's delete coroutine to finish, so the grid is
		// rebuilt after the removal.
		yield return StartCoroutine(CommunityManager.instance.Coroutine_UpdateDeleteFriend(friendInfo.ID));

		PanelRoot.Get<UIPanel_Community>().GameFriends.GetComponent<UIGrid_FriendList>().ReFreshFriendsList();
	}

	void OnPress_Button_GiftGem()
	{
		string msg = string.Format(LocaleString.Find("Lobby.Community.kakao.GiftJem"), friendInfo.NicName);

		// 네
		// 아니오
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
			msg,
			OnClickYesGiftGem, null,
			LocaleString.Find("Common.OK"),
			LocaleString.Find("Common.Cancel"));
	}

	void OnClickYesGiftGem()
	{
	}

	public void OnPress_Button_Visit()
	{
		if (friendInfo == null)
			return;

		// 중첩 터치 가드
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		// The friends state is recorded as the back state before VisitFriendManager starts the
		// visit.
		RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Friends;

		VisitFriendManager.instance.OnVisit( friendInfo.ID );
	}

	public void OnPress_Button_SendKey()
	{
		if (friendInfo == null)
			return;

		// 중첩 터치 가드
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		StartCoroutine(Coroutine_SendKey());
	}

	IEnumerator Coroutine_SendKey()
	{
		// After the key tag request completes, only the grid's labels are refreshed, not the whole
		// list.
		yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(friendInfo.ID, CommunityManager.E_TagType.key ));

		PanelRoot.Get<UIPanel_Community>().GameFriends.GetComponent<UIGrid_FriendList>().RefreshLabelInfo();
	}

	//pvp 줌
	public void OnPress_Button_Fight()
	{
		if (friendInfo == null)
			return;

		// 중첩 터치 가드
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		// 교우와 스파링을 하시겠습니까?
		// 네
		// 아니오
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Community.Friend.FriendBattle"),
			OnFightYes, null,
			LocaleString.Find("Common.OK"),
			LocaleString.Find("Common.Cancel"));
	}

	/// <summary>
	/// Yes callback of the fight confirmation. It hands the friend's ID to CommunityManager to
	/// start the match.
	/// </summary>
	public void OnFightYes()
	{
		CommunityManager.instance.OnFriendMatchStart(friendInfo.ID);
	}
}
