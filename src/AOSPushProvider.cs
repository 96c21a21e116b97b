/*
 * Schedules Android notifications by id through AndroidNative and cancels the fixed id range.
 */
using UnityEngine;


public class AOSPushProvider : IPushProvider
{
    #region IPushProvider implementation
	public void Push( string title, string text, int remainTime, int id = 0 )
	{
        AndroidNative.ScheduleNotification( title, "", text, "", remainTime, id);
	}
    
	public void RemoveAll()
	{
        // Ids 1000 to 1006 match the PushType values below MAX.
        for( int i = 1000; i < 1007; ++i )
        {
            AndroidNative.CancelAllLocalNotifications(i);
        }
	}
    #endregion
}
