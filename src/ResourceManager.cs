using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class ResourceManager
{
    public const int PATH_CAPACITY = 64;

    public const string TAF_EXT = ".taf";
    public const string ABZ_EXT = ".abz";
    public const string ASSETBUNDLE_EXT = ".assetbundle";


    private static bool LogAssetBundle = false;

    private struct PreloadAssetBundle
    {
        public AssetBundle bundle;
        public bool isUnloadOnClear;
        public string assetFileName;

        public static PreloadAssetBundle Null = new PreloadAssetBundle() {
            isUnloadOnClear = true
        };
    }

    private Dictionary<string, Object> staticPrefabs = new Dictionary<string, Object>();
    private Dictionary<string, PreloadAssetBundle> m_dictionaryAssetBundle = new Dictionary<string, PreloadAssetBundle>();
    private Dictionary<string, Object> m_dictionaryPrefabObject = new Dictionary<string, Object>();

    //=====
    private StringBuilder m_preloadPath = new StringBuilder(PATH_CAPACITY);
    
    //=====
    public ResourceManager()
    {
        _instance = this;

#if UNITY_EDITOR
        encryptKey = "YOUR_AES_KEY_16B";
        encryptIV = "YOUR_AES_IV__16B";
#else
        encryptKey = "YOUR_AES_KEY_16B";
        encryptIV = "YOUR_AES_IV__16B";
#endif

        m_preloadPath.Append(Application.persistentDataPath);
        m_preloadPath.Append("/");
    }

    private static ResourceManager _instance = null;
    public static ResourceManager instance
    {
        get
        {
            if (_instance == null)
                new ResourceManager();
            return _instance;
        }
    }

    public string encryptKey { get; set; }
    public string encryptIV { get; set; }


    #region Asset Bundle

    public void Clear()
    {
        m_dictionaryPrefabObject.Clear();

        List<string> listRemove = new List<string>();
        foreach (KeyValuePair<string, PreloadAssetBundle> node in m_dictionaryAssetBundle)
        {
            PreloadAssetBundle ab = node.Value;
            if (ab.isUnloadOnClear)
            {
                if (LogAssetBundle)
                    Debug.Log("*** Unload assetBudnle on clear : " + node.Key);
                node.Value.bundle.Unload(false);
                listRemove.Add(node.Key);
            }
        }

        foreach (string bundleName in listRemove)
        {
            m_dictionaryAssetBundle.Remove(bundleName);
            if (LogAssetBundle)
                Debug.Log("*** unload assetbundle " + bundleName);
        }
        listRemove.Clear();
    }

    public IEnumerator Coroutine_Clear()
    {
        m_dictionaryPrefabObject.Clear();

        List<string> listRemove = new List<string>();
        foreach (KeyValuePair<string, PreloadAssetBundle> node in m_dictionaryAssetBundle)
        {
            PreloadAssetBundle ab = node.Value;
            if (ab.isUnloadOnClear)
            {
                if (LogAssetBundle)
                    Debug.Log("*** Unload assetBudnle on clear : " + node.Key);
                node.Value.bundle.Unload(false);
                listRemove.Add(node.Key);
            }
        }

        foreach (string bundleName in listRemove)
        {
            m_dictionaryAssetBundle.Remove(bundleName);
            if (LogAssetBundle)
                Debug.Log("*** unload assetbundle " + bundleName);
        }
        listRemove.Clear();
        yield break;
    }

    public void ClearAllAssetBundle(bool includingPrefab = true, List<string> excludingBundleList = null)
    {
        if (includingPrefab)
            m_dictionaryPrefabObject.Clear();

        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();

        // used only worldmap prefab after fixed bug low memory problem
        bool bExcludeAssetBundle = false;
        List<string> listRemove = new List<string> ();
        foreach (KeyValuePair<string, PreloadAssetBundle> node in m_dictionaryAssetBundle)
        {
            bExcludeAssetBundle = false;

            if (excludingBundleList != null)
            {
                foreach(var excludingBundle in excludingBundleList)
                {
                    if(excludingBundle.Equals(node.Value.assetFileName))
                    {
                        bExcludeAssetBundle = true;
                        break;
                    }
                }
            }

            if (bExcludeAssetBundle)
            {
                continue;
            }

            PreloadAssetBundle ab = node.Value;
            if (ab.isUnloadOnClear)
            {
                node.Value.bundle.Unload(false);
                listRemove.Add(node.Key);
            }
        }

        for(int i = 0; i < listRemove.Count; i++)
        {
            m_dictionaryAssetBundle.Remove(listRemove[i]);
        }

        listRemove.Clear();

        if (m_dictionaryAssetBundle.Count > 6)
        {
            var assets = m_dictionaryAssetBundle.GetEnumerator();
            while (assets.MoveNext())
            {
                Debug.LogError("Error! ClearAllAssetBundle() " + assets.Current.Key);
            }
        }

        Resources.UnloadUnusedAssets();
    }

    public IEnumerator Coroutine_ClearAllAssetBundle(bool includingPrefab = true, List<string> excludingBundleList = null)
    {
        if (includingPrefab)
        {
            m_dictionaryPrefabObject.Clear();
        }

        // used only worldmap prefab after fixed bug low memory problem
        List<string> removeList = new List<string>();
        var assetEnumerator = m_dictionaryAssetBundle.GetEnumerator();
        while (assetEnumerator.MoveNext())
        {
            bool excluding = false;

            if (excludingBundleList != null)
            {
                var excludingEnumerator = excludingBundleList.GetEnumerator();
                while (excludingEnumerator.MoveNext())
                {
                    if (excludingEnumerator.Current.Equals(assetEnumerator.Current.Value.assetFileName))
                    {
                        excluding = true;
                        break;
                    }
                }
            }

            if (excluding)
            {
                continue;
            }

            PreloadAssetBundle ab = assetEnumerator.Current.Value;
            if (ab.isUnloadOnClear)
            {
                assetEnumerator.Current.Value.bundle.Unload(false);
                removeList.Add(assetEnumerator.Current.Key);
            }

        }

        for (int removeCount = 0; removeCount < removeList.Count; removeCount++)
        {
            m_dictionaryAssetBundle.Remove(removeList[removeCount]);
        }

        removeList.Clear();

        if (m_dictionaryAssetBundle.Count > 6)
        {
            var dicEnum = m_dictionaryAssetBundle.GetEnumerator();
            while (dicEnum.MoveNext())
            {
                Debug.LogError("Error! ClearAllAssetBundle() " + dicEnum.Current.Key);
            }
        }

        Resources.UnloadUnusedAssets();
        yield return new WaitForEndOfFrame();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        yield return new WaitForEndOfFrame();
    }

    public void ClearAssetBundleContainKey(string key)
    {
        foreach (KeyValuePair<string, PreloadAssetBundle> node in m_dictionaryAssetBundle)
        {
            if (node.Key.Contains(key))
            {
                node.Value.bundle.Unload(true);
                m_dictionaryAssetBundle.Remove(node.Key);
                break;
            }
        }
        Resources.UnloadUnusedAssets();
    }

    public void ForceUnloadAssetBundle(string i_stringAssetBundleName)
    {
        string[] strNameSplit = i_stringAssetBundleName.Split(new char[] { '.' });
        if (strNameSplit.Length >= 2)
        {
            StringBuilder stringAssetBundle = createNameBuilder(strNameSplit[0]);

            string keyName = stringAssetBundle.ToString();
            if (m_dictionaryAssetBundle.ContainsKey(keyName))
            {

                PreloadAssetBundle preloadAssetBundle = m_dictionaryAssetBundle[keyName];
                preloadAssetBundle.bundle.Unload(true);

                m_dictionaryAssetBundle.Remove(keyName);
            }
            if (m_dictionaryPrefabObject.ContainsKey(i_stringAssetBundleName))
            {
                m_dictionaryPrefabObject.Remove(i_stringAssetBundleName);
            }
        }
        else
        {
            string keyName = createNameBuilder(i_stringAssetBundleName).ToString();
            if (m_dictionaryAssetBundle.ContainsKey(keyName))
            {
                m_dictionaryAssetBundle[keyName].bundle.Unload(true);
                m_dictionaryAssetBundle.Remove(keyName);
            }
            m_dictionaryPrefabObject.Remove(i_stringAssetBundleName);
        }
    }

    /// <summary>
    /// 정적 프리팹으로 등록후 오브젝트를 생성할 때 정적 프리팹이 있으면 사용한다.
    /// </summary>
    public void RegisterStaticPrefab(string i_stringObjectName, GameObject prefab = null)
    {
        if (staticPrefabs.ContainsKey(i_stringObjectName))
            return;

        if (null == prefab)
        {
            var preload = PreloadObject<Object>(i_stringObjectName, true, true);
            prefab = preload as GameObject;
            if (null == prefab)
            {
                bool isContainStaticPrefabs = false;
                if (staticPrefabs.ContainsKey(i_stringObjectName))
                    isContainStaticPrefabs = true;
                bool isContaindictionaryPrefabObject = false;
                if (m_dictionaryPrefabObject.ContainsKey(i_stringObjectName))
                    isContaindictionaryPrefabObject = true;

                Debug.LogError("null prefab " + i_stringObjectName + " isContainStaticPrefabs:" + isContainStaticPrefabs + " isContaindictionaryPrefabObject:" + isContaindictionaryPrefabObject);
                return;
            }
        }

        staticPrefabs.Add(i_stringObjectName, prefab);
    }

    /// <summary>
    /// 정적 프리팹으로 등록 해제
    /// </summary>
    public void UnregisterStaticPrefab(string i_stringObjectName)
    {
        if (!staticPrefabs.ContainsKey(i_stringObjectName))
            return;

        staticPrefabs[i_stringObjectName] = null;
        staticPrefabs.Remove(i_stringObjectName);
    }

    public T CreateObject<T>(string i_stringObjectName, Transform i_transformParent = null, Vector3 i_vPosition = default(Vector3)) where T : UnityEngine.Object
    {
        Object obj;
        if (!staticPrefabs.TryGetValue(i_stringObjectName, out obj))
        {
            obj = PreloadObject<T>(i_stringObjectName, false);
        }

        if (null == obj)
            return null;
        if (obj is GameObject)
        {
            GameObject go = GameObject.Instantiate(obj) as GameObject;
            go.transform.parent = i_transformParent;
            go.transform.localPosition = i_vPosition;
            go.transform.localRotation = Quaternion.identity;
            obj = go;
        }
        return (T)obj;
    }

    /// <summary>
    /// 오브젝트 생성후 캐싱하지 않음. 일회용 오브젝트에 사용.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="i_stringObjectName"></param>
    /// <param name="i_transformParent"></param>
    /// <param name="i_vPosition"></param>
    /// <returns></returns>
    public T CreateObjectDontCaching<T>(string i_stringObjectName, Transform i_transformParent, Vector3 i_vPosition) where T : UnityEngine.Object
    {
        UnityEngine.Object obj;
        if (!staticPrefabs.TryGetValue(i_stringObjectName, out obj))
        {
            obj = PreloadObject<T>(i_stringObjectName, false, false);
        }

        if (null == obj)
            return null;

        if (obj is GameObject)
        {
            GameObject go = GameObject.Instantiate(obj) as GameObject;
            go.transform.parent = i_transformParent;
            go.transform.localPosition = i_vPosition;
            go.transform.localRotation = Quaternion.identity;
            obj = go;
        }
        return (T)obj;
    }

    public T CreateObject<T>(string i_stringObjectName, Transform i_transformParent, Vector3 i_vPosition, bool i_bApplyOriginTransform) where T : UnityEngine.Object
    {
        UnityEngine.Object obj;
        if (!staticPrefabs.TryGetValue(i_stringObjectName, out obj))
        {
            obj = PreloadObject<T>(i_stringObjectName, false);
        }

        if (null == obj)
            return null;

        if (obj is GameObject)
        {
            GameObject preloadGameObject = obj as GameObject;
            GameObject go = GameObject.Instantiate(obj) as GameObject;
            Transform preloadGameObjectTransform = preloadGameObject.transform;
            go.transform.parent = i_transformParent;

            if (i_bApplyOriginTransform)
            {
                go.transform.localPosition = i_vPosition;
                go.transform.localEulerAngles = preloadGameObjectTransform.localEulerAngles;
                go.transform.localScale = preloadGameObjectTransform.localScale;
            }
            else
            {
                go.transform.localPosition = i_vPosition;
                go.transform.localRotation = Quaternion.identity;
            }

            obj = go;
        }
        return (T)obj;
    }

    //================================================================================================
    //* AssetBundle
    //================================================================================================

    private PreloadAssetBundle LoadAssetBundle(string i_stringAssetBundleName, bool i_isUnloadOnClear)
    {
        PreloadAssetBundle preloadAssetBundle;
        if (m_dictionaryAssetBundle.TryGetValue(i_stringAssetBundleName, out preloadAssetBundle))
            return preloadAssetBundle;

        StringBuilder stringAssetBundle = createNameBuilder(i_stringAssetBundleName);
        string keyName = stringAssetBundle.ToString();
        if (m_dictionaryAssetBundle.ContainsKey(keyName))
            return m_dictionaryAssetBundle[keyName];

        int nameLength = stringAssetBundle.Length;

        AssetBundle assetBundle = null;
        while (null == assetBundle)
        {
            string assetBundlePath = this.createAssetBundlePath(stringAssetBundle, nameLength);
            if (File.Exists(assetBundlePath))
            {
                if (LogAssetBundle)
                    Debug.Log("*** LoadAssetBundle " + assetBundlePath);
                assetBundle = AssetBundle.CreateFromFile(assetBundlePath);
                break;
            }

            string encryptBundlePath = this.createTAFPath(stringAssetBundle, nameLength);
            if (File.Exists(encryptBundlePath))
            {
                byte[] bytes = FileDecryptor.DecryptAES(encryptKey, encryptIV, encryptBundlePath);
                if (bytes == null || bytes.Length <= 0)
                {
                    Debug.LogError("decrypt failed " + encryptBundlePath);
                    return PreloadAssetBundle.Null;
                }

                if (LogAssetBundle)
                    Debug.Log("*** LoadAssetBundle " + encryptBundlePath);

                assetBundle = AssetBundle.CreateFromMemoryImmediate(bytes);
                bytes = null;
                break;
            }

            string compressedBundlePath = this.createABZPath(stringAssetBundle, nameLength);
            if (File.Exists(compressedBundlePath))
            {
                byte[] bytes = PatchFileManager.ReadBytes(compressedBundlePath);

                if (LogAssetBundle)
                    Debug.Log("*** LoadAssetBundle " + compressedBundlePath);

                assetBundle = AssetBundle.CreateFromMemoryImmediate(bytes);
                bytes = null;
                break;
            }

            if (null == assetBundle)
            {
                Debug.LogWarning("!!!!! Load assetbundle failed!! : " + stringAssetBundle);
                return PreloadAssetBundle.Null;
            }
        }

        preloadAssetBundle.bundle = assetBundle;
        preloadAssetBundle.isUnloadOnClear = i_isUnloadOnClear;
        preloadAssetBundle.assetFileName = i_stringAssetBundleName;

        m_dictionaryAssetBundle[keyName] = preloadAssetBundle;
        if (LogAssetBundle)
            Debug.Log("*** register assetbundle " + stringAssetBundle);

        return preloadAssetBundle;
    }

    public void UnloadAssetBundle(string i_stringAssetBundleName)
    {
        string keyName = createNameBuilder(i_stringAssetBundleName).ToString();
        if (!m_dictionaryAssetBundle.ContainsKey(keyName))
            return;

        m_dictionaryAssetBundle[keyName].bundle.Unload(false);
        m_dictionaryAssetBundle.Remove(keyName);
        if (LogAssetBundle)
            Debug.Log("*** unload assetbundle " + keyName);
    }

    /// <summary>
    /// 번들이 존재하는 지 리턴.
    /// </summary>
    /// <param name="i_stringAssetBundleName"></param>
    public bool IsExistBundle(string i_stringAssetBundleName)
    {
        StringBuilder stringAssetBundle = createNameBuilder(i_stringAssetBundleName);
        int nameLength = stringAssetBundle.Length;

        {
            string encryptBundlePath = this.createTAFPath(stringAssetBundle, nameLength);
            if (File.Exists(encryptBundlePath) == false)
            {
                string compressedBundlePath = this.createABZPath(stringAssetBundle, nameLength);
                if (File.Exists(compressedBundlePath) == false)
                {
                    string assetBundlePath = this.createAssetBundlePath(stringAssetBundle, nameLength);

                    if (File.Exists(assetBundlePath) == false)
                        return false;
                }
            }
		}

        return true;
    }

    public IEnumerator PreloadAssetBudnle(string i_stringAssetBundleName, bool i_isUnloadOnClear)
    {
        StringBuilder stringAssetBundle = createNameBuilder(i_stringAssetBundleName);
        int nameLength = stringAssetBundle.Length;

        string keyName = stringAssetBundle.ToString();
        if (m_dictionaryAssetBundle.ContainsKey(keyName))
            yield break;

        byte[] bytes = null;
		{
			bool hasTAF = File.Exists(this.createTAFPath(stringAssetBundle, nameLength));
			if (hasTAF == false)
            {
				string compressedBundlePath = this.createABZPath(stringAssetBundle, nameLength);
				bool hasABZ = File.Exists(compressedBundlePath);
                if (hasABZ == false)
                {
					AssetBundle assetBundle = AssetBundle.CreateFromFile(this.createAssetBundlePath(stringAssetBundle, nameLength));
					if (null == assetBundle)
					{
						Debug.LogWarning("Load assetbundle failed!! : " + stringAssetBundle);
						yield break;
					}

					PreloadAssetBundle preloadAssetBundle;
					preloadAssetBundle.bundle = assetBundle;
					preloadAssetBundle.isUnloadOnClear = i_isUnloadOnClear;
					preloadAssetBundle.assetFileName = i_stringAssetBundleName;

					m_dictionaryAssetBundle[keyName] = preloadAssetBundle;
					yield break;
				}

				bytes = PatchFileManager.ReadBytes(compressedBundlePath);
				if (null == bytes
					|| bytes.Length <= 0)
				{
					Debug.LogError("zero size file or invalid file " + compressedBundlePath);
					yield break;
				}
			}
			else
			{
				bytes = FileDecryptor.DecryptAES(encryptKey, encryptIV, this.createTAFPath(stringAssetBundle, nameLength));
				if (null == bytes
					|| bytes.Length <= 0)
				{
					Debug.LogError("decrypt failed " + stringAssetBundle + TAF_EXT);
					yield break;
				}
			}
        }

        AssetBundleCreateRequest abcr = AssetBundle.CreateFromMemory(bytes);
        yield return abcr;
        if (abcr.assetBundle == null)
        {
            Debug.LogError("create request failed");
            yield break;
        }

        PreloadAssetBundle preloadAssetBundle2;
        preloadAssetBundle2.bundle = abcr.assetBundle;
        preloadAssetBundle2.isUnloadOnClear = i_isUnloadOnClear;
        preloadAssetBundle2.assetFileName = i_stringAssetBundleName;

        m_dictionaryAssetBundle[keyName] = preloadAssetBundle2;

        bytes = null;
        abcr = null;
    }

    //================================================================================================
    //* Prefab
    //================================================================================================

    public T PreloadObject<T>(string i_stringPrefabName, bool i_isUnloadAssetBundle = false, bool i_cachingObject = true) where T : UnityEngine.Object
    {
        UnityEngine.Object obj;
        if (staticPrefabs.TryGetValue(i_stringPrefabName, out obj))
            return obj as T;

        if (m_dictionaryPrefabObject.ContainsKey(i_stringPrefabName))
            return (T)m_dictionaryPrefabObject[i_stringPrefabName];

        T preload = null;
        string[] strNameSplit = i_stringPrefabName.Split(new char[] { '.' });
        if (strNameSplit.Length >= 2)
            preload = this.PreloadFromAssetBundle<T>(strNameSplit[0], strNameSplit[1], i_isUnloadAssetBundle);
        else
            preload = this.PreloadFromResources<T>(strNameSplit[0]);

        if (null != preload)
        {
            if (i_cachingObject)
                m_dictionaryPrefabObject[i_stringPrefabName] = preload;
        }

        return preload;
    }

    public bool IsPreloadObject(string i_stringPrefabName)
    {
        if (staticPrefabs.ContainsKey(i_stringPrefabName))
            return true;

        if (m_dictionaryPrefabObject.ContainsKey(i_stringPrefabName))
            return true;

        return false;
    }

    public GameObject GetPreloadObject(string i_stringPreloadObject)
    {
        if (!m_dictionaryPrefabObject.ContainsKey(i_stringPreloadObject))
            return null;

        return (GameObject)m_dictionaryPrefabObject[i_stringPreloadObject];
    }

    public void UnloadObject(string i_stringPrefabName)
    {
        if (!m_dictionaryPrefabObject.ContainsKey(i_stringPrefabName))
            return;

        m_dictionaryPrefabObject[i_stringPrefabName] = null;
        m_dictionaryPrefabObject.Remove(i_stringPrefabName);
    }

    /// <summary>
    /// asset bundle을 통해 프리팹을 preload하여 관리
    /// </summary>
    /// <param Name="i_stringAssetBundleName">assetbundle file name</param>
    /// <param Name="i_stringObjectName">prefab file name</param>
    /// <param Name="i_isUnloadAssetBundle">after preload, unload assetbundle</param>
    /// <returns></returns>
    private T PreloadFromAssetBundle<T>(string i_stringAssetBundleName, string i_stringObjectName, bool i_isUnloadAssetBundle) where T : UnityEngine.Object
    {
        var preloadAssetBundle = LoadAssetBundle(i_stringAssetBundleName, true);
        if (null == preloadAssetBundle.bundle)
        {
            if (i_isUnloadAssetBundle)
            {
                Debug.LogError("null preloadAssetBundle.bundle " + i_stringAssetBundleName);
            }

            return null;
        }

        T prefab = preloadAssetBundle.bundle.Load(i_stringObjectName, typeof(T)) as T;
        if (null == prefab)
        {
            return null;
        }

        if (i_isUnloadAssetBundle && preloadAssetBundle.isUnloadOnClear)
        {
            if (LogAssetBundle)
                Debug.Log("*** unload asset bundle after preload " + i_stringAssetBundleName);
            UnloadAssetBundle(i_stringAssetBundleName);
        }

        return prefab;
    }

    private T PreloadFromResources<T>(string i_stringObjectName) where T : UnityEngine.Object
    {
        T prefab = Resources.Load(i_stringObjectName, typeof(T)) as T;
        if (null == prefab)
        {
            Debug.LogError("Load Prefab failed!! : " + i_stringObjectName);
            return null;
        }
        return prefab;
    }

    private StringBuilder createNameBuilder(string bundleName)
    {
        StringBuilder s = new StringBuilder(m_preloadPath.ToString(), PATH_CAPACITY);
        return s.Append(bundleName.Replace("\\", "/"));
    }

    private string createTAFPath(StringBuilder sb, int length)
    {
        return this.replaceNameExtend(sb, length, TAF_EXT);
    }

    private string createABZPath(StringBuilder sb, int length)
    {
        return this.replaceNameExtend(sb, length, ABZ_EXT);
    }

    private string createAssetBundlePath(StringBuilder sb, int length)
    {
        return this.replaceNameExtend(sb, length, ASSETBUNDLE_EXT);
    }

    private string replaceNameExtend(StringBuilder sb, int length, string extend)
    {
        if (sb.Length > length)
            sb.Remove(length, sb.Length - length);
        sb.Append(extend);
        return sb.ToString();
    }

    #endregion
}
