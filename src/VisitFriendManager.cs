/*
 * Holds the data for a visit to another player: profile, status values, heroes and their party
 * layouts, kept in a lazily created singleton. A visit starts at OnVisit or OnVisit_GUildUser,
 * which turn away the player's own user number and start a coroutine that asks the community web
 * service for the target's current party. On success the coroutine drops the previous visit data
 * and fills stVisitInfo. It then builds HeroInfo objects with runes and equipment, places them
 * into per-group party dictionaries through Coroutine_InsertVisitPartyList, and hides open panels.
 * Unless told not to move, it then opens the visit view; RequestVisiterOK turns true only at the
 * very end of a successful request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using UnityEngine;
public class VisitFriendManager
{
	/// <summary>
	/// Every construction overwrites the static instance, so the most recently constructed object
	/// is the one the rest of the game reads.
	/// </summary>
	public VisitFriendManager(){
			VisitFriendManager._instance = this;
	}
	
	// singleton
	private static VisitFriendManager _instance;
	/// <summary>
	/// Lazy creation works because the constructor stores itself in _instance; the getter never
	/// returns null.
	/// </summary>
	public static VisitFriendManager instance { get { if (_instance == null) new VisitFriendManager(); return _instance; } }
	
	/// <summary>
	/// Every visited hero keyed by char_no; the party dictionaries below hold references to these
	/// same HeroInfo objects rather than copies.
	/// </summary>
	Dictionary<long, HeroInfo> m_VisitHeroList = new Dictionary<long, HeroInfo>();
	public Dictionary<long, HeroInfo>	VisitHeroList	{ get { return m_VisitHeroList; } }

	/// <summary>
	/// Party layout for ePartyGroup.eGroup_1; GetVisitPartyList picks between this, the guild and
	/// the arena dictionaries.
	/// </summary>
	Dictionary<Player_Info.ePartySlot, HeroInfo> m_VisitPartyList = new Dictionary<Player_Info.ePartySlot, HeroInfo>();
	public Dictionary<Player_Info.ePartySlot, HeroInfo> VisitPartyList	{ get { return m_VisitPartyList; } }

	Dictionary<Player_Info.ePartySlot, HeroInfo> m_VisitPartyList_Guild = new Dictionary<Player_Info.ePartySlot, HeroInfo>();
	public Dictionary<Player_Info.ePartySlot, HeroInfo> VisitPartyList_Guild	{ get { return m_VisitPartyList_Guild; } }

	Dictionary<Player_Info.ePartySlot, HeroInfo> m_VisitPartyList_Arena = new Dictionary<Player_Info.ePartySlot, HeroInfo>();
	public Dictionary<Player_Info.ePartySlot, HeroInfo> VisitPartyList_Arena	{ get { return m_VisitPartyList_Arena; } }

	/// <summary>
	/// False from the start of a visit request until every step succeeded, including the optional
	/// move; a server error leaves it false.
	/// </summary>
	bool requestVisiterOK = false;
	public  bool RequestVisiterOK	{ get { return requestVisiterOK; } }

	/// <summary>
	/// Visited player's profile and status values; it is a struct, so the VisitUserInfo property
	/// hands out copies, but every copy shares the same status dictionary reference.
	/// </summary>
	public struct stVisitInfo
	{
		public	long	user_no;				// CommunityManager.instance.FindFriendInfo(requestCurrentPartyInfos.TargetUserNo);으로도 얻을수 있지만 방문할때 체크 해야함.
		public  string	ProfileImageUrl;
		public  int		AccountLV;				// 계정 스테이지
		public  string	NickName;
		public int GuildNo;							// 고유값
		public string GuildName;					// 고유값
		public	int mark_icon_index;				// 길드 엠블렘
		public	int markBack_icon_index;			// 길드 엠블렘 배경

		/// <summary>
		/// Null in a default struct until Clear or ClearStatus runs, so FindStatusCount and
		/// InsertStatus need one of those first.
		/// </summary>
		Dictionary<string, SecureInt>	currentStatus;			// 계정 스테이터스

		public Dictionary<string, SecureInt> CurrentStatus { get { return currentStatus;} }

		/// <summary>
		/// Absent keys read as 0; since the request coroutines insert only nonzero values, a zero
		/// from the server and a missing entry look the same here.
		/// </summary>
		public SecureInt FindStatusCount(string i_PointType)
		{
			if (currentStatus.ContainsKey(i_PointType) == true)
			{
				return (SecureInt)currentStatus[i_PointType].Value;
			}

			return (SecureInt)0;
		}

		/// <summary>
		/// The first value for a key wins: a second insert with the same key is ignored rather than
		/// overwriting.
		/// </summary>
		public void InsertStatus(string i_PointType, int i_Count)
		{
			if (currentStatus.ContainsKey(i_PointType) == false)
				currentStatus.Add(i_PointType, (SecureInt)i_Count);
		}

		/// <summary>
		/// Keeps the existing dictionary instance when there is one, unlike Clear, which always
		/// allocates a new one.
		/// </summary>
		public void ClearStatus()
		{
			if (currentStatus == null)
				currentStatus = new Dictionary<string, SecureInt>();

			currentStatus.Clear();
		}

		/// <summary>
		/// AccountLV resets to 1, not 0.
		/// </summary>
		public void Clear()
		{
			user_no = 0;
			ProfileImageUrl = string.Empty;
			AccountLV = 1;
			NickName = string.Empty;
			GuildNo = 0;
			GuildName = string.Empty;
			mark_icon_index = 0;
			markBack_icon_index = 0;

			// A new dictionary is allocated, so heroes from an earlier visit that took
			// CurrentStatus as ExtensionStatus keep the old dictionary and its values.
			currentStatus = new Dictionary<string, SecureInt>();
			currentStatus.Clear();
		}
	}


	/// <summary>
	/// Mutated directly through the field by Clear and the request coroutines; callers reading
	/// VisitUserInfo get a snapshot of the scalar fields.
	/// </summary>
	stVisitInfo m_VisitUserInfo;		// 방문자 정보
	public stVisitInfo VisitUserInfo	{ get { return m_VisitUserInfo; } }

	enum eVisitOk
	{
		startVisit,
		VisitOk,
	}
	/// <summary>
	/// Starts as VisitOk so the first OnVisit is allowed; only Coroutine_RequestVisiter switches it
	/// to startVisit and back.
	/// </summary>
	eVisitOk isVisit  = eVisitOk.VisitOk;
	
	/// <summary>
	/// Same reset as Release; it must run before FindStatusCount or InsertStatus so the status
	/// dictionary exists. The result is always true.
	/// </summary>
	public bool Initialize()
	{
		m_VisitUserInfo.Clear();
		m_VisitHeroList.Clear();
		m_VisitPartyList.Clear();
		m_VisitPartyList_Guild.Clear();
		m_VisitPartyList_Arena.Clear();
		return true;
	}

	public void Release()
	{
		m_VisitUserInfo.Clear();
		m_VisitHeroList.Clear();
		m_VisitPartyList.Clear();
		m_VisitPartyList_Guild.Clear();
		m_VisitPartyList_Arena.Clear();
	}
	//길드맴버 방문
	public void OnVisit_GUildUser(long i_targetUserNo, bool i_noMove = false)
	{
		//자기 자신을 방문 시도
		if (Player_Info.instance.User_no == i_targetUserNo)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"), null);
			return;
		}

		// Unlike OnVisit, this path does not check isVisit, and its coroutine never sets it, so
		// guild visits can overlap.
		RootScript.StartRootCoroutine(Coroutine_RequestVisiter_GUildUser(i_targetUserNo,i_noMove));
	}

	// 방문
	public void OnVisit(long i_targetUserNo, bool i_noMove = false)
	{
		// 자기 자신을 방문 시도
		if (Player_Info.instance.User_no == i_targetUserNo)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"), null);
			return;
		}

		// Drops the call while a plain visit request is still running, so two requests cannot
		// interleave their clearing and filling of the shared dictionaries.
		if (isVisit == eVisitOk.startVisit)
			return;
		RootScript.StartRootCoroutine(Coroutine_RequestVisiter(i_targetUserNo,i_noMove));
	}

	/// <summary>
	/// Returns null for an unknown char_no, which the equipment loops use to skip items whose hero
	/// was not built.
	/// </summary>
	public HeroInfo FindVisitHero(long i_char_no)
	{
		if (m_VisitHeroList.ContainsKey(i_char_no) == true)
			return m_VisitHeroList[i_char_no];

		return null;
	}

	/// <summary>
	/// Only three groups have visit dictionaries; any other defined group falls through to null.
	/// </summary>
	public Dictionary<Player_Info.ePartySlot, HeroInfo> GetVisitPartyList(Player_Info.ePartyGroup i_group)
	{
		switch (i_group)
		{
			case Player_Info.ePartyGroup.eGroup_1:	return m_VisitPartyList;
			case Player_Info.ePartyGroup.eGroup_Guild:	return m_VisitPartyList_Guild;   
			case Player_Info.ePartyGroup.eGroup_Arena:	return m_VisitPartyList_Arena;   
		}

		// The log marks a group with no visit dictionary; callers treat the null as "nothing to
		// insert".
		Debug.Log("GetVisitPartyList is null " );


		return null;
	}

	
	/// <summary>
	/// Contains no yield return, so it completes in its first step when started; callers still
	/// yield on it. A slot already holding a hero is replaced, while a slot mapped to null is left
	/// unchanged.
	/// </summary>
	public IEnumerator Coroutine_InsertVisitPartyList(Player_Info.ePartyGroup i_GropIndex, Player_Info.ePartySlot i_ePartySlot, HeroInfo i_heroInfo)
	{
		if (i_heroInfo == null)
		{
			Debug.Log("Visit i_heroInfo is null");
			yield break;
		}
		// Group values of 18 or more are turned away before the enum check.
		if ((int)i_GropIndex >= 18)
		{
			Debug.Log("Visit GropIndex error : " + i_GropIndex.ToString());
			yield break;
		}
		// Catches values below 18 that the enum does not define.
		if(Enum.IsDefined(typeof(Player_Info.ePartyGroup), i_GropIndex) == false)	yield break;

		Dictionary<Player_Info.ePartySlot, HeroInfo> partyList = GetVisitPartyList(i_GropIndex);
		// Reached for defined groups other than the three with visit dictionaries.
		if (partyList == null)				yield break;

		// Example: the same hero listed first for group 1 and then for the guild group ends up in
		// both dictionaries as the same object; a second row for an occupied slot in the same
		// group replaces the earlier hero.
		if (partyList.ContainsKey(i_ePartySlot) == true)
		{
			HeroInfo FindParty = partyList[i_ePartySlot];
			if (FindParty == null)
			{
				Debug.Log("FindParty is null : " + i_ePartySlot.ToString());
				yield break;
			}
			else
			{
				partyList.Remove(i_ePartySlot);
				partyList.Add(i_ePartySlot, i_heroInfo);
			}
		}
		else
		{
			partyList.Add(i_ePartySlot, i_heroInfo);
		}
	}

	/// <summary>
	/// Same flow as Coroutine_RequestVisiter, but it first destroys the shown visit party, closes
	/// guild-related panels and records a back state. It does not touch isVisit.
	/// </summary>
	public IEnumerator Coroutine_RequestVisiter_GUildUser(long i_targetUserNo, bool i_noMove = false)
	{
		// Reset first so any code polling RequestVisiterOK waits for this request rather than
		// reading a previous success.
		requestVisiterOK = false;

		var webFacade = new WebServiceFacade<Community>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		// Sends the caller's and the target's user numbers; after its coroutine is yielded, Value
		// holds the typed response.
		var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_current_party_char_infos_r, i_current_party_char_infos_r, Community>
			(webFacade, webFacade.Service.P_CURRENT_PARTY_CHAR_INFOS_R,
			webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_current_party_char_infos_r()
			{
				i_user_no = Player_Info.instance.User_no,
				i_target_user_no = i_targetUserNo,
			});
		yield return arEncrypt.coroutine;
		o_current_party_char_infos_r output = arEncrypt.Value;
		
		// Any nonzero result stops here, before anything is cleared, so a failed request leaves
		// the previous visit data intact.
		if (output.o_result != 0)
		{
			// 방문 실패
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}


		// 방문시 스테이지 이동이 필수이므로 기존 방문정보에 대한 제거를 선행 한다.
		// 해당 방문요청이 성공되었다는 것은 이동처리까지 하겠다는 의미와 같으므로 바로 Clear 한다.
		yield return RootScript.StartRootCoroutine(RootScript.Get<SceneState_SelectChar>().Coroutine_DestroyVisitParty());

		// Clearing happens only after a successful response and after the shown visit party is
		// destroyed.
		m_VisitHeroList.Clear();
		m_VisitPartyList.Clear();
		m_VisitPartyList_Guild.Clear();
		m_VisitPartyList_Arena.Clear();

		// A fresh status dictionary is created here, so the InsertStatus calls below cannot hit a
		// null dictionary.
		m_VisitUserInfo.Clear();
		// The profile image comes only from the local friend list; for a non-friend, a blocked
		// image or an empty link, ProfileImageUrl stays empty.
		var friendInfo = CommunityManager.instance.FindFriendInfo(i_targetUserNo);
        if (friendInfo != null && !friendInfo.KakaoProfileImageBlocked && !string.IsNullOrEmpty(friendInfo.Img_Link_Url))
			m_VisitUserInfo.ProfileImageUrl = friendInfo.Img_Link_Url;

		m_VisitUserInfo.NickName = output.o_nick_name;
		m_VisitUserInfo.AccountLV = output.o_user_level;
		m_VisitUserInfo.user_no = i_targetUserNo;
		m_VisitUserInfo.GuildNo = output.o_clan_no;
		m_VisitUserInfo.GuildName = output.o_clan_name;
		m_VisitUserInfo.markBack_icon_index = output.o_mark_back;
		m_VisitUserInfo.mark_icon_index = output.o_mark_icon;
		m_VisitUserInfo.user_no = i_targetUserNo;

		// Each of the twelve status values is stored only when nonzero; FindStatusCount returns 0
		// for the skipped ones anyway.
		if (output.o_R1 != 0)
			m_VisitUserInfo.InsertStatus("R1", output.o_R1);

		if (output.o_R2 != 0)
			m_VisitUserInfo.InsertStatus("R2", output.o_R2);

		if (output.o_R3 != 0)
			m_VisitUserInfo.InsertStatus("R3", output.o_R3);

		if (output.o_R4 != 0)
			m_VisitUserInfo.InsertStatus("R4", output.o_R4);

		if (output.o_B1 != 0)
			m_VisitUserInfo.InsertStatus("B1", output.o_B1);

		if (output.o_B2 != 0)
			m_VisitUserInfo.InsertStatus("B2", output.o_B2);

		if (output.o_B3 != 0)
			m_VisitUserInfo.InsertStatus("B3", output.o_B3);

		if (output.o_B4 != 0)
			m_VisitUserInfo.InsertStatus("B4", output.o_B4);

		if (output.o_G1 != 0)
			m_VisitUserInfo.InsertStatus("G1", output.o_G1);

		if (output.o_G2 != 0)
			m_VisitUserInfo.InsertStatus("G2", output.o_G2);

		if (output.o_G3 != 0)
			m_VisitUserInfo.InsertStatus("G3", output.o_G3);

		if (output.o_G4 != 0)
			m_VisitUserInfo.InsertStatus("G4", output.o_G4);

		// One descriptor is reused for every hero, so it is cleared before each use.
		var desc = new CreateHeroDesc();

		// The response can list a hero more than once, one row per party placement; only the first
		// row builds the HeroInfo.
		foreach (var _heroInfo in output.char_infos)
		{
			if (m_VisitHeroList.ContainsKey(_heroInfo.char_no) == false)
			{
				desc.Clear();

				desc.char_no			= _heroInfo.char_no;
				desc.char_index			= _heroInfo.char_index;
				desc.char_level			= _heroInfo.char_level;
				desc.enchant_lv			= (byte)_heroInfo.enchant_level;
				desc.transcend_Step		= _heroInfo.enchant_level2;
				desc.ultimate_dataField = _heroInfo.ultimate_data;

				// A hero the factory cannot create is skipped entirely: no runes, no party slot,
				// and its equipment is dropped later because FindVisitHero returns null.
				var temp = Player_Info.instance.CreateHero(desc);
				if (temp == null)
					continue;

				// The array index is the rune slot: rune_0 goes to slot 0 through rune_11 to slot
				// 11.
				long[] runeList = new long[]
				{
					_heroInfo.rune_0,
					_heroInfo.rune_1,
					_heroInfo.rune_2,
					_heroInfo.rune_3,
					_heroInfo.rune_4,
					_heroInfo.rune_5,
					_heroInfo.rune_6,
					_heroInfo.rune_7,
					_heroInfo.rune_8,
					_heroInfo.rune_9,
					_heroInfo.rune_10,
					_heroInfo.rune_11
				};

				for (int i = 0; i < runeList.Length; i++)
				{
					// A zero entry means an empty slot. Example: rune_3 = 0 is skipped, while a
					// nonzero rune_5 is passed to CreateRune with count 1 and inserted at slot 5.
					if (runeList[i] == 0)
						continue;

					var rune = Player_Info.instance.CreateRune((int)runeList[i], 1);
					if (rune != null)
						temp.InsertRuneInfo(i, rune);
				}

				// Added before the party insert so later rows for the same char_no take the else
				// branch.
				m_VisitHeroList.Add(temp.char_no, temp);

				// group_no and slot_no are cast straight to the enums; out-of-range groups are
				// filtered inside Coroutine_InsertVisitPartyList.
				yield return RootScript.StartRootCoroutine(Coroutine_InsertVisitPartyList((Player_Info.ePartyGroup)_heroInfo.group_no, (Player_Info.ePartySlot)_heroInfo.slot_no, temp));

			}
			else
			{
				// Repeated row: the already-built hero is placed into another group's slot without
				// being rebuilt.
				var temp = FindVisitHero(_heroInfo.char_no);
				if (temp == null)
					continue;

				yield return RootScript.StartRootCoroutine(Coroutine_InsertVisitPartyList((Player_Info.ePartyGroup)_heroInfo.group_no, (Player_Info.ePartySlot)_heroInfo.slot_no, temp));
			}
		}

		// Equipment is applied after all heroes exist, since each item is matched to its hero by
		// char_no.
		var equipItemDesc = new CreateEquipItemDesc();
		foreach (var item in output.equipItem_info_list)
		{
			// Items for heroes that were never built are silently skipped.
			HeroInfo hero = FindVisitHero(item.char_no);
			if (hero != null)
			{
				equipItemDesc.Clear();
				equipItemDesc.item_index = item.item_index;
				equipItemDesc.item_enchant_lv = item.enchant_level;
				EquipItemEffectInfo equipItemEffectInfo = null;
				// Each ability entry becomes one effect: t is cast to Formula.eValue and v to a
				// float before being wrapped as SecureFloat.
				foreach (var itemEffectInfo in item.ability_list)
				{
					equipItemEffectInfo = new EquipItemEffectInfo();
					equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
					equipItemEffectInfo.value = (SecureFloat)(float)itemEffectInfo.v;

					equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
				}
				// When CreateEquipItem returns null, the item is not equipped and the hero keeps
				// its other slots.
				EquipItemInfo equipInfo = Player_Info.instance.CreateEquipItem(equipItemDesc);

				if (equipInfo != null)
				{
					hero.InsertEquipItemInfo(item.slot, equipInfo);
				}
			}
		}
		// 모든 Hero 에 방문자 스테이터스를 세팅해준다.
		foreach (var hero in m_VisitHeroList)
			hero.Value.ExtensionStatus = m_VisitUserInfo.CurrentStatus;
		// 컨텐츠 제한 전체 닫기 / 수행 제한을 걸어야 하는 컨텐츠 판정이 애매 해서 일단 모두 닫음
		if (PanelRoot.Contains<UIPanel_Guild>() == true)
		{
			if (PanelRoot.Contains<UIPanel_Guild_Visit_Info>() == true)
			{
				// Only the first matching panel in this else-if chain is handled; when the visit
				// info panel is open on top of the guild panel, the back state records that
				// combination.
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_Join_Visit;
				PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
			}
			PanelRoot.Hide<UIPanel_Guild>();
		}
		else if (PanelRoot.Contains<UIPanel_Guild_Info>() == true)
		{
			if (PanelRoot.Contains<UIPanel_Guild_Visit_Info>() == true)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_Search_Visit;
				PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
			}
			else
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_MyGulid;
			}
			PanelRoot.Hide<UIPanel_Guild_Info>();
		}
		else if (PanelRoot.Contains<UIPanel_GuildGiantBoss>() == true)
		{
			// Both branches set the same back state; the only difference is whether the visit info
			// panel is hidden as well.
			if (PanelRoot.Contains<UIPanel_Guild_Visit_Info>() == true)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_GiantBoss;
				PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
			}
			else
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_GiantBoss;
			}
			PanelRoot.Hide<UIPanel_GuildGiantBoss>();
		}
		else if (PanelRoot.Contains<UIPanel_GuildBattle>() == true)
		{
			if (PanelRoot.Contains<UIPanel_Guild_Visit_Info>() == true)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_GuildBattle;
				PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
			}
			else
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_GuildBattle;
			}
			// Battle screens are closed through the event receiver instead of PanelRoot.Hide.
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildBattle();
		}
		else if (PanelRoot.Contains<UIPanel_TotalBattle>() == true)
		{
			if (PanelRoot.Contains<UIPanel_Guild_Visit_Info>() == true)
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_TotalBattle;
				PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
			}
			else
			{
				RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_TotalBattle;
			}
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTotalBattle();
		}
		else
		{
			// No guild-related parent panel is open, so only the visit info panel is hidden and
			// the back state is left as it was.
			PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
		}
		// With i_noMove the visit data is loaded but the visit view is not opened;
		// RequestVisiterOK still becomes true.
		if (!i_noMove)
			yield return RootScript.StartRootCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenVisit(false, false));
		requestVisiterOK = true;
	}
	


	/// <summary>
	/// Plain visit request. isVisit stays at startVisit until success or a server error, which
	/// blocks further OnVisit calls during that time.
	/// </summary>
	public IEnumerator Coroutine_RequestVisiter(long i_targetUserNo, bool i_noMove = false)
	{
		requestVisiterOK = false;

		// Set before the web call so a second OnVisit during the wait is dropped.
		isVisit = eVisitOk.startVisit;
		var webFacade = new WebServiceFacade<Community>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_current_party_char_infos_r, i_current_party_char_infos_r, Community>
			(webFacade, webFacade.Service.P_CURRENT_PARTY_CHAR_INFOS_R,
			webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, new i_current_party_char_infos_r()
			{
				i_user_no = Player_Info.instance.User_no,
				i_target_user_no = i_targetUserNo,
			});
		yield return arEncrypt.coroutine;
		o_current_party_char_infos_r output = arEncrypt.Value;

		// Resetting isVisit before handing off to the error handler lets the player try again; the
		// earlier visit data stays untouched.
		if (output.o_result != 0)
		{
			isVisit = eVisitOk.VisitOk;

			// 방문 실패
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}
		
		// 방문시 스테이지 이동이 필수이므로 기존 방문정보에 대한 제거를 선행 한다.
		// 해당 방문요청이 성공되었다는 것은 이동처리까지 하겠다는 의미와 같으므로 바로 Clear 한다.

		m_VisitHeroList.Clear();
		// Unlike the guild path, no Coroutine_DestroyVisitParty call runs before the dictionaries
		// are cleared.
		m_VisitPartyList.Clear();
		m_VisitPartyList_Guild.Clear();
		m_VisitPartyList_Arena.Clear();

		// Recreates the status dictionary so the inserts below work.
		m_VisitUserInfo.Clear();

		var friendInfo = CommunityManager.instance.FindFriendInfo(i_targetUserNo);
        if (friendInfo != null && !friendInfo.KakaoProfileImageBlocked && !string.IsNullOrEmpty(friendInfo.Img_Link_Url))
			m_VisitUserInfo.ProfileImageUrl = friendInfo.Img_Link_Url;

		m_VisitUserInfo.NickName = output.o_nick_name;
		m_VisitUserInfo.AccountLV = output.o_user_level;
		m_VisitUserInfo.GuildNo = output.o_clan_no;
		m_VisitUserInfo.GuildName = output.o_clan_name;
		
		m_VisitUserInfo.markBack_icon_index = output.o_mark_back;
		m_VisitUserInfo.mark_icon_index = output.o_mark_icon;
		m_VisitUserInfo.user_no = i_targetUserNo;

		if (output.o_R1 != 0)
			m_VisitUserInfo.InsertStatus("R1", output.o_R1);
		
		if (output.o_R2 != 0)
			m_VisitUserInfo.InsertStatus("R2", output.o_R2);
	
		if (output.o_R3 != 0)
			m_VisitUserInfo.InsertStatus("R3", output.o_R3);

		if (output.o_R4 != 0)
			m_VisitUserInfo.InsertStatus("R4", output.o_R4);

		if (output.o_B1 != 0)
			m_VisitUserInfo.InsertStatus("B1", output.o_B1);

		if (output.o_B2 != 0)
			m_VisitUserInfo.InsertStatus("B2", output.o_B2);

		if (output.o_B3 != 0)
			m_VisitUserInfo.InsertStatus("B3", output.o_B3);

		if (output.o_B4 != 0)
			m_VisitUserInfo.InsertStatus("B4", output.o_B4);

		if (output.o_G1 != 0)
			m_VisitUserInfo.InsertStatus("G1", output.o_G1);

		if (output.o_G2 != 0)
			m_VisitUserInfo.InsertStatus("G2", output.o_G2);

		if (output.o_G3 != 0)
			m_VisitUserInfo.InsertStatus("G3", output.o_G3);

		if (output.o_G4 != 0)
			m_VisitUserInfo.InsertStatus("G4", output.o_G4);
		
		var desc = new CreateHeroDesc();

		// Same hero, rune and party building as in Coroutine_RequestVisiter_GUildUser; a row
		// repeating a char_no only adds another party placement.
		foreach (var _heroInfo in output.char_infos)
		{
			if (m_VisitHeroList.ContainsKey(_heroInfo.char_no) == false)
			{
				desc.Clear();

				desc.char_no			= _heroInfo.char_no;
				desc.char_index			= _heroInfo.char_index;
				desc.char_level			= _heroInfo.char_level;
				desc.enchant_lv			= (byte)_heroInfo.enchant_level;
				desc.transcend_Step		= _heroInfo.enchant_level2;
				desc.ultimate_dataField = _heroInfo.ultimate_data;

				var temp = Player_Info.instance.CreateHero(desc);
				if (temp == null)
					continue;

				long[] runeList = new long[]
				{
					_heroInfo.rune_0,
					_heroInfo.rune_1,
					_heroInfo.rune_2,
					_heroInfo.rune_3,
					_heroInfo.rune_4,
					_heroInfo.rune_5,
					_heroInfo.rune_6,
					_heroInfo.rune_7,
					_heroInfo.rune_8,
					_heroInfo.rune_9,
					_heroInfo.rune_10,
					_heroInfo.rune_11
				};

				for (int i = 0; i < runeList.Length; i++)
				{
					if (runeList[i] == 0)
						continue;

					var rune = Player_Info.instance.CreateRune((int)runeList[i], 1);
					if (rune != null)
						temp.InsertRuneInfo(i, rune);
				}

				m_VisitHeroList.Add(temp.char_no, temp);

				yield return RootScript.StartRootCoroutine(Coroutine_InsertVisitPartyList((Player_Info.ePartyGroup)_heroInfo.group_no, (Player_Info.ePartySlot)_heroInfo.slot_no, temp));
				
			}
			else
			{
				var temp = FindVisitHero(_heroInfo.char_no);
				if (temp == null)
					continue;

                yield return RootScript.StartRootCoroutine(Coroutine_InsertVisitPartyList((Player_Info.ePartyGroup)_heroInfo.group_no, (Player_Info.ePartySlot)_heroInfo.slot_no, temp));
            }
		}
        
		// Runs after hero creation so FindVisitHero can match each item to its owner.
		var equipItemDesc = new CreateEquipItemDesc();
		foreach (var item in output.equipItem_info_list)
		{
			HeroInfo hero = FindVisitHero(item.char_no);
			if (hero != null)
			{
				equipItemDesc.Clear();
				equipItemDesc.item_index = item.item_index;
				equipItemDesc.item_enchant_lv = item.enchant_level;
				EquipItemEffectInfo equipItemEffectInfo = null;
				foreach (var itemEffectInfo in item.ability_list)
				{
					equipItemEffectInfo = new EquipItemEffectInfo();
					equipItemEffectInfo.ValueName = (Formula.eValue)itemEffectInfo.t;
					equipItemEffectInfo.value = (SecureFloat)(float)itemEffectInfo.v;
					
					equipItemDesc.itemEffectValues.Add(equipItemEffectInfo);
				}
				EquipItemInfo equipInfo = Player_Info.instance.CreateEquipItem(equipItemDesc);

				if (equipInfo != null)
				{
					hero.InsertEquipItemInfo(item.slot, equipInfo);
				}
			}
		}
        // 모든 Hero 에 방문자 스테이터스를 세팅해준다.
        foreach (var hero in m_VisitHeroList)
            hero.Value.ExtensionStatus = m_VisitUserInfo.CurrentStatus;

		// 컨텐츠 제한 전체 닫기 / 수행 제한을 걸어야 하는 컨텐츠 판정이 애매 해서 일단 모두 닫음
		if (PanelRoot.Contains<UIPanel_Community>() == true)
		{
			// Unlike the guild path, these checks are independent ifs, so every open panel in the
			// list is hidden, not just the first match.
			PanelRoot.Hide<UIPanel_Community>();
		}
		if (PanelRoot.Contains<UIPanel_BattleArena>() == true)
		{
			PanelRoot.Hide<UIPanel_BattleArena>();
			PanelRoot.Hide<UIPanel_BattleRanking>();
		}
		if (PanelRoot.Contains<UIPanel_Revenge>() == true)
		{
			PanelRoot.Hide<UIPanel_Revenge>();
		}
		if (PanelRoot.Contains<UIPanel_Wave>() == true)
		{
			PanelRoot.Hide<UIPanel_WaveRanking>();
			PanelRoot.Hide<UIPanel_Wave>();
		}
		if (PanelRoot.Contains<UIPanel_Chatting>() == true)
		{
			PanelRoot.Hide<UIPanel_Chatting>();
		}
		if (PanelRoot.Contains<UIPanel_MonsterBattle>() == true)
		{
			PanelRoot.Hide<UIPanel_MonsterBattle>();
			PanelRoot.Hide<UIPanel_MonsterRanking>();
		}
		// The reward panel's presence is what triggers hiding both it and the net arena panel.
		if (PanelRoot.Contains<UIPanel_BattleArenaNetReward>() == true)
		{
			PanelRoot.Hide<UIPanel_BattleArenaNet>();
			PanelRoot.Hide<UIPanel_BattleArenaNetReward>();
		}
		if (PanelRoot.Contains<UIPanel_TotalBattle>() == true)
		{
			PanelRoot.Hide<UIPanel_TotalBattle>();
			PanelRoot.Hide<UIPanel_TotalBattleRanking>();
		}
		// The vote ranking panel is checked only while the hall of heroes panel is open.
		if (PanelRoot.Contains<UIPanel_HallOfHeroes>() == true)
		{
			PanelRoot.Hide<UIPanel_HallOfHeroes>();
			if (PanelRoot.Contains<UIPanel_VoteRanking>() == true)
			{
				PanelRoot.Hide<UIPanel_VoteRanking>();
			}
		}
		if (PanelRoot.Contains<UIPanel_TimeAttack>() == true)
		{
			PanelRoot.Hide<UIPanel_TimeAttack>();
		}
		// Checked on its own, so a time attack ranking panel open without its parent is still
		// hidden.
		if (PanelRoot.Contains<UIPanel_TimeAttackRanking>() == true)
		{
			PanelRoot.Hide<UIPanel_TimeAttackRanking>();
		}
		if( PanelRoot.Contains<UIPanel_NetPlay>() == true)
		{
			PanelRoot.Hide<UIPanel_NetPlay>();
			PanelRoot.Hide<UIPanel_NetPlayRanking>();
		}
		// Same as the guild path: data is loaded either way, and only the move to the visit view
		// is skipped.
		if (i_noMove == false)
			yield return RootScript.StartRootCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenVisit(false, false));

		// Both flags are updated only after the optional move finished, so waiting code sees
		// success only once the visit view is up.
		requestVisiterOK = true;
		isVisit = eVisitOk.VisitOk;
	}
}
