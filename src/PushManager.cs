/*
 * Schedules local notifications when the app pauses or quits, and clears them when it regains
 * focus. Wakeup must run first: it picks a platform IPushProvider and clears pending
 * notifications, and every push or clear returns early while no provider exists. Lucky box and
 * practice timers are read from Player_Info, turned into delays in seconds and scheduled under
 * fixed PushType ids, which the providers' RemoveAll cancels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public interface IPushProvider
{
    /// <summary>
    /// remainTime is a delay in seconds. id selects the notification slot, normally a PushType
    /// value.
    /// </summary>
    void Push(string title, string text, int remainTime, int id = 0);
	void RemoveAll();
}

public class PushManager : MonoBehaviour
{
	// 알림 식별용 ID - 항목은 추후 계속 늘어날 수 있음에 유의
    public enum PushType
    {
        LUCKYBOX_NORMAL     = 1000,
        LUCKYBOX_RARE       = 1001,
        LUCKYBOX_UNIQUE     = 1002,
        PRACTICS_0          = 1003,
        PRACTICS_1          = 1004,
        PRACTICS_2          = 1005,
        PRACTICS_3          = 1006,
        MAX                 = 1007
    }

    private static PushManager s_Instance;
    private IPushProvider provider;

    private static string PUSH_TITLE = "영웅 for Kakao";

	public static PushManager instance
	{
		get
		{
            // Unity's null check also treats a destroyed instance as null, so a destroyed instance
            // triggers a new lookup.
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(PushManager)) as PushManager;

                if (s_Instance == null)
                {
                    GameObject go = new GameObject("PushManager");
                    s_Instance = go.AddComponent(typeof(PushManager)) as PushManager;
                }

                // This runs whether the instance was found or created, keeping it alive across
                // scene loads.
                DontDestroyOnLoad(s_Instance.gameObject);
            }

            return s_Instance;
		}
	}
    
    public void Wakeup()
    {
        // Only the first call creates a provider, so later calls do not clear notifications again.
        if (provider == null)
        {
            provider = CreateProvider();
            RemoveAll(); // 앱 재시작시 로컬푸쉬 삭제
        }
    }

    private void RemoveAll()
    {
        if (provider == null)
        {
            return;
        }

        provider.RemoveAll();
    }

    private void PushAll()
    {
        if (provider == null)
        {
            return;
        }

		// This is checked after the provider, so turning local push off skips scheduling but not
		// clearing.
		if( GameOption.EnableLocalPush == false )
		{
			return;
		}

		PushLuckyBox();
		PushPratics();
    }

    private IPushProvider CreateProvider()
    {
        // The Windows editor reuses the Android provider. Other platforms get null, which disables
        // both pushing and clearing.
        switch (Application.platform)
        {
        case RuntimePlatform.Android:
            return new AOSPushProvider();

        case RuntimePlatform.IPhonePlayer:
                return new iOSPushProvider();

        case RuntimePlatform.WindowsEditor:
            return new AOSPushProvider();

		default:
			return null;
        }
    }

    void OnApplicationFocus( bool focusState )
    {
        if (focusState)
        {
            // Regaining focus clears notifications even when Player_Info is missing.
            RemoveAll(); // 앱 재시작시 로컬푸쉬 삭제

            if (Player_Info.instance == null)
            {
                return;
            }

            // 앱 포커스시 서버 시간 동기화를 시도한다.
            Player_Info.instance._serverDateTime.ServerDateTimeSync_Request();
        }
    }

    void OnApplicationQuit()
    {
        PushAll();
    }

    void OnApplicationPause( bool pauseState )
    {
        // Pausing schedules notifications. Resuming only requests a time sync and leaves clearing
        // to OnApplicationFocus.
        if (pauseState)
        {
            PushAll();
        }
        else
        {
            if (Player_Info.instance == null)
            {
                return;
            }

            // 앱 포커스시 서버 시간 동기화를 시도한다.
            Player_Info.instance._serverDateTime.ServerDateTimeSync_Request();
        }
    }

	private void PushLuckyBox()
	{
        string[] aFormat = new string[]
        {
            "Common.Push.LuckyBox.0",
            "Common.Push.LuckyBox.1",
            "Common.Push.LuckyBox.2"
        };
		
		if( Player_Info.instance.UserApplyLuckyBoxInfo == null )
		{
			return;
		}
		
		for( int i = 0; i < Player_Info.instance.UserApplyLuckyBoxInfo.Length; ++i )
		{
			LuckyBoxInfo luckyBoxInfo = Player_Info.instance.UserApplyLuckyBoxInfo[i];
			DateTime loginRealTime = Player_Info.instance.LoginRealTime;
			
			if( luckyBoxInfo == null )
			{
				continue;
			}
			
			// The delay is the box's ready time minus the estimated current time (login time plus
			// seconds since startup). For example, ready at 12:10:00, login at 12:00:00 and 300 s
			// elapsed gives 12:10 minus 12:05, a 300 s delay.
			long ticks = luckyBoxInfo.LuckyBoxRemainTime.Subtract(loginRealTime.AddSeconds(Time.realtimeSinceStartup)).Ticks;
			
			if( ticks > 0 )
			{
				TimeSpan span = TimeSpan.FromTicks(ticks);
				int remainTime = (int)span.TotalSeconds;
				// Picks one of the three templates at random. Integer Range excludes its upper
				// bound.
				int nIndex = UnityEngine.Random.Range(0, aFormat.Length);
                string text = LocaleString.Find(aFormat[nIndex]);
				
				// Box types other than these three are not scheduled.
				switch( (Player_Info.eLuckyBox)luckyBoxInfo.LuckyBox )
				{
				case Player_Info.eLuckyBox.eNormalBox:
                    text = string.Format(text, LocaleString.Find("Shop.PremiumLuckyBox.Normal"));
                        provider.Push(PUSH_TITLE, text, remainTime, (int)PushType.LUCKYBOX_NORMAL);
					break;
				case Player_Info.eLuckyBox.eRareBox:
                        text = string.Format(text, LocaleString.Find("Shop.PremiumLuckyBox.Rare"));
                        provider.Push(PUSH_TITLE, text, remainTime, (int)PushType.LUCKYBOX_RARE);
					break;
				case Player_Info.eLuckyBox.eUniqueBox:
                   text = string.Format(text, LocaleString.Find("Shop.PremiumLuckyBox.Unique"));
                   provider.Push(PUSH_TITLE, text, remainTime, (int)PushType.LUCKYBOX_UNIQUE);
					break;
				}
			}
		}
	}
	
	private void PushPratics()
	{
		string[] aFormat = new string[]
		{
            "Common.Push.Pratics.0",
            "Common.Push.Pratics.1"
		};

        if (Player_Info.instance.PractiseInfoList.Count > 0)
        {
            int count = 0;
            Dictionary<int, PractiseInfo>.Enumerator iter = Player_Info.instance.PractiseInfoList.GetEnumerator();

            while (iter.MoveNext())
            {
                KeyValuePair<int, PractiseInfo> kvp = iter.Current;

                // Only positive times are scheduled.
                int remainTime = kvp.Value.GetLocalPushTime();
                if (remainTime > 0)
                {
                    int nIndex = UnityEngine.Random.Range(0, aFormat.Length);
                    string format = LocaleString.Find(aFormat[nIndex]);
                    string text = string.Format(format, kvp.Value.Title);
                    // Strips NGUI markup symbols so they do not appear in the notification.
                    text = NGUITools.StripSymbols(text);
                    
                    // An entry at position n uses id 1003 + n. count rises even for skipped
                    // entries, so the third entry always uses 1005.
                    provider.Push(PUSH_TITLE, text, remainTime, (int)PushType.PRACTICS_0 + count);
                }

                ++count;
            }
		}
	}

}
