using System;
using System.Text;

/// <summary>
/// An active buff of the player: bought in the shop, given by an event (bEvent) or by the clan
/// (bGuild). buff_type names it, buff_value_1 to 3 carry its figures, expire_time ends it; title,
/// desc and sprite are what the top menu shows.
/// </summary>
public class BuffInfo
{
	/// <summary>
	/// The server's buff kinds; the clan buffs (Clan_Buff.eType) use the same numbers.
	/// </summary>
	public enum FunctionType
	{
		GoldPotion = 1,
		ExpPotion,
		HonorPotion,
		StaminaChargePotion,
		StaminaPotion,
		CharacterStatusUp,
		ContinuousBattle,
		GrowthCrystal,
		BigGrowthCrystal,
		DailyGem,
		DailyHeroGachaGrade,
		EventHero,
		PvpLeagueOpen,
		CharacterBuyDiscount1Peice,
		CharacterBuyDiscount11Peice,
		EventCharacterBuyDiscount1Peice,
		TopHeroBuyDiscount1Peice,
		TopHeroBuyDiscount11Peice,
		TopHeroBuyDiscount1Peice_2,
		TopHeroBuyDiscount11Peice_2,
	}

	public bool bEvent = false;
	public bool bGuild = false;
	public FunctionType buff_type;
	public int buff_value_1;
	public int buff_value_2;
	public int buff_value_3;
	public DateTime expire_time = DateTime.MinValue;

	// An event buff runs from start_time to end_time when use_period is 1, else until removed.
	public int ex_option;
	public int use_period;
	public DateTime start_time = DateTime.MinValue;
	public DateTime end_time = DateTime.MinValue;

	public string title = string.Empty;
	public string desc = string.Empty;
	public string sprite = string.Empty;

	public bool IsActive()
	{
		DateTime now = DateTime.Now;
		if (bEvent)
			return use_period != 1 || (start_time <= now && now < end_time);
		return expire_time > now;
	}

	public bool IsTimeOut()
	{
		DateTime now = DateTime.Now;
		if (bEvent)
			return use_period == 1 && end_time <= now;
		return expire_time <= now;
	}

	/// <summary>
	/// Time left until expire_time, as the shop and the guild skill popup print it.
	/// </summary>
	public string remain_time
	{
		get
		{
			TimeSpan left = expire_time - DateTime.Now;
			return TimeHelper.StringFromSeconds(left.TotalSeconds > 0 ? (int)left.TotalSeconds : 0);
		}
	}

	/// <summary>
	/// The event's period, start_time ~ end_time, in months, days, hours and minutes; an hour or a
	/// minute of zero is left out.
	/// </summary>
	public string event_time
	{
		get { return period(true); }
	}

	/// <summary>
	/// The event's period in months and days only.
	/// </summary>
	public string event_time_MonthDay
	{
		get { return period(false); }
	}

	// Empty for an event without a period (use_period other than 1).
	private string period(bool withTime)
	{
		if (use_period != 1)
			return string.Empty;
		return moment(start_time, withTime) + " ~ " + moment(end_time, withTime);
	}

	private static string moment(DateTime time, bool withTime)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(time.Month).Append(LocaleString.Find("Common.Month")).Append(" ");
		sb.Append(time.Day).Append(LocaleString.Find("Common.Day"));
		if (withTime && time.Hour != 0)
			sb.Append(" ").Append(time.Hour).Append(LocaleString.Find("Common.Hour_1"));
		if (withTime && time.Minute != 0)
			sb.Append(" ").Append(time.Minute).Append(LocaleString.Find("Common.Minute"));
		return sb.ToString();
	}
}
