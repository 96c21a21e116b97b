/*
 * Keeps the client-side social state (friends, incoming and sent friend requests, recommended
 * users, per-friend tag cooldowns and game invites) and syncs it with the Community web service.
 * Each server call is a coroutine that sends a request through CryptoFacade.EncryptCallServiceEx,
 * waits on it and then updates the dictionaries. Coroutine_CommunityRefresh drives the usual flow.
 * On its first run it logs in, creating the community account if the server does not know the
 * user, and then loads every list in an order the merge rules depend on. On later runs it reloads
 * friends and requests and uploads the player's profile. Most calls do nothing unless isLogined is
 * true, so login must run first. The player's leader hero is packed into a versioned Base64
 * public_data string that the parser turns back into display heroes for every listed user, and the
 * same class also starts friend battles and sends stamina tags to all friends one by one.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Pathfinding.Serialization.JsonFx;
using GameKernel;

/// <summary>
/// One shared instance is reached through instance. The dictionaries are handed out directly by the
/// properties, so outside code reads and can change the same collections these coroutines fill.
/// </summary>
public class CommunityManager
{
    /// <summary>
    /// In-memory form of one user's public_data blob: the leader hero's index, level, enchant, rune
    /// id per slot, login ticks, two block flags, transcend step, essence stamp text and equipped
    /// items. PublicData_Ver1_Parser fills only the fields the blob's version carries and leaves
    /// the rest at the defaults set here.
    /// </summary>
    public class Meta_public_data
    {
        public int heroIndex;
        public int level;
        public byte enchantLevel;
        /// <summary>
        /// Rune id per Define.eRuneSlot index. 0 marks an empty slot, and the hero rebuild loops
        /// skip those slots.
        /// </summary>
        public int[] rune;
        public bool messageBlocked;
        public bool kakaoIProfileBlocked;
        /// <summary>
        /// DateTime ticks. Readers turn them back into a time with new DateTime(loginTime).
        /// </summary>
        public long loginTime;
        public int transcend_Lv;
        public string essenceStamp;
        
        /// <summary>
        /// Filled only by version 6 data with a positive item count. Otherwise it stays null, and
        /// every reader checks for null before iterating.
        /// </summary>
        public battle_item_info[] equipItem;

        public Meta_public_data()
        {
            // Sized to eRuneSlot.Max up front so the parser can assign runes by enum index, and so
            // versions 1 and 2, which carry no runes, still yield an all-zero array that the
            // rebuild loops treat as empty.
            rune = new int[(int)Define.eRuneSlot.Max];
            essenceStamp = string.Empty;            
        }
    }

    /// <summary>
    /// Each value is also an index into a friend's tag array in m_FriendTagList. Max is that
    /// array's length and the bound the tag lookup helpers check.
    /// </summary>
    public enum E_TagType
    {
        key = 0,		//<열쇠
        join_friend,	//<도우미 랜덤
        friend_battle,	//<대전 코인 받으면 해방
        friend_wakeinvite,	//<일깨우기 초대
        Max,
    }

    /// <summary>
    /// Minutes that must pass after refreshTime before RefreshTimeCheck reports another refresh as
    /// due.
    /// </summary>
    private const int       refreshCommunityMinute = 10;    //커뮤니티 리프레쉬 간격
    /// <summary>
    /// Used only by CheckRecommandUserRefresh, as the minimum gap in seconds between allowed
    /// recommended-user reloads.
    /// </summary>
    private const int       refreshSendedSecond    = 10;    //보낸 친구신청 리스트 리프레쉬 간격

    /// <summary>
    /// Friends keyed by user number, with one entry per user. The entry is merged from the server
    /// friend list and the platform friend list, and Flatform_Logined records which of the two
    /// sources (System, Kakao or Both) it came from.
    /// </summary>
    private Dictionary<Int64, FriendInfo> m_FriendInfoList = new Dictionary<Int64, FriendInfo>();
    /// <summary>
    /// Recommended users. Rebuilt on each successful recommendation load and filtered against the
    /// three other user lists.
    /// </summary>
    private Dictionary<Int64, FriendInfo> m_RecommendFriendInfoList = new Dictionary<Int64, FriendInfo>();
    /// <summary>
    /// Incoming friend requests keyed by the requester's user number. Fully replaced by
    /// Coroutine_FriendRequestList.
    /// </summary>
    private Dictionary<Int64, WattingFriendInfo>  m_FriendRequestList = new Dictionary<Int64, WattingFriendInfo>();
    /// <summary>
    /// Per friend, an array of E_TagType.Max slots. A null slot means no running cooldown for that
    /// tag type, and UpdateTagsInfo counts the non-null ones down.
    /// </summary>
    private Dictionary<Int64, friend_tag_info_v25[]>  m_FriendTagList = new Dictionary<Int64, friend_tag_info_v25[]>();
    /// <summary>
    /// Requests the player has sent, keyed by receiver user number. Fully replaced by each
    /// Coroutine_P_FRIEND_SENDED_REQUEST_READ.
    /// </summary>
    private Dictionary<Int64, sended_req_info_v25>   m_FriendSendedRequestList = new Dictionary<Int64, sended_req_info_v25>();
    /// <summary>
    /// Game invites keyed by platform user id text. Entries added by Coroutine_Invate_CU use the
    /// hashed id as the key.
    /// </summary>
    private Dictionary<string, invite_game_info> m_InviteList = new Dictionary<string, invite_game_info>();
    /// <summary>
    /// Set when login succeeds and at the start of each later refresh. MinValue means no refresh
    /// has been recorded, and RefreshTimeCheck then forces a fresh login.
    /// </summary>
    private DateTime refreshTime = DateTime.MinValue;
    /// <summary>
    /// Time of the last allowed recommended-user refresh. MinValue makes the next check succeed at
    /// once.
    /// </summary>
    private DateTime recommandRefreshTime = DateTime.MinValue;
    
    /// <summary>
    /// Written by the constructor, so whichever CommunityManager was built most recently becomes
    /// the shared one.
    /// </summary>
    private static CommunityManager _instance;

    /// <summary>
    /// Counters from the login response. Replaced with an empty object by Initialize.
    /// </summary>
    private friends_user_login_info m_UserCountInfo = new friends_user_login_info();

    /// <summary>
    /// Friend chosen for a match or party. It is only stored and returned here.
    /// </summary>
    private FriendInfo    joinFriend;
    public FriendInfo JoinFriend
    {
        get { return joinFriend; }
        set { joinFriend = value; }
    }

    /// <summary>
    /// Ticks of the moment login last succeeded. MetaData_to_String writes them into the
    /// public_data blob, so other users see this session's login time.
    /// </summary>
    public long currentLoginTime
    {
         get; set;
    }

    /// <summary>
    /// The public_data string the server is known to hold. It is compared against a freshly
    /// serialized one to decide whether an upload is needed.
    /// </summary>
    public string currentPubData
    {
        get; set;
    }

    /// <summary>
    /// Profile image URL the server is known to hold. Compared with the local profile URL before
    /// uploading.
    /// </summary>
    public string currentImgLinkUrl
    {
        get; set;
    }

    /// <summary>
    /// User level the server is known to hold. Compared with Player_Info's level before uploading.
    /// </summary>
    public int currentUserLevel
    {
        get; set;
    }

    /// <summary>
    /// When true, the next Coroutine_RefreshKakaoAppFriend skips the platform call once and clears
    /// the flag.
    /// </summary>
    public bool PatchFirstAppFriendRequest
    {
        get; set;
    }

    /// <summary>
    /// Registers the new object as the shared instance. Constructing a second one replaces the
    /// first for every later caller of instance.
    /// </summary>
    public CommunityManager()
    {        
        _instance = this;
    }

    private long user_ID; 
    /// <summary>
    /// Gate for most server coroutines. Set only by a successful login, and cleared by Initialize
    /// or by RefreshTimeCheck when refreshTime was never set.
    /// </summary>
    public bool isLogined = false;
    /// <summary>
    /// Cleared at the end of every Coroutine_CommunityRefresh and by Initialize. Nothing in this
    /// class sets it to true.
    /// </summary>
    public bool LinkInviteReadComplete;
    private static int tempID = 1;

    /// <summary>
    /// Creates the manager lazily on first use. The constructor's own assignment supplies the value
    /// returned.
    /// </summary>
    public static CommunityManager instance
    {
        get
        {
            if (_instance == null)
            {
                // The result of new is not kept because the constructor has already stored itself
                // into _instance.
                new CommunityManager();
            }
            return _instance;
        }
    }

    private int      m_InviteRewardCount = 0;
    public int InviteRewardCount
    {
        get { return m_InviteRewardCount; }
        set { m_InviteRewardCount = value; }
    }
    
    /// <summary>
    /// Per-user counters from login. The daily fields are zeroed at login when their update time is
    /// not today, and are raised locally after deletes, stamina tags, battles and invites so the UI
    /// stays current without another login.
    /// </summary>
    public friends_user_login_info UserCountInfo
    {
        get { return m_UserCountInfo; }
        set { m_UserCountInfo = value; }
    }


    #region tag time Set
    /// <summary>
    /// Tag countdowns tick only after the tag list has been loaded by Coroutine_P_FRIEND_TAG_R.
    /// Initialize stops the ticking.
    /// </summary>
    private bool            bTagUpdates         = false;
    /// <summary>
    /// Time.realtimeSinceStartup of the last tick that was applied. Partial seconds are measured
    /// from here.
    /// </summary>
    private float           lastTagUpdateTime   = 0.0f;    // in seconds
    /// <summary>
    /// Elapsed seconds since the last applied tick. Recomputed from scratch at the start of every
    /// UpdateTagsInfo call.
    /// </summary>
    private double          remainTagUpdateSeconds   = 0.0; // in seconds
    /// <summary>
    /// tag 시간 업데이트, UIs 라벨 업데이트는 별도 처리
    /// </summary>
    public void UpdateTagsInfo()
    {
        // update tags
        if (bTagUpdates == false)
            return;

        // Meant to be called repeatedly. Whole seconds elapsed since the last applied tick are
        // subtracted from every stored tag. Example: last tick at 100.0 and now 102.7 gives 2.7
        // elapsed and seconds = 2, so each remain_sec drops by 2 and a tag at 1 becomes -1 and is
        // cleared.
        remainTagUpdateSeconds = Time.realtimeSinceStartup - lastTagUpdateTime;
        // Truncation keeps the tick in whole seconds. Example: 0.9 elapsed gives 0, and nothing
        // changes yet.
        double seconds = Math.Truncate(remainTagUpdateSeconds);

        // Below one full second lastTagUpdateTime is left alone, so small intervals between calls
        // add up until a whole second has passed.
        if (seconds >= 1.0)
        {
            var it               = m_FriendTagList.Values.GetEnumerator();
            
            while (it.MoveNext())
            {
                // A null array stops this pass, so arrays after it in enumeration order are not
                // decremented in this tick.
                if (it.Current == null) break;                
                friend_tag_info_v25[] tags = it.Current;

                // Assumes each stored array has E_TagType.Max entries, which holds for the arrays
                // InsertFriendTagList creates.
                for (int i = 0; i < (int)E_TagType.Max; i++)
                {                    
                    if (tags[i] != null)
                    {
                        tags[i].remain_sec -= (int)seconds;
                        // Expired tags are nulled, which is how FindFriendTagInfo and
                        // Coroutine_SendAllStamana see the cooldown as over. A tag at exactly 0
                        // still counts as running until the next whole second passes.
                        if (tags[i].remain_sec < 0) { tags[i] = null; }
                    }
                }
            }	            
            // lastTagUpdateTime moves to now, and the next call recomputes remainTagUpdateSeconds
            // from it. The tags therefore step in whole seconds, and the 0.7 s in the example
            // above is not carried into the next tick.
            remainTagUpdateSeconds -= seconds;
            lastTagUpdateTime       = Time.realtimeSinceStartup;
        }
    }
    #endregion tag time Set

    #region FriendInfoList
    /// <summary>
    /// Counts entries whose Flatform_Logined is anything other than Kakao. Friends known only from
    /// the platform friend list are left out, while System and Both entries count.
    /// </summary>
    public int FriendCount
    {
        get
        {
            int Count = 0;
            FriendInfo info = null;
            foreach (var item in m_FriendInfoList.Values)
            {
                info = item as FriendInfo;
                // Assumes every stored value is non-null, since the flag is read straight after
                // the cast.
                if (info.Flatform_Logined != FriendInfo.E_FlatformType.Kakao)
                {
                    ++Count;
                }
            }
            return Count;
        }
    }

    public Dictionary<Int64, FriendInfo> FriendInfoList
    {
        get { return m_FriendInfoList; }
    }

    public Dictionary<Int64, FriendInfo> RecommendFriendInfoList
    {
        get { return m_RecommendFriendInfoList; }
    }

    public Dictionary<Int64, WattingFriendInfo> FriendRequestList
    {
        get { return m_FriendRequestList; }
    }

    public Dictionary<Int64, friend_tag_info_v25[]> FriendTagList
    {
        get { return m_FriendTagList; }
    }

    public Dictionary<Int64, sended_req_info_v25> FriendSendedRequestList
    {
        get { return m_FriendSendedRequestList; }
    }

    public Dictionary<string,invite_game_info> InviteList
    {
        get { return m_InviteList; }
    }


    
    /// <summary>
    /// Returns the manager to a logged-out state so the next Coroutine_CommunityRefresh takes the
    /// full login path. recommandRefreshTime, isOnce, PatchFirstAppFriendRequest, joinFriend,
    /// user_ID and the friend battle fields keep their values through this reset.
    /// </summary>
    public void Initialize()
    {
        m_FriendInfoList.Clear();
        m_RecommendFriendInfoList.Clear();
        m_FriendRequestList.Clear();        
        m_FriendTagList.Clear();      
        m_FriendSendedRequestList.Clear();
        m_InviteList.Clear();
        isLogined   = false;
        refreshTime = DateTime.MinValue;
        currentPubData = string.Empty;
        currentImgLinkUrl = string.Empty;
        currentUserLevel = 0;
        currentLoginTime = 0;
        m_UserCountInfo = new friends_user_login_info();

		bTagUpdates = false;
		// The clock is reset here, and Coroutine_P_FRIEND_TAG_R resets it again before ticking
		// resumes, so time spent logged out is not counted against tags.
		lastTagUpdateTime = Time.realtimeSinceStartup;
		remainTagUpdateSeconds = 0.0;

        m_InviteRewardCount = 0;
        LinkInviteReadComplete = false;
    }

    /// <summary>
    /// Stores a tag in the slot given by its tag_type and creates the friend's array of
    /// E_TagType.Max slots on first use. A tag of the same type already stored for that friend is
    /// overwritten. tag_type indexes the array directly, so it must lie between 0 and Max-1.
    /// </summary>
    public void InsertFriendTagList(friend_tag_info_v25 i_request)
    {
        if (i_request == null)
            return;

        friend_tag_info_v25[] tags = null;
        // An existing array is updated in place, which keeps the friend's other tag types intact.
        if (m_FriendTagList.TryGetValue( i_request.friend_user_no, out tags ))
        {
            tags[ (int)i_request.tag_type ] = i_request;
        }
        else
        {
            // A new array has every slot null, so only the incoming tag type is running for this
            // friend.
            tags = new friend_tag_info_v25 [ (int)E_TagType.Max ];
            tags[ (int)i_request.tag_type ] = i_request;            
            m_FriendTagList.Add( i_request.friend_user_no, tags );
        }        
    }

    /// <summary>
    /// Returns null for an out-of-range tag type, for a friend with no tag array, and for a slot
    /// with no running cooldown.
    /// </summary>
    public friend_tag_info_v25 FindFriendTagInfo(Int64 i_ID, E_TagType i_Tag)
    {
        // Rejects Max itself and anything above it before the array is indexed.
        if(i_Tag >= E_TagType.Max)
            return null;

        friend_tag_info_v25[] tags = null;
        if (m_FriendTagList.TryGetValue(i_ID, out tags))
        {
            return tags[ (int)i_Tag ];
        }
        return null;
    }

    /// <summary>
    /// Clears one tag slot but keeps the friend's array. Returns true whenever the friend has an
    /// array, even if the slot was already empty.
    /// </summary>
    public bool RemoveFriendTagList(Int64 i_ID, E_TagType i_Tag)
    {
        if(i_Tag >= E_TagType.Max)
            return false;

        friend_tag_info_v25[] tags = null;
        if (m_FriendTagList.TryGetValue(i_ID, out tags))
        {
            // The array stays in place, so the friend's other tag types are unaffected.
            tags[ (int)i_Tag ] = null;
            return true;
        }
        return false;
    }


    /// <summary>
    /// Returns whether an entry for the user was present and has been removed.
    /// </summary>
    public bool RemoveFriendSendedRequest(Int64 i_ID)
    {
        sended_req_info_v25 tags = null;
        if (m_FriendSendedRequestList.TryGetValue(i_ID, out tags))
        {
            m_FriendSendedRequestList.Remove(i_ID);            
            return true;
        }
        return false;
    }


    /// <summary>
    /// Any existing entry for the key is replaced, so the newest server data wins. Removing and
    /// then adding has the same effect as assigning through the indexer.
    /// </summary>
    public void InsertFriendRequestList(Int64 i_iID, WattingFriendInfo i_request)
    {
        if (m_FriendRequestList.ContainsKey(i_iID) == true)
        {
            m_FriendRequestList.Remove(i_iID);
            m_FriendRequestList.Add(i_iID, i_request);
        }
        else
        {
		m_FriendRequestList.Add(i_iID, i_request);     
        }
        
    }

    /// <summary>
    /// Null when the user has no pending incoming request.
    /// </summary>
    public WattingFriendInfo FindFriendRequestInfo(Int64 i_iID)
    {
        if (m_FriendRequestList.ContainsKey(i_iID) == true)
        {
            return m_FriendRequestList[i_iID];
        }
        return null;
    }

    /// <summary>
    /// Returns true only when an entry was actually removed.
    /// </summary>
    public bool RemoveFriendRequestList(Int64 i_iID)
    {
        if (m_FriendRequestList.ContainsKey(i_iID) == true)
        {
            m_FriendRequestList.Remove(i_iID);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same replace rule: re-inserting a recommended user overwrites the previous FriendInfo.
    /// </summary>
    public void InsertRecommandList(Int64 i_iID, FriendInfo i_request)
    {
        if (m_RecommendFriendInfoList.ContainsKey(i_iID) == true)
        {
            m_RecommendFriendInfoList.Remove(i_iID);
            m_RecommendFriendInfoList.Add(i_iID, i_request);
        }
        else
        {
            m_RecommendFriendInfoList.Add(i_iID, i_request);
        }
    }

    /// <summary>
    /// Returns whether the user was in the recommendation list. Callers ignore the result when they
    /// only need the user gone.
    /// </summary>
    public bool RemoveRecommandList(Int64 i_iID)
    {
        if (m_RecommendFriendInfoList.ContainsKey(i_iID) == true)
        {
            m_RecommendFriendInfoList.Remove(i_iID);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Null when no sent request to that user is held.
    /// </summary>
    public sended_req_info_v25 FindFriendSendedRequestList(Int64 i_iID)
    {
        if (m_FriendSendedRequestList.ContainsKey(i_iID) == true)
            return m_FriendSendedRequestList[i_iID];

        return null;
    }

    /// <summary>
    /// Same replace rule. Both the server friend list and the platform friend list insert through
    /// here, so whichever runs later decides the stored FriendInfo for a user that appears in both.
    /// </summary>
    public void InsertFriendInfoList(Int64 i_iID, FriendInfo i_companionInfo)
    {
        
        if (m_FriendInfoList.ContainsKey(i_iID) == true)
        {
            m_FriendInfoList.Remove(i_iID);
            m_FriendInfoList.Add(i_iID, i_companionInfo);
        }
        else
        {
            m_FriendInfoList.Add(i_iID, i_companionInfo);
        }
    }

    /// <summary>
    /// Returns whether a friend with that user number was present and removed.
    /// </summary>
    public bool RemoveFriendInfoList(Int64 i_iID)
    {
        if (m_FriendInfoList.ContainsKey(i_iID) == true)
        {
            m_FriendInfoList.Remove(i_iID);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Null when the user is not in the friend list.
    /// </summary>
    public FriendInfo FindFriendInfo(Int64 i_iID)
    {
        if (m_FriendInfoList.ContainsKey(i_iID) == true)
        {
            return m_FriendInfoList[i_iID];
        }
        return null;
    }

    /// <summary>
    /// Linear scan for the first friend whose Platform_User_ID equals i_ID exactly, case included.
    /// Returns null when no friend matches.
    /// </summary>
    public FriendInfo FindFriendFlatformID(string i_ID)
    {
        FriendInfo info;

        foreach (var item in m_FriendInfoList.Values)
        {
            info = item as FriendInfo;
            if (info == null)
                continue;

            // Entries without a platform id can never match, so they are skipped before Equals is
            // called.
            if (string.IsNullOrEmpty(info.Platform_User_ID))
                continue;

            if (info.Platform_User_ID.Equals(i_ID))
            {
                return info;
            }
        }
        return null;
    }
    #endregion

    #region Invite
    /// <summary>
    /// Keyed by platform user id text. Re-inviting the same id replaces the stored
    /// invite_game_info.
    /// </summary>
    public void InsertInviteList(string i_iID, invite_game_info i_InviteInfo)
    {
        if (m_InviteList.ContainsKey(i_iID) == true)
        {
            m_InviteList.Remove(i_iID);
            m_InviteList.Add(i_iID, i_InviteInfo);
        }
        else
        {
            m_InviteList.Add(i_iID, i_InviteInfo);
        }
    }

    /// <summary>
    /// TryGetValue leaves info null when the id is absent, so this returns null for unknown ids.
    /// </summary>
    public invite_game_info FindInviteID(string i_iID)
    {
        invite_game_info info = null;
        m_InviteList.TryGetValue(i_iID,out info);        
        return info;
    }
    #endregion

    /// <summary>
    /// Waits for each step in turn. The first-time path loads the server friend list before the
    /// platform friends, because entries are marked Both only when the ID is already present. It
    /// loads friends and incoming and sent requests before recommendations, because recommendations
    /// filter out users found in any of them.
    /// </summary>
    public IEnumerator Coroutine_CommunityRefresh()
    {
        if (isLogined == false)
        {
            // If login fails, isLogined stays false and each following step returns without
            // calling the server.
            yield return RootScript.StartRootCoroutine(Coroutine_P_USER_LOGIN());
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateFriendList());
            yield return RootScript.StartRootCoroutine(Coroutine_RefreshKakaoAppFriend());            
            yield return RootScript.StartRootCoroutine(Coroutine_PlatformFriendRead());
			yield return RootScript.StartRootCoroutine(Coroutine_FriendRequestList());                        
            yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_TAG_R());
            yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_SENDED_REQUEST_READ());            
			// Must follow the friend, request and sent-request loads, because it filters against
			// all three.
			yield return RootScript.StartRootCoroutine(Coroutine_UpdateRecommandList());
            yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_INVITE_GAME_R());            
        }
        else
        {
            // The 10-minute window restarts before the reloads, so RefreshTimeCheck reports false
            // while they are still running.
            refreshTime = DateTime.Now;
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateFriendList());
            yield return RootScript.StartRootCoroutine(Coroutine_RefreshKakaoAppFriend());            
            // Refresh mode asks the server only about platform friends whose ids no current friend
            // entry holds.
            yield return RootScript.StartRootCoroutine(Coroutine_PlatformFriendRead(true));
            yield return RootScript.StartRootCoroutine(Coroutine_FriendRequestList());
            // Uploads the profile blob, level and image only if they differ from what the server
            // last accepted. On this path the tag, sent-request, recommendation and invite lists
            // are not reloaded.
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateMakeMeta());
        }
        // Cleared after both paths.
        LinkInviteReadComplete = false;
    }

    /// <summary>
    /// True means a refresh is due: not logged in, no refresh recorded, or more than
    /// refreshCommunityMinute minutes since refreshTime. Example: with refreshTime at 12:00, a call
    /// at 12:09 returns false and a call just after 12:10 returns true.
    /// </summary>
    public bool RefreshTimeCheck()
    {
        if (isLogined == false)
        {
            return true;
        }
        else if (refreshTime == DateTime.MinValue)
        {
            // Dropping isLogined here sends the next Coroutine_CommunityRefresh down the full
            // login path instead of the short reload.
            isLogined = false;
            return true;
        }
        else if (refreshTime.AddMinutes(refreshCommunityMinute) < DateTime.Now)
        {
            // The window is not restarted here. Coroutine_CommunityRefresh restarts it when the
            // refresh actually begins.
            return true;
        }
        return false;
    }

    /// <summary>
    /// Completion flag shared with the two platform callbacks. The coroutine polls it once per
    /// frame.
    /// </summary>
    bool kakaoTalkRead = false;
    /// <summary>
    /// Asks the native platform layer to reload the app friend list and waits until one of its
    /// callbacks runs. Guest logins skip the platform call, and the PatchFirstAppFriendRequest flag
    /// skips it once.
    /// </summary>
    public IEnumerator Coroutine_RefreshKakaoAppFriend()
    {
        // The one-shot skip is consumed here, so only the first call after the flag is set returns
        // early.
        if (PatchFirstAppFriendRequest)
        {
            PatchFirstAppFriendRequest = false;
            yield break;
        }

        // Not logged in: nothing is requested.
        if (!isLogined) yield break;
        kakaoTalkRead = false;
        // Guest logins skip the platform call entirely and release the wait at once.
        if (GameOption.isGuestLogin == false)
        {
            // 카카오톡 새로고침하기
            KakaoNativeExtension.Instance.Friends(onKakaoFriendsComplete, onKakaoFriendsError);
        }
        else
        {
            kakaoTalkRead = true;
        }

        //리턴 기다림
        while (kakaoTalkRead == false)
        {
            // The loop ends only once onKakaoFriendsComplete or onKakaoFriendsError sets the flag.
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Success callback: it only releases the wait. The refreshed list is read later from
    /// KakaoFriends.Instance.appFriends.
    /// </summary>
    void onKakaoFriendsComplete()
    {
        kakaoTalkRead = true;
    }

    /// <summary>
    /// An error also releases the wait, so the refresh chain continues. Status "-500" is passed
    /// over silently and any other status is logged with its message.
    /// </summary>
    void onKakaoFriendsError(string status, string message)
    {
        kakaoTalkRead = true;
        switch (status)
        {
            case "-500": break;
            default: Debug.LogError(string.Format("onKakaoFriendsError status : {0} message : {1}", status, message)); break;
        }
    }

    /// <summary>
    /// Loads the server-side friend list and adds or replaces each normal-status friend in
    /// m_FriendInfoList, marked System. Entries the response no longer returns are not removed.
    /// Each friend's public_data is decoded into a display hero with runes, essence stamp and
    /// equipment.
    /// </summary>
    private IEnumerator Coroutine_UpdateFriendList()
    {
        if (isLogined == false)
            yield break;

        // EShdValue carries CryptoFacade._header on this call, as on every community call here
        // except login.
        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The request names only the player's own user number.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_read_v25, i_friend_read, Community>(webFacade, webFacade.Service.P_FRIEND_READ, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
                                                new i_friend_read() { i_user_no = Player_Info.instance.User_no });

        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

        // On failure the shared error handler runs and the friend list is left as it was.
        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // One try block wraps the whole loop. An exception while decoding one friend logs a
        // warning and stops processing of the remaining friends, while those already inserted
        // stay.
        try
        {
            foreach (var friend in output.friend_info_list)
            {
                if (friend == null) continue;
                // Only users whose status equals m_Normal are kept.
                if (friend.user_status != (byte)Friend_UserStatus.m_Normal) continue;

                FriendInfo info = new FriendInfo();
                info.ID                 = friend.friend_user_no;
                info.Lv                 = friend.user_level;
                info.NicName            = friend.nick_name;
                info.m_HeroInfo         = null;
                info.Ipt_Time           = friend.ipt_time;
                info.Img_Link_Url       = friend.img_link_url;
                info.Platform_Type      = friend.platform_type;
                info.Public_Data        = friend.public_data;
                info.Platform_User_ID   = friend.platform_user_id;
                // Stays MinValue unless the blob supplies a login time and a hero could be built.
                info.LoginTime          = DateTime.MinValue;
                info.UserStatus         = friend.user_status;
                // Server-list entries start as System. Coroutine_PlatformFriendRead later upgrades
                // matching users to Both.
                info.Flatform_Logined   = FriendInfo.E_FlatformType.System;
                // Tag and use-count fields come only from this server list, and the platform read
                // copies them over when it merges.
                info.TagmeTime          = friend.tag_0_upt_time;
                info.TagmeCount         = friend.use_count;

                // Null when public_data is empty, malformed or of an unknown version. The friend
                // is then stored without a hero and with default block flags.
                Meta_public_data meta = PublicData_Ver1_Parser(friend.public_data);
                if (meta != null)
                {
                    info.MessageBlocked         = meta.messageBlocked;
                    info.KakaoProfileImageBlocked = meta.kakaoIProfileBlocked;

                    // The hero is built with zero exp, char_no and favoriteExp, because the blob
                    // carries only index, level, enchant and transcend step.
                    info.m_HeroInfo = Player_Info.instance.CreateHero_ByIndex(
                        meta.heroIndex,
                        meta.level,
                        0, // exp
                        0, // char_no
                        0, // favoriteExp
                        meta.enchantLevel,
                        (byte)meta.transcend_Lv);
                    
                    if (info.m_HeroInfo != null)
                    {
                        // The twelve named slots are flattened in this fixed order. The position
                        // in this array, not the enum value, becomes the slot passed to
                        // InsertRuneInfo. Example: a rune in RightChaos sits at position 9 and is
                        // inserted into slot 9.
                        long[] runeList = { 
                            meta.rune[(int)Define.eRuneSlot.LeftUpper],
                            meta.rune[(int)Define.eRuneSlot.RightUpper],
                            meta.rune[(int)Define.eRuneSlot.LeftLower],
                            meta.rune[(int)Define.eRuneSlot.RightLower],
                            meta.rune[(int)Define.eRuneSlot.LeftUpper1],
                            meta.rune[(int)Define.eRuneSlot.RightUpper1],
                            meta.rune[(int)Define.eRuneSlot.LeftLower1],
                            meta.rune[(int)Define.eRuneSlot.RightLower1],
                            meta.rune[(int)Define.eRuneSlot.LeftChaos],
                            meta.rune[(int)Define.eRuneSlot.RightChaos],
                            meta.rune[(int)Define.eRuneSlot.LeftSpecial],
                            meta.rune[(int)Define.eRuneSlot.RightSpecial]
                        };

                        for (int runeSlot = 0; runeSlot < runeList.Length; ++runeSlot)
                        {
                            // 0 marks an empty rune slot, so no rune object is created for it.
                            if (runeList[runeSlot] == 0)
                                continue;

                            // Every rune is created at level 1 because the blob stores only ids.
                            RuneInfo runeInfo = Player_Info.instance.CreateRune(
                                (int)runeList[runeSlot],
                                1); // lv
                            if (runeInfo != null)
                            {
                                info.m_HeroInfo.InsertRuneInfo(runeSlot, runeInfo);
                            }
                        }

                        // The login time is taken from the blob only inside this branch, so a
                        // friend whose hero fails to build keeps MinValue.
                        info.LoginTime = new DateTime(meta.loginTime); 

                        // Empty text, which the parser gives for versions before 5, is passed on
                        // as is.
                        info.m_HeroInfo.SetEssenceStempInfo(meta.essenceStamp);

                        if (meta.equipItem != null)
                        {
                            // One descriptor is reused for all items and cleared before each one,
                            // so effects from a previous item do not carry over.
                            CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
                            foreach (battle_item_info item in meta.equipItem)
                            {
                                // Clear runs before the fields are set. Without it
                                // itemEffectValues would keep growing across items.
                                equipItemDesc.Clear();
                                equipItemDesc.item_index = item.item_index;
                                equipItemDesc.item_enchant_lv = item.enchant_level;

                                EquipItemEffectInfo equipItemEffectInfo = null;
                                foreach (ability_info itemEffectInfo in item.ability_list)
                                {
                                    equipItemEffectInfo = new EquipItemEffectInfo();
                                    // The ability type byte is cast to Formula.eValue and its
                                    // value is copied as stored.
                                    equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
                                    equipItemEffectInfo.value = itemEffectInfo.v;
                                    equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
                                }
                                var equipItemInfo = Player_Info.instance.CreateEquipItem(equipItemDesc);
                                if (equipItemInfo != null)
                                {
                                    // The item goes into the slot number read from the blob, which
                                    // MetaData_to_String took from the item record's Type.
                                    info.m_HeroInfo.InsertEquipItemInfo(item.slot, equipItemInfo);
                                }
                            }
                        }

                        // Runs after runes and items are attached, so the computed stats include
                        // them.
                        info.m_HeroInfo.CreateFormula();
                    }
                }
                // Inserted whether or not a hero could be built.
                InsertFriendInfoList(friend.friend_user_no, info);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("Coroutine_UpdateFriendList exception : " + e.Message);
        }
    }

    /// <summary>
    /// Reloads incoming friend requests and replaces the whole list. Each requester's public_data
    /// becomes a display hero, built the same way as for friends.
    /// </summary>
    private IEnumerator Coroutine_FriendRequestList()
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_request_read, i_friend_request_read, Community>(webFacade, webFacade.Service.P_FRIEND_REQUEST_READ, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
                                                new i_friend_request_read() { i_user_no = Player_Info.instance.User_no });

        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

        // Cleared before the result is checked, so a failed call leaves the list empty rather than
        // stale.
        m_FriendRequestList.Clear();
        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        try
        {
            foreach (var friend in output.friend_request_info_list)
            {
                if (friend == null) continue;
                if (friend.user_status != (byte)Friend_UserStatus.m_Normal) continue;

                // Request entries get a hero but no block flags or login time, unlike friend
                // entries.
                WattingFriendInfo info = new WattingFriendInfo();
                info.ID                 = friend.request_user_no;
                info.NickName           = friend.nick_name;
                info.Lv                 = friend.user_level;

                // A null result leaves m_HeroInfo unset, and the request is still listed.
                Meta_public_data meta = PublicData_Ver1_Parser(friend.public_data);
                if (meta != null)
                {
                    info.m_HeroInfo = Player_Info.instance.CreateHero_ByIndex(
                        meta.heroIndex,
                        meta.level,
                        0, // exp
                        0, // char_no
                        0, // favoriteExp
                        meta.enchantLevel,
                        (byte)meta.transcend_Lv);

                    if (info.m_HeroInfo != null)
                    {
                        long[] runeList = { 
                            meta.rune[(int)Define.eRuneSlot.LeftUpper],
                            meta.rune[(int)Define.eRuneSlot.RightUpper],
                            meta.rune[(int)Define.eRuneSlot.LeftLower],
                            meta.rune[(int)Define.eRuneSlot.RightLower],
                            meta.rune[(int)Define.eRuneSlot.LeftUpper1],
                            meta.rune[(int)Define.eRuneSlot.RightUpper1],
                            meta.rune[(int)Define.eRuneSlot.LeftLower1],
                            meta.rune[(int)Define.eRuneSlot.RightLower1],
                            meta.rune[(int)Define.eRuneSlot.LeftChaos],
                            meta.rune[(int)Define.eRuneSlot.RightChaos],
                            meta.rune[(int)Define.eRuneSlot.LeftSpecial],
                            meta.rune[(int)Define.eRuneSlot.RightSpecial]
                        };

                        for (int runeSlot = 0; runeSlot < runeList.Length; ++runeSlot)
                        {
                            if (runeList[runeSlot] == 0)
                                continue;

                            RuneInfo runeInfo = Player_Info.instance.CreateRune(
                                (int)runeList[runeSlot],
                                1); // lv
                            if (runeInfo != null)
                            {
                                info.m_HeroInfo.InsertRuneInfo(runeSlot, runeInfo);
                            }
                        }

                        info.m_HeroInfo.SetEssenceStempInfo(meta.essenceStamp);

                        if (meta.equipItem != null)
                        {
                            CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
                            equipItemDesc.Clear();
                            foreach (battle_item_info item in meta.equipItem)
                            {
                                equipItemDesc.Clear();
                                equipItemDesc.item_index = item.item_index;
                                equipItemDesc.item_enchant_lv = item.enchant_level;

                                EquipItemEffectInfo equipItemEffectInfo = null;
                                foreach (ability_info itemEffectInfo in item.ability_list)
                                {
                                    equipItemEffectInfo = new EquipItemEffectInfo();
                                    equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
                                    equipItemEffectInfo.value = itemEffectInfo.v;
                                    equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
                                }
                                var equipItemInfo = Player_Info.instance.CreateEquipItem(equipItemDesc);
                                if (equipItemInfo != null)
                                {
                                    info.m_HeroInfo.InsertEquipItemInfo(item.slot, equipItemInfo);
                                }
                            }
                        }
                        info.m_HeroInfo.CreateFormula();
                    }
                }
                // Keyed by the requester's user number, so duplicates in the response collapse to
                // the last one.
                InsertFriendRequestList(info.ID, info);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("Coroutine_FriendRequestList exception : " + e.Message);
        }
    }

    //Index(Key)와 Approve(Value)를 제어하는 함수
    //Request건 삭제 함수
    public IEnumerator Coroutine_UpdateDeleteFriendRequest(Int64 i_request_no, byte bAccept)
    {
        // bAccept 0 declines the request and any other value accepts it. On success both remove
        // the request locally and rebuild the friend list.
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_request_delete, i_friend_request_delete, Community>(webFacade, webFacade.Service.P_FRIEND_REQUEST_DELETE, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
                                                new i_friend_request_delete() { i_user_no = Player_Info.instance.User_no, i_request_user_no = i_request_no, i_accept = bAccept });

        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

        // Only Success changes local state. FriendCountMax shows its own message and leaves the
        // request listed.
        switch (output.o_result)
        {
            case (int)ServiceReturnCode.Success:
             {
                 RemoveFriendRequestList(i_request_no);
				 // The friend list is cleared and rebuilt from both sources so an accepted friend
				 // appears with a fresh merge. The platform read uses full mode so Both marks are
				 // set again.
				 m_FriendInfoList.Clear();
				 yield return RootScript.StartRootCoroutine(Coroutine_UpdateFriendList());
				 yield return RootScript.StartRootCoroutine(Coroutine_PlatformFriendRead());				 
                
                 // 0 means the request was declined, and the decline message is shown.
                 if (bAccept == 0)
                 {
                     PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Friends.DeleteRequest"), null);
                 }
                 else
                 {
                     PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Friends.RequestSuccess"), null);

                     // 퀘스트 갱신.
                     {
                         // Accepting counts as one added friend for quest progress, and the update
                         // is flushed to the server before the coroutine ends.
                         int[] arg = new int[(int)Quest_Task.eWhatArg.Max];
                         arg[(int)Quest_Task.eWhatArg.Count_Add] = 1;
                         QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.friend_count, arg);
                         yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
                     }
                 }
                 
             }break;
             // Friend limit reached: the message is shown, and the request stays in the incoming
             // list.
             case (int)ServiceReturnCode.FriendCountMax:
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.Friend.Max"), null);
             break;
             default:
                yield return RootScript.HandleLogicErrorWebService(output);
             break;
        }
    }

    /// <summary>
    /// Deletes a friend on the server, updates the local entry and raises today's delete counter.
    /// </summary>
    public IEnumerator Coroutine_UpdateDeleteFriend(Int64 i_FrendID)
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <
                o_friend_delete, 
                i_friend_delete, 
                Community
            >(
                webFacade,
                webFacade.Service.P_FRIEND_DELETE, 
                webFacade.Service.BeginSP_CALL_RAW, 
                webFacade.Service.EndSP_CALL_RAW,                  
                new i_friend_delete() 
                { 
                    i_user_no = Player_Info.instance.User_no, 
                    i_friend_user_no = i_FrendID 
                });


        yield return arEncrypt.coroutine;
        o_friend_delete output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)ServiceReturnCode.Success:
            // A duplicate delete is handled like success, so local state still catches up with the
            // server.
            case (int)ServiceReturnCode.FriendDuplicateDelete:
                FriendInfo InfoIndex = instance.FindFriendInfo(i_FrendID);
                // A friend known from both sources stays listed as a Kakao entry, because the
                // platform friendship remains. Any other entry is removed from the list.
                if (InfoIndex.Flatform_Logined == FriendInfo.E_FlatformType.Both)
                {
                    InfoIndex.Flatform_Logined = FriendInfo.E_FlatformType.Kakao;
                }
                else
                {
                    instance.RemoveFriendInfoList(i_FrendID);
                }
                // Local mirror of today's delete counter. Login zeroes it when its update day is
                // not today.
                instance.UserCountInfo.delete_count_today++;
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Friends.DeleteSuccess"), null); 
            break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
            break;
        }         
    }

    /// <summary>
    /// Reloads recommended users, builds a display hero for each, and lists only users not already
    /// connected to the player.
    /// </summary>
    public IEnumerator Coroutine_UpdateRecommandList()
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_read_recommend_user, i_read_recommend_user, Community>(webFacade, webFacade.Service.P_READ_RECOMMEND_USER, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
                                                new i_read_recommend_user() { i_user_no = Player_Info.instance.User_no });

        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Cleared only after a successful response, so a failed call keeps the previous
        // recommendations.
        m_RecommendFriendInfoList.Clear();
        try
        {
            // As in the friend load, the single try means a decoding exception ends processing of
            // the rest of the list.
            foreach (var recommandUser in output.recomend_user_list)
            {
                if (recommandUser == null) continue;
                FriendInfo info = new FriendInfo();
                info.ID                 = recommandUser.user_no;
                info.Lv                 = recommandUser.user_level;
                info.NicName            = recommandUser.nick_name;
                info.Img_Link_Url       = recommandUser.img_link_url;
                info.Platform_Type      = recommandUser.platform_type;
                info.Public_Data        = recommandUser.public_data;
                info.Platform_User_ID   = recommandUser.platform_user_id;
                info.m_HeroInfo         = null;
                info.LoginTime          = DateTime.MinValue;
                info.Flatform_Logined   = FriendInfo.E_FlatformType.System;

                Meta_public_data meta = PublicData_Ver1_Parser(recommandUser.public_data);
                if (meta != null)
                {
                    info.MessageBlocked = meta.messageBlocked;
                    info.KakaoProfileImageBlocked = meta.kakaoIProfileBlocked;

                    info.m_HeroInfo = Player_Info.instance.CreateHero_ByIndex(
                        meta.heroIndex,
                        meta.level,
                        0, // exp
                        0, // char_no
                        0, // favoriteExp
                        meta.enchantLevel,
                        (byte)meta.transcend_Lv);

                    if (info.m_HeroInfo != null)
                    {
                        long[] runeList = { 
                            meta.rune[(int)Define.eRuneSlot.LeftUpper],
                            meta.rune[(int)Define.eRuneSlot.RightUpper],
                            meta.rune[(int)Define.eRuneSlot.LeftLower],
                            meta.rune[(int)Define.eRuneSlot.RightLower],
                            meta.rune[(int)Define.eRuneSlot.LeftUpper1],
                            meta.rune[(int)Define.eRuneSlot.RightUpper1],
                            meta.rune[(int)Define.eRuneSlot.LeftLower1],
                            meta.rune[(int)Define.eRuneSlot.RightLower1],
                            meta.rune[(int)Define.eRuneSlot.LeftChaos],
                            meta.rune[(int)Define.eRuneSlot.RightChaos],
                            meta.rune[(int)Define.eRuneSlot.LeftSpecial],
                            meta.rune[(int)Define.eRuneSlot.RightSpecial]
                        };

                        for (int runeSlot = 0; runeSlot < runeList.Length; ++runeSlot)
                        {
                            if (runeList[runeSlot] == 0)
                                continue;

                            RuneInfo runeInfo = Player_Info.instance.CreateRune(
                                (int)runeList[runeSlot],
                                1); // lv
                            if (runeInfo != null)
                            {
                                info.m_HeroInfo.InsertRuneInfo(runeSlot, runeInfo);
                            }
                        }

                        info.LoginTime = new DateTime(meta.loginTime);

                        info.m_HeroInfo.SetEssenceStempInfo(meta.essenceStamp);

                        if (meta.equipItem != null)
                        {
                            CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
                            equipItemDesc.Clear();
                            foreach (battle_item_info item in meta.equipItem)
                            {
                                equipItemDesc.Clear();
                                equipItemDesc.item_index = item.item_index;
                                equipItemDesc.item_enchant_lv = item.enchant_level;

                                EquipItemEffectInfo equipItemEffectInfo = null;
                                foreach (ability_info itemEffectInfo in item.ability_list)
                                {
                                    equipItemEffectInfo = new EquipItemEffectInfo();
                                    equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
                                    equipItemEffectInfo.value = itemEffectInfo.v;
                                    equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
                                }
                                var equipItemInfo = Player_Info.instance.CreateEquipItem(equipItemDesc);
                                if (equipItemInfo != null)
                                {
                                    info.m_HeroInfo.InsertEquipItemInfo(item.slot, equipItemInfo);
                                }
                            }
                        }

                        info.m_HeroInfo.CreateFormula();
                    }
                }

                // Users who are already friends, already asked by the player or already asking the
                // player are left out. This is why the first-time refresh loads those lists first.
                if (!m_FriendSendedRequestList.ContainsKey( recommandUser.user_no ) &&
                    !m_FriendRequestList.ContainsKey(recommandUser.user_no) &&
                    !m_FriendInfoList.ContainsKey(recommandUser.user_no))                
                {
                    InsertRecommandList(recommandUser.user_no, info);                    
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("Coroutine_UpdateRecommandList exception : " + e.Message);
        }        
    }

    /// <summary>
    /// Sends a friend request to userID, drops that user from recommendations, and on success
    /// reloads the sent list to show a confirmation with the receiver's nickname.
    /// </summary>
    public IEnumerator Coroutine_UpdateAddFriendRequest(Int64 userID)
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_request_add, i_friend_request_add, Community>(webFacade, webFacade.Service.P_FRIEND_REQUEST_ADD, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
                                                new i_friend_request_add() { i_user_no = Player_Info.instance.User_no, i_friend_user_no = userID });

        yield return arEncrypt.coroutine;
        o_friend_request_add output = arEncrypt.Value;

        //추천유저 목록 안에 있으면 지운다
        instance.RemoveRecommandList(userID);

        // By this point the user has already been removed from recommendations, whatever the
        // result.
        switch (output.o_result)
        {
            // The sent list is reread first so the confirmation can look up the receiver's
            // nickname and user number in it.
            case (int)ServiceReturnCode.Success:

                // 보낸 요청 목록 다시 읽기
                yield return RootScript.StartRootCoroutine(instance.Coroutine_P_FRIEND_SENDED_REQUEST_READ());

                // 성공 메세지
                sended_req_info_v25 infoUser = instance.FindFriendSendedRequestList(userID);
                // The nickname comes from the sent-request entry just reloaded for userID.
                string stInviteSuccess = String.Format(LocaleString.Find("Lobby.Friends.InviteSuccess"), infoUser.nick_name);
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessageInPutUserNo(stInviteSuccess, infoUser.user_no, null);
            break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
            break;
        }
    }

    /// <summary>
    /// Searches users by nickname and opens a Yes/No dialog per result. Confirming any dialog sends
    /// a friend request through OnClickOk.
    /// </summary>
    public IEnumerator Coroutine_UpdateFriendSerch(string nickName)
    {
        if (isLogined == false)
            yield break;

        // Reset to 0 before each search, so a search with no results leaves 0 in user_ID.
        user_ID = 0;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_search_nickname, i_friend_search_nickname, Community>(webFacade, webFacade.Service.P_FRIEND_SEARCH_NICKNAME, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
                                                new i_friend_search_nickname() { i_user_no = Player_Info.instance.User_no, i_friend_nick_name = nickName });

        yield return arEncrypt.coroutine;
        o_friend_search_nickname output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // Each result overwrites user_ID. After the loop it holds the last result's number, and
        // OnClickOk requests whatever user_ID holds when it runs.
        foreach (search_nickname_result user in output.search_result)
        {
            user_ID = user.user_no;
            string strInfo = String.Format(LocaleString.Find("Lobby.Community.NamenLv"), user.nick_name, user.user_level);
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
                strInfo,
                OnClickOk,
                null,
                LocaleString.Find("Common.Request"),
                LocaleString.Find("Common.Cancel"));
        }        
    }

    /// <summary>
    /// Logs into the community service by platform type and id. On success it loads the counters,
    /// syncs the nickname, restores the player's own block flags from the stored blob and uploads
    /// the profile if it changed.
    /// </summary>
    private IEnumerator Coroutine_P_USER_LOGIN()
    {
        // Already logged in: no second login is sent.
        if (isLogined == true)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        // Unlike the other community calls, this one is sent without setting EShdValue.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_user_login, i_user_login, Community>(webFacade, webFacade.Service.P_USER_LOGIN, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_user_login() { i_platform_type = Player_Info.instance.PlatformType, i_platform_user_id = Player_Info.instance.PlatformUserID } );

        yield return arEncrypt.coroutine;
        o_user_login output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            switch(output.o_result)
            {
                // The server does not know the user, so an account is created. The create
                // coroutine then calls this login again.
                case (int)ServiceReturnCode.Community_MeNotFound:
                    yield return RootScript.StartRootCoroutine(Coroutine_P_USER_CREATE());
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            yield break;
        }
        // Success marks the session and starts the refresh window used by RefreshTimeCheck.
        isLogined                   = true;
        refreshTime                 = DateTime.Now;
        // Only the first user_info entry is used.
        m_UserCountInfo             = output.user_info[0];
        // If the nickname stored by the service differs from the game's, the local copy is updated
        // first and then the new nickname is pushed to the server.
        if (Player_Info.instance.NicName.Equals(m_UserCountInfo.nick_name) == false)
        {
			m_UserCountInfo.nick_name = Player_Info.instance.NicName;
            yield return RootScript.StartRootCoroutine(Coroutine_P_USER_UPDATE_NICKNAME());			
        }

        /*================================*/
        // 카운트 일이 설정되지 않았으면 초기화 시켜준다.
        /*================================*/
        {
            // Each daily counter is zeroed when its update time falls on a different calendar day
            // from DateTime.Now. Example: delete_upt_time on the previous day with
            // delete_count_today 3 becomes 0, while a time earlier today keeps 3.
            if (m_UserCountInfo.delete_upt_time.Year != DateTime.Now.Year ||
                 m_UserCountInfo.delete_upt_time.Month != DateTime.Now.Month ||
                 m_UserCountInfo.delete_upt_time.Day != DateTime.Now.Day)
            {
                m_UserCountInfo.delete_count_today = 0;
            }

            if (m_UserCountInfo.gift_upt_time.Year != DateTime.Now.Year ||
                 m_UserCountInfo.gift_upt_time.Month != DateTime.Now.Month ||
                 m_UserCountInfo.gift_upt_time.Day != DateTime.Now.Day)
            {
                m_UserCountInfo.gift_count = 0;
            }

            if (m_UserCountInfo.battle_upt_time.Year != DateTime.Now.Year ||
                 m_UserCountInfo.battle_upt_time.Month != DateTime.Now.Month ||
                 m_UserCountInfo.battle_upt_time.Day != DateTime.Now.Day)
            {
                m_UserCountInfo.battle_count = 0;
            }

            if (m_UserCountInfo.invite_upt_time.Year != DateTime.Now.Year ||
                 m_UserCountInfo.invite_upt_time.Month != DateTime.Now.Month ||
                 m_UserCountInfo.invite_upt_time.Day != DateTime.Now.Day)
            {
                m_UserCountInfo.invite_count_today = 0;
            }
        }
        /*================================*/


        currentPubData = output.user_info[0].public_data;
        // These current* values mirror what the server holds and are the baseline
        // Coroutine_UpdateMakeMeta compares against.
        currentImgLinkUrl = output.user_info[0].img_link_url;
        currentUserLevel = output.user_info[0].user_level;
        // The new ticks differ from the login time stored in public_data, so the following upload
        // check normally finds the blob changed and pushes this session's login time.
        currentLoginTime = DateTime.Now.Ticks;

        // 카카오톡 자기 정보 세팅을 여기서 처리
        Meta_public_data meta = PublicData_Ver1_Parser(currentPubData);
        // The player's own block flags are restored into GameOption from the stored blob.
        // MetaData_to_String later writes them back from GameOption.
        if (meta != null)
        {
            GameOption.kakaoMessageBlocked = meta.messageBlocked;
		    GameOption.kakaoProfileImageBlocked = meta.kakaoIProfileBlocked;            
        }

        // Runs while isLogined is already true, so the upload is not skipped.
        yield return RootScript.StartRootCoroutine(Coroutine_UpdateMakeMeta());
    }

    /// <summary>
    /// Builds the current blob, level and profile image URL, and uploads them only when at least
    /// one differs from the current* mirrors.
    /// </summary>
    public IEnumerator Coroutine_UpdateMakeMeta()
    {
        if (isLogined == false)
            yield break;

        /**************************/
        //바뀐 데이터 만들기
        /**************************/
        string changedPubData = MetaData_to_String();
        // Level is taken from Player_Info and the image URL from the local platform profile.
        // Together with the blob they make up the three compared values.
        int changedUserLevel = (int)Player_Info.instance.Lv;
        string changedImgLinkUrl = KakaoLocalUser.Instance.profileImageUrl;

        /**************************/

        if (string.Compare(currentPubData, changedPubData) == 0 &&
            (string.Compare(currentImgLinkUrl, changedImgLinkUrl) == 0) &&
            changedUserLevel == currentUserLevel
            )
        {
            // 데이터가 일치하여 갱신할 필요 없음.
            yield break;
        }
        else
        {
            // 데이터 갱신.
            i_user_metadata_u metaData = new i_user_metadata_u();
            // Identity fields come from Player_Info. The remaining fields are the changed values
            // built above.
            metaData.i_user_no = Player_Info.instance.User_no;
			metaData.i_platform_type = Player_Info.instance.PlatformType;
			metaData.i_platform_user_id = Player_Info.instance.PlatformUserID;

            metaData.i_img_link_url = changedImgLinkUrl;
            metaData.i_user_level = changedUserLevel;
            metaData.i_public_data = changedPubData;
            // The visibility byte is the inverse of the block flag: 0 when the profile image is
            // blocked, 1 when it is shown.
            metaData.i_img_visible = GameOption.kakaoProfileImageBlocked ? (byte)0 : (byte)1;

            // The mirrors are updated inside Coroutine_UpdateMeta, and only when the server
            // accepts.
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateMeta(metaData));            
        }
    }

    /// <summary>
    /// Pushes Player_Info's nickname to the community service. Callers update the local copy of the
    /// nickname beforehand.
    /// </summary>
    public IEnumerator Coroutine_P_USER_UPDATE_NICKNAME()
    {
        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_user_update_nickname, i_user_update_nickname1, Community>(webFacade, webFacade.Service.P_USER_UPDATE_NICKNAME, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_user_update_nickname1() { i_user_no = Player_Info.instance.User_no, i_platform_type = Player_Info.instance.PlatformType, i_nick_name = Player_Info.instance.NicName, i_platform_user_id = Player_Info.instance.PlatformUserID });

        yield return arEncrypt.coroutine;
        o_user_update_nickname output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
    }


    /// <summary>
    /// Copies the fields into a fresh request object and sends it. The current* mirrors are updated
    /// only on success, so a failed upload is tried again by the next Coroutine_UpdateMakeMeta.
    /// </summary>
    private IEnumerator Coroutine_UpdateMeta(i_user_metadata_u i_MetaData)
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // Every field of i_MetaData is passed through unchanged.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_user_metadata_u, i_user_metadata_u, Community>(webFacade, webFacade.Service.P_USER_METADATA_U, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_user_metadata_u() 
            { 
                i_img_link_url      = i_MetaData.i_img_link_url, 
                i_platform_type     = i_MetaData.i_platform_type, 
                i_platform_user_id  = i_MetaData.i_platform_user_id, 
                i_public_data       = i_MetaData.i_public_data, 
                i_user_level        = i_MetaData.i_user_level, 
                i_user_no           = i_MetaData.i_user_no,
                i_img_visible       = i_MetaData.i_img_visible
            });

        yield return arEncrypt.coroutine;
        o_user_metadata_u output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
		// From here on, comparisons treat these values as the server's state.
		currentPubData = i_MetaData.i_public_data;
		currentImgLinkUrl = i_MetaData.i_img_link_url;
		currentUserLevel = i_MetaData.i_user_level;
    }

    /// <summary>
    /// Creates a community account with an empty image link and empty public_data, then logs in.
    /// That login reads the account back and uploads the real blob.
    /// </summary>
    private IEnumerator Coroutine_P_USER_CREATE()
    {
        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_user_create, i_user_create, Community>(webFacade, webFacade.Service.P_USER_CREATE, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
                                                new i_user_create() 
                                                { 
                                                    i_user_no = Player_Info.instance.User_no, 
                                                    i_platform_user_id = Player_Info.instance.PlatformUserID,
                                                    i_platform_type = Player_Info.instance.PlatformType,
                                                    i_nick_name = Player_Info.instance.NicName, 
                                                    i_user_level = (int)Player_Info.instance.Lv, 
                                                    i_img_link_url = string.Empty, 
                                                    i_public_data = string.Empty 
                                                });

        yield return arEncrypt.coroutine;
        o_user_create output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
        // The nested login returns here to create only if the server again reports the user as
        // unknown.
        yield return RootScript.StartRootCoroutine(Coroutine_P_USER_LOGIN());
    }

    /// <summary>
    /// Loads the player's running tag cooldowns. The request names the key type, but each returned
    /// tag is stored under its own tag_type.
    /// </summary>
    private IEnumerator Coroutine_P_FRIEND_TAG_R()
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The tag type is sent as sbyte, so E_TagType values must fit in that range.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_tag_r_v25, i_friend_tag_r, Community>(webFacade, webFacade.Service.P_FRIEND_TAG_R, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
                                                new i_friend_tag_r() { i_user_no = Player_Info.instance.User_no, i_tag_type = (sbyte)E_TagType.key } );

        yield return arEncrypt.coroutine;
        o_friend_tag_r_v25 output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
        // Ticking is armed and its clock reset before the tags are inserted, so the first
        // UpdateTagsInfo after loading counts from now.
        bTagUpdates = true;
        lastTagUpdateTime = Time.realtimeSinceStartup;
		remainTagUpdateSeconds = 0.0;

        foreach (friend_tag_info_v25 info in output.friend_tag_info_list)
        {
            if (info == null) continue;
            InsertFriendTagList(info);
        }
    }

    /// <summary>
    /// Starts a tag of type i_Tag on a friend. With i_bShowMessageBox false, a sync-loading panel
    /// covers the call. On success the local tag is replaced with the server's remaining seconds
    /// and isSuccess is set, which Coroutine_SendAllStamana checks after each call.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_TAG_CU(Int64 i_FrendID, E_TagType i_Tag,bool i_bShowMessageBox = true)
    {
        if (isLogined == false)
            yield break;

        // The panel is shown only in this mode and is hidden again right after the response
        // arrives.
        if (i_bShowMessageBox == false)
            PanelRoot.Show<UIPanel_SyncLoading>();

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_tag_cu_v25, i_friend_tag_cu, Community>(webFacade, webFacade.Service.P_FRIEND_TAG_CU, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
                                                new i_friend_tag_cu() { i_friend_user_no = i_FrendID, i_tag_type = (sbyte)i_Tag, i_user_no = Player_Info.instance.User_no });

        yield return arEncrypt.coroutine;
        o_friend_tag_cu_v25 output = arEncrypt.Value;

        if (i_bShowMessageBox == false)
            PanelRoot.Hide<UIPanel_SyncLoading>();

        switch (output.o_result)
        {
            case (int)ServiceReturnCode.Success:
            {
                // isSuccess is never cleared in this coroutine, so callers reset it before
                // calling, as Coroutine_SendAllStamana does.
                isSuccess = true;
                {
                    friend_tag_info_v25 tagInfo = new friend_tag_info_v25();
                    tagInfo.friend_user_no      = i_FrendID;
                    tagInfo.tag_type            = (sbyte)i_Tag;
                    tagInfo.remain_sec          = output.o_remain_sec;
                    // Removing and then inserting leaves the slot holding the new tag whether or
                    // not one was there.
                    RemoveFriendTagList(i_FrendID, i_Tag);
                    InsertFriendTagList(tagInfo);
                }

                // Sending stamina (key) raises today's gift counter, refreshes the friend grid,
                // may award friendship points, progresses quests and then messages the friend.
                if (i_Tag == E_TagType.key)
                {
                    // Local mirror of the daily gift counter. Login zeroes it on a new day.
                    instance.UserCountInfo.gift_count++;
                    // update kakao friend
                    Transform kakaoFriend = PanelRoot.Get<UIPanel_Community>().KakaoFriends.transform;
                    if (kakaoFriend != null && kakaoFriend.gameObject.activeSelf)
                    {
                        kakaoFriend.gameObject.GetComponent<UIGrid_Kakao_Friend>().UpdateKakaoFirendStamina();
                    }                 

                    int[] arg = new int[(int)Quest_Task.eWhatArg.Max];
                    arg[(int)Quest_Task.eWhatArg.Count_Add] = 1;


                    // Friendship points are requested only while the player is below the cap. The
                    // call sets Friendship_point from the server's total.
                    if (Player_Info.instance.Friendship_point < Player_Info.instance.FriendShip_Point_Max)
                    {
                        yield return RootScript.StartRootCoroutine(Coroutine_P_GAME_RECORD_FRIENDSHIP_POINT_U(i_FrendID));
                    }
                   
                    
                    // Regular and daily quests both advance by one, and the flush pushes both
                    // before the message step.
                    QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.send_stamina, arg);
                    QuestManager.instance.UpdateDailyQuestProgress(Quest_Task.eType.send_stamina, arg);
                    yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

                    //카카오톡 스태미나 보내기 메세지 보내기					
                    FriendInfo kakaoFriendInfo = instance.FindFriendInfo(i_FrendID);
                    KakaoFriends.Friend kakaoAppFriend = null;
                    // A message is sent only when there is both a local friend entry and a
                    // platform app friend with the same user id.
                    if (kakaoFriendInfo != null)
                    {
                        foreach (var item in KakaoFriends.Instance.appFriends)
                        {
                            if (item.userid.Equals(kakaoFriendInfo.Platform_User_ID))
                            {
                                kakaoAppFriend = item;
                                break;
                            }
                        }

                        // This break leaves the switch case, so no message is sent when no app
                        // friend matches.
                        if (kakaoAppFriend == null)                        
                            break;                        

                        // Both the platform's flag and the friend's blob flag must allow messages
                        // before the link message with its template id string is sent.
                        if (kakaoAppFriend.messageBlocked == false && kakaoFriendInfo.MessageBlocked == false)
                        {
                            Dictionary<string, string> metaInfo = new Dictionary<string, string>();
                            metaInfo.Add("sender_nick", KakaoLocalUser.Instance.nickName);

                            //상대유저한테 보내기
                            KakaoNativeExtension.Instance.SendLinkMessage("1777", kakaoAppFriend.userid, null, null, metaInfo, onSendGameMessageComplete, onSendGameMessageError);
                        }
                    }
                }
                else if (i_Tag == E_TagType.friend_wakeinvite)
                {
                    // For a wake-up invite, the grid's invite state is refreshed when the grid is
                    // active.
                    Transform kakaoFriend = PanelRoot.Get<UIPanel_Community>().KakaoFriends.transform;
                    if (kakaoFriend != null && kakaoFriend.gameObject.activeSelf)
                    {
                        kakaoFriend.gameObject.GetComponent<UIGrid_Kakao_Friend>().UpdateKakaoWakeInvite();
                    }

                    // Unlike the key case, this message is sent without checking either block
                    // flag. It uses a different template id string.
                    FriendInfo kakaoFriendInfo = instance.FindFriendInfo(i_FrendID);
                    if (kakaoFriendInfo != null)
                    {
                        KakaoFriends.Friend kakaoAppFriend = null;
                        if (kakaoFriendInfo != null)
                        {
                            
                            foreach (var item in KakaoFriends.Instance.appFriends)
                            {
                                if (item.userid.Equals(kakaoFriendInfo.Platform_User_ID))
                                {
                                    kakaoAppFriend = item;
                                    break;
                                }
                            }
                            if (kakaoAppFriend != null)
                            {
                                Dictionary<string, string> metaInfo = new Dictionary<string, string>();
                                metaInfo.Add("sender_nick", KakaoLocalUser.Instance.nickName);
                                
                                //상대유저한테 보내기
                                KakaoNativeExtension.Instance.SendLinkMessage("3131", kakaoAppFriend.userid, null, null, metaInfo, onSendGameMessageComplete, onSendGameMessageError);
                            }
                        }
                    }
                }                
            }break;
            // The server already has a running tag of this type. The local tag is still synced
            // with o_remain_sec, input is unblocked, and the error handler reports the result.
            // isSuccess stays false.
            case (int)ServiceReturnCode.FriendTagDoubleInsert:
            {
                if (i_Tag == E_TagType.join_friend)
                {
                    // For join_friend, the start party's entry at index 3 and the player's party
                    // friend are both cleared.
                    StartLevel_Info.partyList[3] = null;
                    Player_Info.instance.PartyFriend = null;
                }
                if (i_Tag == E_TagType.friend_wakeinvite)
                {
                    Debug.Log("E_TagType.friend_invite");
                }

                {
                    friend_tag_info_v25 tagInfo = new friend_tag_info_v25();
                    tagInfo.friend_user_no = i_FrendID;
                    tagInfo.tag_type = (sbyte)i_Tag;
                    tagInfo.remain_sec = output.o_remain_sec;
                    RemoveFriendTagList(i_FrendID, i_Tag);
                    InsertFriendTagList(tagInfo);                    
                }

                // The panel is hidden and touch restored whichever mode the call used.
                PanelRoot.Hide<UIPanel_SyncLoading>();
                Player_Info.instance.useTouch(true);
                yield return RootScript.HandleLogicErrorWebService(output);
            }                
            break;
            // Hiding the panel and restoring touch run even when this coroutine did not show the
            // panel, which also ends the state a caller such as Coroutine_SendAllStamana set up.
            default:
                PanelRoot.Hide<UIPanel_SyncLoading>();
                Player_Info.instance.useTouch(true);
                yield return RootScript.HandleLogicErrorWebService(output);
            break;
        }
    }

    void onSendGameMessageComplete()
    {
    }

    /// <summary>
    /// Known status codes map to locale messages for the player. "-500" is ignored, and any other
    /// code is logged with its message.
    /// </summary>
    void onSendGameMessageError(string status, string message)
    {
        switch (status)
        {
            case "-16": PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.MsgRejectionUser", (UIPanel_Message_Confirm.on_Callback)null); break;
            case "-17": PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.rejectionUser", (UIPanel_Message_Confirm.on_Callback)null); break;
            case "-31": PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.Invate1", (UIPanel_Message_Confirm.on_Callback)null); break;
            case "-32": PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.1dayMaxInvate", (UIPanel_Message_Confirm.on_Callback)null); break;
            case "-10": PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Community.kakao.UserNotFound", (UIPanel_Message_Confirm.on_Callback)null); break;
            case "-500": break;
            default: Debug.LogError(string.Format("onSendGameMessageError status =[{0}]  message = [{1}]", status, message)); break;
        }        
    }

    /// <summary>
    /// Asks the Game service, through its own _GAME begin and end pair, to record friendship
    /// points, and stores the new total the server returns.
    /// </summary>
    IEnumerator Coroutine_P_GAME_RECORD_FRIENDSHIP_POINT_U(Int64 i_FrendID)
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_game_record_friendship_point_u, i_game_record_friendship_point_u, Game>(
            webFacade,
            webFacade.Service.P_GAME_RECORD_FRIENDSHIP_POINT_U,
            webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME,
            new i_game_record_friendship_point_u()
            {
                i_user_no = Player_Info.instance.User_no
            });

        yield return arEncrypt.coroutine;
        o_game_record_friendship_point_u output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)ServiceReturnCode.Success:
                {
                    // The server's total replaces the local value instead of being added to it.
                    Player_Info.instance.Friendship_point = output.o_cur_friendship_point;
                    yield break;
                }
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
                break;
        }
    }

    /// <summary>
    /// Replaces the list of requests the player has sent.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_SENDED_REQUEST_READ()
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_sended_request_read_v25, i_friend_sended_request_read, Community>(webFacade, webFacade.Service.P_FRIEND_SENDED_REQUEST_READ, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_sended_request_read { i_user_no = Player_Info.instance.User_no });

        yield return arEncrypt.coroutine;
        o_friend_sended_request_read_v25 output = arEncrypt.Value;

        // Cleared before the result check, so a failure leaves the list empty.
        m_FriendSendedRequestList.Clear();
        switch (output.o_result)
        {
            case (int)ServiceReturnCode.Success:
            {
                foreach (sended_req_info_v25 info in output.sended_req_list)
                {
                    if (info == null)
                        continue;

                    // Entries without a receiver number cannot be keyed and are skipped.
                    if (info.user_no == 0)
                        continue;
                    m_FriendSendedRequestList.Add(info.user_no, info);
                }
            }
            break;
            // An empty-list result is normal and leaves the cleared list as it is.
            case (int)ServiceReturnCode.FriendMailSendListEmpty:
            {
                // NoData. Nothing To Do.
            }
            break;            
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
            break;
        }
    }

    /// <summary>
    /// Withdraws the sent request identified by receiver number and i_UptTime, then refreshes the
    /// sent-request panel if it is open.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_SENDED_REQUEST_D(Int64 i_SendedUserNo, DateTime i_UptTime)
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_sended_request_d, i_friend_sended_request_d, Community>
            (
            webFacade,
            webFacade.Service.P_FRIEND_SENDED_REQUEST_D, 
            webFacade.Service.BeginSP_CALL_RAW, 
            webFacade.Service.EndSP_CALL_RAW,
            new i_friend_sended_request_d 
            { 
                i_user_no = Player_Info.instance.User_no,
                i_recv_user_no = i_SendedUserNo,
                i_upt_time = i_UptTime
            });

        yield return arEncrypt.coroutine;
        o_friend_sended_request_d output = arEncrypt.Value;

        switch (output.o_result)
        {
            // Both this case and NonFriendSendedRequest remove the local copy, so the list matches
            // the server either way.
            case (int)ServiceReturnCode.Success:
            {
                instance.RemoveFriendSendedRequest(i_SendedUserNo);
                if (PanelRoot.Contains<UIPanel_FriendSendedRequestList>())
                {
					yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_FriendSendedRequestList>().Coroutine_ReFreshList());
                }
            }
            break;
            // The request is already gone on the server. The local copy is removed the same way,
            // and a message is shown.
            case (int)ServiceReturnCode.NonFriendSendedRequest:
            {
                instance.RemoveFriendSendedRequest(i_SendedUserNo);
                if (PanelRoot.Contains<UIPanel_FriendSendedRequestList>())
                {
					yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_FriendSendedRequestList>().Coroutine_ReFreshList());
                }
                // The locale key is "Error.Server." followed by the numeric code.
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                    LocaleString.Find("Error.Server." + ((int)ServiceReturnCode.NonFriendSendedRequest).ToString()),
                    null); 
            }
            break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
            break;
        }   
    }

    /// <summary>
    /// 새로 더 등록된 게 있으면 추가한다.
    /// </summary>
    /// <returns></returns>
    IEnumerator Coroutine_PlatformFriendRead(bool i_bRefresh = false)
    {
        // Full mode (i_bRefresh false) sends every platform app friend id. Refresh mode sends only
        // ids that no friend entry holds as Platform_User_ID. When the list ends up empty, no
        // request is sent.
        if (isLogined == false)
            yield break;

        List<string> listFriendID = new List<string>();
        foreach (var item in KakaoFriends.Instance.appFriends)
        {
            if (item == null)
                continue;

            // In full mode every app friend id goes into the request, including ids already
            // matched by a friend entry.
            if (i_bRefresh == false)
            {
                listFriendID.Add(item.userid);
            }
            else
            {
                // Refresh mode: the id counts as new unless some friend entry already holds it.
                bool isNew = true;

                foreach (var friendItem in m_FriendInfoList.Values)
                {
                    if (item.userid == friendItem.Platform_User_ID)
                    {
                        isNew = false;
                        break;
                    }
                }

                if (isNew)
                {
                    listFriendID.Add(item.userid);
                }
            }
            
        }

        // No ids to send means there is nothing to merge, so the server is not called.
        if (listFriendID.Count == 0)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_read_platform, i_friend_read_platform_v24, Community>(
            webFacade,
            webFacade.Service.P_FRIEND_READ_PLATFORM_v24, 
            webFacade.Service.BeginSP_CALL_RAW, 
            webFacade.Service.EndSP_CALL_RAW,
            new i_friend_read_platform_v24 {  
                i_user_no = Player_Info.instance.User_no, 
                i_platform_type = Player_Info.instance.PlatformType, 
                puid_list = listFriendID.ToArray() });

        yield return arEncrypt.coroutine;
        o_friend_read_platform output = arEncrypt.Value;

        switch (output.o_result)
        {
            case (int)ServiceReturnCode.Success:
            {
                try
                {
                    foreach (var friend in output.o_friends)
                    {
                        // Entries without a user number or with an empty platform id are skipped.
                        if (friend.user_no == 0 || string.Empty == friend.platform_user_id ) continue;
                        FriendInfo info = new FriendInfo();
                        info.ID                 = friend.user_no;
                        info.Lv                 = friend.user_level;
                        info.NicName            = friend.nick_name;
                        info.Public_Data        = friend.public_data;
                        info.Platform_User_ID   = friend.platform_user_id;
                        info.m_HeroInfo         = null;
                        info.LoginTime          = DateTime.MinValue;
                        // The platform type is the player's own, since the ids came from the
                        // player's platform friend list.
                        info.Platform_Type      = Player_Info.instance.PlatformType;

                        foreach (var kakaoFriend in KakaoFriends.Instance.appFriends)
                        {
                            if (info.Platform_User_ID.Equals(kakaoFriend.userid))
                            {
                                // The image starts as the platform profile URL of the matching app
                                // friend.
                                info.Img_Link_Url = kakaoFriend.profileImageUrl;
                                break;
                            }
                        }

                        // An existing entry for the user overrides the image and copies the
                        // server-list fields this response lacks, so the merge keeps them.
                        FriendInfo Both_FriendInfo = null;
                        m_FriendInfoList.TryGetValue(friend.user_no, out Both_FriendInfo);
                        if (Both_FriendInfo != null)
                        {
                            info.Img_Link_Url = Both_FriendInfo.Img_Link_Url;
                            info.Ipt_Time = Both_FriendInfo.Ipt_Time;
                            info.UserStatus = Both_FriendInfo.UserStatus;
                            info.TagmeTime = Both_FriendInfo.TagmeTime;
                            info.TagmeCount = Both_FriendInfo.TagmeCount;
                        }

                        // Full mode: Both when the user is already listed (normally by the server
                        // friend load just before), otherwise Kakao. Refresh mode: Both only when
                        // the existing entry is System, otherwise Kakao.
                        if (!i_bRefresh)
                        {
                            if (m_FriendInfoList.ContainsKey(friend.user_no))
                            {
                                info.Flatform_Logined = FriendInfo.E_FlatformType.Both;
                            }
                            else
                            {
                                info.Flatform_Logined = FriendInfo.E_FlatformType.Kakao;
                            }
                        }
                        else
                        {
                            // Example for refresh mode: an existing Both entry gives Kakao, and an
                            // existing System entry gives Both.
                            info.Flatform_Logined = FriendInfo.E_FlatformType.Kakao;
                            if (m_FriendInfoList.ContainsKey(friend.user_no))
                            {
                                FriendInfo Friend_Info = null;
                                m_FriendInfoList.TryGetValue(friend.user_no,out Friend_Info);
                                if (Friend_Info != null && Friend_Info.Flatform_Logined == FriendInfo.E_FlatformType.System)
                                {
                                    info.Flatform_Logined = FriendInfo.E_FlatformType.Both;
                                }                                
                            }
                        }

                        // The hero, block flags and login time are rebuilt from this response's
                        // public_data, the same way as in the server friend load.
                        Meta_public_data meta = PublicData_Ver1_Parser(friend.public_data);
                        if (meta != null)
                        {
                            info.MessageBlocked = meta.messageBlocked;
                            info.KakaoProfileImageBlocked = meta.kakaoIProfileBlocked;

                            info.m_HeroInfo = Player_Info.instance.CreateHero_ByIndex(
                                meta.heroIndex,
                                meta.level,
                                0, // exp
                                0, // char_no
                                0, // favoriteExp
                                meta.enchantLevel,
                                (byte)meta.transcend_Lv);

                            if (info.m_HeroInfo != null)
                            {
                                long[] runeList = { 
                                    meta.rune[(int)Define.eRuneSlot.LeftUpper],
                                    meta.rune[(int)Define.eRuneSlot.RightUpper],
                                    meta.rune[(int)Define.eRuneSlot.LeftLower],
                                    meta.rune[(int)Define.eRuneSlot.RightLower],
                                    meta.rune[(int)Define.eRuneSlot.LeftUpper1],
                                    meta.rune[(int)Define.eRuneSlot.RightUpper1],
                                    meta.rune[(int)Define.eRuneSlot.LeftLower1],
                                    meta.rune[(int)Define.eRuneSlot.RightLower1],
                                    meta.rune[(int)Define.eRuneSlot.LeftChaos],
                                    meta.rune[(int)Define.eRuneSlot.RightChaos],
                                    meta.rune[(int)Define.eRuneSlot.LeftSpecial],
                                    meta.rune[(int)Define.eRuneSlot.RightSpecial]
                                };

                                for (int runeSlot = 0; runeSlot < runeList.Length; ++runeSlot)
                                {
                                    if (runeList[runeSlot] == 0)
                                        continue;

                                    RuneInfo runeInfo = Player_Info.instance.CreateRune(
                                        (int)runeList[runeSlot],
                                        1); // lv
                                    if (runeInfo != null)
                                    {
                                        info.m_HeroInfo.InsertRuneInfo(runeSlot, runeInfo);
                                    }
                                }

                                info.LoginTime = new DateTime(meta.loginTime);

                                info.m_HeroInfo.SetEssenceStempInfo(meta.essenceStamp);

                                if (meta.equipItem != null)
                                {
                                    CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
                                    equipItemDesc.Clear();
                                    foreach (battle_item_info item in meta.equipItem)
                                    {
                                        equipItemDesc.Clear();
                                        equipItemDesc.item_index = item.item_index;
                                        equipItemDesc.item_enchant_lv = item.enchant_level;

                                        EquipItemEffectInfo equipItemEffectInfo = null;
                                        foreach (ability_info itemEffectInfo in item.ability_list)
                                        {
                                            equipItemEffectInfo = new EquipItemEffectInfo();
                                            equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
                                            equipItemEffectInfo.value = itemEffectInfo.v;
                                            equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
                                        }
                                        var equipItemInfo = Player_Info.instance.CreateEquipItem(equipItemDesc);
                                        if (equipItemInfo != null)
                                        {
                                            info.m_HeroInfo.InsertEquipItemInfo(item.slot, equipItemInfo);
                                        }
                                    }
                                }
                                info.m_HeroInfo.CreateFormula();
                            }
                        }
                        // Replaces any entry for the user, so a System entry becomes this merged
                        // one.
                        InsertFriendInfoList(friend.user_no, info);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogWarning("Coroutine_PlatformFriendRead exception : " + e.Message);
                }
            }
            break;
            // This result carries no friends, and nothing changes.
            case (int)ServiceReturnCode.Community_NotClearStoryStage: // NoData. Nothing To Do.
            break;            
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
            break;
        }
    }

    /// <summary>
    /// Records a game invite to a platform friend on the server, then stores it locally and updates
    /// the invite counters.
    /// </summary>
    public IEnumerator Coroutine_Invate_CU(KakaoFriends.Friend i_KakaoFriend)
    {
        if (isLogined == false)
            yield break;

        string hashedTalkUserId = string.Empty;        

        // The hashed platform user id is both sent and used as the invite list key.
        hashedTalkUserId = i_KakaoFriend.hashedTalkUserId;        

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var async = CryptoFacade.EncryptCallServiceEx
            <o_friend_invite_game_cu, i_friend_invite_game_cu, Community>(webFacade, webFacade.Service.P_FRIEND_INVITE_GAME_CU, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_invite_game_cu()
            {
                i_user_no = Player_Info.instance.User_no,
                i_platform_type = Player_Info.instance.PlatformType,                
                my_platform_user_id = Player_Info.instance.PlatformUserID,
                i_platform_user_id = hashedTalkUserId
            });

        yield return async.coroutine;
        o_friend_invite_game_cu output = async.Value;

        // No response object: nothing is updated and no error is shown.
        if (output == null) yield break;

        switch (output.o_result)
        {
            case (int)ServiceReturnCode.Success:
                { 
                    // A new local entry starts with invite_count 1.
                    invite_game_info info = new invite_game_info();
                    info.platform_user_id = hashedTalkUserId;
                    info.invite_count = 1;
                    info.platform_type = Player_Info.instance.PlatformType;
                    InsertInviteList(hashedTalkUserId, info);
                    // The total comes from the server, while the daily count is raised locally and
                    // zeroed at login on a new day.
                    m_UserCountInfo.invite_count = output.o_cur_invite_cnt;
                    m_UserCountInfo.invite_count_today++;
                } 
            break;
            default:
                yield return RootScript.HandleLogicErrorWebService(output);
            break;
        }
    }

    /// <summary>
    /// Loads the player's invites and adds or replaces them by platform id. Invites the response no
    /// longer returns are not removed.
    /// </summary>
    private IEnumerator Coroutine_P_FRIEND_INVITE_GAME_R()
    {
        if (isLogined == false)
            yield break;

        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_invite_game_r, i_friend_invite_game_r, Community>(webFacade, webFacade.Service.P_FRIEND_INVITE_GAME_R, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_invite_game_r
                {
                    i_user_no = Player_Info.instance.User_no
                });

        yield return arEncrypt.coroutine;
        o_friend_invite_game_r output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // A successful response with no list leaves the invites unchanged.
        if (output.o_invite_list == null) yield break;

        foreach (invite_game_info info in output.o_invite_list)
        {
            if (info == null) continue;
            InsertInviteList(info.platform_user_id, info);
        }
    }

    /// <summary>
    /// Extra status values from the last battle start, keyed "R1" to "G4". Zero fields are left
    /// out. Passed to every opponent hero build.
    /// </summary>
    System.Collections.Generic.Dictionary<string, GameKernel.SecureInt> friendExtensionStatus = new System.Collections.Generic.Dictionary<string, GameKernel.SecureInt>();
    /// <summary>
    /// Opponent heroes from the last battle start, copied into a new array. Null until a start
    /// succeeds.
    /// </summary>
    private current_party_char_info[] friendPartyInfo;
    public current_party_char_info[] FriendPartyInfo
    {
        get { return friendPartyInfo; }
    }

    /// <summary>
    /// Opponent equipment from the last battle start. Matched to heroes by char_no when the match
    /// is set up.
    /// </summary>
    private battle_item_info[] friendPartyEquipItemInfo;
    public battle_item_info[] FriendPartyEquipItemInfo
    {
        get { return friendPartyEquipItemInfo; }
    }

    /// <summary>
    /// Game number from the last successful battle start, reported back by
    /// Coroutine_P_FRIEND_BATTLE_END.
    /// </summary>
    private Int64 FriendMatch_game_no = 0;
    /// <summary>
    /// Opponent's victory message from the last start. Empty text falls back to a locale default.
    /// </summary>
    string winMessage = string.Empty;
    /// <summary>
    /// True while Coroutine_FriendMatchStart runs, so OnFriendMatchStart ignores repeated taps.
    /// </summary>
    private bool startMatch;
    /// <summary>
    /// Set when the last battle start failed. Read by Coroutine_FriendMatchStart right after the
    /// call.
    /// </summary>
    private bool loadFail;

    /// <summary>
    /// Starts a friend battle on the server. It records the battle tag cooldown, the game number,
    /// the victory message, the extension status and the opponent party for the match setup.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_BATTLE_START(Int64 i_FrendID)
    {
        // Reset first so the flag reflects only this call.
        loadFail = false;
        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_battle_start_v25, i_friend_battle_start, Community>(
            webFacade, webFacade.Service.P_FRIEND_BATTLE_START, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_battle_start() 
            { 
                i_user_no = Player_Info.instance.User_no, 
                i_friend_user_no = i_FrendID 
            });
        
        yield return arEncrypt.coroutine;
        o_friend_battle_start_v25 output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            // Failure is signalled to Coroutine_FriendMatchStart through loadFail.
            loadFail = true;
            int ServerError = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        {
            // The friend_battle tag is replaced with the server's remaining seconds.
            friend_tag_info_v25 info = new friend_tag_info_v25();
            info.friend_user_no      = i_FrendID;
            info.tag_type            = (sbyte)E_TagType.friend_battle;
            info.remain_sec          = output.o_remain_sec;
            RemoveFriendTagList(i_FrendID,E_TagType.friend_battle);
            InsertFriendTagList(info);
        }

        // Kept for the later Coroutine_P_FRIEND_BATTLE_END call.
        FriendMatch_game_no = output.o_game_no;
        winMessage = output.o_target_victory_msg;

        // Cleared before refilling, so values from an earlier battle do not remain.
        friendExtensionStatus.Clear();
        {
            if (output.o_R1 != 0) { friendExtensionStatus.Add("R1", output.o_R1); }
            if (output.o_R2 != 0) { friendExtensionStatus.Add("R2", output.o_R2); }
            if (output.o_R3 != 0) { friendExtensionStatus.Add("R3", output.o_R3); }
            if (output.o_R4 != 0) { friendExtensionStatus.Add("R4", output.o_R4); }

            if (output.o_B1 != 0) { friendExtensionStatus.Add("B1", output.o_B1); }
            if (output.o_B2 != 0) { friendExtensionStatus.Add("B2", output.o_B2); }
            if (output.o_B3 != 0) { friendExtensionStatus.Add("B3", output.o_B3); }
            if (output.o_B4 != 0) { friendExtensionStatus.Add("B4", output.o_B4); }

            if (output.o_G1 != 0) { friendExtensionStatus.Add("G1", output.o_G1); }
            if (output.o_G2 != 0) { friendExtensionStatus.Add("G2", output.o_G2); }
            if (output.o_G3 != 0) { friendExtensionStatus.Add("G3", output.o_G3); }
            if (output.o_G4 != 0) { friendExtensionStatus.Add("G4", output.o_G4); }
        }

        // New arrays of the same length are filled by Array.Copy. The elements are the same
        // objects as in the response.
        friendPartyInfo = new current_party_char_info[output.char_infos.Length];
        Array.Copy(output.char_infos, friendPartyInfo, output.char_infos.Length);
        friendPartyEquipItemInfo = new battle_item_info[output.equipItem_info_list.Length];
        Array.Copy(output.equipItem_info_list, friendPartyEquipItemInfo, output.equipItem_info_list.Length);
    }

    /// <summary>
    /// Reports the result of the game started by the last Coroutine_P_FRIEND_BATTLE_START,
    /// identified by FriendMatch_game_no, and stores the new friendship total.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_BATTLE_END(SByte i_Win, int i_playTime)
    {
        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <o_friend_battle_end, i_friend_battle_end, Community>(
            webFacade, webFacade.Service.P_FRIEND_BATTLE_END, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW,
            new i_friend_battle_end()
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_no = FriendMatch_game_no,
                i_win_flag = i_Win               
            });
        
        yield return arEncrypt.coroutine;
        o_friend_battle_end output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            int ServerError = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
        // The server's total replaces the local friendship points.
        Player_Info.instance.Friendship_point = output.o_cur_friendship;
        
        yield break;
    }

    /// <summary>
    /// Claims the friend-help reward and stores the friendship total the server returns.
    /// </summary>
    public IEnumerator Coroutine_P_FRIEND_HELP_REWARD_U()
    {
        var webFacade = new WebServiceFacade<Community>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx
            <
                o_friend_help_reward_u, 
                i_friend_help_reward_u, 
                Community
            >(
                webFacade,
                webFacade.Service.P_FRIEND_HELP_REWARD_U, 
                webFacade.Service.BeginSP_CALL_RAW, 
                webFacade.Service.EndSP_CALL_RAW,
                new i_friend_help_reward_u() { i_user_no = Player_Info.instance.User_no });

        yield return arEncrypt.coroutine;
        o_friend_help_reward_u output = arEncrypt.Value;

        if (output.o_result != (int)ServiceReturnCode.Success)
        {
            int ServerError = output.o_result;
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // As with the other friendship calls, the returned total overwrites the local value.
        Player_Info.instance.Friendship_point = output.o_cur_friendship_point;
        yield break;        
    }

    /// <summary>
    /// Never reset, not even by Initialize, so CheckFriendShipReward can return true at most once
    /// per manager.
    /// </summary>
    bool isOnce = false;
    /// <summary>
    /// First call: true if help_count is nonzero. Every later call: false, whatever the counters
    /// hold.
    /// </summary>
    public bool CheckFriendShipReward()
    {
        if (isOnce)
        {
            return false;
        }
        isOnce = true;

        if (m_UserCountInfo.help_count == 0)
        {
            return false;
        }

        return true;
    }

    #region FriendMatchStart
    /// <summary>
    /// Ignored while a match start is already in progress.
    /// </summary>
    public void OnFriendMatchStart(Int64 i_FrendID)
    {
        if (startMatch)
            return;

        // Runs as a root coroutine, so the caller does not wait for the scene load.
        RootScript.StartRootCoroutine(Coroutine_FriendMatchStart(i_FrendID));
    }
    
    /// <summary>
    /// Starts a friend battle on the server, then fills StartLevel_Info with the stage, the
    /// player's party and the opponent party and loads the level. Each early exit clears
    /// startMatch.
    /// </summary>
    IEnumerator Coroutine_FriendMatchStart(Int64 i_FrendID)
    {
        // Set before any waiting, so a second OnFriendMatchStart during the server call is
        // ignored.
        startMatch = true;

        // 지난 레벨 정보 소멸.
        StartLevel_Info.Clear();
        // 보상으로 받은 아이템 소멸.
        Reward_Info.instance.RewardItemList.Clear();

        // Fills friendPartyInfo, friendPartyEquipItemInfo and friendExtensionStatus, or sets
        // loadFail.
        yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_BATTLE_START(i_FrendID));

        // A failed start has already shown its error, so the start ends here.
        if (loadFail)
        {
            startMatch = false;
            yield break;
        }
        // The match runs on the stage record returned for 9001. If that record is missing, the
        // start is dropped.
        Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(9001);
        if (recordStageInfo == null)
        {
            startMatch = false;
            yield break;
        }
        
        // The friend's number is kept on StartLevel_Info for the level.
        StartLevel_Info.recordStageInfo = recordStageInfo;
        StartLevel_Info.arenaFriendNo = i_FrendID;
        //=========================================================
        //---------------------내 정보--------------------------
        //=========================================================
        Play_Hero_Info[] partyList = new Play_Hero_Info[(int)Player_Info.ePartySlot.eMax];
         // The player's own team deck buffs are shared by every own hero.
         System.Collections.Generic.List<GameKernel.SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;

        foreach (var item in Player_Info.instance.CurrentPartyList)
        {
            // Slot keys at or above eMax are left out of the party.
            if (((int)item.Key) < (int)Player_Info.ePartySlot.eMax)
            {
                // Own heroes are built with full stats, runes, essence stamps and items plus the
                // player's extension status.
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(
                        (int)item.Value.index,
                        item.Value.lv,
                        (GameKernel.SecureInt)(int)item.Value.enchant_lv,
                        (GameKernel.SecureInt)(int)item.Value.transcend_Step,
                        (int)item.Value.exp,
                        item.Value.char_no,
                        item.Value.Runes(),
                        (GameKernel.SecureInt)0,
                        teamDeckBuffList,
                        Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
                        item.Value.EssenceStempList,
                        null,
                        item.Value.EquipItemInfoList);
                // The record is copied from the party hero.
                playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo; ;
                // The array index is the party slot, so empty slots stay null.
                partyList[(int)item.Key] = playHeroInfo;
            }
        }

        // Replaces any earlier party.
        StartLevel_Info.partyList = partyList;
        StartLevel_Info.playerNickName = Player_Info.instance.NicName;

        //=========================================================
        //---------------------상대방 정보--------------------------
        //=========================================================
        if (friendPartyInfo != null)
        {
            // The opponent's team buff list holds at most one effect.
            System.Collections.Generic.List<GameKernel.SecureInt> friendTeamDeckBuffList = new System.Collections.Generic.List<GameKernel.SecureInt>();

            // 친구 팀덱..
            if (3 <= friendPartyInfo.Length)
            {
                // The team deck effect is looked up from the first three heroes by hero
                // combination first, and by type if that returns 0. 0 means no effect, and a party
                // of fewer than three heroes gets no team buff.
                int friendTeamTeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.hero,
                         friendPartyInfo[0].char_index,
                         friendPartyInfo[1].char_index,
                         friendPartyInfo[2].char_index);

                // The type lookup runs only when the hero-combination lookup found nothing.
                if (0 == friendTeamTeckIndex)
                {
                    friendTeamTeckIndex = Player_Info.instance.FindTeamDeckEffect_SkillIndex(Record_TeamDeckEffect_Info.eDeckType.type,
                        friendPartyInfo[0].char_index,
                        friendPartyInfo[1].char_index,
                        friendPartyInfo[2].char_index);
                }

                // Only a real effect is added.
                if (0 != friendTeamTeckIndex)
                {
                    friendTeamDeckBuffList.Add(friendTeamTeckIndex);
                }
            }

            // 3명만 받으면 짤라 버린당.
            int data_index = 0;
            // SortedList keyed by slot_no, so enemyList comes out in ascending slot order whatever
            // order the response used.
            System.Collections.Generic.SortedList<int, Play_Hero_Info> friendPartyList = new System.Collections.Generic.SortedList<int, Play_Hero_Info>();
            // At most eMax heroes are used, taken in response order.
            foreach (var item in friendPartyInfo)
            {
                // At most eMax friend heroes are used, and the rest are ignored.
                if (data_index >= (int)Player_Info.ePartySlot.eMax)
                {
                    break;
                }

                // Non-zero rune fields become slot-to-rune-id entries, and the slot numbers 0 to
                // 11 follow the field suffixes.
                System.Collections.Generic.Dictionary<int, GameKernel.SecureInt> RuneList = new System.Collections.Generic.Dictionary<int, GameKernel.SecureInt>();
                if (item.rune_0 != 0) { RuneList.Add(0, (int)item.rune_0); }
                if (item.rune_1 != 0) { RuneList.Add(1, (int)item.rune_1); }
                if (item.rune_2 != 0) { RuneList.Add(2, (int)item.rune_2); }
                if (item.rune_3 != 0) { RuneList.Add(3, (int)item.rune_3); }
                if (item.rune_4 != 0) { RuneList.Add(4, (int)item.rune_4); }
                if (item.rune_5 != 0) { RuneList.Add(5, (int)item.rune_5); }
                if (item.rune_6 != 0) { RuneList.Add(6, (int)item.rune_6); }
                if (item.rune_7 != 0) { RuneList.Add(7, (int)item.rune_7); }
                if (item.rune_8 != 0) { RuneList.Add(8, (int)item.rune_8); }
                if (item.rune_9 != 0) { RuneList.Add(9, (int)item.rune_9); }
                if (item.rune_10 != 0) { RuneList.Add(10, (int)item.rune_10); }
                if (item.rune_11 != 0) { RuneList.Add(11, (int)item.rune_11); }

                // 궁극기
                System.Collections.Generic.Dictionary<int, HeroEssenceStempInfoDesc> essenceStampList = Player_Info.instance.GetUltimateDataInfo(item.ultimate_data);

                // 아이템
                System.Collections.Generic.Dictionary<sbyte, EquipItemInfo> equipItemInfoList = new System.Collections.Generic.Dictionary<sbyte, EquipItemInfo>();
                // One descriptor is reused and cleared for each matching item.
                CreateEquipItemDesc equipItemDesc = new CreateEquipItemDesc();
                // Items are matched to a hero by char_no, and each hero scans the whole equipment
                // array.
                foreach (battle_item_info equip in friendPartyEquipItemInfo)
                {
                    if (item.char_no == equip.char_no)
                    {
                        equipItemDesc.Clear();
                        equipItemDesc.item_index = equip.item_index;
                        equipItemDesc.item_enchant_lv = equip.enchant_level;

                        EquipItemEffectInfo equipItemEffectInfo = null;
                        foreach (ability_info itemEffectInfo in equip.ability_list)
                        {
                            equipItemEffectInfo = new EquipItemEffectInfo();
                            equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
                            equipItemEffectInfo.value = itemEffectInfo.v;
                            equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
                        }
                        var equipItemInfo = Player_Info.instance.CreateEquipItem(equipItemDesc);
                        if (equipItemInfo != null)
                        {
                            // Only the first item created for each slot is kept.
                            if (!equipItemInfoList.ContainsKey(equip.slot))
                            {
                                equipItemInfoList.Add(equip.slot, equipItemInfo);
                            }
                        }
                    }
                }
                // Opponent heroes get zero exp and char_no, pass enchant_level2 in the argument
                // position own heroes use for transcend step, and carry the opponent's team buff
                // and extension status.
                Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build(
                        item.char_index,
                        (GameKernel.SecureInt)item.char_level,
                        (GameKernel.SecureInt)item.enchant_level,
                        (GameKernel.SecureInt)(int)item.enchant_level2,
                        0,       // exp
                        (Int64)0,
                        RuneList,
                        0,
                        friendTeamDeckBuffList,
                        friendExtensionStatus,
                        essenceStampList,
                        null,
                        equipItemInfoList);
                // The hero record is looked up in Table_Hero_Info by char_index.
                playHeroInfo.recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", item.char_index) as Record_Hero_Info;
                // The key is the opponent's slot number, so the list stays ordered by slot.
                friendPartyList.Add((int)item.slot_no,playHeroInfo);
                data_index++;
            }
            
            // Copying the values gives the enemy array in ascending slot order.
            System.Collections.Generic.List<Play_Hero_Info> enemyList = new System.Collections.Generic.List<Play_Hero_Info>(friendPartyList.Values);
            StartLevel_Info.enemyList = enemyList.ToArray();

            // The friend entry supplies the nickname. If it is missing, the start is dropped
            // before the scene loads and battle_count is not raised.
            FriendInfo m_FriendInfo = FindFriendInfo(i_FrendID);
            if (m_FriendInfo == null)
            {
                startMatch = false;
                yield break;
            }
            // Local mirror of today's battle counter. Login zeroes it on a new day.
            instance.UserCountInfo.battle_count++;
            StartLevel_Info.enemyNickName = m_FriendInfo.NicName;
            StartLevel_Info.enemyWinMessage = winMessage;
            // An empty victory message falls back to the locale default.
            if (string.IsNullOrEmpty(winMessage))
            {
                StartLevel_Info.enemyWinMessage = LocaleString.Find("Arena.DefaultWinMessage");
            }

            // Friend-match mode is set last, after every other StartLevel_Info field is filled.
            StartLevel_Info.friendMatchMode = true;
            // The scene load is requested once StartLevel_Info is complete.
            SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
            startMatch = false;
        }
    }
    #endregion
             
    /// <summary>
    /// Confirm handler for the search dialogs. It requests whichever user number user_ID holds when
    /// clicked.
    /// </summary>
    private void OnClickOk()
    {
        RootScript.StartRootCoroutine(Coroutine_UpdateAddFriendRequest(user_ID));
    }

    /// <summary>
    /// Serializes the player's group-1 leader hero into the public_data string "6|" followed by
    /// Base64. The layout is Int32 heroIndex, Int32 level, byte enchant, one Int32 per rune slot in
    /// index order, Int64 loginTime, two block bools, Int32 transcend, a length-prefixed essence
    /// string and an Int32 item count. Each item then follows as slot, item_index, enchant, ability
    /// count and (t, v) pairs. The version 6 branch of PublicData_Ver1_Parser is the reader.
    /// </summary>
    private string MetaData_to_String()
    {
        // With no leader, every hero field stays zero or empty and the blob still encodes them.
        HeroInfo leaderInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eLeader);
        int heroIndex = 0;
        int heroLevel = 0;
        byte heroEnchantLevel = 0;
        int[] runeInfo = new int[(int)Define.eRuneSlot.Max];
        int heroTranscend_Lv = 0;
        string heroEssenceStampList = string.Empty;

        List<battle_item_info> equipItemInfoList = new List<battle_item_info>();

        // Without a leader, the zero defaults above are serialized.
        if (leaderInfo != null)
        {
            heroIndex = (int)leaderInfo.index;
            heroLevel = (int)leaderInfo.lv;
            heroEnchantLevel = (byte)leaderInfo.enchant_lv.Value;
            heroTranscend_Lv = (int)leaderInfo.transcend_Step;
            
            foreach (var item in leaderInfo.runeInfoList)
            {
                // The runeInfoList key is the slot index, and the stored value is the rune's
                // Index.
                runeInfo[item.Key] = item.Value.Index;
            }

            // Empty essence data stays as string.Empty.
            if (!string.IsNullOrEmpty(leaderInfo.ultimate_dataField))
            {
                heroEssenceStampList = leaderInfo.ultimate_dataField;
            }
        }

        // A leader without items yields an empty item list, written as a count of 0.
        if (leaderInfo != null && leaderInfo.EquipItemInfoList.Count > 0)
        {
            foreach (var EquipItem in leaderInfo.EquipItemInfoList)
            {
                // Sizes of the two effect arrays; 0 when an array is null.
                int itemEffectIndex = 0;
                int itemAbilityIndex = 0;
                 
                if (EquipItem.Value.itemEffectValues != null)
                {
                    itemEffectIndex = EquipItem.Value.itemEffectValues.Length;
                }

                if (EquipItem.Value.abilityEffectValues != null)
                {
                    itemAbilityIndex = EquipItem.Value.abilityEffectValues.Length;
                }

                // Effects and abilities are joined into one list: itemEffectValues first, then
                // abilityEffectValues offset by itemEffectIndex. Example: 2 effects and 1 ability
                // give a 3-entry array with the ability at index 2.
                ability_info[] abilityList = new ability_info[itemEffectIndex + itemAbilityIndex];
                int index = 0;

                if (EquipItem.Value.itemEffectValues != null)
                {
                    for (index = 0; index < EquipItem.Value.itemEffectValues.Length; index++)
                    {
                        abilityList[index] = new ability_info();
                        abilityList[index].t = (sbyte)EquipItem.Value.itemEffectValues[index].ValueName;
                        // Values pass through float and are truncated to int, so 12.7 is stored as
                        // 12.
                        abilityList[index].v = (int)(float)EquipItem.Value.itemEffectValues[index].value;
                    }                     
                }

                if (EquipItem.Value.abilityEffectValues != null)
                {
                    for (index = 0; index < EquipItem.Value.abilityEffectValues.Length; index++)
                    {
                        // Offsetting by itemEffectIndex places the abilities after every effect.
                        abilityList[itemEffectIndex + index] = new ability_info();
                        abilityList[itemEffectIndex + index].t = (sbyte)EquipItem.Value.abilityEffectValues[index].ValueName;
                        abilityList[itemEffectIndex + index].v = (int)(float)EquipItem.Value.abilityEffectValues[index].value;
                    }
                }
                // The slot comes from the item record's Type. Readers of the blob use it as the
                // slot for InsertEquipItemInfo.
                equipItemInfoList.Add(new battle_item_info { 
                    slot = (sbyte)EquipItem.Value.recordEquipItemInfo.Type,
                    item_index = EquipItem.Value.Index,
                    enchant_level = (sbyte)EquipItem.Value.enchant_lv,
                    ability_list = (ability_info[])abilityList.Clone()
                });
            }
        }

        // The rune array is cloned, so the meta object does not share the local array.
        Meta_public_data meta = new Meta_public_data
        {
            heroIndex = heroIndex,
            level = heroLevel,
            enchantLevel = heroEnchantLevel,
            rune = (int[])runeInfo.Clone(),
            loginTime = currentLoginTime,
            transcend_Lv = heroTranscend_Lv,
            essenceStamp = heroEssenceStampList,
            equipItem = equipItemInfoList.ToArray()
        };

        // The block flags come from GameOption and are written directly, without going through
        // meta.
        bool messageBlocked = GameOption.kakaoMessageBlocked;
        bool kakaoIProfileBlocked = GameOption.kakaoProfileImageBlocked;

        // The writer targets an in-memory buffer that is turned into Base64 below.
        MemoryStream ms = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(ms);
        // Only this version is produced here. The parser also accepts versions 1 to 5.
        int version = 6;

        writer.Write(meta.heroIndex);
        writer.Write(meta.level);
        writer.Write(meta.enchantLevel);
        foreach (var item in meta.rune)
        {
            writer.Write(item);
        }
        writer.Write(meta.loginTime);
        writer.Write(messageBlocked);
        writer.Write(kakaoIProfileBlocked);
        writer.Write(meta.transcend_Lv);
        // BinaryWriter.Write(string) writes a length prefix and then UTF-8 bytes, matching
        // BinaryReader.ReadString on the reading side.
        writer.Write(meta.essenceStamp);
        // The item count comes before the items so the reader knows how many to read and can check
        // it against the bytes left.
        writer.Write(meta.equipItem.Length);
        foreach (var item in meta.equipItem)
        {
            writer.Write(item.slot);
            writer.Write(item.item_index);
            writer.Write(item.enchant_level);
            writer.Write(item.ability_list.Length);
            foreach (var proc in item.ability_list)
            {
                writer.Write(proc.t);
                writer.Write(proc.v);
            }
        }
        // Flushed before ToArray so every written byte is in the buffer.
        writer.Flush();

        // The version prefix and a '|' come before the Base64 text, and the parser splits at the
        // first '|'.
        string data = Convert.ToBase64String(ms.ToArray());
        string result = string.Format("{0}|{1}", version, data);
        // The stream is closed after its bytes have been copied out.
        ms.Close();
        return result;
    }

    /// <summary>
    /// Returns null on empty input, on a missing '|', on a non-integer or unsupported version
    /// prefix, and on any decoding or read exception, which is logged as a warning. Versions 1 to 6
    /// share the leading fields, and each later version adds fields after them.
    /// </summary>
    public Meta_public_data PublicData_Ver1_Parser(string i_Public_Data)
    {
        // Empty data gives null, and callers then skip hero building.
        if (string.IsNullOrEmpty(i_Public_Data))
            return null;

        // Parsing works on a copy of the input string.
        string parseBase64 = string.Copy(i_Public_Data);

        try
        {
            // Example: for "6|" followed by Base64 text, indexVer is 1 and the version text is
            // "6".
            int indexVer = parseBase64.IndexOf('|', 0);
            if (indexVer < 0)
                return null;

            string version = parseBase64.Substring(0, indexVer);
            int verValue = 0;
            // A prefix that is not an integer gives null.
            if (int.TryParse(version, out verValue) == false)
                return null;

            // Each branch builds a fresh meta object, so fields a version lacks keep the
            // constructor defaults.
            if (verValue == 1)
            {
                string data = parseBase64.Substring(indexVer + 1);
                byte[] convert = Convert.FromBase64String(data);
                MemoryStream ms = new MemoryStream(convert);
                ms.Seek(0, SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(ms);
                Meta_public_data meta = new Meta_public_data();
                meta.heroIndex = reader.ReadInt32();
                meta.level = reader.ReadInt32();
                // Four Int32 values are read and discarded to reach loginTime.
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                meta.loginTime = reader.ReadInt64();
                meta.messageBlocked = reader.ReadBoolean();
                // Version 1 has no profile-block flag, so it defaults to false. Runes stay zero
                // and enchant stays 0.
                meta.kakaoIProfileBlocked = false;
                meta.essenceStamp = string.Empty;
                ms.Close();
                return meta;
            }
            else if (verValue == 2)
            {
                //2014-05-09
                //public_data를 받은 뒤 바뀐 구조
                string data = parseBase64.Substring(indexVer + 1);
                byte[] convert = Convert.FromBase64String(data);
                MemoryStream ms = new MemoryStream(convert);
                ms.Seek(0, SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(ms);
                Meta_public_data meta = new Meta_public_data();
                meta.heroIndex = reader.ReadInt32();
                meta.level = reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                meta.loginTime = reader.ReadInt64();
                meta.messageBlocked = reader.ReadBoolean();
                // Version 2 adds the profile-block flag after the message-block flag.
                meta.kakaoIProfileBlocked = reader.ReadBoolean();
                meta.essenceStamp = string.Empty;
                ms.Close();
                return meta;
            }
            else if (verValue == 3)
            {
                //2014-05-14
                string data = parseBase64.Substring(indexVer + 1);
                byte[] convert = Convert.FromBase64String(data);
                MemoryStream ms = new MemoryStream(convert);
                ms.Seek(0, SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(ms);
                Meta_public_data meta = new Meta_public_data();
                meta.heroIndex = reader.ReadInt32();
                meta.level = reader.ReadInt32();
                // From version 3 on, the enchant level is one byte, followed by twelve rune ids in
                // the listed slot order.
                meta.enchantLevel = reader.ReadByte();
                meta.rune[(int)Define.eRuneSlot.LeftUpper] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightUpper] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftLower] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightLower] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftUpper1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightUpper1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftLower1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightLower1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftChaos] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightChaos] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftSpecial] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightSpecial] = reader.ReadInt32();
                meta.loginTime = reader.ReadInt64();
                meta.messageBlocked = reader.ReadBoolean();
                meta.kakaoIProfileBlocked = reader.ReadBoolean();
                meta.essenceStamp = string.Empty;
                ms.Close();
                return meta;
            }
            else if (verValue == 4)
            {
                //2014-05-20
                //초월단계 추가
                string data = parseBase64.Substring(indexVer + 1);
                byte[] convert = Convert.FromBase64String(data);
                MemoryStream ms = new MemoryStream(convert);
                ms.Seek(0, SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(ms);
                Meta_public_data meta = new Meta_public_data();
                meta.heroIndex = reader.ReadInt32();
                meta.level = reader.ReadInt32();
                meta.enchantLevel = reader.ReadByte();
                meta.rune[(int)Define.eRuneSlot.LeftUpper] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightUpper] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftLower] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightLower] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftUpper1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightUpper1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftLower1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightLower1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftChaos] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightChaos] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftSpecial] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightSpecial] = reader.ReadInt32();
                meta.loginTime = reader.ReadInt64();
                meta.messageBlocked = reader.ReadBoolean();
                meta.kakaoIProfileBlocked = reader.ReadBoolean();
                // Version 4 adds the transcend step after the block flags.
                meta.transcend_Lv = reader.ReadInt32();
                meta.essenceStamp = string.Empty;
                ms.Close();
                return meta;
            }
            else if (verValue == 5)
            {
                //2014-06-11
                //궁극기(정수)정보 추가.
                string data = parseBase64.Substring(indexVer + 1);
                byte[] convert = Convert.FromBase64String(data);
                MemoryStream ms = new MemoryStream(convert);
                ms.Seek(0, SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(ms);
                Meta_public_data meta = new Meta_public_data();
                meta.heroIndex = reader.ReadInt32();
                meta.level = reader.ReadInt32();
                meta.enchantLevel = reader.ReadByte();
                meta.rune[(int)Define.eRuneSlot.LeftUpper] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightUpper] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftLower] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightLower] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftUpper1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightUpper1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftLower1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightLower1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftChaos] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightChaos] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftSpecial] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightSpecial] = reader.ReadInt32();
                meta.loginTime = reader.ReadInt64();
                meta.messageBlocked = reader.ReadBoolean();
                meta.kakaoIProfileBlocked = reader.ReadBoolean();
                meta.transcend_Lv = reader.ReadInt32();
                // Version 5 adds the essence stamp as a length-prefixed string.
                meta.essenceStamp = reader.ReadString();
                ms.Close();
                return meta;
            }
            else if (verValue == 6)
            {
                //2014-07-17
                //아이템 추가
                string data = parseBase64.Substring(indexVer + 1);
                byte[] convert = Convert.FromBase64String(data);
                MemoryStream ms = new MemoryStream(convert);
                ms.Seek(0, SeekOrigin.Begin);
                BinaryReader reader = new BinaryReader(ms);
                Meta_public_data meta = new Meta_public_data();
                meta.heroIndex = reader.ReadInt32();
                meta.level = reader.ReadInt32();
                meta.enchantLevel = reader.ReadByte();
                meta.rune[(int)Define.eRuneSlot.LeftUpper] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightUpper] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftLower] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightLower] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftUpper1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightUpper1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftLower1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightLower1] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftChaos] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightChaos] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.LeftSpecial] = reader.ReadInt32();
                meta.rune[(int)Define.eRuneSlot.RightSpecial] = reader.ReadInt32();
                meta.loginTime = reader.ReadInt64();
                meta.messageBlocked = reader.ReadBoolean();
                meta.kakaoIProfileBlocked = reader.ReadBoolean();
                meta.transcend_Lv = reader.ReadInt32();
                meta.essenceStamp = reader.ReadString();
                // Version 6 adds the item count and the items after the essence stamp.
                int itemCnt = reader.ReadInt32();
                // 아이템 하나는 최소 10바이트(slot, index, enchant, ability 개수)
                if (itemCnt > 0 && (long)itemCnt * 10 > ms.Length - ms.Position)
                {
                    // Example: itemCnt 3 needs at least 30 unread bytes, so with 25 left the blob
                    // is rejected and null is returned.
                    ms.Close();
                    return null;
                }
                // A zero or negative count skips the block and leaves equipItem null.
                if (itemCnt > 0)
                {
                    List<battle_item_info> equipItemInfoList = new List<battle_item_info>();
                    battle_item_info equipItemInfo = null;
                    for (int equipItemInfoIndex = 0; equipItemInfoIndex < itemCnt; equipItemInfoIndex++)
                    {
                        equipItemInfo = new battle_item_info();
                        equipItemInfo.slot = (sbyte)reader.ReadByte();
                        equipItemInfo.item_index = reader.ReadInt32();
                        equipItemInfo.enchant_level = (sbyte)reader.ReadByte();
                        int Abilitycnt = reader.ReadInt32();
                        // ability 하나는 5바이트(t, v)
                        if (Abilitycnt < 0 || (long)Abilitycnt * 5 > ms.Length - ms.Position)
                        {
                            // Example: Abilitycnt 4 needs 20 bytes left, and a negative count is
                            // rejected the same way.
                            ms.Close();
                            return null;
                        }
                        // The array is sized only after the check, so it matches the bytes
                        // available.
                        equipItemInfo.ability_list = new ability_info[Abilitycnt];
                        for (int ability_count = 0; ability_count < Abilitycnt; ability_count++)
                        {
                            equipItemInfo.ability_list[ability_count] = new ability_info();
                            equipItemInfo.ability_list[ability_count].t = (sbyte)reader.ReadByte();
                            equipItemInfo.ability_list[ability_count].v = reader.ReadInt32();                            
                        }
                        equipItemInfoList.Add(equipItemInfo);
                    }
                    meta.equipItem = equipItemInfoList.ToArray();
                }
                ms.Close();
                return meta;
            }

            // Unknown version numbers give null.
            return null;
        }
        catch (Exception e)
        {
            // Any read past the end, bad Base64 or string error lands here and gives null.
            Debug.LogWarning("public_data meta exception : " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// Allows a new request while at most 30 sent requests are held: 30 gives true and 31 gives
    /// false.
    /// </summary>
    public bool CheckSendFriendRequest()
    {
        if (30 < m_FriendSendedRequestList.Count)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The first call always allows a refresh and starts the window. After that, a call returns
    /// true only once refreshSendedSecond (10) seconds have passed since the last allowed call, and
    /// that call restarts the window. Example: allowed at t, a call at t+4 s gets false and one at
    /// t+11 s gets true.
    /// </summary>
    public bool CheckRecommandUserRefresh()
    {
        if (recommandRefreshTime == DateTime.MinValue)
        {
            recommandRefreshTime = DateTime.Now;
            return true;
        }

        // A call inside the window does not move it, so the 10 seconds count from the last allowed
        // call.
        if (recommandRefreshTime.AddSeconds(refreshSendedSecond) > DateTime.Now)
        {
            return false;
        }
        recommandRefreshTime = DateTime.Now;

        return true;
    }

    /// <summary>
    /// Removes every match of the pattern from text. If Regex.Replace throws, the input is returned
    /// unchanged.
    /// </summary>
    public string RemoveEmoji(string text)
    {        
        string s;
        try
        {
            // Each match is replaced with string.Empty.
            s = System.Text.RegularExpressions.Regex.Replace(text, "\\uD83C[\\uDD70-\\uDE51\\uDF00-\\uDFFF]|\\uD83D[\\uDC00-\\uDEFF]|[\\u2600-\\u27BF]", string.Empty);
        }
        catch
        {
            Debug.Log("RemoveEmoji failed");
            s = text;
        }
        return s;
    }

    /// <summary>
    /// Outcome of the last Coroutine_P_FRIEND_TAG_CU. Set true only by its Success case.
    /// </summary>
    bool isSuccess;
    /// <summary>
    /// True when no send-all run is active. Set false at the start of a run and true at its normal
    /// end.
    /// </summary>
    bool bIsStamanaCoroutineFinish = true;
    public bool SendAllStamanaCoroutineFinish
    {
        get { return bIsStamanaCoroutineFinish; }
    }
    /// <summary>
    /// Sends a key tag to each friend in LoginTimeComparer order, one server call at a time with a
    /// frame between calls. Friends with a running key tag or a matching platform app friend are
    /// skipped. Touch is disabled and a loading panel shown for the run, and the first failed tag
    /// stops it.
    /// </summary>
    public IEnumerator Coroutine_SendAllStamana()
    {
        // Cleared before the first wait, so callers polling SendAllStamanaCoroutineFinish see the
        // run as started at once.
        bIsStamanaCoroutineFinish = false;
        yield return new WaitForEndOfFrame();

        Player_Info.instance.useTouch(false);
        PanelRoot.Show<UIPanel_SyncLoading>();

        // A snapshot of the friends is taken, so the sends iterate a stable list even if
        // m_FriendInfoList changes in the meantime.
        List<FriendInfo> tagList = new List<FriendInfo>();        
        foreach (var item in m_FriendInfoList.Values)
        {
            if (item == null)
                continue;

            if (item.ID == 0)
                continue;

            tagList.Add( item );            
        }

        // Sorted before sending, so the send order follows the comparer.
        tagList.Sort(new LoginTimeComparer());
        
        foreach (var item in tagList)
        {
            if (item == null) continue;

            // One frame is yielded before each friend.
            yield return new WaitForEndOfFrame();

            // A running key tag means stamina was already sent to this friend, so no call is made.
            friend_tag_info_v25 tagTime = instance.FindFriendTagInfo(item.ID, E_TagType.key);            
            if (tagTime != null)
                continue;

            // 카카오톡 친구인 경우라면 다른 메세지를 보내주어야 한다.
            bool isKakaoFriend = false;
            foreach (var kakaoFriend in KakaoFriends.Instance.appFriends)
            {
                if (kakaoFriend == null)
                    continue;
                // An empty id on either side ends the search for this friend, and the friend is
                // then treated as not being a platform friend.
                if (string.IsNullOrEmpty(item.Platform_User_ID) || string.IsNullOrEmpty(kakaoFriend.userid))
                    break;

                if (item.Platform_User_ID.Equals(kakaoFriend.userid))
                {
                    isKakaoFriend = true;
                    break;
                }
            }

            // Friends found among the platform app friends are skipped by this bulk send.
            if (isKakaoFriend)
                continue;

            // Reset before each call, because Coroutine_P_FRIEND_TAG_CU only ever sets it to true.
            isSuccess = false;
            // Passing true keeps Coroutine_P_FRIEND_TAG_CU from toggling the loading panel on
            // success, since this loop manages the panel.
            yield return RootScript.StartRootCoroutine(Coroutine_P_FRIEND_TAG_CU(item.ID, E_TagType.key, true));

            // Any result other than Success leaves isSuccess false and ends the run here.
            if (!isSuccess)
            {
                Player_Info.instance.useTouch(true);
                PanelRoot.Hide<UIPanel_SyncLoading>();
                yield break;
            }

            // The game-friend grid labels are refreshed after each successful send while the
            // community panel is open.
            if (PanelRoot.Contains<UIPanel_Community>() &&
                null != PanelRoot.Get<UIPanel_Community>().GameFriends)
            {
                var uiComp =
                    PanelRoot.Get<UIPanel_Community>().GameFriends.GetComponent<UIGrid_FriendList>();

                if (uiComp != null)
                {
                    uiComp.RefreshLabelInfo();
                }
            }
        }

        // Normal end: input is restored and the panel hidden before the finish flag is set.
        Player_Info.instance.useTouch(true);
        PanelRoot.Hide<UIPanel_SyncLoading>();
        bIsStamanaCoroutineFinish = true;
        yield break;
    }
}
