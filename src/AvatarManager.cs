/*
 * Keeps one registry of live avatars for the level, held in two dictionaries keyed by generated
 * index and by GameObject that are added to and removed from together. Each Create method loads a
 * prefab through CreateAvatar, which assigns an index and registers the avatar. It then sets
 * group, formula, controller and death handling, calls InitializeAvatar, and copies the manager's
 * pause flag. Role slots such as player, friend and guild members are re-checked against the
 * registry on read, so an avatar that has been removed reads back as null. InitializeAvatarManager
 * must run before any creation or lookup. ReleaseLevelAvatar drops both dictionaries, so until the
 * next initialize, lookups return null.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarManager
{

	
	/// <summary>
	/// This is the running counter behind BuildLevelObjectIndex. InitializeAvatarManager resets it
	/// to 0, but ReleaseLevelAvatar does not, so indexes keep rising across a release.
	/// </summary>
	private int m_iBuildObjectIndex;
	/// <summary>
	/// This reads the dictionary directly, so it throws a NullReferenceException before
	/// InitializeAvatarManager or after ReleaseLevelAvatar.
	/// </summary>
	public Dictionary<UnityEngine.GameObject, Avatar>.Enumerator avatarEnumerator {
		get {
			return m_dictionaryAvatarByGameObject.GetEnumerator ();
		}
	}

	private Avatar m_avatarPlayer;
	public Avatar avatarPlayer {
		get {
			// The stored avatar is looked up again by its GameObject. If it has since been removed
			// from the registry, the field becomes null and stays null. The same pattern is used
			// by the friend, deck hero, enemy deck hero and guild member slots below.
			if (null != m_avatarPlayer) {
				m_avatarPlayer = FindAvatar (m_avatarPlayer.gameObject);
			}
			return m_avatarPlayer;
		}
	}

	private Avatar m_avatarFriend;
	public Avatar avatarFriend {
		get {
			if (null != m_avatarFriend) {
				m_avatarFriend = FindAvatar (m_avatarFriend.gameObject);
			}
			return m_avatarFriend;
		}
		set {
			m_avatarFriend = value;
		}
	}
	
	private Avatar m_avatarDeckHero;
	public Avatar avatarDeckHero {
		get {
			if (null != m_avatarDeckHero) {
				m_avatarDeckHero = FindAvatar (m_avatarDeckHero.gameObject);
			}
			return m_avatarDeckHero;
		}
		set {
			m_avatarDeckHero = value;
		}
	}


	/// <summary>
	/// Unlike the other role slots, this auto property is not re-checked against the registry, so
	/// it can still return an avatar that has been removed.
	/// </summary>
	public Avatar avatarEnemyLeader {
		get;
		set;
	}

	private Avatar m_avatarEnemyDeckHero;
	public Avatar avatarEnemyDeckHero {
		get {
			if (null != m_avatarEnemyDeckHero) {
				m_avatarEnemyDeckHero = FindAvatar (m_avatarEnemyDeckHero.gameObject);
			}
			return m_avatarEnemyDeckHero;
		}
		set {
			m_avatarEnemyDeckHero = value;
		}
	}


	
	private Avatar m_avatarGuildMember_1;
	public Avatar avatarGuildMember_1 
	{
		get 
		{
			if (null != m_avatarGuildMember_1) 
			{
				m_avatarGuildMember_1 = FindAvatar(m_avatarGuildMember_1.gameObject);
			}
			return m_avatarGuildMember_1;
		}
		set {
			m_avatarGuildMember_1 = value;
		}
	}

	private Avatar m_avatarGuildMember_2;
	public Avatar avatarGuildMember_2 {
		get {
			if (null != m_avatarGuildMember_2) {
				m_avatarGuildMember_2 = FindAvatar (m_avatarGuildMember_2.gameObject);
			}
			return m_avatarGuildMember_2;
		}
		set {
			m_avatarGuildMember_2 = value;
		}
	}
	
	protected bool m_isPause;

	//pause process.
	public bool pause {
		get { return m_isPause; }
		set
		{
			// The flag is stored before the null check, so setting it with no registry still takes
			// effect for avatars created later, which copy pause at creation.
			m_isPause = value;
			if (null == m_dictionaryAvatarByIndex) {
				return;
			}
			// Every registered avatar gets the new value immediately.
			foreach (KeyValuePair<int, Avatar> i_pair in m_dictionaryAvatarByIndex) {
				i_pair.Value.pause = m_isPause;
			}
		}
	}

	static AvatarManager _instance;
	public static AvatarManager instance {
		get { 
			// The constructor assigns _instance itself, so the bare new expression is enough. Any
			// later new AvatarManager() replaces the instance returned here.
			if (_instance == null) {
				new AvatarManager ();
			}	
			return _instance;
		}
	}
	public AvatarManager ()
	{
		_instance = this;	
	}

	//==============================================================================
	#region Member Variables

	private Dictionary<int, Avatar> m_dictionaryAvatarByIndex;
	private Dictionary<GameObject, Avatar> m_dictionaryAvatarByGameObject;

	#endregion

	
	// =======================================================
	// Methods
	// =======================================================
	//
	#region Methods
	//==============================================================================
	//	아바타매니저 초기화
	//==============================================================================
	public bool InitializeAvatarManager()
	{
		// All role slots are cleared and the counter restarts. For example, the first avatar
		// created after this gets index 1.
		m_avatarPlayer = null;
		m_avatarFriend = null;
		m_avatarDeckHero = null;
		avatarEnemyLeader = null;
		m_avatarEnemyDeckHero = null;
		m_avatarGuildMember_1 = null;
		m_avatarGuildMember_2 = null;
		m_iBuildObjectIndex = 0;
		// New dictionaries are created here. Lookups and registration depend on them existing.
		m_dictionaryAvatarByIndex = new Dictionary<int, Avatar>();
		m_dictionaryAvatarByGameObject = new Dictionary<GameObject, Avatar>();
		return true;
	}
	//==============================================================================
	//	레벨 오브젝트들을 삭제합니다.
	//==============================================================================
	public void ReleaseLevelAvatar()
	{
		// The role slots are cleared so no stale references survive the level.
		m_avatarPlayer = null;
		m_avatarFriend = null;
		m_avatarDeckHero = null;
		avatarEnemyLeader = null;
		m_avatarEnemyDeckHero = null;
		
		m_avatarGuildMember_1 = null;
		m_avatarGuildMember_2 = null;
		
		m_dictionaryAvatarByIndex.Clear();
		m_dictionaryAvatarByGameObject.Clear();
		// Both dictionaries are emptied and then set to null. Until InitializeAvatarManager runs
		// again, FindAvatar returns null and pause, SceneChangeEvent and SetShadow do nothing.
		m_dictionaryAvatarByIndex = null;
		m_dictionaryAvatarByGameObject = null;
	}
	//==============================================================================
	//	레벨 오브젝트 인덱스를 생성합니다.
	//==============================================================================
	private int BuildLevelObjectIndex()
	{
		// The counter is pre-incremented: from 0 the first call returns 1, the next 2, and so on.
		m_iBuildObjectIndex++;
		return m_iBuildObjectIndex;
	}
	//==============================================================================
	//	아바타 객체를 추가합니다.
	//==============================================================================
	private	bool AddAvatar(Avatar i_avatar)
	{
		// A duplicate index is rejected before either dictionary is touched, so the two maps stay
		// in step.
		if (null != FindAvatar(i_avatar.Index)) 
		{
			return false;
		}
		
		m_dictionaryAvatarByIndex.Add(i_avatar.Index, i_avatar);
		// Dictionary.Add throws if this GameObject is already a key.
		m_dictionaryAvatarByGameObject.Add(i_avatar.gameObject, i_avatar);
		return true;
	}
	//==============================================================================
	//	아바타 객체를 삭제합니다.
	//==============================================================================
	public void RemoveAvatar(Avatar i_avatar)
	{
		// Only avatars registered under their index are processed. Unknown avatars are ignored.
		if (null == FindAvatar(i_avatar.Index)) 
		{
			return;
		}
		
		if (null != i_avatar.avatarHUD) 
		{
			// The HUD object goes back to the pool, and the reference is cleared so it is not
			// despawned twice.
			PoolManager.Despawn(i_avatar.avatarHUD.gameObject);
			i_avatar.avatarHUD = null;
		}
		
		m_dictionaryAvatarByIndex.Remove(i_avatar.Index);
		m_dictionaryAvatarByGameObject.Remove(i_avatar.gameObject);
	}
	
	//==============================================================================
	//	아바타 객체를 삭제합니다. 번들까지 파괴
	//==============================================================================
	private void RemoveAvatarAndUnload(Avatar i_avatar)
	{
		if (null == FindAvatar(i_avatar.Index)) 
		{
			return;
		}
		
		if (null != i_avatar.avatarHUD) 
		{
			PoolManager.Despawn(i_avatar.avatarHUD.gameObject);
			i_avatar.avatarHUD = null;
		}
		
		m_dictionaryAvatarByIndex.Remove(i_avatar.Index);
		m_dictionaryAvatarByGameObject.Remove(i_avatar.gameObject);
		

		// This does the same removal as RemoveAvatar, then force-unloads the bundles named by the
		// hero record's animation and figure prefab names. The avatar must therefore have a
		// formula with a current status and hero info.
		ResourceManager.instance.ForceUnloadAssetBundle(i_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AnimationPrefabName);
		ResourceManager.instance.ForceUnloadAssetBundle(i_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.FigurePrefabName);
	}
	//==============================================================================
	//	아바타 객체를 생성합니다.
	//==============================================================================
	private Avatar CreateAvatar(string		i_stringName, 		string i_stringPrefabName, 
	                            Transform	i_transformParent,	Vector3 i_vPosition)
	{
		// The prefab is loaded through ResourceManager under the given parent and position. A null
		// result ends creation.
		GameObject gameObject = ResourceManager.instance.CreateObject<GameObject>(i_stringPrefabName, i_transformParent, i_vPosition);
		if (null == gameObject) 
		{
			return null;
		}
		
		// The root object must carry an Avatar component.
		Avatar avatar = gameObject.GetComponent<Avatar>();
		if (null == avatar) 
		{
			return null;			
		}
		
		// The index is assigned before registration because AddAvatar keys on it.
		avatar.Index = BuildLevelObjectIndex();
		// If registration fails, the new GameObject is destroyed so no unregistered avatar is left
		// behind.
		if (false == AddAvatar(avatar)) 
		{
			Object.Destroy(gameObject);
			return null;
		}
		
		// With a null name the instance keeps the name it was created with.
		if (null != i_stringName) 
		{
			gameObject.name = i_stringName;
		}
		
		return avatar;
	}


	//==============================================================================
	//	플레이어 객체를 생성합니다.
	//==============================================================================
	public Avatar CreatePlayer(Play_Hero_Info[] i_playHeroInfos, AvatarController i_avatarController, Transform i_transformParent, string prefab = "Prefabs/Avatar/Units/Player")
	{
		// The leader slot of the level's player party is checked, but the hero list actually used
		// comes from i_playHeroInfos.
		Slot_Play_Hero_Info slotPlayHeroInfo = SceneState_Level.instance.playerPartyInfo.GetSlot (GameData_Party_Info.eSlot.Leader);
		if (slotPlayHeroInfo == null) {
			Debug.LogError ("Leader slot is empty!!");
			return null;
		}

		Avatar avatarPlayer = CreateAvatar ("Player", 
		                                    prefab, 
		                                    i_transformParent,
		                                    Vector3.zero);
		if (null == avatarPlayer) {
			return null;
		}
		
		// The player slot is set as soon as creation succeeds, before the formula and controller
		// are assigned.
		m_avatarPlayer = avatarPlayer;
		avatarPlayer.Group = Avatar.eGroup.Party;
		avatarPlayer.isDestroyAvatarOnDead = false;
		avatarPlayer.formula = new Formula (avatarPlayer,	//컨트롤러 즉, 플레이어 본인
		                                    i_playHeroInfos);//파티목록이나 HP MP같은것을 확인하기 위함
		avatarPlayer.avatarController = i_avatarController;	//조종하기, 플레이어로 조종하기위해서 따로 할당받는다.
		// InitializeAvatar runs after the formula and controller are assigned, so it can use both.
		avatarPlayer.InitializeAvatar ();	//아바타에서 할수 있는 모든 기능을 초기화한다.
		
		// Attach objects from the level are applied only after initialization, and only when a
		// Level instance exists.
		if (null != Level.instance) {
			foreach (AvatarAttachObject i_avatarAttachObject in Level.instance.playerAttachObjectList) {
				i_avatarAttachObject.AttachObject (avatarPlayer);
			}
		}
		
		// Copying the current pause keeps avatars created during a pause frozen like the others.
		avatarPlayer.pause = pause;
		
		return avatarPlayer;
	}

	public Avatar CreateNetAvatar(Play_Hero_Info[] i_playHeroInfos, string i_prefabName, Avatar.eGroup i_avatarGroup, AvatarController i_avatarController, Transform i_transformParent, bool i_player)
	{
		if (null == i_playHeroInfos) {
			return null;
		}
		
		Avatar avatarPlayer = CreateAvatar("Avatar",
		                                   i_prefabName,
		                                   i_transformParent,
		                                   Vector3.zero);
		if (null == avatarPlayer) {
			return null;
		}
		
		// Only a creation with i_player set replaces the player slot.
		if (i_player) {
			m_avatarPlayer = avatarPlayer;
		}
		avatarPlayer.Group = i_avatarGroup;
		// Network avatars get a NetRaidFormula built from the full hero list.
		avatarPlayer.formula = new NetRaidFormula(avatarPlayer, i_playHeroInfos);
		avatarPlayer.avatarController = i_avatarController;
		avatarPlayer.isDestroyAvatarOnDead = false;
		avatarPlayer.InitializeAvatar();

		avatarPlayer.pause = pause;
		
		return avatarPlayer;
	}

	//==============================================================================
	//	아레나 적 등장. (아레나는 상대방이 항상 적군이므로 그룹으로 정해버림)
	//==============================================================================
	public Avatar CreateArenaEnemy(Play_Hero_Info[] i_enemyHeroInfos, AvatarController i_avatarController, Transform i_transformParent)
	{
		// The enemy party's leader slot must exist. The group is then fixed to Enemy.
		Slot_Play_Hero_Info slotPlayHeroInfo = SceneState_Level.instance.enemyPartyInfo.GetSlot (GameData_Party_Info.eSlot.Leader);
		if (slotPlayHeroInfo == null) {
			Debug.LogError ("Enemy leader slot is empty!!");
			return null;
		}
		Avatar avatarEnemy = CreateAvatar ("Enemy", 
		                                   "Prefabs/Avatar/Units/ArenaUnit", 
		                                   i_transformParent,
		                                    Vector3.zero);
		if (null == avatarEnemy) {
			return null;
		}

		// This avatar is not stored in any role slot, including avatarEnemyLeader.
		avatarEnemy.Group = Avatar.eGroup.Enemy;
		avatarEnemy.isDestroyAvatarOnDead = false;
		avatarEnemy.formula = new Formula (avatarEnemy,
		                                   i_enemyHeroInfos);
		avatarEnemy.avatarController = i_avatarController;
		avatarEnemy.InitializeAvatar ();
		
		avatarEnemy.pause = pause;
		
		return avatarEnemy;
	}

	//==============================================================================
	//	아레나 참가 나의 캐릭터들.
	//==============================================================================
	public Avatar CreateArenaPlayer(Play_Hero_Info i_playHeroInfo, AvatarController i_avatarController, Transform i_tParent, bool i_bIsLeader = false)
	{
		if (i_playHeroInfo == null) {
			return null;
		}

		Avatar avatarPlayer = CreateAvatar ("Avatar", 
		                                    "Prefabs/Avatar/Units/Player", 
		                                    i_tParent,
		                                    Vector3.zero);
		if (null == avatarPlayer) {
			return null;
		}
		
		avatarPlayer.Group = Avatar.eGroup.Party;
		// The single hero info is wrapped in a one-element array because the formula takes an
		// array.
		avatarPlayer.formula = new Formula (avatarPlayer, new Play_Hero_Info[]{ i_playHeroInfo});
		avatarPlayer.avatarController = i_avatarController;
		avatarPlayer.isDestroyAvatarOnDead = false;
		avatarPlayer.InitializeAvatar ();
		
		avatarPlayer.pause = pause;

		if (i_bIsLeader) {
			m_avatarPlayer = avatarPlayer;
		}
		return avatarPlayer;
	}

	//==============================================================================
	//	아레나 - 레이드등 참가 나의 유저블 A.(네트워크-캐릭터)
	//==============================================================================
	public Avatar CreateArenaNetPlayer(Play_Hero_Info i_playHeroInfo, AvatarController i_avatarController, Transform i_tParent, bool i_bIsLeader = false)
	{
		if (i_playHeroInfo == null) {
			return null;
		}

		Avatar avatarPlayer = CreateAvatar ("Avatar", 
		                                    "Prefabs/Avatar/Units/NetPlayer", 
		                                    i_tParent,
		                                    Vector3.zero);
		if (null == avatarPlayer) {
			return null;
		}

		avatarPlayer.Group = Avatar.eGroup.Party;
		// This single-hero overload does not set user_no, unlike the array overload below.
		avatarPlayer.formula = new NetPlayerFormula(avatarPlayer, new Play_Hero_Info[]{i_playHeroInfo});
		avatarPlayer.avatarController = i_avatarController;
		avatarPlayer.isDestroyAvatarOnDead = false;
		avatarPlayer.InitializeAvatar();

		avatarPlayer.pause = pause;
		if(i_bIsLeader)
		{
			m_avatarPlayer = avatarPlayer;
		}
		return avatarPlayer;
	}

	//==============================================================================
	//	아레나 - 레이드등 참가 나의 유저블 B.(네트워크)
	//==============================================================================
	public Avatar CreateArenaNetPlayer(Play_Hero_Info[] i_playHeroInfos, AvatarController i_avatarController, Transform i_tParent, bool i_bIsLeader = false)
	{
		if (i_playHeroInfos == null) {
			return null;
		}
		
		Avatar avatarPlayer = CreateAvatar ("Avatar", 
		                                    "Prefabs/Avatar/Units/NetPlayer", 
		                                    i_tParent,
		                                    Vector3.zero);
		if (null == avatarPlayer) {
			return null;
		}
		
		avatarPlayer.Group = Avatar.eGroup.Party;
		avatarPlayer.formula = new NetPlayerFormula(avatarPlayer, i_playHeroInfos);
		avatarPlayer.avatarController = i_avatarController;
		avatarPlayer.isDestroyAvatarOnDead = false;
		avatarPlayer.InitializeAvatar();
		
		// After this, the avatar is cast to Avatar_NetPlayer with as and given the signed-in
		// user's id. A prefab whose Avatar is not that type makes the cast null, and the
		// assignment throws.
		avatarPlayer.pause = pause;

		(avatarPlayer as Avatar_NetPlayer).user_no = Swift.Infra.Manager.INSTANCE.Entity.UserId;
		if(i_bIsLeader)
		{
			m_avatarPlayer = avatarPlayer;
		}

		return avatarPlayer;
	}

	//==============================================================================
	//	아레나 - 레이드등 소환물
	//==============================================================================
	public Avatar_NetMarionette CreateArenaNetMarionette(Avatar_NetPlayer caster, Play_Hero_Info playHeroInfo, AvatarController avatarController, Transform parentTransform, Avatar.eGroup group)
	{
		if (playHeroInfo == null) {
			return null;
		}
		
		Avatar avatarPlayer = CreateAvatar ("Avatar", 
		                                    "Prefabs/Avatar/Units/NetMarionette", 
		                                    parentTransform,
		                                    Vector3.zero);
		if (avatarPlayer == null) {
			return null;
		}
		
		avatarPlayer.Group = group;
		avatarPlayer.formula = new NetMarionetteFormula(avatarPlayer, new Play_Hero_Info[]{playHeroInfo});
		avatarPlayer.avatarController = avatarController;
		// Only this creator hardcodes destroy-on-dead to true.
		avatarPlayer.isDestroyAvatarOnDead = true;
		avatarPlayer.InitializeAvatar();
		
		avatarPlayer.pause = pause;

		// The result relies on the NetMarionette prefab carrying an Avatar_NetMarionette.
		Avatar_NetMarionette marionette = avatarPlayer as Avatar_NetMarionette;
		marionette.user_no = Avatar_NetPlayer.GetUniqueMarionetteNo();
		marionette.Master = caster;
		// The marionette gets a unique number and its master, then is registered with the caster,
		// so caster must not be null.
		caster.RegistMarionette (marionette);

		return marionette;

	}

	//==============================================================================
	//	단위유닛 객체를 생성합니다.
	//==============================================================================
	public Avatar CreateUnit(Play_Hero_Info i_playHeroInfo, Avatar.eGroup i_eGroup, 
	                         AvatarController i_avatarController, 
	                         Transform i_transformParent,
	                         bool i_isDestroyAvatarOnDead)
	{
		if (i_playHeroInfo == null) {
			return null; 
		}
		
		// The prefab path comes from the hero record's BasePrefabName instead of a fixed path.
		Avatar avatarPlayer = CreateAvatar ("Avatar", 
		                                    i_playHeroInfo.recordHeroInfo.BasePrefabName, 
		                                    i_transformParent,
		                                    Vector3.zero);
		if (null == avatarPlayer) {
			return null;
		}
		
		avatarPlayer.Group = i_eGroup;
		avatarPlayer.formula = new Formula (avatarPlayer, new Play_Hero_Info[]{ i_playHeroInfo});
		avatarPlayer.avatarController = i_avatarController;
		avatarPlayer.isDestroyAvatarOnDead = i_isDestroyAvatarOnDead;
		avatarPlayer.InitializeAvatar ();
		
		avatarPlayer.pause = pause;
		
		return avatarPlayer;
	}

	//==============================================================================
	//	단위유닛 아레나용 객체를 생성합니다.
	//==============================================================================
	public Avatar CreateArenaUnit(Play_Hero_Info i_playHeroInfo, Avatar.eGroup i_eGroup, 
	                         AvatarController i_avatarController, 
	                         Transform i_transformParent,
	                         bool i_isDestroyAvatarOnDead)
	{
		if (i_playHeroInfo == null) {
			return null; 
		}
		
		Avatar avatarPlayer = CreateAvatar ("Avatar", 
		                                    "Prefabs/Avatar/Units/ArenaUnit", 
		                                    i_transformParent,
		                                    Vector3.zero);
		if (null == avatarPlayer) {
			return null;
		}
		
		avatarPlayer.Group = i_eGroup;
		avatarPlayer.formula = new Formula (avatarPlayer, new Play_Hero_Info[]{ i_playHeroInfo});
		avatarPlayer.avatarController = i_avatarController;
		avatarPlayer.isDestroyAvatarOnDead = i_isDestroyAvatarOnDead;
		avatarPlayer.InitializeAvatar ();
		
		avatarPlayer.pause = pause;
		
		return avatarPlayer;
	}

	//==============================================================================
	//	단위유닛 네트워크 아레나용 객체를 생성합니다.
	//==============================================================================
	public Avatar CreateArenaNetUnit(Play_Hero_Info i_playHeroInfo, Avatar.eGroup i_eGroup, 
	                              AvatarController i_avatarController, 
	                              Transform i_transformParent,
	                              bool i_isDestroyAvatarOnDead)
	{
		if (i_playHeroInfo == null) {
			return null; 
		}
		
		Avatar avatarPlayer = CreateAvatar ("Avatar", 
		                                    "Prefabs/Avatar/Units/NetUnit", 
		                                    i_transformParent,
		                                    Vector3.zero);
		if (null == avatarPlayer) {
			return null;
		}
		
		avatarPlayer.Group = i_eGroup;
		avatarPlayer.formula = new NetUnitFormula (avatarPlayer, new Play_Hero_Info[]{ i_playHeroInfo});
		// maxMp is overwritten after the formula is built and before InitializeAvatar runs.
		avatarPlayer.formula.maxMp = 150;
		
		avatarPlayer.avatarController = i_avatarController;
		avatarPlayer.isDestroyAvatarOnDead = i_isDestroyAvatarOnDead;
		avatarPlayer.InitializeAvatar ();
		
		avatarPlayer.pause = pause;
		
		return avatarPlayer;
	}

	//==============================================================================
	//	단위유닛 네트워크 아레나용 객체를 다중생성합니다.
	//==============================================================================
	public Avatar CreateArenaNetUnit(Play_Hero_Info[] i_playHeroInfos, Avatar.eGroup i_eGroup, 
	                                 AvatarController i_avatarController, 
	                                 Transform i_transformParent,
	                                 bool i_isDestroyAvatarOnDead)
	{
		if (i_playHeroInfos == null) {
			return null;
		}
		
		Avatar avatarPlayer = CreateAvatar ("Avatar", 
		                                    "Prefabs/Avatar/Units/NetUnit", 
		                                    i_transformParent,
		                                    Vector3.zero);
		if (null == avatarPlayer) {
			return null;
		}
		
		avatarPlayer.Group = i_eGroup;
		// This does the same as the single-hero version but passes the whole hero list to
		// NetUnitFormula.
		avatarPlayer.formula = new NetUnitFormula(avatarPlayer, i_playHeroInfos);
		avatarPlayer.formula.maxMp = 150;
		
		avatarPlayer.avatarController = i_avatarController;
		avatarPlayer.isDestroyAvatarOnDead = i_isDestroyAvatarOnDead;
		avatarPlayer.InitializeAvatar();
		
		avatarPlayer.pause = pause;
		
		return avatarPlayer;
	}

	//==============================================================================
	//	원격 객체를 생성합니다.
	//==============================================================================
	public Avatar CreateRemote(Avatar		i_avatarCaster,
	                           Action_Info 	i_actionInfo,
	                           Remote_Info 	i_remoteInfo, 
							   string 		i_stringName, 		string i_stringPrefabName)
	{
		if ((null == i_remoteInfo) || (null == i_actionInfo) || (null == i_avatarCaster)) 
		{
			return null;
		}
		
		Avatar_Remote avatarRemote = null;
		// When no name is given, the prefab path is used as the object name. Remotes are created
		// with no parent.
		if (null == i_stringName) 
		{
			avatarRemote = CreateAvatar (i_stringPrefabName, 
			                             i_stringPrefabName, 
			                             null,
			                             Vector3.zero) as Avatar_Remote;
		} 
		else 
		{
			avatarRemote = CreateAvatar (i_stringName, 
			                             i_stringPrefabName, 
			                             null,
			                             Vector3.zero) as Avatar_Remote;
		}
		
		if (null == avatarRemote) 
		{
			return null;
		}
		
		avatarRemote.avatarCaster = i_avatarCaster;
		avatarRemote.actionInfo = i_actionInfo;
		avatarRemote.remoteInfo = i_remoteInfo; 
		// Caster, action info and remote info are all set before InitializeAvatar, which may read
		// them.
		avatarRemote.InitializeAvatar();

		avatarRemote.pause = pause;
		
		return avatarRemote;
	}
	//==============================================================================
	//	중계용 원격 객체를 생성합니다.
	//==============================================================================
	public Avatar CreateRelayRemote(Avatar		i_avatarCaster,
	                                Action_Info 	i_actionInfo,
	                                Remote_Info 	i_remoteInfo,
	                                Vector3		i_vPosition, 		Quaternion i_qLocalRotation)
	{
		if ((null == i_remoteInfo) || 
		    (null == i_actionInfo) || 
		    (null == i_avatarCaster)) 
		{
			return null;
		}
		
		// The remote's own PrefabName supplies both the object name and the prefab to load.
		Avatar_Remote avatarRemote = CreateAvatar (i_remoteInfo.PrefabName, 
		                                    i_remoteInfo.PrefabName, 
		                                    null,
		                                    Vector3.zero) as Avatar_Remote;
		if (null == avatarRemote) 
		{
			return null;
		}
		
		avatarRemote.avatarCaster = i_avatarCaster;
		avatarRemote.actionInfo = i_actionInfo;
		avatarRemote.remoteInfo = i_remoteInfo;

		// The position and rotation overload is used here. isRelayRemote is set only after
		// initialization.
		avatarRemote.InitializeAvatar(i_vPosition, i_qLocalRotation);
		avatarRemote.isRelayRemote = true;
		avatarRemote.pause = pause;
		
		return avatarRemote;
	}

	//==============================================================================
	//	원격 객체를 생성합니다.
	//==============================================================================
	public Avatar CreateNetRemote(Avatar		i_avatarCaster,
	                              Action_Info 	i_actionInfo,
	                              Remote_Info 	i_remoteInfo, 
	                              string 		i_stringName, 		string i_stringPrefabName)
	{
		if ((null == i_remoteInfo) || (null == i_actionInfo) || (null == i_avatarCaster)) 
		{
			return null;
		}
		
		Avatar_Remote avatarRemote = CreateAvatar (i_stringName, 
		                                     i_stringPrefabName, 
		                                     null,
		                                     Vector3.zero) as Avatar_Remote;
		if (null == avatarRemote) 
		{
			return null;
		}
		
		// The net remote flag and the caster's IsNetLocal result are applied before the other
		// fields and initialization.
		avatarRemote.SetNetRemote (true, i_avatarCaster.IsNetLocal());
		avatarRemote.avatarCaster = i_avatarCaster;
		avatarRemote.actionInfo = i_actionInfo;
		avatarRemote.remoteInfo = i_remoteInfo; 
		avatarRemote.InitializeAvatar();
		
		avatarRemote.pause = pause;
		
		return avatarRemote;
	}
	//==============================================================================
	//	외계 중계용 원격 객체를 생성합니다.
	//==============================================================================
	public Avatar CreateNetRelayRemote(Avatar		i_avatarCaster,
	                                Action_Info 	i_actionInfo,
	                                Remote_Info 	i_remoteInfo,
	                                Vector3		i_vPosition, 		Quaternion i_qLocalRotation)
	{
		if ((null == i_remoteInfo) || 
		    (null == i_actionInfo) || 
		    (null == i_avatarCaster)) 
		{
			return null;
		}
		
		// Relay remotes are placed by the position and rotation passed to InitializeAvatar below,
		// not by the zero position given here.
		Avatar_Remote avatarRemote = CreateAvatar (string.Empty, 
		                                     i_remoteInfo.PrefabName, 
		                                     null,
		                                     Vector3.zero) as Avatar_Remote;
		if (null == avatarRemote) 
		{
			return null;
		}
		
		avatarRemote.SetNetRemote (true, i_avatarCaster.IsNetLocal());
		avatarRemote.avatarCaster = i_avatarCaster;
		avatarRemote.actionInfo = i_actionInfo;
		avatarRemote.remoteInfo = i_remoteInfo;
		
		avatarRemote.InitializeAvatar(i_vPosition, i_qLocalRotation);
		avatarRemote.isRelayRemote = true;
		avatarRemote.pause = pause;
		
		return avatarRemote;
	}

	#endregion

	//==============================================================================
	#region Find
	//==============================================================================
	//	지정된 아바타 객체를 찾습니다.
	//==============================================================================
	public Avatar FindAvatar(int i_iIndex)
	{
		// This returns null rather than throwing when the registry has not been built or has been
		// released.
		if (null == m_dictionaryAvatarByIndex) {
			return null;
		}
		
		Avatar avatar = null;
		bool isRetVal = m_dictionaryAvatarByIndex.TryGetValue(i_iIndex, out avatar);
		if (true == isRetVal) 
		{
			return avatar;
		}
		
		return null;
	}

	public Avatar FindAvatar(GameObject i_gameObject)
	{
		if (null == m_dictionaryAvatarByGameObject) {
			return null;
		}
		
		Avatar avatar = null;
		// A null GameObject key makes TryGetValue throw ArgumentNullException.
		bool isRetVal = m_dictionaryAvatarByGameObject.TryGetValue(i_gameObject, out avatar);
		if (true == isRetVal) 
		{
			return avatar;
		}
		
		return null;
	}

	#endregion

	//==============================================================================
	//	아바타 객체를 삭제합니다.
	//==============================================================================
	public void DestroyAvatar(int i_iIndex)
	{
		Avatar avatar = FindAvatar(i_iIndex);
		if (null == avatar) 
		{
			return;
		}
		
		// The avatar is unregistered and its HUD is returned to the pool before the GameObject is
		// destroyed.
		RemoveAvatar(avatar);
		
		if (null != avatar.gameObject) 
		{
			// Unity defers Object.Destroy until the end of the frame, so the object stays alive
			// for the rest of it.
			Object.Destroy(avatar.gameObject);
			avatar = null;
		}
	}
	//==============================================================================
	//	아바타 객체를 삭제합니다.
	//==============================================================================
	public void DestroyAvatar(GameObject i_gameObject)
	{
		Avatar avatar = FindAvatar(i_gameObject);
		if (null == avatar) 
		{
			return;
		}
		
		RemoveAvatar(avatar);
		
		if (null != avatar.gameObject) 
		{
			Object.Destroy(avatar.gameObject);
			avatar = null;
		}
	}
	
	//==============================================================================
	//	아바타 객체를 삭제합니다. 번들까지 파괴
	//==============================================================================
	public void DestroyAvatarAndUnload(int i_iIndex)
	{
		Avatar avatar = FindAvatar(i_iIndex);
		if (null == avatar) 
		{
			return;
		}
		
		// This variant also unloads the hero's asset bundles, through RemoveAvatarAndUnload.
		RemoveAvatarAndUnload(avatar);
		
		if (null != avatar.gameObject) 
		{
			Object.Destroy(avatar.gameObject);
			avatar = null;
		}
	}
	//==============================================================================
	//	아바타 객체를 삭제합니다. 번들까지 파괴
	//==============================================================================
	public void DestroyAvatarAndUnload(GameObject i_gameObject)
	{
		Avatar avatar = FindAvatar(i_gameObject);
		if (null == avatar) 
		{
			return;
		}
		
		RemoveAvatarAndUnload(avatar);
		
		if (null != avatar.gameObject) 
		{
			Object.Destroy(avatar.gameObject);
			avatar = null;
		}
	}
	
	//==============================================================================
	//	모든 적을 죽인다.
	//==============================================================================
	public void KillEnemyAll()
	{
		if (null == avatarPlayer) {
			return;
		}
		
		// Only Avatar_Unit instances that are alive and in a group different from the player's are
		// killed. With no player, nothing happens.
		foreach (Avatar i_avatar in m_dictionaryAvatarByGameObject.Values) {
			if (false == (i_avatar is Avatar_Unit)) {
				continue;
			}
			if (true == i_avatar.formula.isDead) {
				continue;
			}
			
			if (avatarPlayer.Group == i_avatar.Group) {
				continue;
			}
			
			i_avatar.Kill();
		}
	}
	//==============================================================================
	//	플레이어인지 확인합니다.
	//==============================================================================
	public bool IsPlayer(Avatar i_avatar)
	{
		if (null == i_avatar) {
			return false;
		}
		if (null == avatarPlayer) {
			return false;
		}
		
		if (avatarPlayer == i_avatar) {
			return true;
		}
		
		//사망시에도 어떤 Attack까지 적용되게 하기위해서 컨트롤러가 죽은 Avatar조차도 Play Avatar로 판단
		if (avatarPlayer.formula == i_avatar.formula) {
			return true;
		}
		
		return false;
	}
	//==============================================================================
	//	적인지 확인합니다.
	//==============================================================================
	public bool IsEnemy(Avatar i_avatar)
	{
		if (null == i_avatar) {
			return true;
		}
		// With no player, every avatar counts as an enemy, as does a null argument.
		if (null == avatarPlayer) { 
			return true;
		}
		// IsPlayer is checked first, so an avatar sharing the player's formula is never an enemy,
		// even if its group differs.
		if (true == IsPlayer(i_avatar)) {
			return false;
		} 
		else if (avatarPlayer.Group != i_avatar.Group) {
			return true;
		}
		
		return false;
	}
	//==============================================================================
	//	보스인지 확인합니다.
	//==============================================================================
	public bool IsBoss(Avatar i_avatar)
	{
		if (null == i_avatar) {
			return false;
		}
		if (null == SceneState_Level.instance) {
			DebugEditor.Log ("IsBoss Method error, SceneState_Level.instance null");
			return false;
		}
		// An avatar counts as the boss only when it is the one shown in the level notice panel's
		// avatar status.
		if (SceneState_Level.instance.mainPanel.levelNoticePanel.avatarStatus.avatar == i_avatar) {
			return true;
		}
		return false;
	}
	
	//==============================================================================
	//	플레이어바뀔떄를(변신)을 체크한다.
	//==============================================================================
	public void PlayerChange(Avatar i_avatar)
	{
		// The slot is set without checking the registry. If this avatar is not registered, the
		// next avatarPlayer read returns null.
		m_avatarPlayer = i_avatar;
	}
	//==============================================================================
	//	씬이 바뀔떄에 후처리.
	//==============================================================================
	public void SceneChangeEvent()
	{
		if (null == m_dictionaryAvatarByGameObject) {
			return;
		}
		
		// Every registered avatar is notified. Nothing is done when the registry is null.
		foreach (KeyValuePair<GameObject, Avatar> i_pair in m_dictionaryAvatarByGameObject) {
			i_pair.Value.NowSceneChange();
		}
	}

	//==============================================================================
	//	그림자를 세팅합니다.
	//==============================================================================
	public void SetShadow(bool flag)
	{
		if (null == m_dictionaryAvatarByIndex) {
			return;
		}
		
		foreach (KeyValuePair<int, Avatar> i_pair in m_dictionaryAvatarByIndex) {
			// Avatars with no formula or a dead formula keep their shadow unchanged.
			if(i_pair.Value.formula!=null && false==i_pair.Value.formula.isDead){
				i_pair.Value.ShowShadow(flag);
			}
		}
	}
}
