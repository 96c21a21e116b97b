using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds a level's designs (children named like "Design_1", inactive until started) and runs one
/// at a time.
/// </summary>
public class LevelDesignManager : MonoBehaviour
{
	public LevelDesign currentLevelDesign { get; private set; }

	/// <summary>
	/// Set once the designs are put away and the level may start one.
	/// </summary>
	public bool isStarted { get; private set; }

	void Start()
	{
		LevelDesign[] designs = GetComponentsInChildren<LevelDesign>(true);
		for (int i = 0; i < designs.Length; ++i)
		{
			designs[i].gameObject.SetActive(false);
		}
		isStarted = true;
	}

	public LevelDesign GetLevelDesign(string i_stringDesignName)
	{
		LevelDesign[] designs = GetComponentsInChildren<LevelDesign>(true);
		for (int i = 0; i < designs.Length; ++i)
		{
			if (designs[i].gameObject.name == i_stringDesignName)
			{
				return designs[i];
			}
		}
		return null;
	}

	public bool IsLevelDesign(string i_stringDesignName)
	{
		return null != GetLevelDesign(i_stringDesignName);
	}

	public void PreloadLevelDesign(string i_stringDesignName)
	{
		LevelDesign levelDesign = GetLevelDesign(i_stringDesignName);
		if (null == levelDesign)
		{
			Debug.LogWarning("LevelDesignManager - no level design " + i_stringDesignName);
			return;
		}
		levelDesign.Preload();
	}

	/// <summary>
	/// Puts the running design away and starts the named one.
	/// </summary>
	public void StartLevel(string i_stringDesignName)
	{
		LevelDesign levelDesign = GetLevelDesign(i_stringDesignName);
		if (null == levelDesign)
		{
			Debug.LogWarning("LevelDesignManager - no level design " + i_stringDesignName);
			return;
		}

		if (null != currentLevelDesign && currentLevelDesign != levelDesign)
		{
			currentLevelDesign.gameObject.SetActive(false);
		}

		currentLevelDesign = levelDesign;
		currentLevelDesign.gameObject.SetActive(true);
		currentLevelDesign.StartLevelDesign();
	}
}

/// <summary>
/// One design of a level: its level objects. Objects that wait for neither a hit nor a unit start
/// with the design; the design is clear once every avatar spawner in it is done.
/// </summary>
public class LevelDesign : MonoBehaviour
{
	/// <summary>
	/// Where the player stands when the design starts, if the design says.
	/// </summary>
	public GameObject startPoint;

	public bool isClear
	{
		get
		{
			LevelObject_AvatarSpawner[] spawners = GetComponentsInChildren<LevelObject_AvatarSpawner>(true);
			for (int i = 0; i < spawners.Length; ++i)
			{
				if (false == spawners[i].isComplete) return false;
			}
			return true;
		}
	}

	public void Preload()
	{
		LevelObject_AvatarSpawner[] spawners = GetComponentsInChildren<LevelObject_AvatarSpawner>(true);
		for (int i = 0; i < spawners.Length; ++i)
		{
			spawners[i].Preload();
		}
	}

	public void StartLevelDesign()
	{
		LevelObject[] levelObjects = GetComponentsInChildren<LevelObject>(true);
		for (int i = 0; i < levelObjects.Length; ++i)
		{
			if (levelObjects[i].activateOnHit || levelObjects[i].activateOnTriggerEnter) continue;
			levelObjects[i].Activate();
		}
	}
}

/// <summary>
/// Spawns enemy units of a hero record at its place when activated, each casting the spawn skills
/// on arrival and fighting by itself as the hero's AI row says; done once all it spawned are dead.
/// </summary>
public class LevelObject_AvatarSpawner : LevelObject
{
	public int heroIndex = 0;
	public int level = 1;
	public int count = 1;
	public Avatar.eGroup group = Avatar.eGroup.Enemy;
	public List<int> spawnSkillList = new List<int>();

	protected List<Avatar> m_listSpawned = new List<Avatar>();

	public void AddSpawnSkill(int i_iSkillIndex)
	{
		spawnSkillList.Add(i_iSkillIndex);
	}

	public void Preload()
	{
		Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", heroIndex) as Record_Hero_Info;
		if (null == recordHeroInfo) return;
		ResourceManager.instance.PreloadObject<GameObject>(recordHeroInfo.BasePrefabName, true, true);
		ResourceManager.instance.PreloadObject<GameObject>(recordHeroInfo.FigurePrefabName, true, true);
	}

	public override void Activate()
	{
		if (isActivate || isComplete) return;
		base.Activate();

		Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", heroIndex) as Record_Hero_Info;
		if (null == recordHeroInfo)
		{
			Debug.LogWarning("LevelObject_AvatarSpawner - no hero " + heroIndex);
			isComplete = true;
			return;
		}

		for (int i = 0; i < count; ++i)
		{
			Play_Hero_Info playHeroInfo = new Play_Hero_Info();
			playHeroInfo.recordHeroInfo = recordHeroInfo;
			playHeroInfo.level = level;

			Avatar avatar = AvatarManager.instance.CreateUnit(playHeroInfo, group, new AvatarController_AI(), transform.parent, true);
			if (null == avatar) continue;

			avatar.transform.position = transform.position;
			avatar.transform.rotation = transform.rotation;
			avatar.formula.CreateSpawnSkillEffect(spawnSkillList);
			m_listSpawned.Add(avatar);
		}
	}

	void Update()
	{
		if (false == isActivate || isComplete) return;

		for (int i = 0; i < m_listSpawned.Count; ++i)
		{
			Avatar avatar = m_listSpawned[i];
			if (null != avatar && null != avatar.formula && false == avatar.formula.isDead) return;
		}
		isActivate = false;
		isComplete = true;
	}
}
