/*
 * Fills a recycling scroll list with the friend-point token mails that have not yet expired,
 * ordered by ExpireTimeComparer. Enabling the object or calling ReFreshMailList first updates the
 * mail-count label and empties the draggable panel, then rebuilds the list. The rebuild filters
 * MailManager's mails into expireTimeList and passes the count and UpdateItem to
 * UIDraggablePanel2. It waits for the panel to finish, then repositions the grid and resets the
 * scroll. UpdateItem binds each row to the mail at its index, so expireTimeList is the state
 * shared by the rebuild and the row callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

public class UIGrid_Mail_FriendShip : MonoBehaviour {
	
	public GameObject Grid = null;		
	
	void OnDestroy()
	{
		Grid = null;
		LabelMailCount = null;
		expireTimeList = null;
	}
	
	public UILabel LabelMailCount;
	
	void OnEnable()
	{
		StartCoroutine(Coroutine_ReFreshFriendsList());		
	}

	/// <summary>
	/// Backs the rows by index, so it must be filled and sorted before its count is handed to
	/// Coroutine_Init.
	/// </summary>
	List<mailinfo> expireTimeList = new List<mailinfo>();
	
	public void ReFreshMailList()
	{
		StartCoroutine(Coroutine_ReFreshFriendsList());
	}
	IEnumerator Coroutine_ReFreshFriendsList()
	{		
		
		LabelMailCount.text = string.Format(
			LocaleString.Find("Lobby.Community.ToTalMail"),
			MailManager.instance.MailCount.ToString(),
			Player_Info.instance.Mail_Current_Count.ToString());
		
		// Removal finishes before adding starts, so the list is always rebuilt from empty.
		yield return StartCoroutine(Coroutine_DeleteAllMailList());
		yield return StartCoroutine(Coroutine_AddMailList());		

		
	}	
	
	IEnumerator Coroutine_AddMailList()
	{
		// 한프레임에서 만들경우 성능이 대폭저하되므로 분산시켜서 만듬
		// NGUI 버그 : 아이템을 많이만들경우 유저가 확인할수 없는 장소에 아이템을 만들경우가 생김
		// 스크롤시 갑자기 생기는 버그를 없애기 위해서 이모저모 하는것이라 없애지 말것	
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		
				// The panel's static flag is saved and forced off while rows are created and
				// moved, then restored at the end.
				bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;		
		
		expireTimeList.Clear();

		foreach (mailinfo mail in MailManager.instance.MailList.Values)
		{

			AttachedItemJson attachItem;
				
			attachItem = JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
			
			// A mail whose attachment string maps to null is logged and left out.
			if(null == attachItem)
			{
				Debug.LogWarning("unknow mail!!!!!!!  mail_no = " + mail.mail_no);
				continue;					
			}

			// 우정포인트 우편만 보여줌
			if (attachItem.type != (int)eAttachType.Token)
				continue;

			// Only Token attachments with the friend-point token index pass, so other mail kinds
			// never reach this grid.
			if (attachItem.index != (int)Define.eMail_Token_Type.Mail_Token_FriendPoint)
				continue;	

			// 만료시간은 굳이 보여줄 필요 없다
			// 보여줘도 하단 배너를 덮을 만큼 빨리 시간이 갈수도 있으니까
			if (mail.expire_time < DateTime.Now)
			{
				// Mails whose expiry is already past in local time are dropped.
				continue;
			}			
			else
				expireTimeList.Add(mail); 	
			
		}
		
		
		// Sorting after filtering makes row index order follow ExpireTimeComparer.
		expireTimeList.Sort(new ExpireTimeComparer());				
		
		yield return StartCoroutine(
			panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(
				expireTimeList.Count,
				UpdateItem,
				new WaitForEndOfFrame())
			);
		
		// The layout steps below run only after the panel reports that its rows are built.
		while(	panel.GetComponent<UIDraggablePanel2>().InitComplete == false)
			yield return new WaitForEndOfFrame();
		
		
		// Recalculate the numbers
		Grid.GetComponent<UIGrid>().Reposition();
		
		panel.GetComponent<UIDraggablePanel2>().ResetPosition();
		
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;	
	}
	
	void UpdateItem(UIListItem item, int index)
	{
		// An index past the list leaves that row unchanged.
		if (index >= expireTimeList.Count)
			return;
		
		// A row is reloaded only when it points at a different mail number, so a row that stays on
		// the same mail skips UpdateInfo.
		if (false == expireTimeList[index].mail_no.Equals(item.Target.GetComponent<UIMailInfo>().MailIndex))
		{
			item.Target.GetComponent<UIMailInfo>().MailIndex = expireTimeList[index].mail_no;
			item.Target.GetComponent<UIMailInfo>().UpdateInfo();			
		}	

	}	
	
	
	IEnumerator Coroutine_DeleteAllMailList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);			

		panel.GetComponent<UIDraggablePanel2>().RemoveAll();				
		yield break;
	}		
	

}
