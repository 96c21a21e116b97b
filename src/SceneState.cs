/*
 * Preloads asset bundles through ResourceManager, first a fixed sequence and then the
 * Inspector-configured list, and publishes a 0–1 progress value after each one. Each load is
 * awaited before the next starts, so progress only rises. The coroutine must be started by a
 * caller. Update calls SecurityObject.CheckAlive every frame, and ChangeScene passes a non-null
 * scene name to LevelFacade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneState : MonoBehaviour
{
       #region protected var
	   public static bool LoadingLog = false;
       #endregion

    #region Public Var(Serialized in Editor)
    public List<Preload_AssetBundle> preloadAssetBundleList = new List<Preload_AssetBundle>();
    #endregion
    #region Property
    // 0.0 ~ 1.0
    public float preloadCommonAssetBundleProgress { get; private set; }
    #endregion

    #region MonoBehaviour function
    void ChangeScene( string i_stringSceneName )
    {
        // Only null is rejected; an empty name is still passed to LevelFacade.LoadLevel.
        if ( i_stringSceneName == null )
            return;
        
		LevelFacade.LoadLevel(i_stringSceneName);
    }

    protected virtual void Update(){
        // Runs every frame; subclasses that override Update must call the base method to keep this
        // call.
        SecurityObject.CheckAlive();
    }
    #endregion

    #region public function
    /// <summary> begin to load assetbundle file </summary>
    public IEnumerator Coroutine_PreloadCommonAssetBundle()
    {
        //GameDatabase
        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("GameDatabase", false));
        // The fixed bundles are requested with false as the second argument, and their steps take
        // progress up to 0.9.
        preloadCommonAssetBundleProgress = 0.1f;

        //Fx = Particle
        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("Fx", false));
        preloadCommonAssetBundleProgress = 0.3f;

        //Remotes
        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("Remotes", false));
        preloadCommonAssetBundleProgress = 0.5f;

        //UI SE
        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("Sound/UI", false));
        preloadCommonAssetBundleProgress = 0.65f;

        //World map 2D part
        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("WorldMap/WorldPart2DPart", false));
        preloadCommonAssetBundleProgress = 0.75f;

        //Battle SE
        yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle("Sound/Battle", false));
        preloadCommonAssetBundleProgress = 0.9f;

        yield return new WaitForEndOfFrame();

        // The list splits the remaining range evenly from this base; with 0.9 and four entries,
        // each entry adds 0.025.
        float beginProgress = preloadCommonAssetBundleProgress;
        int count = 0;
        foreach (Preload_AssetBundle preload in preloadAssetBundleList)
        {
            // Count advances before the empty-path check, so a skipped entry still uses its share
            // and the next loaded entry jumps past it.
            ++count;
            if( string.IsNullOrEmpty(preload.assetBundlePath) )
                continue;

            yield return StartCoroutine(ResourceManager.instance.PreloadAssetBudnle(preload.assetBundlePath, preload.isUnloadOnClear));
            // With base 0.9, four entries and count 1, this gives 0.9 + 0.1 * 1 / 4 = 0.925.
            preloadCommonAssetBundleProgress = beginProgress + (1.0f - beginProgress) * (count) / preloadAssetBundleList.Count;
            yield return new WaitForEndOfFrame();
        }

        // Set directly so that an empty list, or skipped entries at the end, still finishes at
        // 1.0.
        preloadCommonAssetBundleProgress = 1.0f;
        yield return new WaitForEndOfFrame();
    }
    #endregion

    #region inner class
    /// <summary>
    /// Serializable so entries can be edited in the Inspector; an empty path makes the preload loop
    /// skip the entry.
    /// </summary>
    [System.SerializableAttribute]
    public class Preload_AssetBundle
    {
        public string assetBundlePath = string.Empty;
        public bool isUnloadOnClear = true;
    }
    #endregion
}
