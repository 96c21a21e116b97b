/*
 * Shows the profile of a visited user in the top menu: thumbnail, nickname, level, guild mark and
 * vote-ranking icon, with all data read from VisitFriendManager.VisitUserInfo. Start waits for the
 * scene, and then for the visitor request to finish, before it fills in the guild mark. Refresh
 * fills in every field again and hands the chat notice label to the chat component once that
 * component exists. The button handlers go through UITouchBlocker before they open other panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPanel_TopMenu_Visit : MonoBehaviour {

	public UILabel Label_LV_Num;
	public UILabel Label_NicName;
	public UISlider Progress_Exp;
	public GameObject User_ThumbNail;
	[SerializeField]
	private UILabel labelChattingNotice = null;
	/// <summary>
	/// Cached in Awake from the select-character scene and used to open events.
	/// </summary>
	private UIEventReceiver_SelectCharState m_SelectCharState = null;

	// 길드 마크 표시
	public GameObject GuildMark;
	public UITextureFromAssetBundle GuildMarkIcon;
	public UITextureFromAssetBundle GuildMarkBack;
	public UILabel GuildName;

	public UIVoteRankingIcon VoteRewardIcon;

	/// <summary>
	/// Holds the nickname label's original local position, captured on the first Refresh, so that
	/// later shifts never build on each other.
	/// </summary>
	private Vector3 prevPos = Vector3.zero;
	private bool bIsFirstSet = true;

	void Awake()
	{
		PanelRoot.Register<UIPanel_TopMenu_Visit>( this );
		m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
	}

	IEnumerator Start()
	{
		while( !SceneState_SelectChar.instance.isStarted )
		{
			yield return new WaitForEndOfFrame();
		}
		StartCoroutine( Coroutine_RequestGuildInfo() );
	}

	void OnDestroy()
	{
		Label_LV_Num = null;
		Label_NicName = null;
		Progress_Exp = null;
		User_ThumbNail = null;
		labelChattingNotice = null;
		m_SelectCharState = null;
		GuildMark = null;
		GuildMarkIcon = null;
		GuildMarkBack = null;
		GuildName = null;
		VoteRewardIcon = null;
	}

	public void Refresh()
	{
		User_ThumbNail.GetComponent<ImageDownLoader>().URL = VisitFriendManager.instance.VisitUserInfo.ProfileImageUrl;
		Label_NicName.text = VisitFriendManager.instance.VisitUserInfo.NickName;
		Label_LV_Num.text = VisitFriendManager.instance.VisitUserInfo.AccountLV.ToString();
	
		if( bIsFirstSet )
		{
			prevPos = Label_NicName.transform.localPosition;
			bIsFirstSet = false;
		}

		if( VoteRewardIcon.SetHeroVoteRanking( VisitFriendManager.instance.VisitUserInfo.user_no ) )
		{
			// When the vote icon is shown, the name moves right by half the small icon width; for
			// example, a width of 40 gives an offset of 20.
			Label_NicName.transform.localPosition = prevPos + Vector3.right * VoteRewardIcon.IconSmallWith * 0.5f;
		}
		else
		{
			Label_NicName.transform.localPosition = prevPos;
		}
		
		// The experience bar is always shown as full for a visited user.
		Progress_Exp.sliderValue = 1.0f;

		if ( VisitFriendManager.instance.VisitUserInfo.GuildNo <= 0 )
		{
			GuildMark.SetActive( false );
		}
		else
		{
			GuildMark.SetActive( true );
			GuildName.text = VisitFriendManager.instance.VisitUserInfo.GuildName;
			GuildMarkBack.spriteName = VisitFriendManager.instance.VisitUserInfo.markBack_icon_index.ToString();
			GuildMarkIcon.spriteName = VisitFriendManager.instance.VisitUserInfo.mark_icon_index.ToString();
		}
		
		StartCoroutine( Coroutine_ActiveChatting() );
	}

	/// <summary>
	/// Waits frame by frame until UIChatting is registered, then gives it this panel's notice
	/// label.
	/// </summary>
	private IEnumerator Coroutine_ActiveChatting()
	{
		while( !RootScript.ContainsKey<UIChatting>() )
		{
			yield return new WaitForEndOfFrame();
		}
		
		RootScript.Get<UIChatting>().SetLabel( this.labelChattingNotice );
	}

	/// <summary>
	/// Polls until the visitor request succeeds. A GuildNo of zero or below hides the guild mark.
	/// </summary>
	private IEnumerator Coroutine_RequestGuildInfo()
	{
		while( !VisitFriendManager.instance.RequestVisiterOK )
		{
			yield return new WaitForEndOfFrame();
		}

		if ( VisitFriendManager.instance.VisitUserInfo.GuildNo <= 0 )
		{
			GuildMark.SetActive( false );
			yield break;
		}

		GuildMark.SetActive( true );
		GuildName.text = VisitFriendManager.instance.VisitUserInfo.GuildName;
		GuildMarkBack.spriteName = VisitFriendManager.instance.VisitUserInfo.markBack_icon_index.ToString();
		GuildMarkIcon.spriteName = VisitFriendManager.instance.VisitUserInfo.mark_icon_index.ToString();
	}

	public void OnClick_Chatting()
	{
		if( UITouchBlocker.TryLock() == false )
		{
			return;
		}
		
		PanelRoot.Show<UIPanel_Chatting>();
	}

	void OnClick_Button_Event()
	{	if( UITouchBlocker.TryLock() == false )
		{
			return;
		}
		
		m_SelectCharState.OnOpen_Event();
	}

	void OnClick_Button_VisitUserLvExtension()
	{
		// Ignored until the scene's notice has ended; the touch lock is taken only after this
		// check.
		if( SceneState_SelectChar.instance.isAfterNoticeEnded == false)
		{
			return;
		}

		if( UITouchBlocker.TryLock() == false )
		{
			return;
		}

		PanelRoot.Show<UIPanel_UserLvExtension>().VisitMode = true;
	}
}
