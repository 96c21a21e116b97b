/*
 * Schedules iOS notifications through IOSNotificationController, and clears them by cancelling all
 * and resetting the badge.
 */
using UnityEngine;

public class iOSPushProvider : IPushProvider
{
    #region IPushProvider implementation
    public void Push( string title, string text, int remainTime, int id = 0)
	{
        ISN_Singleton<IOSNotificationController>.instance.OnNotificationScheduleResult += OnNotificationScheduleResult;
        // Only remainTime and text are passed on; title and id are not used.
        ISN_Singleton<IOSNotificationController>.instance.ScheduleNotification(remainTime, text, true, 0);
	}
    
	public void RemoveAll()
	{
        ISN_Singleton<IOSNotificationController>.instance.CancelAllLocalNotifications();
		ISN_Singleton<IOSNotificationController>.instance.ApplicationIconBadgeNumber(0);
	}
    #endregion

    /// <summary>
    /// The handler is empty, so schedule results are ignored.
    /// </summary>
    public void OnNotificationScheduleResult( ISN_Result result )
	{
	}
}
