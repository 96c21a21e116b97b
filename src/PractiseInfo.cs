using GameKernel;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 훈련 생성 정보
/// </summary>
public class CreatePractiseInfoDesc
{
	public int practise_stageNum;
	/// <summary>
	/// MinValue means no expiry time set; PractiseInfo reads the same value as "ready".
	/// </summary>
	public DateTime practise_expireTime = DateTime.MinValue;
	public List<PractisePartyInfo> party = new List<PractisePartyInfo>();

	public void Clear()
	{
		this.practise_stageNum = 0;
		this.practise_expireTime = DateTime.MinValue;
		this.party.Clear();
	}
}

/// <summary>
/// 훈련에 참가한 PC들의 정보
/// </summary>
public class PractisePartyInfo
{
	public int slotkey;
	public long char_no;
}

/// <summary>
/// 훈련장의 정보를 가지고 있는 정보형식
/// </summary>
public class PractiseInfo
{
	public enum E_PractiseMode
	{
		eNone,
		eReady,
		eOnGoing,
		eComplete,
	}

	/// <summary>
	/// eMax counts the real slots (three); eNone comes after it so it is not counted.
	/// </summary>
	public enum ePractisePartySlot
	{
		eLeader,
		eParty_1,
		eParty_2,
		eMax,
		eNone
	}

	public Record_PractiseInfo recordPractiseInfo;		// 기획서상 훈련 정보
	public Dictionary<ePractisePartySlot, long> party = new Dictionary<ePractisePartySlot, long>();	// 출전멤버
	public DateTime practiseExpireTime = DateTime.MinValue;	// 훈련 종료 시간

	public void Clear()
	{
		recordPractiseInfo = null;
		party.Clear();
		practiseExpireTime = DateTime.MinValue;
	}

	/// <summary>
	/// 이름
	/// </summary>
	public string Title
	{
		get { return this.recordPractiseInfo.Title; }
	}

	/// <summary>
	/// UI 랜드마크
	/// </summary>
	public string WorldMapPrefab
	{
		get { return this.recordPractiseInfo.WorldMapPrefab; }
	}

	/// <summary>
	/// 기획상 설정된 전투 가능 시간
	/// </summary>
	public string PractiseTime
	{
		get { return this.recordPractiseInfo.PractiseTime; }
	}

	/// <summary>
	/// 훈련 구별
	/// </summary>
	public int PractiseStage
	{
		get { return (int)this.recordPractiseInfo.Index; }
	}

	/// <summary>
	/// 오픈 비용
	/// </summary>
	public int OpenCost
	{
		get { return (int)this.recordPractiseInfo.OpenCost; }
	}

	/// <summary>
	/// 즉시 완료 비용
	/// </summary>
	public int ImmediatelyCompleteCost
	{
		get
		{
			// Remaining time is the full training length minus seconds still left, so it is really
			// the time already spent. Example: 7200 s training with 1800 s left gives 5400 s, 3
			// half-hour units.
			int remainTime = (int)this.recordPractiseInfo.TrainingTimeSec - GetLocalPushTime();
			int discountTimeCount = remainTime / ImmediatelyCompleteCost_discountTimeSec; //기획서에 설정된 비용 차감단위 시간(분) 만큼 몇번 지났는지.
			int discount = discountTimeCount * this.ImmediatelyCompleteCost_discount;
			// Example: cost 100, 10 off per half hour, 3 units passed gives 70; the result never
			// drops below 1.
			int immediatelyCost = (int)this.recordPractiseInfo.ImmediatelyCompleteCost - discount; 
			if (immediatelyCost > 0)
				return immediatelyCost;
			else
				return 1;
		}
	}

	private int ImmediatelyCompleteCost_discount
	{
		get
		{
			return (int)this.recordPractiseInfo.DiscountPerHalfHour;
		}
	}

	private int ImmediatelyCompleteCost_discountTimeSec
	{
		get
		{
			// 1800 seconds is the half hour that matches DiscountPerHalfHour.
			return 1800;//30min
		}
	}

	/// <summary>
	/// 추가 획득 EXP
	/// </summary>
	public int AddExp
	{
		get {return (int)this.recordPractiseInfo.MaxExp ; }
	}

	public HeroInfo GetHero(ePractisePartySlot slotKey)
	{
		// Returns null for an empty slot; FindHero gets the stored char_no.
		if(party.ContainsKey(slotKey))
			return Player_Info.instance.FindHero(party[slotKey]);

		return null;
	}

	/// <summary>
	/// Seconds left until expiry by server time, clamped to 0 once past.
	/// </summary>
	public int GetLocalPushTime()
	{
		DateTime now = Player_Info.instance._serverDateTime.GetServerDateTime();
		TimeSpan span = this.practiseExpireTime - now;

		if (span.TotalSeconds > 0)
			return (int)span.TotalSeconds;
		else
			return 0;
	}

	/// <summary>
	/// 남은 시간
	/// </summary>
	public string GetRemainTime()
	{
		StringBuilder text = new StringBuilder();
		DateTime now = Player_Info.instance._serverDateTime.GetServerDateTime();
		TimeSpan span = this.practiseExpireTime - now;

		if (span.TotalSeconds > 0)
		{
			// Hours come from TotalHours so runs longer than a day show e.g. "26:05:09" instead of
			// wrapping.
			text.Append(string.Format("{0:D2}:", (int)span.TotalHours));
			text.Append(string.Format("{0:D2}:", (int)span.Minutes));
			text.Append(string.Format("{0:D2}", (int)span.Seconds));
		}
		else
			return string.Empty;
		return text.ToString();
	}

	/// <summary>
	/// UI상에 표시할 내용 판단용
	/// </summary>
	public E_PractiseMode CheckPractiseState()
	{
		// The MinValue check must come first, otherwise an unset time would count as long expired
		// and read as complete.
		if (practiseExpireTime == DateTime.MinValue)
			return E_PractiseMode.eReady;

		DateTime now = Player_Info.instance._serverDateTime.GetServerDateTime();
		TimeSpan span = this.practiseExpireTime - now;

		if (span.TotalSeconds > 0)
			return E_PractiseMode.eOnGoing;
		else
			return E_PractiseMode.eComplete;
	}
}
