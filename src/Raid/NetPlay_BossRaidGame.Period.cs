using System;

// The rest of NetPlay_BossRaidGame (NetPlay_BossRaidGame.cs): the raid period's times.
public partial class NetPlay_BossRaidGame
{
    /// <summary>
    /// Places a period's hours and minutes on the server's current day. An end at or before the
    /// start falls on the next day (a period across midnight, such as 22:00 to 02:00).
    /// </summary>
    void BossRaidTimeConvert(BossRaidPeriodinfo info, out DateTime startTime, out DateTime endTime)
    {
        DateTime today = Player_Info.GetCurrentServerTime().Date;
        startTime = today.AddHours(info.fromHour).AddMinutes(info.fromMinute);
        endTime = today.AddHours(info.endHour).AddMinutes(info.endMinute);
        if (endTime <= startTime)
            endTime = endTime.AddDays(1);
    }
}
