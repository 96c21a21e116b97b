using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Singleton of the attendance rewards. The daily attendance runs in months of 28 days: attendCount
/// is the index of today's reward in Table_Attend_Reward (the ones below it are taken), and the
/// login reports the date the last one was given. The attendance events (DD, and the special RA
/// and new-user RN ones) each keep the day count paid and the date of the last payment as the
/// login reports them, beside the event's table (title, text, one reward per day).
/// </summary>
public class AttendRewardManager
{
	public const int DAYS_OF_MONTH = 28;

	public enum eAttendEvent
	{
		eAttendEvent_DD = 0,
		eAttendEvent_RA,
		eAttendEvent_RN,
		eAttendEvent_Max
	}

	/// <summary>
	/// One day's reward of an attendance event: its day number and the item as JSON.
	/// </summary>
	public class AttendDayElem
	{
		public int attend_no = 0;
		public string attach_item_string = string.Empty;
	}

	/// <summary>
	/// An attendance event's table: what its reward panel shows.
	/// </summary>
	public class AttendEventElem
	{
		public string title = string.Empty;
		public string body = string.Empty;
		public AttendDayElem[] attend_infos = new AttendDayElem[0];
	}

	public class EventAttendInfo
	{
		/// <summary>
		/// Key of the running event; 0 when none runs.
		/// </summary>
		public int attendEventKey;

		/// <summary>
		/// Days of the event paid so far.
		/// </summary>
		public int attendEventCount;

		/// <summary>
		/// When the last day was paid.
		/// </summary>
		public DateTime attendDate;

		public AttendEventElem AttendElem = new AttendEventElem ();

		public void clear ()
		{
			attendEventKey = 0;
			attendEventCount = 0;
			attendDate = DateTime.MinValue;
		}
	}

	private static AttendRewardManager _instance = null;

	public static AttendRewardManager instance {
		get {
			if (_instance == null) {
				_instance = new AttendRewardManager ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Index of today's daily attendance reward.
	/// </summary>
	public int attendCount = 0;

	/// <summary>
	/// Date (yyyyMMdd) the last daily attendance reward was given.
	/// </summary>
	public int attendRewardDate = 0;

	private EventAttendInfo[] m_EventAttendInfo = new EventAttendInfo[(int)eAttendEvent.eAttendEvent_Max];

	public AttendRewardManager ()
	{
		Initialize ();
	}

	public void Initialize ()
	{
		attendCount = 0;
		attendRewardDate = 0;
		ClearAttendInfo ();
	}

	/// <summary>
	/// Forgets what the login reported of the events; their tables stay.
	/// </summary>
	public void ClearAttendInfo ()
	{
		for (int i = 0; i < m_EventAttendInfo.Length; ++i) {
			AttendEventElem elem = (m_EventAttendInfo [i] != null) ? m_EventAttendInfo [i].AttendElem : new AttendEventElem ();
			m_EventAttendInfo [i] = new EventAttendInfo ();
			m_EventAttendInfo [i].clear ();
			m_EventAttendInfo [i].AttendElem = elem;
		}
	}

	/// <summary>
	/// Takes the event's state from the login; the event's table is kept.
	/// </summary>
	public void SetAttendInfo (EventAttendInfo i_info, eAttendEvent i_type)
	{
		if (i_info == null)
			return;
		i_info.AttendElem = m_EventAttendInfo [(int)i_type].AttendElem;
		m_EventAttendInfo [(int)i_type] = i_info;
	}

	public EventAttendInfo GetEvnetAttendInfo (eAttendEvent i_type)
	{
		return m_EventAttendInfo [(int)i_type];
	}

	public bool IsAttendEvent (eAttendEvent i_type)
	{
		return m_EventAttendInfo [(int)i_type].attendEventKey != 0;
	}

	/// <summary>
	/// Whether day i_attendNo (from 1) of the event is paid.
	/// </summary>
	public bool IsAttendEventPayment (eAttendEvent i_type, int i_attendNo)
	{
		return IsAttendEvent (i_type) && i_attendNo <= m_EventAttendInfo [(int)i_type].attendEventCount;
	}

	/// <summary>
	/// Whether day i_attendNo is the one paid today.
	/// </summary>
	public bool IsAttendEventCurrentDay (eAttendEvent i_type, int i_attendNo)
	{
		EventAttendInfo info = m_EventAttendInfo [(int)i_type];
		return IsAttendEvent (i_type) && i_attendNo == info.attendEventCount && info.attendDate.Date == Today ();
	}

	/// <summary>
	/// Day of the month (1 to 28) of a reward index.
	/// </summary>
	public int IndexToDay (int i_index)
	{
		return (i_index % DAYS_OF_MONTH) + 1;
	}

	/// <summary>
	/// Whether a reward index is of the month today's reward is in.
	/// </summary>
	public bool InnerMonth (int i_index)
	{
		return i_index >= 0 && (i_index / DAYS_OF_MONTH) == (attendCount / DAYS_OF_MONTH);
	}

	private static DateTime Today ()
	{
		return Player_Info.instance._serverDateTime.GetServerDateTime ().Date;
	}

	private static int ToDateNumber (DateTime i_date)
	{
		return i_date.Year * 10000 + i_date.Month * 100 + i_date.Day;
	}

	/// <summary>
	/// Reads the attendance events' tables and keeps them beside the events' state.
	/// </summary>
	public IEnumerator Coroutine_ReadAttendEventTable ()
	{
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox> ();
		webFacade.Service.EShdValue = CryptoFacade._header;

		IAsyncResult arEvent = webFacade.Service.BeginReadAttendEventTable (null, null);
		yield return RootScript.WaitWebService (arEvent);
		o_ReadAttendEventInfo events = webFacade.Service.EndReadAttendEventTable (arEvent);
		if (events == null)
			Debug.LogError ("ReadAttendEventTable null");
		else
			m_EventAttendInfo [(int)eAttendEvent.eAttendEvent_DD].AttendElem = events.o_attend_event;

		IAsyncResult arSpecial = webFacade.Service.BeginReadSpecialAttendEventTable (null, null);
		yield return RootScript.WaitWebService (arSpecial);
		o_ReadSpecialAttendEventInfo special = webFacade.Service.EndReadSpecialAttendEventTable (arSpecial);
		if (special == null)
			Debug.LogError ("ReadSpecialAttendEventTable null");
		else {
			m_EventAttendInfo [(int)eAttendEvent.eAttendEvent_RA].AttendElem = special.o_special_attend_event;
			m_EventAttendInfo [(int)eAttendEvent.eAttendEvent_RN].AttendElem = special.o_new_user_attend_event;
		}
	}

	/// <summary>
	/// Shows the event's reward panel when the login paid one of its days today.
	/// </summary>
	private IEnumerator Coroutine_ShowPaidToday<T> (eAttendEvent i_type) where T : MonoBehaviour
	{
		EventAttendInfo info = m_EventAttendInfo [(int)i_type];
		if (IsAttendEvent (i_type) && 0 < info.attendEventCount && info.attendDate.Date == Today ())
			PanelRoot.Show<T> ();
		yield break;
	}

	public IEnumerator Coroutine_NewUserAttendEventRequest ()
	{
		return Coroutine_ShowPaidToday<UIPanel_NewUserAttendEventReward> (eAttendEvent.eAttendEvent_RN);
	}

	public IEnumerator Coroutine_SpecialAttendEventRequest ()
	{
		return Coroutine_ShowPaidToday<UIPanel_SpecialAttendEventReward> (eAttendEvent.eAttendEvent_RA);
	}

	public IEnumerator Coroutine_AttendEventRequest_DD ()
	{
		return Coroutine_ShowPaidToday<UIPanel_AttendEventReward> (eAttendEvent.eAttendEvent_DD);
	}

	/// <summary>
	/// Opens the daily attendance panel to take today's reward when the login gave it today.
	/// </summary>
	public IEnumerator Coroutine_AttendRewardCheck ()
	{
		if (attendRewardDate == ToDateNumber (Today ()))
			PanelRoot.Show<UIPanel_AttendRewardLoginEvent> ().Open (UIPanel_AttendRewardLoginEvent.E_OPEN_TYPE.Receive);
		yield break;
	}
}
