/*
 * Keeps one shared list of server notice messages, each tagged with the popup kind it belongs to
 * and a sticker. Code reaches the manager through the lazy instance property. Initialize or the
 * coroutine empties the list. The coroutine then fills it from one ReadNoticeMessageInfo web call,
 * so readers should wait for that coroutine before using NoticeMessage.
 */
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using UnityEngine;

public class NoticeManager
{
    private static NoticeManager _instance;
    private List<NoticeMessagePopup> m_noticeMessage = new List<NoticeMessagePopup>();
    public List<NoticeMessagePopup> NoticeMessage { get { return m_noticeMessage; } }
    public enum ePopup
    {
        ScrollNotice,       //스크롤 공지사항
        Stamina,            //스테미너
        Gem,                //젬
        Gold,               //골드
        NorneaEvent,        //노르니아 이벤트
        TeamSetting,        //팀
        ItemSetting,
        RuneSetting,
        LuckyBoxSetting,
        Book,               //도감
        HeroBook,           //전사 도감
        RuneBook,           //룬도감
        Friend,             //친구
        Guild,              //길드
        Quest,              //퀘스트
        Shop,               //상점
        ChallengeMode,      //장기전  챌린지모드
        StoryMode,          //시련    스토리모드
        SpecialEvent,       //스펙셜이벤트
        Mail,               //메일
        LuckyBoxShop,       //럭키박스
        FridayShop,         //금요상점
        GrowthPocket,       //성장금
        EventStore,         //이벤트 상점
        Mileage,            //기사단 마일리지
        PremiumShop,        //유료상점
        Practice,           //연습
        HallOfHero,         //명예의 전당
        NorneaQuest,        //노르니아 퀘스트
        ePopupMax,
    }

    /// <summary>
    /// The notice kinds the lobby menu tests, by their ePopup numbers.
    /// </summary>
    public enum NOTICE_TYPE { FRIDAYSHOP = (int)ePopup.FridayShop, EVENTSTORE = (int)ePopup.EventStore, MILEAGE = (int)ePopup.Mileage, MAX = (int)ePopup.ePopupMax }

    public enum ePopupSticker
    {
        None,
        Update,
        New,
        Event,
    }

    /// <summary>
    /// Every construction overwrites the static instance, so a later new NoticeManager() replaces
    /// the one callers saw, along with its list.
    /// </summary>
    public NoticeManager()
    {
        _instance = this;
    }
    /// <summary>
    /// Creates a manager on first access; the constructor stores itself, which is why the created
    /// object is not assigned here.
    /// </summary>
    public static NoticeManager instance
    {
        get
        {
            if (_instance == null)
                new NoticeManager();

            return _instance;
        }
    }

    public bool Initialize()
    {
        m_noticeMessage.Clear();
        return true;
    }

    /// <summary>
    /// The list is cleared before the request, so it stays empty if the call fails. If a message
    /// fails partway through the loop, it keeps only the messages already added.
    /// </summary>
    public IEnumerator Coroutine_CreateNoticeMessage()
    {
        m_noticeMessage.Clear();
        var webFacade = new WebServiceFacade<Game>();
        IAsyncResult arAsyncResult = webFacade.Service.BeginReadNoticeMessageInfo(null, null);
        // Suspends until the asynchronous begin call completes; EndRead must not run before this.
        yield return RootScript.WaitWebService(arAsyncResult);
        try
        {
            o_ReadNoticeMessageInfo result = webFacade.Service.EndReadNoticeMessageInfo(arAsyncResult);
            for (int i = 0; i < result.messages.Length; i++)
            {
                NoticeMessagePopup notice = new NoticeMessagePopup();
                notice.idxField = result.messages[i].idx;
                notice.messageField = result.messages[i].message;
                // Casts keep the server's raw numbers, so notice_type 23 becomes ePopup.FridayShop
                // and panel 2 becomes ePopupSticker.New.
                notice.notice_typeField = (ePopup)result.messages[i].notice_type;
                notice.start_timeField = result.messages[i].start_time;
                notice.end_timeField = result.messages[i].end_time;
                notice.use_periodField = result.messages[i].use_period;
                notice.notice_TypeSticker = (ePopupSticker)result.messages[i].panel;
                m_noticeMessage.Add(notice);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(string.Format("NoticeError : {0} ", ex.Message));
        }
    }
}
