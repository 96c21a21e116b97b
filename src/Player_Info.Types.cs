/*
 * Holds the enums and small state types Player_Info uses for parties, dungeons, materials and
 * events, plus the server clock and the practice and mileage-shop loaders. ServerDateTime keeps a
 * base server time and re-bases it on every read. The mileage coroutine and
 * EventDungeonModeInfo.remainSec both measure against the instance in
 * Player_Info.instance._serverDateTime. The practice methods fill m_PractiseInfoList from the
 * practice table and from server descriptions. stUserLvExtensionInfo needs Clear before its status
 * methods, because Clear is where its dictionary is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using GameKernel;

public partial class Player_Info {    
	#region Property
    public enum eColorType
    {
        e_ff_de_6a = 0,
        e_ff_ff_ff,
        e_c7_7d_1c,
        e_64_56_4d,
        e_c7_9c_52,
        e_70_5f_42,
        e_ff_d1_69,
    }
    #endregion

    /// <summary>
    /// Values start at 1, so eEasy is 1, eEgypt is 8 and eMax is 9.
    /// </summary>
    public enum eDificulty { eEasy = 1, eNormal, eHard, eSnow, eFire, eCity, eEast, eEgypt, eMax }

	// 던전 입장 상태.
	public enum ePartyEnterState { eEmpty = 0, eCurrent, eOther, eBoth, eMax }
	
	/// <summary>
	/// The first six groups take 0 to 5 and the named groups restart at 10. eMax is 18, eGroup_Max
	/// shares that value, and eGroup_None, which follows it, becomes 19.
	/// </summary>
	public enum ePartyGroup 
    { 
        eGroup_1 = 0, eGroup_2, eGroup_3, eGroup_4, eGroup_5, eGroup_6, 
        eGroup_Monster = 10, eGroup_Guild, eGroup_Arena, 
        eGroup_InfiniteWave = 13, eGroup_Tower, eGroup_Guild1, eGroup_Guild2, eGroup_ArenaNet, eMax,
        eGroup_Max = eMax,
        eGroup_None 
    }
    public enum ePartySlot { eLeader = 0, eParty_1, eParty_2, eSupporters_1, eSupporters_2, eSupporters_3, eSupporters_4, eSupporters_5, eMax = 8, eNone }
    /// <summary>
    /// Counts the slots before the first supporter (eLeader, eParty_1 and eParty_2), so the value
    /// is 3.
    /// </summary>
    public static class PartySlotInfo { public const int PARTY_SLOT_COUNT = (int)ePartySlot.eSupporters_1; }

    public enum eMaterial
    {
        eEssence_Ice = 0, eEssence_Electric, eEssence_Earth, eEssence_Fire, eKarma, eWeaponStone, eArmorStone, eAccStone, eMax
    }

    public enum eLuckyBox
    {
        eNormalBox = 0, eRareBox, eUniqueBox, eMax,
    }

    // 성장포켓(성장포켓, 레어보너스, 네펜테스 스페셜, 레벨업 스페셜, 빅(승급<-성장) 크리스탈)
    public enum eGrowthPocketIndex
    {
        eCrystal = 1, eNormal, eRare, eUnique, eHighest, eBigCrystal, eNone, 
    }
    
    public enum eEventDungeonMode { eNone = 0, eWeapon = 3, eArmor = 4, eAcc = 5, eHero = 6, eElectro = 13 }

    // 서버시간.
    #region ServerDateTime
    public class ServerDateTime
    {
        private DateTime _serverTime;
        /// <summary>
        /// Holds Environment.TickCount from the last time _serverTime was set or advanced; the next
        /// read adds the milliseconds elapsed since it.
        /// </summary>
        private int      _serverTick;	// 올리고 내려가는 틱

        public ServerDateTime()
        {

        }

        // 현재서버 시간 정보를 처음 받았을 때.
        public void Start(DateTime serverTime)
        {
            // Pairs the given time with the current tick; ServerDateTimeSync does the same.
            _serverTime = serverTime;
            _serverTick = Environment.TickCount;
        }

        /// <summary>
        /// Advances the stored time by the milliseconds since the last tick, then re-bases on the
        /// current tick. A base of 12:00:00.000 taken at tick 1000 and read at tick 3500 returns
        /// and stores 12:00:02.500. A zero or negative difference leaves the time as it is, but the
        /// tick is still replaced.
        /// </summary>
        public DateTime GetServerDateTime()
        {
            int nTick = Environment.TickCount;

            int nSec = nTick - _serverTick;
            if (nSec > 0)
                _serverTime = _serverTime.AddMilliseconds(nSec);

            _serverTick = nTick;

            return _serverTime;
        }

        public void ServerDateTimeSync(DateTime dateTime)
        {
            _serverTime = dateTime;
            _serverTick = Environment.TickCount;
        }
		

        // 현재서버 시간 정보 요청.
        public void ServerDateTimeSync_Request()
        {
			RootScript.StartRootCoroutine(Coroutine_ServerDateTimeSync_Request());
        }
		
		/// <summary>
		/// The request runs in the coroutine's first step, before any yield. A null reply leaves
		/// the clock untouched; otherwise the reply becomes the new base time with the current
		/// tick.
		/// </summary>
		public IEnumerator Coroutine_ServerDateTimeSync_Request()
		{
			WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
            webFacade.Service.EShdValue = CryptoFacade._header;

            o_server_time output = webFacade.Service.P_SERVER_TIME();

			if (output == null)
				yield break;

            _serverTime = output.server_time;
            _serverTick = Environment.TickCount;
			yield break;
		}

		/// <summary>
		/// 로그인 시간 자정 체크 24시 이후 넘어가는 시간이면 true
		/// </summary>
		public bool Check_LoginTime_MidNight()
		{
			DateTime MidNight;

			//로그인 시간의 0시 시간을 구하고
			DateTime tempTime = Player_Info.instance.LoginRealTime;

			// Builds midnight at the start of the login day from LoginRealTime and compares the
			// next day's midnight with the server clock. A login at 23:10 returns false until the
			// clock reaches 00:00 of the following day.
			MidNight = new DateTime(tempTime.Year, Player_Info.instance.LoginRealTime.Month, Player_Info.instance.LoginRealTime.Day, 00, 00, 00);

			// 하루 뒤의 시간을 구해서
			DateTime newMidTime = MidNight.AddDays(1);

			// 자정이 지났을 때
			if (newMidTime <= GetServerDateTime())
			{
				return true;
			}

			return false;
		}
	}
    #endregion

    /// <summary>
    /// An inactive event stops mileage updates and sets the remain time to now. An active event
    /// with no seconds left does the same, and also zeroes mileage and stores the reported season.
    /// Otherwise the end time is now plus remain_sec, so 600 gives ten minutes ahead.
    /// </summary>
    public IEnumerator Coroutine_ReadEventMileageShop()
    {
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        o_ReadEventMileageShop output = webFacade.Service.ReadEventMileageShop();

		if (output == null)
      yield break;

        if (output.is_active == false)
        {
            mileageUpdate = false;
            instance.MileageRemainTime = instance._serverDateTime.GetServerDateTime();
        }
        else
        {
            if (0 >= output.remain_sec)
            {
                mileageUpdate = false;
                instance.MileageRemainTime = instance._serverDateTime.GetServerDateTime();
                mileage = 0;
                mileageSeason = (int)output.evnet_no;
                yield break;
            }

            mileageUpdate = true;
            instance.MileageRemainTime = instance._serverDateTime.GetServerDateTime().AddSeconds(output.remain_sec);

            // A stored season of 0 means none is known yet, so only a change from a known season
            // resets mileage. The mileage list is then rebuilt and the reward panel refreshed,
            // each waited for in turn.
            if (mileageSeason != 0 && mileageSeason != output.evnet_no)
            {
                mileage = 0;
                mileageSeason = (int)output.evnet_no;
                yield return RootScript.StartRootCoroutine(ShopManager.instance.Coroutine_CreateMileageList());
                yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Mileage>().Coroutine_Refresh_MileageReward());
            }

            if (mileageSeason == 0)
                mileageSeason = (int)output.evnet_no;
        }
    }
    
	/// <summary>
	/// Adds a blank PractiseInfo for each table record whose Index is not yet a key; entries
	/// already present are kept.
	/// </summary>
	public void CheckPractiseInfoEmptyList()
	{
		GameKernel.TableBase t = GameKernel.GameDatabase.FindTable("Table_Practise_Info");

		{
			int nCount = t.Values.Count;

			for (int i = 0; i < nCount; ++i)
			{
				Record_PractiseInfo practiseInfo = t.Values[i] as Record_PractiseInfo;
				if (m_PractiseInfoList.ContainsKey((int)practiseInfo.Index))
				{
					continue;
				}

				PractiseInfo new_practiseInfo = new PractiseInfo();
				new_practiseInfo.Clear();

				new_practiseInfo.recordPractiseInfo = practiseInfo;
				m_PractiseInfoList.Add((int)new_practiseInfo.recordPractiseInfo.Index, new_practiseInfo);
			}
		}
	}

    /// <summary>
    /// Stores the new entry under PractiseStage only when that key is free. With an existing key,
    /// the new object is returned but the dictionary keeps the old one.
    /// </summary>
    public PractiseInfo CreatePractiseInfo(CreatePractiseInfoDesc i_Desc)
    {
        PractiseInfo newPractiseInfo = CreatePractiseParty(i_Desc);

        if (newPractiseInfo == null)
            return null;

        if (m_PractiseInfoList.ContainsKey(newPractiseInfo.PractiseStage) == false)
            m_PractiseInfoList.Add(newPractiseInfo.PractiseStage, newPractiseInfo);

        return newPractiseInfo;
    }

    /// <summary>
    /// Returns null for a null description, or for a stage number with no record (after logging
    /// it). For each slot the first party entry wins: its hero is marked used and its char_no
    /// stored. Later entries for the same slot are skipped, and their heroes are not marked.
    /// </summary>
    public PractiseInfo CreatePractiseParty(CreatePractiseInfoDesc i_Desc)
    {
        if (i_Desc == null)
            return null;

        PractiseInfo newPractiseInfo = null;

        Record_PractiseInfo record_practiseInfo = GameKernel.GameDatabase.FindRecord("Table_Practise_Info", i_Desc.practise_stageNum) as Record_PractiseInfo;

        if (record_practiseInfo != null)
        {
            newPractiseInfo = new PractiseInfo();
            newPractiseInfo.Clear();

            newPractiseInfo.recordPractiseInfo = record_practiseInfo;
            newPractiseInfo.practiseExpireTime = i_Desc.practise_expireTime;

            for (int index = 0; index < i_Desc.party.Count; ++index)
            {
                if (newPractiseInfo.party.ContainsKey((PractiseInfo.ePractisePartySlot)i_Desc.party[index].slotkey) == false)
                {
                    HeroInfo heroInfo = FindHero(i_Desc.party[index].char_no);
                    heroInfo.used = true;
                    newPractiseInfo.party.Add((PractiseInfo.ePractisePartySlot)i_Desc.party[index].slotkey, i_Desc.party[index].char_no);
                }
            }
        }
        else
            UnityEngine.Debug.Log("CreatePractiseParty fail " + i_Desc.practise_stageNum);

        return newPractiseInfo;
    }

    public partial struct stCurrentLevelInfo
    {
        public int Index;
        public string Name;
        public int StageID;

        public void Clear()
        {
            Index = 0;
            Name = string.Empty;
            StageID = 0;
        }
    }

    public partial struct stCurrentArenaInfo
    {
        public bool isPlaying;
        public int currentRound;
        public int roundMax;

        public void Clear()
        {
            isPlaying = false;
            currentRound = 0;
            roundMax = 0;
        }
    }
    

    public class EventDungeonModeInfo
    {
		public long eventKey;
		public int coin;
		public int[] missionIndex;
		public int maxCount;
		public List<int> dayOfWeek;
		public MailBoxShopInfo[] shopInfo;
		public DateTime startTime;
		public DateTime m_EndTime;

        public EventDungeonModeInfo()
        {
			dayOfWeek = new List<int>();
        }

		/// <summary>
		/// Setting 90 at 10:00:00 stores an end of 10:01:30, so a read at 10:01:00 gives 30.
		/// Negative values on either side become 0.
		/// </summary>
		public float remainSec
		{
			get
			{
				var restTs = m_EndTime - Player_Info.instance._serverDateTime.GetServerDateTime();
				return (float)restTs.TotalSeconds < 0 ? 0 :(float)restTs.TotalSeconds;
			}

			set
			{
				m_EndTime = Player_Info.instance._serverDateTime.GetServerDateTime().AddSeconds(value < 0 ? 0 : value);
			}
		}
		
		public int CurrentCount;

		public void Clear()
		{
			eventKey = 0;
			// This moves m_EndTime to now, but m_EndTime is then set to DateTime.MinValue, so
			// afterwards remainSec reads 0.
			remainSec = 0;
			coin = 0;
			missionIndex = null;
			maxCount = 0;
			dayOfWeek.Clear();
			shopInfo = new MailBoxShopInfo[0];
			startTime = DateTime.MinValue;
			m_EndTime = DateTime.MinValue;
			CurrentCount = 0;
		}
    }

    public partial struct stUserLvExtensionInfo
    {
        public SecureInt own_RedPoint;
        public SecureInt own_BluePoint;
        public SecureInt own_GreenPoint;

		/// <summary>
		/// Null until Clear runs.
		/// </summary>
		private Dictionary<string, SecureInt> currentStatus;
		public Dictionary<string, SecureInt> CurrentStatus { get { return currentStatus; } }

		public SecureInt FindStatusCount(string i_PointType)
		{
			if (currentStatus.ContainsKey(i_PointType))
				return currentStatus[i_PointType].Value;
			else
				return 0;
		}

		/// <summary>
		/// Adds only new keys; unlike UpdateStatus, a repeat insert is ignored.
		/// </summary>
		public void InsertStatus(string i_PointType, int i_Count)
		{
			if (currentStatus.ContainsKey(i_PointType) == false)
			{
				currentStatus.Add(i_PointType, i_Count);
			}
		}

        /// <summary>
        /// Writes into the existing entry's Value, or adds an entry when the point type is missing.
        /// </summary>
        public void UpdateStatus(string i_PointType, int i_Count)
        {
            if (currentStatus.ContainsKey(i_PointType))
            {
                currentStatus[i_PointType].Value = i_Count;
            }
            else
            {
                currentStatus.Add(i_PointType, i_Count);
            }
        }

        public void Clear()
        {
			own_RedPoint = 0;
            own_BluePoint = 0;
            own_GreenPoint = 0;
            currentStatus = new Dictionary<string, SecureInt>();

			currentStatus.Clear();
        }
        /// <summary>
        /// For example, 2 red, 1 blue and 4 green give 7.
        /// </summary>
        public int TotalOwnPoint { get { return own_RedPoint.Value + own_BluePoint.Value + own_GreenPoint.Value; } }
        /// <summary>
        /// Scans the extension table in order and returns the first record whose CulName matches,
        /// or null when none do.
        /// </summary>
        public Record_UserLv_Extension_Info FindRecord(string i_PointType)
        {
			Record_UserLv_Extension_Info extension_Info = null;
            TableBase tableBase;
            tableBase = GameKernel.GameDatabase.FindTable("Table_UserLv_Extension_Info");

            // 캐쉬 데이터 탐색.
            int nValueAmount = tableBase.Values.Count;
            for (int iCount = 0; iCount < nValueAmount; iCount++)
            {
                extension_Info = tableBase.Values[iCount] as Record_UserLv_Extension_Info;

                if (extension_Info != null && extension_Info.CulName == i_PointType)
                    return extension_Info;
            }

            return null;
        }
    }
}
