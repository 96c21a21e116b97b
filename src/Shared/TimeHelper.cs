using System.Text;

/// <summary>
/// Time spans as the screens print them, with the locale's unit words.
/// </summary>
public static class TimeHelper
{
	/// <summary>
	/// A period in hours as days and hours, e.g. 50 gives "2" Day "2" Hour.
	/// </summary>
	public static string ConvertPeriod(int i_period)
	{
		StringBuilder strBuilder = new StringBuilder();
		int day = i_period / 24;
		int hour = i_period % 24;

		if (day > 0)
		{
			strBuilder.Append(day.ToString());
			strBuilder.Append(LocaleString.Find("Common.Day"));
		}
		if (hour > 0)
		{
			strBuilder.Append(hour.ToString());
			strBuilder.Append(LocaleString.Find("Common.Hour"));
		}
		return strBuilder.ToString();
	}

	/// <summary>
	/// Seconds as hours, minutes and seconds with their unit words; zero parts are left out, and
	/// 0 gives 0 seconds.
	/// </summary>
	public static string StringFromSeconds(int i_seconds)
	{
		StringBuilder strBuilder = new StringBuilder();
		int hour = i_seconds / 3600;
		int minute = i_seconds % 3600 / 60;
		int second = i_seconds % 60;

		if (hour > 0)
			strBuilder.Append(hour.ToString()).Append(LocaleString.Find("Common.Hour")).Append(" ");
		if (minute > 0)
			strBuilder.Append(minute.ToString()).Append(LocaleString.Find("Common.Minute")).Append(" ");
		if (second > 0 || strBuilder.Length == 0)
			strBuilder.Append(second.ToString()).Append(LocaleString.Find("Common.Second"));
		return strBuilder.ToString().TrimEnd();
	}

	/// <summary>
	/// Seconds as a clock, hh:mm:ss.
	/// </summary>
	public static string StringFromSeconds2(int i_seconds)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", i_seconds / 3600, i_seconds % 3600 / 60, i_seconds % 60);
	}
}
