/*
 * Holds a scene-persistent instance and exposes static helpers that forward login, purchase and
 * event tracking to MetapsAnalyticsScript. Each helper logs a warning and does nothing while no
 * instance has woken.
 */
using UnityEngine;

public class MetapsObject : MonoBehaviour 
{
    private static MetapsObject _instance;
    
    public static MetapsObject instance
    {
        get
        {
            return _instance;
        }
    }
    
	void Awake()
    {
        // Each Awake overwrites the instance, so the most recently awakened copy is the one the
        // static helpers check.
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }
    
    public bool isLogin
    {
        get;
        private set;
    }

	public static void Login(string i_stringAccount)
	{
	    if(instance == null)
		{
			Debug.LogWarning("Login - MetapsObject instance is null!!");
			return;
		}
	    
		MetapsAnalyticsScript.SetLogEnabled(true);
		MetapsAnalyticsScript.SetUserProfile(i_stringAccount, "1");
	    
        instance.isLogin = true;
	}
    
    public static void TrackPurchase(string i_stringEvent)
	{
	    if(instance == null)
		{
            Debug.LogWarning("TrackPurchase - MetapsObject instance is null!!");
			return;
		}
        
        // Every purchase goes out with the fixed arguments 1 and KRW, whatever the event name.
        MetapsAnalyticsScript.TrackPurchase(i_stringEvent, 1, "KRW");
    }

    public static void TrackEvent(string i_stringEvent)
	{
        if(instance == null)
		{
			Debug.LogWarning("TrackEvent - MetapsObject instance is null!!");
			return;
		}

        MetapsAnalyticsScript.TrackEvent(i_stringEvent, i_stringEvent, 0);
    }
}
