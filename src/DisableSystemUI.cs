/*
 * Hides the navigation and status bars on Android by setting immersive-sticky system UI flags on
 * the current activity's decor view. DisableNavUI fetches the activity, window and decor view
 * through JNI and must run before Run, which posts the flag change to the UI thread. Start does
 * both steps and then a coroutine repeats Run every 0.1 seconds. Regaining focus fetches the view
 * again and reapplies the flags at once. On other platforms the view stays null, so Run does
 * nothing.
 */
using UnityEngine;
using System.Collections;

public class DisableSystemUI : MonoBehaviour {

	public const int SYSTEM_UI_FLAG_HIDE_NAVIGATION = 2;
	public const int SYSTEM_UI_FLAG_LAYOUT_STABLE = 256;
	public const int SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION = 512;
	public const int SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN = 1024;
	public const int SYSTEM_UI_FLAG_IMMERSIVE = 2048;
	public const int SYSTEM_UI_FLAG_IMMERSIVE_STICKY = 4096;
	public const int SYSTEM_UI_FLAG_FULLSCREEN = 4;

	public AndroidJavaObject activityInstance;
	public AndroidJavaObject windowInstance;
	public AndroidJavaObject viewInstance;

    private static DisableSystemUI s_Instance;
    /// <summary>
    /// 싱글톤 접근
    /// </summary>
    public static DisableSystemUI instance
    {
        get
        {
            // Reuses a component already in the scene before creating a new GameObject to hold
            // one.
            if (null == s_Instance)
            {
                s_Instance = FindObjectOfType(typeof(DisableSystemUI)) as DisableSystemUI;
                if (null == s_Instance)
                {
                    GameObject flurry = new GameObject("DisableSystemUI");
                    s_Instance = flurry.AddComponent(typeof(DisableSystemUI)) as DisableSystemUI;
                }
            }

            return s_Instance;
        }
    }

    // Use this for initialization
    void Start() 
	{
        DisableNavUI();
		StartCoroutine(SystemUIRun());
	}

    public void Wakeup()
    {
        // Acts on the stored singleton, not on this component, and does nothing until the instance
        // getter has set it.
        if (s_Instance != null)
        {
            DontDestroyOnLoad(s_Instance.gameObject);
        }
    }

    public void Run()
	{
		if (viewInstance != null)
		{
			// Android views may only be changed from the UI thread, so the call is posted through
			// runOnUiThread. The local copy ties the lambda to the view fetched before posting.
			AndroidJavaObject view = viewInstance;
			activityInstance.Call("runOnUiThread", new AndroidJavaRunnable(() =>
			{
				view.Call("setSystemUiVisibility",SYSTEM_UI_FLAG_LAYOUT_STABLE|SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION|SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN|SYSTEM_UI_FLAG_HIDE_NAVIGATION|SYSTEM_UI_FLAG_FULLSCREEN|SYSTEM_UI_FLAG_IMMERSIVE_STICKY);
			}));
		}
	}

	public void DisableNavUI()
	{
        if (Application.platform != RuntimePlatform.Android)
            return;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			activityInstance = jc.GetStatic<AndroidJavaObject>("currentActivity");
		}

		windowInstance = activityInstance.Call<AndroidJavaObject>("getWindow");


		viewInstance = windowInstance.Call<AndroidJavaObject>("getDecorView");

		if (viewInstance == null)
		{
			Debug.LogError("DisableSystemUI - viewInstance is null");
		}
	}

	IEnumerator SystemUIRun()
	{
		// Runs for the component's lifetime; each pass waits 0.1 seconds and then reapplies the
		// flags.
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			Run();
		}
	}

	void OnApplicationFocus(bool focusState)
	{
		if(focusState)
		{
            DisableNavUI();
            Run();
        }
	}

}
