// Stand-in for the UnionAssets iOS Native plug-in: local notifications and the icon badge, kept here (no device shows them); each schedule is answered as done.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IOSNotificationController : ISN_Singleton<IOSNotificationController>
{
    public class Notification
    {
        public int seconds;
        public string message;
        public bool sound;
        public int badges;
    }

    readonly List<Notification> scheduled = new List<Notification>();
    int badgeNumber;

    public event Action<ISN_Result> OnNotificationScheduleResult = delegate { };

    public void ScheduleNotification(int time, string message, bool sound, int badges = 0)
    {
        scheduled.Add(new Notification { seconds = time, message = message, sound = sound, badges = badges });
        Debug.Log(string.Format("IOSNotificationController: notification in {0}s: {1}", time, message));
        OnNotificationScheduleResult(new ISN_Result(true));
    }

    public void CancelAllLocalNotifications()
    {
        scheduled.Clear();
    }

    public void ApplicationIconBadgeNumber(int badges)
    {
        badgeNumber = badges;
    }
}
