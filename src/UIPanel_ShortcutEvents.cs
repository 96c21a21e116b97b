/*
 * Drives a bottom-anchored panel of lobby event shortcuts. Awake registers the panel with
 * PanelRoot and stacks it on UndoRoot. Start fills the greeting with the player's nickname, shows
 * the coupon button only when GameOption.enableCupon is set, and lights the special-attendance
 * marker while the DD attendance event runs. Every click handler returns at once when
 * UITouchBlocker.TryLock(0.4f) gives false, then opens another panel through PanelRoot.Show,
 * sometimes handing it a page address. Close clears IsShortcutPopupOpen on
 * UIEventReceiver_SelectCharState before hiding, and Coroutine_EventDungeon sets that same flag to
 * true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using BuildingLobby;
using ProtocolHelper;

[UIPanelPrefab("Prefabs/UI/Panel_ShortcutEvents", "Anchor_Bottom")]
public class UIPanel_ShortcutEvents : MonoBehaviour 
{
	public UILabel label_message;

	public GameObject button_Coupon;
    public GameObject eventDungeon_new;

    public GameObject specialAttend_new;

    void Awake ()
	{
		PanelRoot.Register<UIPanel_ShortcutEvents>(this);
		UndoRoot.StackPanel<UIPanel_ShortcutEvents>(this);
	}

	void Start()
	{
		// 이벤트 메시지
		label_message.text = string.Format(LocaleString.Find("Lobby.Event.Event.Message"), Player_Info.instance.NicName);
		// 쿠폰 입력
		button_Coupon.SetActive(GameOption.enableCupon);

        // The marker is only ever switched on here, never off, so while the event is inactive it
        // keeps whatever state the prefab gives it.
        if (AttendRewardManager.instance.IsAttendEvent(AttendRewardManager.eAttendEvent.eAttendEvent_DD))
        {
            specialAttend_new.SetActive(true);
        }
    }

	void OnDestroy()
	{
		label_message = null;

		button_Coupon = null;
        eventDungeon_new = null;
        specialAttend_new = null;
    }

	/// <summary>공지사항</summary>
	public void OnBtnClick_Notification()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		// 보여주기
		var paenl = PanelRoot.Show<UIPanel_WebEvent>();
		paenl.PageURL = Protocol_beldetix_WebMain.GetUrl();

		// 메인공지 봤습니다~
		GameOption.showedWebMainPage = true;

		// 창을 닫진 않는다.
	}


	///<summary>전설 영웅 등장 보기</summary>
	public void OnBtnClick_EventHero()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		// With an empty buff hero list, a confirm message takes the place of the hero panel and
		// the method returns without opening it.
		if(Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList.Count == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>()
			.ShowLocaleString("Lobby.Event.Message.noEventHero", null);
			return;
		}
		//버프 이벤트 창 열어줌
		PanelRoot.Show<UIPanel_EventHero>();
	}

    // 출석보상
    public void OnBtnClick_AttendReward()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        PanelRoot.Show<UIPanel_AttendRewardLoginEvent>().Open(UIPanel_AttendRewardLoginEvent.E_OPEN_TYPE.Confirm);
    }

    // 쿠폰입력창 열기
    public void OnBtnClick_Coupon()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		PanelRoot.Show<UIPanel_Coupon>();
	}

    //영웅보감 카페 연결
    public void OnBtnClick_GmGuide()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        PanelRoot.Show<UIPanel_WebEvent>().PageURL = "http://m.cafe.example/ArticleList.nhn?search.clubid=00000000&search.menuid=28&search.boardtype=L";
    }

    //이벤트 던전
    public void OnBtnClick_EventDungeon()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;
    }

    /// <summary>
    /// Runs the attribute data request through RootScript and waits for it to finish, so the
    /// attribute dungeon opens only after that data has arrived; only then is the popup flag set
    /// and this panel hidden.
    /// </summary>
    IEnumerator Coroutine_EventDungeon()
    {
        yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_P_GET_GAME_ATTRIBUTE_DATA());

        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenAttributeDungeon();
        RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen = true;
        PanelRoot.Hide(this);
    }

    // 버프 이벤트
    public void OnBtnClick_BuffEvent()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;
        PanelRoot.Show<UIPanel_WebEvent>().PageURL = "http://m.cafe.example/heroes";
    }

    // 도움말
    public void OnBtnClick_Help()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;
        PanelRoot.Show<UIPanel_Help>();
    }

    // 이벤트 정보
    public void OnBtnClick_SepcialAttend()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

        // Repeats the check from Start at click time; when the event is not running, a confirm box
        // shows the Lobby.Event.NoEvent text instead.
        if(AttendRewardManager.instance.IsAttendEvent(AttendRewardManager.eAttendEvent.eAttendEvent_DD) == true)
        {
            PanelRoot.Show<UIPanel_AttendEventReward>();
        }
        else
        {
            var strLocale = LocaleString.Find("Lobby.Event.NoEvent");
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(strLocale, null);
        }
    }

	/// <summary>메시지 슬롯 닫기</summary>
	public void OnBtnClick_Close()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

		// This is the counterpart of Coroutine_EventDungeon setting the flag to true.
		RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen = false;

		PanelRoot.Hide(this);
	}
}
