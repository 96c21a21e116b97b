/*
 * Shows a popup listing the friend requests the player has sent, using a recycled scroll list. The
 * panel class registers itself with PanelRoot and UndoRoot in Awake. In Start it takes the entries
 * of FriendSendedRequestList whose user_status is 0 and sorts them by upt_time, oldest first.
 * UIDraggablePanel2 then calls UpdateItem to bind them to rows. Each row is a
 * UIItem_FriendSendedRequest, which shows a hero icon, level, nickname, request date and an
 * optional vote icon, and offers visit and cancel actions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIItem_FriendSendedRequest : cUIScrollListBase
{
	public sended_req_info_v25 sendedRequestInfo;

	public UILabel Label_Lv;
	public UILabel Label_UserNick;
	public UILabel Label_SendedDate;
	public GameObject heroIcon;
    public UIVoteRankingIcon Vote_Reward_Icon;


	/// <summary>
	/// Captured on the first Update_Info call as the nickname label's starting position; later
	/// shifts are measured from it, so repeated calls do not add up.
	/// </summary>
	private Vector3 prevPos;
	private bool bIsFirstSet = true;
	public override void OnDestroy()
	{
		base.OnDestroy();
		sendedRequestInfo = null;

		Label_Lv = null;
		Label_UserNick = null;
		Label_SendedDate = null;
		heroIcon = null;
        Vote_Reward_Icon = null;
	}

	public void Update_Info()
	{
		if ( sendedRequestInfo == null  )
			return;


		// A hero is assigned to the icon only when the parser returns data and CreateHero_ByIndex
		// returns a hero; otherwise the icon is left unchanged.
		CommunityManager.Meta_public_data metaData = CommunityManager.instance.PublicData_Ver1_Parser( sendedRequestInfo.public_data);
		HeroInfo newHero;
		if ( metaData != null )
		{
		
			// The three middle arguments are passed as 0, and the transcend level is narrowed to
			// byte.
			newHero = Player_Info.instance.CreateHero_ByIndex(metaData.heroIndex, metaData.level, 0, 0, 0, metaData.enchantLevel, (byte)metaData.transcend_Lv);
			if ( newHero != null )
			{
				newHero.SetEssenceStempInfo(metaData.essenceStamp, true);

				heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = newHero;
			}
		}

		Label_Lv.text = "Lv." + sendedRequestInfo.user_level.ToString();
		Label_UserNick.text = sendedRequestInfo.nick_name;

		System.Text.StringBuilder Builder = new System.Text.StringBuilder();

		Builder.Append(LocaleString.Find("Lobby.Community.Friend.RequestList.RequestDate"));
		// Builds "<label> : <month><month text> <day><day text> ". For example, month 3 and day 7
		// give " : 3" plus the month text, then "7" plus the day text.
		Builder.Append(" : " + sendedRequestInfo.upt_time.Month + LocaleString.Find("Common.Month") + " ");
		Builder.Append(sendedRequestInfo.upt_time.Day + LocaleString.Find("Common.Day") + " ");

		Label_SendedDate.text = Builder.ToString();

		if (bIsFirstSet)
		{
			prevPos = Label_UserNick.transform.localPosition;
			bIsFirstSet = false;
		}

        if (null != Vote_Reward_Icon)
        {
            // When SetHeroVoteRanking returns true, the nickname moves right by IconWith from
            // prevPos; otherwise it returns to prevPos. With no vote icon, the position is left
            // untouched.
            if (Vote_Reward_Icon.SetHeroVoteRanking(sendedRequestInfo.user_no))
            {
                Label_UserNick.transform.localPosition = prevPos + (Vector3.right * Vote_Reward_Icon.IconWith);
            }
            else
            {
                Label_UserNick.transform.localPosition = prevPos;
            }
        }
	}

	void OnClick_Visit()
	{
		if ( sendedRequestInfo == null )
			return;
		if (false == UITouchBlocker.TryLock(0.4f))
			return;
		// The list panel is closed if it is open. The back state is set before OnVisit runs, so
		// leaving the visit can return to the sent-request list.
		if (PanelRoot.Contains<UIPanel_FriendSendedRequestList>())
		{
			PanelRoot.Hide<UIPanel_FriendSendedRequestList>();
		}

		RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Friends_Sended_Request;
		VisitFriendManager.instance.OnVisit( sendedRequestInfo.user_no, false );
	}
	
	void OnClick_SendedDelete()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
			return;
		// OK runs OnClickYes; Cancel has no callback, so nothing happens.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( string.Format(LocaleString.Find("Lobby.Community.Friend.RequestList.SendedDelete"), sendedRequestInfo.nick_name),
															new UIPanel_Message_YesNo.on_Callback(OnClickYes),
															null,
															LocaleString.Find("Common.OK"),
															LocaleString.Find("Common.Cancel"));
	}
	
	void OnClickYes()
	{
		// The delete request is identified by user_no together with upt_time and runs through
		// RootScript's coroutine runner.
		RootScript.StartRootCoroutine( CommunityManager.instance.Coroutine_P_FRIEND_SENDED_REQUEST_D(sendedRequestInfo.user_no, sendedRequestInfo.upt_time));
	}
}

[UIPanelPrefab("Prefabs/UI/Community/Panel_FriendSendedRequest", "Anchor_Center")]
public class UIPanel_FriendSendedRequestList : MonoBehaviour
{
	public GameObject Grid;
	public GameObject DragPanel;

	private List<sended_req_info_v25> sendedList = new List<sended_req_info_v25>();

	/// <summary>
	/// Compares by upt_time in ascending order, so the oldest request comes first.
	/// </summary>
	private class RequestTimeComparer : IComparer<sended_req_info_v25>
	{
		public RequestTimeComparer(){}
		
		public int Compare(sended_req_info_v25 lhs, sended_req_info_v25 rhs)
		{
			return lhs.upt_time.CompareTo(rhs.upt_time);
		}
	}

	void Awake()
	{
		// Registration happens in Awake, before Start builds the list.
		PanelRoot.Register<UIPanel_FriendSendedRequestList>(this, null);
		UndoRoot.StackPanel<UIPanel_FriendSendedRequestList>(this, false);
	}

	void Start()
	{
		StartCoroutine(Coroutine_ReFreshList());
	}

	void OnDestroy()
	{
		Grid = null;
		DragPanel = null;
		sendedList = null;
	}

	public IEnumerator Coroutine_ReFreshList()
	{
		yield return StartCoroutine(Coroutine_DeleteAllList());
		yield return StartCoroutine(Coroutine_AddList());
	}


	void UpdateItem(UIListItem item, int index)
	{
		UIItem_FriendSendedRequest UIItem = item.Target.GetComponent<UIItem_FriendSendedRequest>();

		if (null == UIItem)
		{
			return;
		}

		// Indices past the end of sendedList leave the row unchanged.
		if (sendedList.Count <= index)
			return;

		UIItem.sendedRequestInfo = sendedList[index];
		UIItem.Update_Info();
	}

	IEnumerator Coroutine_AddList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		bool restoreIsStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		sendedList.Clear();

		foreach (sended_req_info_v25 info in CommunityManager.instance.FriendSendedRequestList.Values)
		{
			// Only entries with user_status 0 are listed; all others are skipped.
			if (info.user_status != 0)
				continue;
			
			sendedList.Add(info);
		}
		sendedList.Sort(new RequestTimeComparer());
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(
			sendedList.Count, new UIDraggablePanel2.ChangeIndexDelegate(UpdateItem), new WaitForEndOfFrame()));

		while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}

		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = restoreIsStatic;
	}
	
	IEnumerator Coroutine_DeleteAllList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}

	void OnClick_Exit()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
			return;

		// Hides this panel instance through PanelRoot once the touch lock succeeds.
		PanelRoot.Hide(this);
	}
}
