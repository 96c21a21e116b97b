using System.Collections.Generic;
using GameKernel;
using UnityEngine;

/// <summary>
/// Pools of the objects a level spawns often (effects, avatar HUDs), made when the level starts
/// from the Table_PoolInfo row of the loaded scene. A spawned object gets the "Spawn" message and a
/// despawned one "Recycle" before it waits, inactive, under the pool manager; an object that came
/// from no pool is destroyed instead.
/// </summary>
public class PoolManager : MonoBehaviour
{
	class Pool
	{
		public GameObject prefab;
		public readonly Stack<GameObject> free = new Stack<GameObject>();
	}

	private static PoolManager _instance;
	public static PoolManager Instance
	{
		get
		{
			if (!_instance)
			{
				_instance = FindObjectOfType(typeof(PoolManager)) as PoolManager;
				if (!_instance)
				{
					GameObject obj = new GameObject("PoolManager");
					obj.AddComponent<PoolManager>();
				}
			}
			return _instance;
		}
	}

	private readonly Dictionary<string, Pool> m_pools = new Dictionary<string, Pool>();
	private readonly Dictionary<GameObject, string> m_spawned = new Dictionary<GameObject, string>();

	void Awake()
	{
		if (_instance && _instance != this)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}

	/// <summary>
	/// Drops the pools of the last level and fills the ones the loaded scene names.
	/// </summary>
	public void InitPools()
	{
		RemovePools();

		TableBase table = GameDatabase.FindTable("Table_PoolInfo");
		if (table == null)
			return;

		string sceneName = Application.loadedLevelName;
		foreach (IRecord record in table.Values)
		{
			Record_Pool_Info poolInfo = record as Record_Pool_Info;
			if (poolInfo == null || poolInfo.SceneName != sceneName)
				continue;

			foreach (Pool_Asset_Info assetInfo in poolInfo.assetList)
				CreatePool(assetInfo.AssetName, assetInfo.Count);
		}
	}

	/// <summary>
	/// Destroys the waiting objects and forgets every pool; objects still out are left to their
	/// scene.
	/// </summary>
	public void RemovePools()
	{
		foreach (Pool pool in m_pools.Values)
		{
			foreach (GameObject obj in pool.free)
			{
				if (obj != null)
					Destroy(obj);
			}
		}
		m_pools.Clear();
		m_spawned.Clear();
	}

	void CreatePool(string i_assetName, int i_count)
	{
		if (string.IsNullOrEmpty(i_assetName) || m_pools.ContainsKey(i_assetName))
			return;

		GameObject prefab = ResourceManager.instance.PreloadObject<GameObject>(i_assetName, false, true);
		if (prefab == null)
		{
			Debug.LogWarning("PoolManager - no prefab : " + i_assetName);
			return;
		}

		Pool pool = new Pool();
		pool.prefab = prefab;
		for (int i = 0; i < i_count; ++i)
		{
			GameObject obj = Instantiate(prefab) as GameObject;
			obj.SetActive(false);
			obj.transform.parent = transform;
			pool.free.Push(obj);
		}
		m_pools[i_assetName] = pool;
	}

	public static bool PoolExists(string i_assetName)
	{
		return Instance.m_pools.ContainsKey(i_assetName);
	}

	/// <summary>
	/// Takes a waiting object of the pool (or makes one when all are out) and places it under the
	/// parent at the local position.
	/// </summary>
	public static GameObject Spawn(string i_assetName, Transform i_transformParent, Vector3 i_vPosition)
	{
		Pool pool;
		if (!Instance.m_pools.TryGetValue(i_assetName, out pool))
			return null;

		GameObject obj = null;
		while (obj == null && pool.free.Count > 0)
			obj = pool.free.Pop();
		if (obj == null)
			obj = Instantiate(pool.prefab) as GameObject;

		obj.transform.parent = i_transformParent;
		obj.transform.localPosition = i_vPosition;
		obj.transform.localRotation = Quaternion.identity;
		obj.SetActive(true);
		_instance.m_spawned[obj] = i_assetName;
		obj.SendMessage("Spawn", SendMessageOptions.DontRequireReceiver);
		return obj;
	}

	public static void Despawn(GameObject i_gameObject)
	{
		if (i_gameObject == null)
			return;

		string assetName;
		Pool pool;
		if (_instance == null
			|| !_instance.m_spawned.TryGetValue(i_gameObject, out assetName)
			|| !_instance.m_pools.TryGetValue(assetName, out pool))
		{
			Destroy(i_gameObject);
			return;
		}

		_instance.m_spawned.Remove(i_gameObject);
		i_gameObject.SendMessage("Recycle", SendMessageOptions.DontRequireReceiver);
		i_gameObject.SetActive(false);
		i_gameObject.transform.parent = _instance.transform;
		pool.free.Push(i_gameObject);
	}
}
