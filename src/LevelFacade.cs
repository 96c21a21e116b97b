/*
 * Switches scenes after tearing down shared state: LoadLevel clears pools, stops audio and
 * notifies AvatarManager, each only if that manager exists, then runs Coroutine_LoadLevel on
 * RootScript. That coroutine waits for ResourceManager to clear, unloads unused assets and forces
 * a garbage collection before loading the scene, with end-of-frame waits between the steps.
 */
using UnityEngine;
using System.Collections;

public class LevelFacade {

	public static void LoadLevel(string i_stringSceneName)
	{
		if (null != PoolManager.Instance)
		{
			PoolManager.Instance.RemovePools();
		}

		if (null != AudioManager.instance)
		{
			AudioManager.instance.AllStopNClear();
		}

        if(AvatarManager.instance != null)
            AvatarManager.instance.SceneChangeEvent();
        
		RootScript.StartRootCoroutine(Coroutine_LoadLevel(i_stringSceneName));
	}

	private static IEnumerator Coroutine_LoadLevel(string i_stringSceneName)
	{
		yield return new WaitForEndOfFrame();

		yield return RootScript.StartRootCoroutine(ResourceManager.instance.Coroutine_Clear());

        yield return new WaitForEndOfFrame();
        
		Resources.UnloadUnusedAssets();

        yield return new WaitForEndOfFrame();

		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
        
        yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		Application.LoadLevel(i_stringSceneName);
	}
	
	public static void Quit()
	{
        IGAWorksObject.EndSession();
        Application.Quit();
	}
}
