// Stand-in for the UnionAssets Android Native plug-in: local notifications, kept in a list (no device shows them).
using System.Collections.Generic;
using UnityEngine;

public static class AndroidNative
{
    public class Notification
    {
        public string title, ticker, message, largeIcon;
        public int seconds, id;
    }

    static readonly List<Notification> scheduled = new List<Notification>();

    public static void ScheduleNotification(string title, string ticker, string message, string largeIcon, int seconds, int id)
    {
        CancelAllLocalNotifications(id);
        scheduled.Add(new Notification { title = title, ticker = ticker, message = message, largeIcon = largeIcon, seconds = seconds, id = id });
        Debug.Log(string.Format("AndroidNative: notification {0} in {1}s: {2}", id, seconds, title));
    }

    public static void CancelAllLocalNotifications(int id)
    {
        scheduled.RemoveAll(n => n.id == id);
    }
}
