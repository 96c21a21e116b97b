/*
 * Keeps the player's mailbox on the client and runs the server calls that fetch mail and claim
 * what a mail carries. Mail is held in a sorted dictionary keyed by mail number.
 * Coroutine_UpdateMail fills it page by page, using MaxMailNo as the cursor. Each claim coroutine
 * looks its mail up with FindMail, sends the mail's attach_item_string through
 * CryptoFacade.EncryptCallServiceEx, copies the returned totals into Player_Info and then drops
 * the mail with RemoveMailList. Coroutine_MailCheck chains the bulk server steps, which raise
 * RewardCheker, NoticeMailCheker or FriendGiftCheker, and any raised flag starts a fresh download.
 * The class is reached through a lazily created static instance, and public fields carry results
 * such as reward differences and success flags out to the caller once a coroutine has finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using LitJson;

public class MailManager
{
    /// <summary>
    /// RefreshTimeCheck compares refreshTime plus this many minutes against the current local time
    /// to decide whether the mailbox is due for another download.
    /// </summary>
    const int refreshMailMinute = 30;               //최신 우편물 조회 주기
    /// <summary>
    /// DateTime.MinValue marks "never refreshed", which RefreshTimeCheck treats as due at once. A
    /// successful page in Coroutine_UpdateMail sets it to now, and so does the end of
    /// Coroutine_MailCheck. Both Initialize and initializePartialUpdate put it back to MinValue.
    /// </summary>
    private DateTime refreshTime = DateTime.MinValue;

    public int MaxStamana = 20;

    #region pocket
    /// <summary>
    /// Initialize resets this to MinValue, but initializePartialUpdate leaves it alone, so a
    /// partial mailbox refresh does not clear it.
    /// </summary>
    public DateTime ByButtonRefreshTime = DateTime.MinValue;
    public int ByButtonRefreshMinute = 15;
    #endregion

    /// <summary>
    /// Coroutine_UpdateMail treats a page holding fewer mails than this as the last page. For
    /// example, a page of 12 stops the loop, while a full page of 50 makes it ask again from the
    /// new MaxMailNo.
    /// </summary>
    const int MaxMailCount = 50;            //유저가 보관할 수 있는 최대 우편물 갯수
    /// <summary>
    /// Read from outside only through the Limited_Mail_Count property.
    /// </summary>
    const int limitedMailCount = 200;       //제한 우편물 갯수    
    /// <summary>
    /// Every constructor call writes itself here, so the most recently built MailManager is the one
    /// that the instance property hands out.
    /// </summary>
    private static MailManager _instance;   

    //제일 큰 seqNo를 서버에 보내고, 새로 추가된 메일을 달라고 한다.
    public long MaxMailNo = 0;

    /// <summary>
    /// Re-entry guard for Coroutine_UpdateMail. Once a download has started, it stays true until
    /// Initialize or initializePartialUpdate clears it, so later calls to Coroutine_UpdateMail
    /// return at once without contacting the server.
    /// </summary>
    private bool IsMailRead;

    /// <summary>
    /// Coroutine_GetPointReward fills these lucky* fields with the server total minus the
    /// Player_Info value held just before that value is overwritten. They give the gain from one
    /// claim, and the caller reads them after the coroutine ends.
    /// </summary>
    public int luckyGold;
    public int luckyHonorPoint;
    public int luckyKarma;
    public int luckyIceEssence;
    public int luckyElectricEssence;
    public int luckyEarthEssence;
    public int luckyFireEssence;
    /// <summary>
    /// Each of these success flags is cleared at the start of its claim coroutine and set only when
    /// the server reports success, so a caller can test it after yielding on the coroutine.
    /// </summary>
    public bool bGetPointReward;
    public bool bGetPlayCoin;
    /// <summary>
    /// Gains from the last guild-point claim: the server's current total minus the locally held
    /// value before the update. They are written only when the claim succeeds while the player is
    /// in a guild.
    /// </summary>
    public ulong guildPoint;
    public uint loyaltyPoint;
    /// <summary>
    /// Coroutine_GetGuildPoint sets this to true on entry and to false only when the local check
    /// finds the guild cannot take the attached points.
    /// </summary>
    public bool isSuccessGuildPoint;
    /// <summary>
    /// Cleared on entry to Coroutine_P_MAILBOX_UPDATE_NICKNAME_D and set only on the success
    /// branch, after the new name has been applied locally.
    /// </summary>
    public bool namechangeok;
    /// <summary>
    /// Cleared on entry to Coroutine_GetEquipItem and set to true only after every returned item
    /// has been created locally.
    /// </summary>
    public bool twoYearItem;
    public bool bGetEnchantStone;

    /// <summary>
    /// Keyed by mail number. SortedDictionary keeps keys in ascending order, so enumeration yields
    /// the lowest mail number first.
    /// </summary>
    private SortedDictionary<long, mailinfo> m_MailList = new SortedDictionary<long, mailinfo>();
    /// <summary>
    /// The four package dictionaries, hero, rune, equipment and fragment, change only through their
    /// Insert and Remove methods. Neither Initialize nor initializePartialUpdate empties them.
    /// </summary>
    private Dictionary<long, Package_HeroGroup> m_HeroPackageList = new Dictionary<long, Package_HeroGroup>();
    private Dictionary<long, Package_RuneGroup> m_RunePackageList = new Dictionary<long, Package_RuneGroup>();
    private Dictionary<long, Package_EquipItemGroup> m_EquipItemPackageList = new Dictionary<long, Package_EquipItemGroup>();
    private Dictionary<long, Package_FragmentItemGroup> m_FragmentItemPackageList = new Dictionary<long, Package_FragmentItemGroup>();

    /// <summary>
    /// Returns the same dictionary object this class edits, not a copy, so later inserts and
    /// removals are visible to anyone holding the reference.
    /// </summary>
    public SortedDictionary<long, mailinfo> MailList                //Mailbox에 출력하기 위해 정렬된 Dictionary
    {
        get { return m_MailList; }
    }

    public Dictionary<long, Package_HeroGroup> HeroPackageList      //Package_HeroGroup mail에서 고를수 있는 카드 리스트
    {
        get { return m_HeroPackageList; }
    }

    public Dictionary<long, Package_RuneGroup> RunePackageList      //Package_RuneGroup
    {
        get { return m_RunePackageList; }
    }

    public Dictionary<long, Package_EquipItemGroup> EquipItemPackageList      //Package_EquipItemGroup
    {
        get { return m_EquipItemPackageList; }
    }

    public Dictionary<long, Package_FragmentItemGroup> FragmentItemPackageList      //Package_FragmentItemGroup
    {
        get { return m_FragmentItemPackageList; }
    }

    /// <summary>
    /// Counts only mails whose expire_time is not earlier than the current local time. Expired
    /// entries stay in m_MailList and are just skipped. For example, 10 stored mails with 3 past
    /// their expire_time give 7.
    /// </summary>
    public int MailCount            //메일 읽으면서 mail_expire가 아직 남아있는 메일의 총 갯수
    {
        get
        {
            int count = 0;
            foreach (mailinfo mail in m_MailList.Values)
            {
                if (mail.expire_time < DateTime.Now)
                    continue;

                ++count;
            }
            return count;
        }
    }

    /// <summary>
    /// Lazy access: when no instance exists yet, the getter constructs one, and the constructor
    /// stores itself in _instance, which the getter then returns.
    /// </summary>
    public static MailManager instance
    {
        get
        {
            if (_instance == null)
                new MailManager();

            return _instance;
        }
    }

    //server로부터 일괄 보상 유무 확인용.
    public bool RewardCheker
    {
        get;
        set;
    }

    public bool NoticeMailCheker
    {
        get;
        set;
    }

    //server로부터 일괄 선물 유무 확인용.
    public bool FriendGiftCheker
    {
        get;
        set;
    }

    public int Limited_Mail_Count
    {
        get { return limitedMailCount; }
    }

    /// <summary>
    /// Registering here rather than in the getter means an instance created directly with new also
    /// becomes the shared instance and replaces any earlier one.
    /// </summary>
    public MailManager()
    {
        _instance = this;
    }

    #region method

    /// <summary>
    /// Full reset: empties the mail list and sets the MaxMailNo cursor back to 0, so the next
    /// Coroutine_UpdateMail downloads the whole mailbox from the first mail onward. It also clears
    /// the download guard, the three server flags, refreshTime and ByButtonRefreshTime.
    /// </summary>
    public void Initialize()
    {
        m_MailList.Clear();
        MaxMailNo = 0;

        IsMailRead = false;
        RewardCheker = false;
        NoticeMailCheker = false;
        FriendGiftCheker = false;
        refreshTime = DateTime.MinValue;

        ByButtonRefreshTime = DateTime.MinValue;      //By버튼 초기화
    }

    /// <summary>
    /// Partial reset used before a re-download. It clears the download guard, the three server
    /// flags and refreshTime, but keeps the stored mails and MaxMailNo, so the next
    /// Coroutine_UpdateMail asks only for mails numbered above the current cursor.
    /// </summary>
    public void initializePartialUpdate()
    {
        IsMailRead = false;

        RewardCheker = false;
        FriendGiftCheker = false;
        NoticeMailCheker = false;
        refreshTime = DateTime.MinValue;
    }

    /// <summary>
    /// Upsert: an existing key is removed and added again with the new mail, so a repeated mail
    /// number replaces the stored entry instead of making Add throw on the duplicate key.
    /// </summary>
    public void InsertMailList(long i_Index, mailinfo i_mail)
    {
        if (m_MailList.ContainsKey(i_Index) == true)
        {
            m_MailList.Remove(i_Index);
            m_MailList.Add(i_Index, i_mail);
        }
        else
            m_MailList.Add(i_Index, i_mail);
    }

    /// <summary>
    /// Returns false when the number is not stored, so a second removal of the same mail is
    /// harmless and reports false.
    /// </summary>
    public bool RemoveMailList(long i_Index)
    {
        if (m_MailList.ContainsKey(i_Index) == true)
        {
            m_MailList.Remove(i_Index);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns null for an unknown number. Every claim coroutine tests for that and stops before
    /// any server call.
    /// </summary>
    public mailinfo FindMail(long i_Index)
    {
        if (m_MailList.ContainsKey(i_Index) == true)
            return m_MailList[i_Index];
        return null;
    }

    /// <summary>
    /// Same upsert rule as InsertMailList: a repeated key replaces the stored hero package.
    /// </summary>
    public void InsertHeroPackageList(long i_Index, Package_HeroGroup i_Package)
    {
        if (m_HeroPackageList.ContainsKey(i_Index) == true)
        {
            m_HeroPackageList.Remove(i_Index);
            m_HeroPackageList.Add(i_Index, i_Package);
        }
        else
            m_HeroPackageList.Add(i_Index, i_Package);
    }

    /// <summary>
    /// Returns true only when a package with this key was present and removed.
    /// </summary>
    public bool RemoveHeroPackageList(long i_Index)
    {
        if (m_HeroPackageList.ContainsKey(i_Index) == true)
        {
            m_HeroPackageList.Remove(i_Index);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns null when the key is absent.
    /// </summary>
    public Package_HeroGroup FindHeroPackage(long i_Index)
    {
        if (m_HeroPackageList.ContainsKey(i_Index) == true)
            return m_HeroPackageList[i_Index];
        return null;
    }


    /// <summary>
    /// Replaces any rune package already stored under the same key.
    /// </summary>
    public void InsertRunePackageList(long i_Index, Package_RuneGroup i_Package)
    {
        if (m_RunePackageList.ContainsKey(i_Index) == true)
        {
            m_RunePackageList.Remove(i_Index);
            m_RunePackageList.Add(i_Index, i_Package);
        }
        else
            m_RunePackageList.Add(i_Index, i_Package);
    }

    /// <summary>
    /// Returns false when there is no rune package under this key.
    /// </summary>
    public bool RemoveRunePackageList(long i_Index)
    {
        if (m_RunePackageList.ContainsKey(i_Index) == true)
        {
            m_RunePackageList.Remove(i_Index);
            return true;
        }
        return false;
    }

    public Package_RuneGroup FindRunePackage(long i_Index)
    {
        if (m_RunePackageList.ContainsKey(i_Index) == true)
            return m_RunePackageList[i_Index];
        return null;
    }

    /// <summary>
    /// Replaces any equipment package already stored under the same key.
    /// </summary>
    public void InsertEquipItemPackageList(long i_Index, Package_EquipItemGroup i_Package)
    {
        if (m_EquipItemPackageList.ContainsKey(i_Index) == true)
        {
            m_EquipItemPackageList.Remove(i_Index);
            m_EquipItemPackageList.Add(i_Index, i_Package);
        }
        else
            m_EquipItemPackageList.Add(i_Index, i_Package);
    }

    /// <summary>
    /// Returns false when there is no equipment package under this key.
    /// </summary>
    public bool RemoveEquipItemPackageList(long i_Index)
    {
        if (m_EquipItemPackageList.ContainsKey(i_Index) == true)
        {
            m_EquipItemPackageList.Remove(i_Index);
            return true;
        }
        return false;
    }

    public Package_EquipItemGroup FindEquipItemPackage(long i_Index)
    {
        if (m_EquipItemPackageList.ContainsKey(i_Index) == true)
            return m_EquipItemPackageList[i_Index];
        return null;
    }


    /// <summary>
    /// Replaces any fragment package already stored under the same key.
    /// </summary>
    public void InsertFragmentItemPackageList(long i_Index, Package_FragmentItemGroup i_Package)
    {
        if (m_FragmentItemPackageList.ContainsKey(i_Index) == true)
        {
            m_FragmentItemPackageList.Remove(i_Index);
            m_FragmentItemPackageList.Add(i_Index, i_Package);
        }
        else
            m_FragmentItemPackageList.Add(i_Index, i_Package);
    }

    /// <summary>
    /// Returns false when there is no fragment package under this key.
    /// </summary>
    public bool RemoveFragmentItemPackageList(long i_Index)
    {
        if (m_FragmentItemPackageList.ContainsKey(i_Index) == true)
        {
            m_FragmentItemPackageList.Remove(i_Index);
            return true;
        }
        return false;
    }

    public Package_FragmentItemGroup FindFragmentItemPackage(long i_Index)
    {

        if (m_FragmentItemPackageList.ContainsKey(i_Index) == true)
            return m_FragmentItemPackageList[i_Index];
        return null;
    }

    /// <summary>
    /// Starts Coroutine_GetHero on the root coroutine runner and returns at once. The caller does
    /// not wait for the claim to finish.
    /// </summary>
    public void GetHero(long i_mailIndex, long i_selectSeqNo)
    {
        RootScript.StartRootCoroutine(instance.Coroutine_GetHero(i_mailIndex, i_selectSeqNo));
    }

    /// <summary>
    /// Closes the package selection and rune package popups, waits half a second, then runs
    /// Coroutine_GetRune with the chosen card index as the sequence number and waits for it.
    /// </summary>
    public IEnumerator Coroutine_GetRunePackage(long i_mailIndex, int i_cardIndex)
    {
        PanelRoot.Hide<UIPanel_SelectPackage>();
        PanelRoot.Hide<UIPanel_RunePackageInfo_Popup>();
        yield return new WaitForSeconds(0.5f);

        yield return RootScript.StartRootCoroutine(instance.Coroutine_GetRune(i_mailIndex, i_cardIndex));

    }

    /// <summary>
    /// Closes the same selection panels as the rune path, waits half a second, then claims the
    /// chosen equipment card through Coroutine_GetEquipItem.
    /// </summary>
    public IEnumerator Coroutine_GetEquipItemPackage(long i_mailIndex, int i_cardIndex)
    {
        PanelRoot.Hide<UIPanel_SelectPackage>();
        PanelRoot.Hide<UIPanel_PackageItem_Popup>();
        yield return new WaitForSeconds(0.5f);

        yield return RootScript.StartRootCoroutine(instance.Coroutine_GetEquipItem(i_mailIndex, i_cardIndex));

    }

    /// <summary>
    /// Runs the fragment claim with bReceiveAll false and the card index as the sequence number. A
    /// nonzero sequence number makes Coroutine_GetItemFragment show the effect and the item popup
    /// instead of the text message.
    /// </summary>
    public IEnumerator Coroutine_GetFragmentItemPackage(long i_mailIndex, int i_cardIndex)
    {
        PanelRoot.Hide<UIPanel_SelectPackage>();
        PanelRoot.Hide<UIPanel_PackageItem_Popup>();
        yield return new WaitForSeconds(0.5f);

        yield return RootScript.StartRootCoroutine(instance.Coroutine_GetItemFragment(i_mailIndex, false, i_cardIndex));

    }



    #endregion

    #region webservice

    /// <summary>
    /// True when the mailbox has never been refreshed or when more than refreshMailMinute minutes
    /// have passed. For example, with a refresh at 10:00 it returns false at 10:20 and true at
    /// 10:31.
    /// </summary>
    public bool RefreshTimeCheck()
    {
        if (refreshTime == DateTime.MinValue)
            return true;

        if (refreshTime.AddMinutes(refreshMailMinute) < DateTime.Now)
            return true;

        return false;

    }

    /// <summary>
    /// Runs the optional bulk steps in a fixed order: the push reward step, then the notice-reader
    /// step, then the friend gift step. After them it downloads mail only if one of those steps
    /// raised a flag or the caller forced it with readMailCheck.
    /// </summary>
    public IEnumerator Coroutine_MailCheck(bool readMailCheck = false, bool pushRewardCheck = false, bool friendsGiftCheck = false)
    {
        // The push reward call runs before the notice-reader call. Each one sets its own flag on
        // success, and either flag alone is enough to trigger the download below.
        if (pushRewardCheck)
        {
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateMailPushRewrad());

            yield return RootScript.StartRootCoroutine(Coroutine_P_NOTICE_READER_AND_MAILBOX_C());
        }


        // Without braces, the if covers only the single friend-gift call that follows.
        if(friendsGiftCheck)
            //mail listup시에는 서버에 update하지 않는다. 일괄 우편물 확인 이벤트에만 적용된다.
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateMailFriendGift());


		//읽은 메일이 있으면 서버에서 받아온다.
		if (RewardCheker || FriendGiftCheker || NoticeMailCheker || readMailCheck)
		{
			// The partial reset must come before the download. It clears IsMailRead, and without
			// that Coroutine_UpdateMail would return at once on every call after the first. It
			// also clears the flags that caused this download.
			initializePartialUpdate();
			yield return RootScript.StartRootCoroutine(Coroutine_UpdateMail());
		}

        // Reached on every path, so the refresh clock restarts even when no download was needed.
        refreshTime = DateTime.Now;

        yield break;
    }

    #region MailCheck

    /// <summary>
    /// Pages through new mail with MaxMailNo as the cursor. Each request asks for mails after the
    /// highest number seen, and every returned mail is upserted. The loop ends when a page does not
    /// raise the cursor or holds fewer than MaxMailCount mails. For example, with the cursor at
    /// 100, a full page numbered 101 to 150 moves it to 150 and asks again, and a following page of
    /// 12 ends the loop.
    /// </summary>
    public IEnumerator Coroutine_UpdateMail()
    {
        // The guard turns on before any await, so a second start while a download is running, or
        // after one has finished, returns at once.
        if (IsMailRead)
            yield break;

        IsMailRead = true;

        while (true)
        {
            // Records the cursor before the request so that a page which adds nothing newer can be
            // detected below.
            long curCount = MaxMailNo;
            //서버와 통신하는 데 사용되는 WebService Facade를 가져옵니다.
            WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
            // Every encrypted call in this class sets EShdValue from CryptoFacade._header on a
            // fresh facade before sending.
            webFacade.Service.EShdValue = CryptoFacade._header;

            i_mailbox_r param = new i_mailbox_r();
            param.i_user_no = Player_Info.instance.User_no;
            // The server is asked only for mail numbered after this value.
            param.i_lastread_mail_no = MaxMailNo;

            CoroutineExention.Coroutine<o_mailbox_r> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_r, i_mailbox_r, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_R
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
            // The encrypted request runs as a coroutine, and arEncrypt.Value is read only after it
            // has finished.
            yield return arEncrypt.coroutine;
            o_mailbox_r output = arEncrypt.Value;

            // On a nonzero result the shared error handler runs, and neither MaxMailNo nor the
            // stored mail is changed.
            if (output.o_result != 0)
            {
                yield return RootScript.HandleLogicErrorWebService(output);
            }
            else
            {
                refreshTime = DateTime.Now;
                // A null list adds nothing, so MaxMailNo still equals curCount and the check below
                // ends the loop.
                if (output.mailitem_list != null)
                foreach (mailinfo tmpMail in output.mailitem_list)
                {
                    // Tracks the largest number on the page rather than the last one, so the order
                    // in which the server lists mails does not affect the cursor.
                    if (tmpMail.mail_no > MaxMailNo)
                        MaxMailNo = tmpMail.mail_no;

                    InsertMailList(tmpMail.mail_no, tmpMail);
                }

                // No higher mail number arrived, so the server has nothing newer and a further
                // request would return the same data.
                if (MaxMailNo == curCount)
                    break;

                // A short page means the server has sent everything left.
                if (output.mailitem_list != null && output.mailitem_list.Length < MaxMailCount)
                    break;
            }
        }

        yield break;
    }

    /// <summary>
    /// Redeems a coupon. On success it only raises RewardCheker, so the reward appears once
    /// Coroutine_MailCheck runs a download.
    /// </summary>
    public IEnumerator Coroutine_FttCouponReward(string couponNum)
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_ftt_mailbox_coupon_reward_c param = new i_ftt_mailbox_coupon_reward_c();
        param.i_user_no = Player_Info.instance.User_no;
        param.coupon_num = couponNum;
        param.platform_user_id = Player_Info.instance.PlatformUserID;

        CoroutineExention.Coroutine<o_ftt_mailbox_coupon_reward_c> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_ftt_mailbox_coupon_reward_c, i_ftt_mailbox_coupon_reward_c, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.FTT_MAILBOX_COUPON_REWARD
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_ftt_mailbox_coupon_reward_c output = arEncrypt.Value;

        // The three coupon error codes show the server's own message, and only when that message
        // is not empty. Every other nonzero code goes to the shared error handler.
        switch (output.o_result)
        {
            case 0:
                RewardCheker = true;
                break;
            //쿠폰 입력중 에러
            case (int)WEB_ERRORCODE.COUPON_MAILBOX_REWARDED:
            case (int)WEB_ERRORCODE.COUPON_ALREADY_REGISTERED:
            case (int)WEB_ERRORCODE.COUPON_NOT_VAPLID:
                {
                    if (!string.IsNullOrEmpty(output.msg))
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(output.msg, null);
                }
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }
    /// <summary>
    /// Asks the server to deliver push rewards into the mailbox. Success raises RewardCheker, and
    /// DB_NODATA is treated as having nothing to deliver, with no error shown.
    /// </summary>
    public IEnumerator Coroutine_UpdateMailPushRewrad()
    {
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		i_mailbox_push_reward_c param = new i_mailbox_push_reward_c();
		param.i_user_no = Player_Info.instance.User_no;

		//Post Send.
		CoroutineExention.Coroutine<o_mailbox_push_reward_c> arEncrypt = CryptoFacade.EncryptCallServiceEx
									<o_mailbox_push_reward_c, i_mailbox_push_reward_c, Mailbox>(   //상, 하, 복호화
									webFacade
									, webFacade.Service.P_MAILBOX_PUSH_REWARD_C
									, webFacade.Service.BeginSP_CALL_RAW
									, webFacade.Service.EndSP_CALL_RAW
									, param
									);

		yield return arEncrypt.coroutine;
		o_mailbox_push_reward_c output = arEncrypt.Value;

		// Only a zero result raises the flag. The DB_NODATA branch keeps RewardCheker as it was.
		switch (output.o_result)
		{
			case 0:
				RewardCheker = true;
				break;
			case (int)WEB_ERRORCODE.DB_NODATA:
				break;
			default:
				yield return RootScript.HandleLogicErrorWebService(output);
				break;
		}
	}

    /// <summary>
    /// Requests delivery of friend gifts. Success raises FriendGiftCheker, two codes end quietly,
    /// and FAILED_TO_INSTITUTE35 shows a localized message built from the code's own numeric value.
    /// </summary>
    public IEnumerator Coroutine_UpdateMailFriendGift()
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_friend_gift_c param = new i_mailbox_friend_gift_c();
        param.i_user_no = Player_Info.instance.User_no;

        //Post Send.
        CoroutineExention.Coroutine<o_mailbox_friend_gift_c> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_friend_gift_c, i_mailbox_friend_gift_c, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_FRIENDS_GIFT_C
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_friend_gift_c output = arEncrypt.Value;

        int result = output.o_result;
        switch (result)
        {
            case 0:
                FriendGiftCheker = true;
                break;
            //최대 메일받을 한도 초과
            case (int)WEB_ERRORCODE.MSG_MAX_MAILBOX_COUNT35:
            case (int)WEB_ERRORCODE.INVALID_REQUEST:
                break;
            //Inserted Transaction ID is null--메일 보관 하한 초과로 발생.        
            case (int)WEB_ERRORCODE.FAILED_TO_INSTITUTE35:
                    // The message key is "Error.Server." followed by the numeric value of the enum
                    // member.
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server." + ((int)WEB_ERRORCODE.FAILED_TO_INSTITUTE35).ToString()),null);
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// Marks notices as read on the server. A zero result raises NoticeMailCheker and ends early,
    /// so the switch below handles only failures, with NOT_FOUND_MAILTYPE ignored.
    /// </summary>
    public IEnumerator Coroutine_P_NOTICE_READER_AND_MAILBOX_C()
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();

        i_notice_reader_and_mailbox_c param = new i_notice_reader_and_mailbox_c();
		param.i_user_no = Player_Info.instance.User_no;

        CoroutineExention.Coroutine<o_notice_reader_and_mailbox_c> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_notice_reader_and_mailbox_c, i_notice_reader_and_mailbox_c, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_NOTICE_READER_AND_MAILBOX_C
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_notice_reader_and_mailbox_c output = arEncrypt.Value;

        if (output.o_result == 0)
        {
            NoticeMailCheker = true;
            yield break;
        }

        switch (output.o_result)
        {
            case (int)WEB_ERRORCODE.NOT_FOUND_MAILTYPE:
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    #endregion

    #region MailGet

    /// <summary>
    /// Claims a point-type reward. It clears bGetPointReward, sends the mail's attachment string,
    /// and on success works out each gain before copying the server totals into Player_Info, then
    /// removes the mail. The item-missing and invalid-data codes drop the mail locally and report
    /// the error. Any other failure keeps the mail.
    /// </summary>
    public IEnumerator Coroutine_GetPointReward(long i_mailIndex)
    {
        bGetPointReward = false;
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        // Only gold and honor gains are zeroed before the call. The other lucky* fields keep their
        // last values until a success overwrites them.
        luckyGold = 0;
        luckyHonorPoint = 0;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_point_reward_d param = new i_mailbox_point_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_point_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_point_reward_d, i_mailbox_point_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_POINT_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_point_reward_d output = arEncrypt.Value;

        int result = output.o_result;
        // The two item-missing codes and INVALID_DATA share one branch: a message carrying the
        // numeric code, removal of the mail from the local list, and then the shared error
        // handler.
        switch (result)
        {
            //상품이 존재하지 않아도 수령 받으면 된다. 
            case (int)WEB_ERRORCODE.ITEM_SHARD_NOT_EXIST:
            case (int)WEB_ERRORCODE.ITEM_NO_NOT_EXIST:
            //존재하지 않는 메일
            case (int)WEB_ERRORCODE.INVALID_DATA:
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.client.noInfomail") + output.o_result, null);
                    RemoveMailList(i_mailIndex);
                    yield return RootScript.HandleLogicErrorWebService(output);
                    yield break;
                }

            case 0:
                {
                    bGetPointReward = true;

                    // The attachment string is parsed as JSON only to read its type. A random-box
                    // mail plays the mail panel's effect before the totals are applied.
                    AttachedItemJson jsonItem = JsonMapper.ToObject<AttachedItemJson>(tmpMail.attach_item_string);
                    if ((MailType)jsonItem.type == MailType.RANDOMBOX)
                    {
                        yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Mail>().Coroutine_ShowFX()); //2015-07-08 교차 이펙트 OK.
                    }

                    // Each gain is the server total minus the local value. It must be computed
                    // before the assignments below overwrite Player_Info. For example, 1,000 gold
                    // locally and an o_cur_money of 1,500 give luckyGold 500.
                    luckyGold = (int)(output.o_cur_money - Player_Info.instance.Gold);
                    luckyHonorPoint = output.o_cur_honor_point - Player_Info.instance.Honor_point;
                    luckyKarma = output.o_karma - Player_Info.instance.Karma;
                    luckyIceEssence = output.o_elem_ice_point - Player_Info.instance.IceEssence;
                    luckyElectricEssence = output.o_elem_electric_point - Player_Info.instance.ElectricEssence;
                    luckyEarthEssence = output.o_elem_earth_point - Player_Info.instance.EarthEssence;
                    luckyFireEssence = output.o_elem_fire_point - Player_Info.instance.FireEssence;

                    // The server values are totals, not increments, so each one replaces the local
                    // value directly.
                    Player_Info.instance.Gold = output.o_cur_money;
                    Player_Info.instance.Gem = (UInt32)output.o_cur_gemstone;
                    Player_Info.instance.Friendship_point = output.o_cur_friendship_point;
                    Player_Info.instance.Honor_point = output.o_cur_honor_point;
                    Player_Info.instance.RandomEvolutionTicket = (UInt32)output.o_cur_rand_evolution_ticket;
                    Player_Info.instance.CrushStamp = output.o_cur_soul_stamp;
                    Player_Info.instance.Karma = output.o_karma;
                    Player_Info.instance.IceEssence = output.o_elem_ice_point;
                    Player_Info.instance.ElectricEssence = output.o_elem_electric_point;
                    Player_Info.instance.EarthEssence = output.o_elem_earth_point;
                    Player_Info.instance.FireEssence = output.o_elem_fire_point;
                    Player_Info.instance.LuckyKey = (UInt32)output.o_premium_luckybox_key;
                    Player_Info.instance.SoulStone = (UInt32)output.o_soul_stone;
                    Player_Info.instance.DimensionStone = (uint)output.o_dimension_stone;

                    RemoveMailList(i_mailIndex);
                    yield break;
                }
        }

        // Reached only by result codes the switch does not handle. The mail stays in the list.
        yield return RootScript.HandleLogicErrorWebService(output);
    }

    /// <summary>
    /// Claims a play-coin mail. On SUCCESS it syncs the Mission play coin from the server's current
    /// count and elapsed seconds, then removes the mail. Any other code goes to the shared error
    /// handler, and the mail stays.
    /// </summary>
    public IEnumerator Coroutine_GetPlayCoin(long i_mailIndex)
    {
        bGetPlayCoin = false;
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_playcoin_reward_d param = new i_mailbox_playcoin_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_playcoin_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_playcoin_reward_d, i_mailbox_playcoin_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_PLAYCOIN_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_playcoin_reward_d output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
                bGetPlayCoin = true;
                Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_cur_playcoin, output.o_passed_sec);
                RemoveMailList(i_mailIndex);
                yield break;
        }
        yield return RootScript.HandleLogicErrorWebService(output);

    }

    /// <summary>
    /// Claims a hero mail. i_selectSeqNo picks a card from a choice package and stays 0 for a plain
    /// hero mail. Every branch ends by refreshing the mail panel.
    /// </summary>
    public IEnumerator Coroutine_GetHero(long i_mailIndex, long i_selectSeqNo = 0)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_char_reward_d param = new i_mailbox_char_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_seq_no = i_selectSeqNo;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_char_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_char_reward_d, i_mailbox_char_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_CHAR_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_char_reward_d output = arEncrypt.Value;
        int result = output.o_result;

        switch (result)
        {
            // These two numeric codes are treated the same as INVALID_DATA: the mail is dropped
            // locally, the gacha popup is closed if it is open, and the error is reported.
            case 104050001:
            case 104050002:
            case (int)WEB_ERRORCODE.INVALID_DATA:
                RemoveMailList(i_mailIndex);

                if (PanelRoot.Contains<UIPanel_HeroInfo_Gacha_Popup>())
                    PanelRoot.Hide<UIPanel_HeroInfo_Gacha_Popup>();

                yield return RootScript.HandleLogicErrorWebService(output);
                break;
            case 0:
                {
                    RemoveMailList(i_mailIndex);

                    // heroIndexList collects the indexes passed to the illustration update, and
                    // heroList holds the heroes to show. Both receive only heroes that have a
                    // Table_Hero_Info record.
                    List<HeroInfo> heroList = new List<HeroInfo>();
                    List<Int32> heroIndexList = new List<Int32>();
                    for (int i = 0; i < output.o_char_info.Length; i++)
                    {
                        CreateHeroDesc desc = new CreateHeroDesc();
                        desc.Clear();

                        desc.char_no = output.o_char_info[i].char_no;
                        desc.char_index = output.o_char_info[i].char_index;
                        // Heroes from this path are always created at level 1, unlike
                        // Coroutine_GetMaxLevelHero, which takes the level from the server.
                        desc.char_level = 1;

                        HeroInfo NewHeroInfo = Player_Info.instance.CreateHeroInfo(desc);

                        // When CreateHeroInfo returns null, that entry is skipped and the
                        // remaining ones are still processed.
                        if (NewHeroInfo == null)
                            continue;

                        #region event buff skill
                        // Marks the hero as new and applies the current event buff skill,
                        // level-extension status and shop stat buff before CreateFormula, so the
                        // formula is built from these values.
                        NewHeroInfo.new_hero = true;
                        NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)NewHeroInfo.index);

                        NewHeroInfo.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
                        NewHeroInfo.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);

                        NewHeroInfo.CreateFormula();

                        #endregion

                        // A hero without a table record is still created through CreateHeroInfo
                        // but is left out of the display and illustration lists.
                        Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", (uint)output.o_char_info[i].char_index) as Record_Hero_Info;
                        if (recordHeroInfo != null)
                        {
                            heroList.Add(NewHeroInfo);
                            heroIndexList.Add(output.o_char_info[i].char_index);
                        }
                    }

                    if (PanelRoot.Contains<UIPanel_HeroInfo_Gacha_Popup>())
                        PanelRoot.Hide<UIPanel_HeroInfo_Gacha_Popup>();

                    // The quest update and flush run before the effect and the popup, so quest
                    // state already reflects the new heroes when the result is shown.
                    QuestManager.instance.GetHero_QuestUpdate();

                    yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));
                    yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

                    yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Mail>().Coroutine_ShowFX()); //2015-07-08 교차 이펙트 OK.

                    // Exactly one hero uses the single-character popup. Any other count, zero
                    // included, fills the multi-card popup one card per hero in list order.
                    if (heroList.Count == 1)
                    {
                        PanelRoot.Show<UIPanel_Mail_Character_Popup>().heroInfo = heroList[0];
                    }
                    else
                    {
                        UIPanel_Rooting_Heroes_Popup panel = PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>();
                        panel.ClearList();

                        int count = 0;
                        foreach (HeroInfo hero in heroList)
                        {
                            panel.m_GachaCardList[count].heroInfo = hero;
                            count++;
                        }
                        panel.SetCardActive();
                    }
                    break;
                }
            default:
                if (PanelRoot.Contains<UIPanel_HeroInfo_Gacha_Popup>())
                    PanelRoot.Hide<UIPanel_HeroInfo_Gacha_Popup>();

                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }

        // Runs after every branch, so the panel also reflects mails dropped on failure.
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
    }

    /// <summary>
    /// Same claim flow as Coroutine_GetHero, but each hero's level comes from the server response.
    /// On failure, only the three invalid-mail codes remove the mail before the error is reported.
    /// Other failures keep it.
    /// </summary>
    public IEnumerator Coroutine_GetMaxLevelHero(long i_mailIndex, long i_selectSeqNo = 0)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_max_level_char_reward_d param = new i_mailbox_max_level_char_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_seq_no = i_selectSeqNo;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_max_level_char_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_max_level_char_reward_d, i_mailbox_max_level_char_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_MAX_LEVEL_CHAR_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_max_level_char_reward_d output = arEncrypt.Value;
        int result = output.o_result;

        switch (result)
        {
            case 104050001:
            case 104050002:
            case (int)WEB_ERRORCODE.INVALID_DATA:
                RemoveMailList(i_mailIndex);
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;

            case 0:
                {
                    RemoveMailList(i_mailIndex);

                    List<HeroInfo> heroList = new List<HeroInfo>();
                    List<Int32> heroIndexList = new List<Int32>();
                    for (int i = 0; i < output.o_char_info.Length; i++)
                    {
                        CreateHeroDesc desc = new CreateHeroDesc();
                        desc.Clear();

                        desc.char_no = output.o_char_info[i].char_no;
                        desc.char_index = output.o_char_info[i].char_index;
                        desc.char_level = output.o_char_info[i].char_level;

                        HeroInfo NewHeroInfo = Player_Info.instance.CreateHeroInfo(desc);

                        if (NewHeroInfo == null)
                            continue;

                        #region event buff skill
                        NewHeroInfo.new_hero = true;
                        NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)NewHeroInfo.index);

                        NewHeroInfo.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
                        NewHeroInfo.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
                        #endregion

                        Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", (uint)output.o_char_info[i].char_index) as Record_Hero_Info;
                        if (recordHeroInfo != null)
                        {
                            heroList.Add(NewHeroInfo);
                            heroIndexList.Add(output.o_char_info[i].char_index);
                        }
                    }

                    // The illustration update, quest flush and effect run in this order before the
                    // result popup appears.
                    yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));
                    yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
                    yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Mail>().Coroutine_ShowFX()); //2015-07-08 교차 이펙트 OK.

                    if (heroList.Count == 1)
                    {
                        PanelRoot.Show<UIPanel_Mail_Character_Popup>().heroInfo = heroList[0];
                    }
                    else
                    {
                        UIPanel_Rooting_Heroes_Popup panel = PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>();
                        panel.ClearList();

                        int count = 0;
                        foreach (HeroInfo hero in heroList)
                        {
                            panel.m_GachaCardList[count].heroInfo = hero;
                            count++;
                        }

                        panel.SetCardActive();
                    }
                    // The success path ends here, so the shared error handler at the end runs only
                    // for codes the switch does not handle.
                    yield break;
                }
        }

        yield return RootScript.HandleLogicErrorWebService(output);
    }

    /// <summary>
    /// Claims a rune mail, with i_seqNo picking a card from a rune package. Each returned rune
    /// index that has a Table_Rune_Info record is added to the player with count 1 and marked new.
    /// The mail panel is refreshed on every branch.
    /// </summary>
    public IEnumerator Coroutine_GetRune(long i_mailIndex, int i_seqNo = 0)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_rune_reward_d param = new i_mailbox_rune_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;
        param.i_seq_no = i_seqNo;

        CoroutineExention.Coroutine<o_mailbox_rune_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_rune_reward_d, i_mailbox_rune_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_RUNE_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_rune_reward_d output = arEncrypt.Value;
        int result = output.o_result;

        switch (result)
        {
            // These two numeric codes are grouped with INVALID_DATA: the mail is dropped and the
            // panel refreshed before the error is reported, and the common refresh after the
            // switch runs again.
            case 104060001:
            case 104060002:
            case (int)WEB_ERRORCODE.INVALID_DATA:
                RemoveMailList(i_mailIndex);
                PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
                yield return RootScript.HandleLogicErrorWebService(output);
                break;

            case 0:
                {
                    RemoveMailList(i_mailIndex);

                    List<RuneInfo> runeList = new List<RuneInfo>();

                    for (int i = 0; i < output.made_runes.Length; i++)
                    {
                        Record_Rune_Info recordRuneInfo = GameDatabase.FindRecord("Table_Rune_Info", output.made_runes[i]) as Record_Rune_Info;

                        if (recordRuneInfo != null)
                        {
                            // When AddRuneList returns null, the rune is left out of the display
                            // list but the loop continues.
                            RuneInfo runeInfo = Player_Info.instance.AddRuneList(output.made_runes[i], 1);

                            if (runeInfo == null)
                                continue;

                            runeInfo.newRune = true;
                            runeList.Add(runeInfo);
                        }
                    }

                    yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Mail>().Coroutine_ShowFX()); //2015-07-08 교차 이펙트 OK.

                    if (runeList.Count == 1)
                    {
                        // With exactly one rune, a separate display RuneInfo is built from the
                        // table record with count 1, instead of the instance returned by
                        // AddRuneList.
                        Record_Rune_Info recordRuneInfo = GameDatabase.FindRecord("Table_Rune_Info", runeList[0].Index) as Record_Rune_Info;

                        RuneInfo runeInfo = null;
                        runeInfo = new RuneInfo();
                        runeInfo.Clear();
                        runeInfo.recordRuneInfo = recordRuneInfo;
                        runeInfo.count = 1;

                        PanelRoot.Show<UIPanel_Rooting_Item_Popup>().runeInfo = runeInfo;
                    }
                    else
                    {
                        // Any count other than one, zero included, uses the heroes popup switched
                        // to rune mode, with one card per rune.
                        UIPanel_Rooting_Heroes_Popup panel = PanelRoot.Show<UIPanel_Rooting_Heroes_Popup>();
                        panel.IsRuneMode = true;
                        panel.ClearList();

                        int count = 0;

                        foreach (RuneInfo rune in runeList)
                        {
                            panel.m_GachaCardList[count].runeInfo = rune;
                            count++;
                        }
                        panel.SetCardActive();
                    }

                    break;
                }
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }

        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();

    }

    /// <summary>
    /// Claims a buff potion mail. On SUCCESS it first re-reads timed functions from the shop so the
    /// new potion shows up, then removes the mail. Any other code keeps the mail and goes to the
    /// error handler.
    /// </summary>
    public IEnumerator Coroutine_GetPotion(long i_mailIndex)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_buff_reward_d param = new i_mailbox_buff_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_buff_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_buff_reward_d, i_mailbox_buff_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_BUFF_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_buff_reward_d output = arEncrypt.Value;
        int result = output.o_result;

        switch (result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
                yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());  //서버와 통신(추가된 물약을 갱신하고자;)
                RemoveMailList(i_mailIndex);
                yield break;
        }

        yield return RootScript.HandleLogicErrorWebService(output);
    }

    /// <summary>
    /// Sends the same buff-reward request as Coroutine_GetPotion, and on success also recomputes
    /// the heroes' stat-up buff before removing the mail.
    /// </summary>
    public IEnumerator Coroutine_GetStatusPotion(long i_mailIndex)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_buff_reward_d param = new i_mailbox_buff_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_buff_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_buff_reward_d, i_mailbox_buff_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_BUFF_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_buff_reward_d output = arEncrypt.Value;
        int result = output.o_result;

        switch (result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
                yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());  //서버와 통신(추가된 물약을 갱신하고자;)
                // Runs after the shop period read, so the recomputation can use the newly added
                // buff.
                yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_Update_HerosStatusUpBuff(false));  //영웅 능력치 향상 퍼센트 구하기
                RemoveMailList(i_mailIndex);
                yield break;
        }

        yield return RootScript.HandleLogicErrorWebService(output);


    }

    /// <summary>
    /// Claims a growth pocket mail. The response says which pocket it filled and its new total.
    /// Crystal pockets report a duration and re-read shop periods, and potion pockets report the
    /// gain over the local count. On success the mail is always removed and a confirm popup is
    /// shown.
    /// </summary>
    public IEnumerator Coroutine_GetGrowthPocketItem(long i_mailIndex, bool bReceiveAll = false)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        string msg = null;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_exppocket_d param = new i_mailbox_exppocket_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_exppocket_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_exppocket_d, i_mailbox_exppocket_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_EXPPOCKET_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_exppocket_d output = arEncrypt.Value;

        // Any nonzero result stops here with the mail kept and no popup shown.
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        int amount = 0;

        switch ((Player_Info.eGrowthPocketIndex)output.o_pocket_index)
        {
            // For crystals the message shows the period in days and hours, and the crystal's
            // current EXP is set to the server total.
            case Player_Info.eGrowthPocketIndex.eCrystal:
                {
                    string time = ConvertPeriod(output.o_period);
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGrowthCrystal"), time);
                }
                Player_Info.instance.Growth_Crystal_Current_EXP = output.o_total_count;
                yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());  //서버와 통신(추가된 물약을 갱신하고자;)
                break;
            case Player_Info.eGrowthPocketIndex.eBigCrystal:
                {
                    string time = ConvertPeriod(output.o_period);
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeBigGrowthCrystal"), time);
                }
                Player_Info.instance.Big_Growth_Crystal_Current_EXP = output.o_total_count;
                yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());  //서버와 통신(추가된 물약을 갱신하고자;)
                break;
            // The gain is the server total minus the local count of the same pocket, worked out
            // before the local count is replaced. For example, a local count of 3 and an
            // o_total_count of 8 give a message showing 5.
            case Player_Info.eGrowthPocketIndex.eNormal:
                amount = output.o_total_count - Player_Info.instance.GetGrowth_Pocket_Current_Count(Player_Info.eGrowthPocketIndex.eNormal);
                if (!bReceiveAll)
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGrowthPotionNormal"), amount);

                Player_Info.instance.Growth_Potion_Noraml_Count = output.o_total_count;
                break;
            case Player_Info.eGrowthPocketIndex.eRare:
                amount = output.o_total_count - Player_Info.instance.GetGrowth_Pocket_Current_Count(Player_Info.eGrowthPocketIndex.eRare);
                if (!bReceiveAll)
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGrowthPotionRare"), amount);

                Player_Info.instance.Growth_Potion_Rare_Count = output.o_total_count;
                break;
            case Player_Info.eGrowthPocketIndex.eUnique:
                amount = output.o_total_count - Player_Info.instance.GetGrowth_Pocket_Current_Count(Player_Info.eGrowthPocketIndex.eUnique);
                if (!bReceiveAll)
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGrowthPotionUnique"), amount);

                Player_Info.instance.Growth_Potion_Unique_Count = output.o_total_count;
                break;
            case Player_Info.eGrowthPocketIndex.eHighest:
                amount = output.o_total_count - Player_Info.instance.GetGrowth_Pocket_Current_Count(Player_Info.eGrowthPocketIndex.eHighest);
                if (!bReceiveAll)
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGrowthPotionHighest"), amount);

                Player_Info.instance.Growth_Potion_Highest_Count = output.o_total_count;
                break;
        }

        // When bReceiveAll is set for a potion pocket, or the pocket index matches no case, msg is
        // still null here and ShowMessage is called with that null.
        RemoveMailList(i_mailIndex);

        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);

        yield break;
    }

    /// <summary>
    /// Splits a count of hours into days and hours, adding each part only when it is above zero.
    /// For example, 50 gives 2 with the day word and then 2 with the hour word, 24 gives only 1 and
    /// the day word, and 0 gives an empty string.
    /// </summary>
    private string ConvertPeriod(int i_period)
    {
        System.Text.StringBuilder period = new System.Text.StringBuilder();
        int day = i_period / 24;
        int hour = i_period % 24;

        if (day > 0)
        {
            period.Append(day.ToString());
            period.Append(LocaleString.Find("Common.Day"));
        }

        if (hour > 0)
        {
            period.Append(hour.ToString());
            period.Append(LocaleString.Find("Common.Hour"));
        }

        return period.ToString();
    }

    /// <summary>
    /// Claims a daily-goods buff. On success it re-reads shop periods, removes the mail, then runs
    /// Coroutine_MailCheck with a forced download so the list matches the server.
    /// </summary>
    public IEnumerator Coroutine_GetDailyGoodsBuff(long i_mailIndex)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        //결과를 Update하고 난 후에는 항상 서버와 통신. 
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_dailygoods_buff_reward_d param = new i_mailbox_dailygoods_buff_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_dailygoods_buff_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_dailygoods_buff_reward_d, i_mailbox_dailygoods_buff_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_DAILYGOODS_BUFF_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_dailygoods_buff_reward_d output = arEncrypt.Value;
        int result = output.o_result;
        switch (result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
                {
                    yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_ReadFuntion_Period());  //서버와 통신(추가된 버프를 갱신하고자;)
                    RemoveMailList(i_mailIndex);
                    // Passing true forces the partial reset and a fresh download even when none of
                    // the server flags are set.
                    yield return RootScript.StartRootCoroutine(instance.Coroutine_MailCheck(true));
                    yield break;
                }

        }

        yield return RootScript.HandleLogicErrorWebService(output);

    }

    /// <summary>
    /// Claims guild points. Before any server call it parses the attachment, and when the
    /// attachment is a guild-point reward that the guild cannot hold, it shows a message and stops.
    /// After a successful call it records the gains for the guild and the player's loyalty.
    /// </summary>
    public IEnumerator Coroutine_GetGuildPoint(long i_mailIndex)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        AttachedItemJson attachItem = JsonMapper.ToObject<AttachedItemJson>(tmpMail.attach_item_string);
        // A null parse result ends the claim before any flag or server call.
        if (attachItem == null)
            yield break;

        isSuccessGuildPoint = true;
        if ((AttachedItemJson.E_Type)attachItem.type == AttachedItemJson.E_Type.Clan
            && (AttachedItemJson.E_GuildType)attachItem.index == AttachedItemJson.E_GuildType.GuildPoint)
        {
            // The fullness check uses the attachment's amount. Other clan attachments and other
            // attachment types skip the check and go straight to the server.
            if (GuildManager.instance.MyGuildInfo.IsFullGuildPoint((ulong)attachItem.amount))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Guild.MaxGuildPoint"), null);
                isSuccessGuildPoint = false;
                yield break;
            }
        }


        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_clan_point_reward_d param = new i_mailbox_clan_point_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_clan_point_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_clan_point_reward_d, i_mailbox_clan_point_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_CLAN_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_clan_point_reward_d output = arEncrypt.Value;
        int result = output.o_result;
        switch (result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
                // On SUCCESS the local update and the mail removal happen only when guildBaseInfo
                // reports the player as joined. Otherwise the coroutine ends with the mail still
                // in the local list.
                if (GuildManager.instance.guildBaseInfo.joined_Guild)
                {
                    // Gain equals the server total minus the local guild point, computed before
                    // the local value is overwritten. For example, 900 locally and 1,000 from the
                    // server make guildPoint 100.
                    guildPoint = output.o_cur_clan_point - GuildManager.instance.MyGuildInfo.guild_Point;
                    GuildManager.instance.MyGuildInfo.guild_Point = output.o_cur_clan_point;

                    // 내 충성도
                    GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
                    if (guildUser != null)
                    {
                        // Loyalty is updated only when the player's own guild user entry is found.
                        // Otherwise loyaltyPoint keeps its previous value.
                        loyaltyPoint = output.o_cur_loyalty_point - guildUser.loyalty;
                        guildUser.loyalty = output.o_cur_loyalty_point;
                    }
					RemoveMailList(i_mailIndex);
                }
                yield break;

        }

        yield return RootScript.HandleLogicErrorWebService(output);
    }

    /// <summary>
    /// Claims the reward for a number of friend invites. On success it stores that count, forces a
    /// mailbox download to pick up the delivered mail, then shows a confirmation.
    /// </summary>
    public IEnumerator Coroutine_FRIEND_INVITE_REWARD(int i_InviteCount)
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_friend_invite_reward_c param = new i_mailbox_friend_invite_reward_c();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_platform_type = Player_Info.instance.PlatformType;
        param.my_platform_user_id = Player_Info.instance.PlatformUserID;
        // The count is cast to Byte, so values wrap modulo 256. For example, 300 is sent as 44.
        param.i_reward_invite_cnt = (Byte)i_InviteCount;

        CoroutineExention.Coroutine<o_mailbox_friend_invite_reward_c> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_friend_invite_reward_c, i_mailbox_friend_invite_reward_c, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_FRIEND_INVITE_REWARD_C
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_friend_invite_reward_c output = arEncrypt.Value;

        // A null output ends the coroutine without reporting anything.
        if (output == null)
            yield break;

        int result = output.o_result;
        switch (result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
                CommunityManager.instance.InviteRewardCount = i_InviteCount;
                //mail list 갱신
                yield return RootScript.StartRootCoroutine(Coroutine_MailCheck(true));
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Mail.Invite"), null);
                yield break;
        }

        yield return RootScript.HandleLogicErrorWebService(output);

    }

    /// <summary>
    /// Requests the review reward. On success it forces a mailbox download first, then picks the
    /// message text from GameOption.enableReviewEvent. An already-requested reward shows its own
    /// message.
    /// </summary>
    public IEnumerator Coroutine_P_MAILBOX_REVIEW_REWARD_C()
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_review_reward_c param = new i_mailbox_review_reward_c();
        param.i_user_no = Player_Info.instance.User_no;

        CoroutineExention.Coroutine<o_mailbox_review_reward_c> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_review_reward_c, i_mailbox_review_reward_c, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_REVIEW_REWARD_C
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_review_reward_c output = arEncrypt.Value;

        if (output == null)
            yield break;

        int result = output.o_result;
        switch (result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
                {
                    //mail list 갱신
                    yield return RootScript.StartRootCoroutine(Coroutine_MailCheck(true));
                    // The game option, not the server response, decides whether the reward or
                    // no-reward text is shown.
                    if (GameOption.enableReviewEvent)
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Epilogue.Get.Reward"), null);
                    else
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Epilogue.Get.NotReward"), null);
                    break;
                }
            case (int)WEB_ERRORCODE.REVIEW_REWARD_ASK_ALREADY_EXIST:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Epilogue.AlreadyGet"), null);
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// Sends a daily-goods reward request with a type and value. SUCCESS and
    /// INVALID_DAILYGOODS_REWARD_TYPE both end quietly, other codes go to the error handler, and
    /// the mailbox is not refreshed here.
    /// </summary>
    public IEnumerator Coroutine_P_MAILBOX_DAILYGOODS_REWARD_C(int i_type, int i_value)
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_dailygoods_reward_c param = new i_mailbox_dailygoods_reward_c();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_type = i_type;
        param.i_value = i_value;

        CoroutineExention.Coroutine<o_mailbox_dailygoods_reward_c> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_dailygoods_reward_c, i_mailbox_dailygoods_reward_c, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_DAILYGOODS_REWARD_C
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_dailygoods_reward_c output = arEncrypt.Value;

        if (output == null)
            yield break;

        int result = output.o_result;
        switch (result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
            case (int)WEB_ERRORCODE.INVALID_DAILYGOODS_REWARD_TYPE:
                break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// Spends a reset mail on the level-extension points, sending the current level cast to Int16.
    /// On success it clears the extension info, stores the three returned point totals, removes the
    /// mail, recomputes the heroes' formulas, then confirms and refreshes the panel.
    /// </summary>
    public IEnumerator Coroutine_P_MAILBOX_USER_LEVEL_POINT_RESET_D(long i_mailIndex)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);
        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_user_level_point_reset_d param = new i_mailbox_user_level_point_reset_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_user_level = (Int16)Player_Info.instance.Lv;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_user_level_point_reset_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_user_level_point_reset_d, i_mailbox_user_level_point_reset_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_USER_LEVEL_POINT_RESET_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_user_level_point_reset_d output = arEncrypt.Value;

        if (output == null)
            yield break;

        int result = output.o_result;
        switch (result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
                {
                    // Clear runs first, so any extension field the response does not set goes back
                    // to its cleared state before the three point totals are written.
                    Player_Info.instance.UserLvExtensionInfo.Clear();
                    Player_Info.instance.UserLvExtensionInfo.own_BluePoint = output.o_cur_blue_point;
                    Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = output.o_cur_green_point;
                    Player_Info.instance.UserLvExtensionInfo.own_RedPoint = output.o_cur_red_point;
                    RemoveMailList(i_mailIndex);
                    // Runs after the new totals are in place, so the recomputed formulas use the
                    // reset state.
                    yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_Update_HerosFormula_ExtensionStatus());
                    string msg = LocaleString.Find("Shop.BuyUserLvExtensionResetOk");
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
                    PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
                    yield break;
                }
            default:
                PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }


    /// <summary>
    /// Uses a rename mail to change the nickname. On success it updates the player's name and, when
    /// present, the player's own guild user entry, then sets namechangeok. The same-name,
    /// duplicate-name and no-gold-reward codes each show their own message and keep the mail.
    /// </summary>
    public IEnumerator Coroutine_P_MAILBOX_UPDATE_NICKNAME_D(long mailIndex, string userName)
    {
        namechangeok = false;
        mailinfo tmpMail = FindMail(mailIndex);
        if (tmpMail == null)
        {
            // Touch input is turned back on in this early exit, in the null-output exit and in the
            // default error branch.
            Player_Info.instance.useTouch(true);
            yield break;
        }


        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_update_nickname_d param = new i_mailbox_update_nickname_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_nick_name = userName;
        param.i_mail_no = mailIndex;
        param.i_item_string = tmpMail.attach_item_string;


        CoroutineExention.Coroutine<o_mailbox_update_nickname_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_update_nickname_d, i_mailbox_update_nickname_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_UPDATE_NICKNAME_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_update_nickname_d output = arEncrypt.Value;
        if (output == null)
        {
            Player_Info.instance.useTouch(true);
            yield break;
        }

        int result = output.o_result;
        switch (result)
        {
            case (int)WEB_ERRORCODE.SUCCESS:
                {
                    RemoveMailList(mailIndex);
                    // The guild copy of the name is changed only when the player has a guild user
                    // entry. Player_Info is updated either way.
                    GuildUserinfo myUserInfo = GuildManager.instance.FindGuildUser(Player_Info.instance.User_no);
                    if (myUserInfo != null)
                        myUserInfo.nick_name = userName;
                    Player_Info.instance.NicName = userName;
                    PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
                    namechangeok = true;
                }
                yield break;
            case (int)WEB_ERRORCODE.CHANGE_USER_NICNAME_EQUAL:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NameChange.NameDuplicateMyName"), null);
                yield break;
            case (int)WEB_ERRORCODE.DUPLICATION_NICKNAME:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NameChange.NameDuplication"), null);
                yield break;
            //Error.Server.221540004
            //골드보상 지급불가
            case (int)WEB_ERRORCODE.REWARD_GIVE_IMPOSSIBE:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.221540004"), null);
                yield break;
            default:
                {
                    Debug.Log(output.o_result);
                    Player_Info.instance.useTouch(true);
                    PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
                    yield return RootScript.HandleLogicErrorWebService(output);
                }
                yield break;
        }

    }


    /// <summary>
    /// Notifies the server about the inactivity invite. The switch holds only a default branch, so
    /// SUCCESS ends quietly and every other code goes to the error handler.
    /// </summary>
    public IEnumerator Coroutine_P_MAILBOX_USER_INVITE_INACTIVITY_C()
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_user_invite_inactivity_c param = new i_mailbox_user_invite_inactivity_c();
        param.i_user_no = Player_Info.instance.User_no;

        CoroutineExention.Coroutine<o_mailbox_user_invite_inactivity_c> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_user_invite_inactivity_c, i_mailbox_user_invite_inactivity_c, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_USER_INVITE_INACTIVITY_C
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_user_invite_inactivity_c output = arEncrypt.Value;

        if (output == null)
            yield break;

        int result = output.o_result;
        switch (result)
        {
            default:
                if (result != (int)WEB_ERRORCODE.SUCCESS)
                    yield return RootScript.HandleLogicErrorWebService(output);

                break;
        }
    }

    /// <summary>
    /// Claims a lucky box mail. boxNum picks the counter: 0 normal, 1 rare, 2 unique. The mail is
    /// removed before the message is built, and any other boxNum leaves the message empty and
    /// changes no counter.
    /// </summary>
    public IEnumerator Coroutin_P_MAILBOX_PREMIUM_LUCKYBOX_D(long mailIndex, int boxNum, bool bReceiveAll = false)
    {
        mailinfo tmpMail = FindMail(mailIndex);
        if (tmpMail == null)
            yield break;


        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_premium_luckybox_d param = new i_mailbox_premium_luckybox_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_item_string = tmpMail.attach_item_string;
        param.i_mail_no = mailIndex;


        CoroutineExention.Coroutine<o_mailbox_premium_luckybox_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_premium_luckybox_d, i_mailbox_premium_luckybox_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_PREMIUM_LUCKYBOX_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );

        yield return arEncrypt.coroutine;
        o_mailbox_premium_luckybox_d output = arEncrypt.Value;

        if (output == null)
            yield break;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Removal and refresh come before the counters are updated, so the panel no longer lists
        // this mail when the message appears.
        RemoveMailList(mailIndex);
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();

        string msg = string.Empty;
        switch (boxNum)
        {
            case 0:
                // Gain equals the server total minus the local count, read before the assignment
                // that follows. For example, a local rare count of 2 and a total of 5 put 3 in the
                // message.
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeLuckyBoxNormal"), output.o_total_count - Player_Info.instance.LuckyBoxNormal);
                Player_Info.instance.LuckyBoxNormal = output.o_total_count;
                break;
            case 1:
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeLuckyBoxRare"), output.o_total_count - Player_Info.instance.LuckyBoxRare);
                Player_Info.instance.LuckyBoxRare = output.o_total_count;
                break;
            case 2:
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeLuckyBoxUnique"), output.o_total_count - Player_Info.instance.LuckyBoxUnique);
                Player_Info.instance.LuckyBoxUnique = output.o_total_count;
                break;
        }
        // In receive-all mode the per-box message is skipped, while the counter update and the
        // icon still happen.
        if (!bReceiveAll)
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);

        // After every successful claim, any boxNum included, the lucky box icon on the character
        // select receiver is made active.
        RootScript.Get<UIEventReceiver_SelectCharState>().LuckyBox_Icon.SetActive(true);
    }

    /// <summary>
    /// Claims equipment, with i_seqNo choosing a card from an equipment package. Each returned item
    /// is rebuilt with its ability list and created locally. The mail is removed only after all of
    /// them have been created, then the result popup, the quest update and a panel refresh follow.
    /// </summary>
    public IEnumerator Coroutine_GetEquipItem(long i_mailIndex, long i_seqNo = 0)
    {
        twoYearItem = false;
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_item_reward_d param = new i_mailbox_item_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;
        param.i_seq_no = i_seqNo;

        CoroutineExention.Coroutine<o_mailbox_item_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mailbox_item_reward_d, i_mailbox_item_reward_d, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_ITEM_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_item_reward_d output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        List<EquipItemInfo> equipList = new List<EquipItemInfo>();
        equipList.Clear();

        for (int i = 0; i < output.o_item_list.Length; i++)
        {
            CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
            equipItemDesc.Clear();

            equipItemDesc.item_no = output.o_item_list[i].item_no;
            equipItemDesc.item_index = output.o_item_list[i].item_index;

            //장비 품질
            EquipItemEffectInfo equipItemEffectInfo = null;

            // Each ability entry becomes an effect whose t field is cast to a Formula.eValue and
            // whose v field is cast to float.
            foreach (ability_info itemEffectInfo in output.o_item_list[i].ability_list)
            {
                equipItemEffectInfo = new EquipItemEffectInfo();
                equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
                equipItemEffectInfo.value = (float)itemEffectInfo.v;

                equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
            }
            EquipItemInfo newEquipItem = Player_Info.instance.CreateEquipItemInfo(equipItemDesc);

            // When one item cannot be created, the whole coroutine ends. The mail stays,
            // twoYearItem remains false, and the items created earlier in the loop are not shown.
            if (newEquipItem == null)
                yield break;

            newEquipItem.isNew = true;
            equipList.Add(newEquipItem);
        }

        twoYearItem = true;
        yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Mail>().Coroutine_ShowFX()); //2015-07-08 교차 이펙트 OK.
        RemoveMailList(i_mailIndex);

        // More than one item fills the equipment rooting popup card by card in list order.
        if (equipList.Count > 1)
        {
            PanelRoot.Show<UIPanel_Rooting_EquipItem_Popup>().ClearList();

            //UIPanel_Rooting_EquipItem_Popup 에 카드 생성 해내기

            for (int i = 0; i < equipList.Count; i++)
            {
                PanelRoot.Get<UIPanel_Rooting_EquipItem_Popup>().m_GachaCardList[i].EquipItemInfo = equipList[i];
            }
        }
        else
        {
            // Two specific item indexes, compared literally, choose the legend popup. Any other
            // single item uses the plain item popup.
            if (equipList[0].Index == 4030003 || equipList[0].Index == 4030004)
            {
                PanelRoot.Show<UIPanel_Rooting_LegendItem_Popup>().Item_GachaCard.EquipItemInfo = equipList[0];
            }
            else
            {
                PanelRoot.Show<UIPanel_Rooting_Item_Popup>().EquipItemInfo = equipList[0];
            }
        }

        QuestManager.instance.GetItem_InMailBox_QuestUpdate();
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();


    }

    /// <summary>
    /// Claims enchant stones. The response carries new totals for the weapon, armor and accessory
    /// stones. Only those that differ from the local values go into the message, with each gain
    /// computed before the local value is replaced.
    /// </summary>
    public IEnumerator Coroutine_GetEnchantStone(long i_mailIndex, bool bReceiveAll = false)
    {
        bGetEnchantStone = false;
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_enchant_stone_reward_d param = new i_mailbox_enchant_stone_reward_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;

        CoroutineExention.Coroutine<o_mailbox_enchant_stone_reward_d> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_enchant_stone_reward_d, i_mailbox_enchant_stone_reward_d, Mailbox>
                                                             (   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_ENCHANT_STONE_REWARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_enchant_stone_reward_d output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        bGetEnchantStone = true;

        string msg1 = string.Empty;
        string msg2 = string.Empty;
        string msg3 = string.Empty;

        if (Player_Info.instance.WeaponStone != output.o_cur_weapon_stone)
        {
            // For example, 10 local weapon stones and a server total of 14 format the weapon line
            // with 4. The trailing newline separates it from the next line.
            msg1 = string.Format(LocaleString.Find("Shop.EnchantStone.Weapon.Title"), output.o_cur_weapon_stone - Player_Info.instance.WeaponStone) + "\n";
            Player_Info.instance.WeaponStone = output.o_cur_weapon_stone;
        }
        if (Player_Info.instance.ArmorStone != output.o_cur_armor_stone)
        {
            msg2 = string.Format(LocaleString.Find("Shop.EnchantStone.Armor.Title"), output.o_cur_armor_stone - Player_Info.instance.ArmorStone) + "\n";
            Player_Info.instance.ArmorStone = output.o_cur_armor_stone;
        }
        if (Player_Info.instance.AccStone != output.o_cur_acc_stone)
        {
            msg3 = string.Format(LocaleString.Find("Shop.EnchantStone.Acc.Title"), output.o_cur_acc_stone - Player_Info.instance.AccStone);
            Player_Info.instance.AccStone = output.o_cur_acc_stone;
        }

        if (!bReceiveAll)
        {
            // The lines that changed are joined and followed by the closing text. In receive-all
            // mode no popup appears, but the totals are still updated and the mail removed.
            string msg = string.Format(msg1 + msg2 + msg3 + LocaleString.Find("Shop.EnchantStone.Get"));
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
        }
        RemoveMailList(i_mailIndex);
    }

    /// <summary>
    /// Claims equipment fragments. The gain is worked out against the local piece list and passed
    /// to InsertEquipitemPieceList. With i_seq 0 and no receive-all, it shows a text message naming
    /// the piece type. A nonzero i_seq shows the effect and an item popup instead. Receive-all with
    /// i_seq 0 shows nothing.
    /// </summary>
    public IEnumerator Coroutine_GetItemFragment(long i_mailIndex, bool bReceiveAll = false, long i_seq = 0)
    {
        mailinfo tmpMail = FindMail(i_mailIndex);

        if (tmpMail == null)
            yield break;

        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mailbox_item_shard_d param = new i_mailbox_item_shard_d();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_mail_no = i_mailIndex;
        param.i_item_string = tmpMail.attach_item_string;
        param.i_seq_no = i_seq;

        CoroutineExention.Coroutine<o_mailbox_item_shard_d> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_mailbox_item_shard_d, i_mailbox_item_shard_d, Mailbox>
                                                             (   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_ITEM_SHARD_D
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mailbox_item_shard_d output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        string msg = string.Empty;
        int value = 0;

        // When the shard index is already held, value is the server total minus the local count.
        // Otherwise it is the full server value. For example, 7 held and 10 returned give 3.
        if (Player_Info.instance.EquipitemPieceList.ContainsKey(output.o_shard_index))
        {
            value = output.o_shard_value - Player_Info.instance.EquipitemPieceList[output.o_shard_index];
        }
        else
        {
            value = output.o_shard_value;
        }
        Player_Info.instance.InsertEquipitemPieceList(output.o_shard_index, value);


        // For a shard index outside the listed fragment types, msg stays empty and the confirm
        // popup is still shown.
        if (!bReceiveAll && i_seq == 0)
        {
            switch ((AttachedItemJson.E_ItemFragment)output.o_shard_index)
            {
                //EquipItem_Manufacture_Material
                //방어구
                //몸통
                case AttachedItemJson.E_ItemFragment.Armor:
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeItemFragments"), LocaleString.Find("Common.BodyPiece"), value);
                    break;
                //신발
                case AttachedItemJson.E_ItemFragment.Boots:
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeItemFragments"), LocaleString.Find("Common.ShoesPiece"), value);
                    break;
                //망토
                case AttachedItemJson.E_ItemFragment.Cape:
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeItemFragments"), LocaleString.Find("Common.CapePiece"), value);
                    break;
                //장갑
                case AttachedItemJson.E_ItemFragment.Gloves:
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeItemFragments"), LocaleString.Find("Common.GlovesPiece"), value);
                    break;
                //머리
                case AttachedItemJson.E_ItemFragment.Helmet:
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeItemFragments"), LocaleString.Find("Common.HeadPiece"), value);
                    break;
                //바지
                case AttachedItemJson.E_ItemFragment.Pants:
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeItemFragments"), LocaleString.Find("Common.PantsPiece"), value);
                    break;
                //무기
                //물리형
                case AttachedItemJson.E_ItemFragment.AttackType:
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeItemFragments"), LocaleString.Find("Common.WeaponPiece_AttackType"), value);
                    break;
                //마법형
                case AttachedItemJson.E_ItemFragment.MagicType:
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeItemFragments"), LocaleString.Find("Common.WeaponPiece_MagicType"), value);
                    break;
            }

            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
        }
        else if (i_seq != 0)
        {
            // The package path builds a display-only material item with the shard type and the
            // gain as its count.
            yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Mail>().Coroutine_ShowFX()); //2015-07-08 교차 이펙트 OK.
            MaterialItemInfo newItem = null;
            newItem = new MaterialItemInfo();
            newItem.Type = MaterialItemInfo.eType.equipitem_piece;
            newItem.PieceType =(Record_EquipItem_Manufacture_Material.eMaterialType) output.o_shard_index;
            newItem.ItemCount = value; 

            PanelRoot.Show<UIPanel_Rooting_Item_Popup>().MaterialItemInfo = newItem;
        }

        RemoveMailList(i_mailIndex);
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();


    }

    /// <summary>
    /// Requests the guild reward for the player's current guild number. When the server reports
    /// o_is_read as 1, it clears the partial state and starts a mailbox download.
    /// </summary>
    public IEnumerator Coroutine_P_MAILBOX_CLAN_REWARD_C()
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_mail_clan_reward_c param = new i_mail_clan_reward_c();
        param.i_user_no = Player_Info.instance.User_no;
        param.i_clan_no = GuildManager.instance.guildBaseInfo.guild_no;


        CoroutineExention.Coroutine<o_mail_clan_reward_c> arEncrypt = CryptoFacade.EncryptCallServiceEx
                                                                    <o_mail_clan_reward_c, i_mail_clan_reward_c, Mailbox>(   //상, 하, 복호화
                                                                    webFacade
                                                                    , webFacade.Service.P_MAILBOX_CLAN_REWARD_C
                                                                    , webFacade.Service.BeginSP_CALL_RAW
                                                                    , webFacade.Service.EndSP_CALL_RAW
                                                                    , param
                                                                    );
        yield return arEncrypt.coroutine;
        o_mail_clan_reward_c output = arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        if (output.o_is_read == 1)
        {
            initializePartialUpdate();
            // The download is started without being awaited, so this coroutine ends while the mail
            // list is still being fetched.
            RootScript.StartRootCoroutine(instance.Coroutine_UpdateMail());
        }
    }
    #endregion
    #endregion
}
