using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A unit on the battlefield: its formula (heroes, hp, mp, effects), its figure (the hero's model),
/// its behaviour states (AvatarState components, one current) and running actions, and the
/// controller that drives it. Subclasses (Avatar_Unit, Avatar_Remote, the net avatars) give the
/// concrete reactions to damage, skills, death and moves.
/// </summary>
public class Avatar : MonoBehaviour
{
	/// <summary>
	/// Sides of a fight; a monster (a giant boss) stands against both.
	/// </summary>
	public enum eGroup
	{
		Party,
		Enemy,
		Monster,
	}

	/// <summary>
	/// Slots 0..8 are the hero's skill list in order; the named slots follow.
	/// </summary>
	public enum eSkillSlot
	{
		Skill01,
		Skill02,
		Skill03,
		Skill04,
		Skill05,
		Skill06,
		Skill07,
		Skill08,
		Skill09,
		LeaderSkill,
		SpecialSkill,
		TagSkill,
		Passive,
	}

	/// <summary>
	/// Success is 0: callers test a result against 0.
	/// </summary>
	public enum eSkillCastResult
	{
		Success = 0,
		Dead,
		StateLock,
		InvalidSkill,
		CoolTime,
		NotEnoughMp,
	}

	public enum eCameraMode
	{
		Fixed,
		Monster,
	}

	//------------------------------------------------------------------------------------------
	public int Index { get; set; }
	public eGroup Group { get; set; }

	protected Formula m_formula = null;
	public Formula formula
	{
		get { return m_formula; }
		set { m_formula = value; }
	}

	protected AvatarController m_avatarController = null;
	/// <summary>
	/// Setting a controller hands it this avatar at once.
	/// </summary>
	public AvatarController avatarController
	{
		get { return m_avatarController; }
		set
		{
			m_avatarController = value;
			if (null != m_avatarController)
			{
				m_avatarController.InitializeAvatarController(this);
			}
		}
	}

	protected Figure m_figure = null;
	public Figure figure { get { return m_figure; } }

	[System.NonSerialized] public UI_AvatarHUD avatarHUD;
	public SetShaderColorProperty shaderColorPropertyHit;
	public SetShaderColorProperty shaderColorPropertyEffect;
	public GameObject effectPivotObject;
	public GameObject playerMark;
	public GameObject guildMark;
	public GameObject shadow;

	public float height = 2.0f;
	public float radius = 0.5f;

	public bool isDestroyAvatarOnDead = true;
	public bool stateLock = false;
	public bool rotationLock = false;
	public bool excludingTargetBySearch = false;
	public bool isTurretAvatar = false;

	public Vector3 skillTouchPosition;
	public Vector3 lastTargetPosition;
	public Vector3 destination;
	public Quaternion lastMeshRotation = Quaternion.identity;

	public Avatar targetAvatar { get; protected set; }
	[System.NonSerialized] public Seeker seeker;

	public float startAvatarDelayTime = 0.0f;
	[System.NonSerialized] public GameObject spawnAvatarPoint;
	[System.NonSerialized] public Remote_Spawn remoteSpawn;
	[System.NonSerialized] public GameObject fxOnDestroy;
	public Color attachedLightColor = Color.white;
	public bool activeAttechedlightColor = false;

	public int takeExp = 0;
	public int dropBagIndex = 0;

	protected bool applicationQuitEvent = false;
	public bool ApplicationQuitEvent { get { return applicationQuitEvent; } }

	protected bool m_isPause = false;
	/// <summary>
	/// A paused avatar runs neither its actions nor its controller, and its current state and
	/// animation stand still.
	/// </summary>
	public bool pause
	{
		get { return m_isPause; }
		set
		{
			m_isPause = value;
			if (null != m_stateCurrent)
			{
				m_stateCurrent.enabled = !m_isPause;
			}
			if (null != m_figure && null != m_figure.animation)
			{
				m_figure.animation.enabled = !m_isPause;
			}
		}
	}

	protected Dictionary<string, AvatarState> m_dictionaryState = new Dictionary<string, AvatarState>();
	protected Dictionary<string, AvatarAction> m_dictionaryAction = new Dictionary<string, AvatarAction>();
	protected Dictionary<string, AvatarAction> m_dictionaryCurrentActions = new Dictionary<string, AvatarAction>();
	protected AvatarState m_stateCurrent = null;
	public AvatarState stateCurrent { get { return m_stateCurrent; } }

	private List<AvatarAction> m_listActionTick = new List<AvatarAction>(8);

	//------------------------------------------------------------------------------------------
	/// <summary>
	/// Needs formula set first: registers the state components and finds the figure and the seeker
	/// its move state walks by.
	/// </summary>
	public virtual void InitializeAvatar()
	{
		stateLock = false;
		m_stateCurrent = null;
		m_dictionaryState.Clear();

		AvatarState[] arrayState = gameObject.GetComponents<AvatarState>();
		for (int index = 0; index < arrayState.Length; ++index)
		{
			m_dictionaryState[arrayState[index].ToString()] = arrayState[index];
			arrayState[index].InitializeAvatarState();
			arrayState[index].enabled = false;
		}

		if (null == m_figure)
		{
			m_figure = GetComponentInChildren<Figure>();
		}
		seeker = GetComponent<Seeker>();
	}

	/// <summary>
	/// The form for avatars placed by their spawner: the given place, then the usual setup.
	/// </summary>
	public virtual void InitializeAvatar(Vector3 i_vPosition, Quaternion i_qLocalRotation)
	{
		transform.position = i_vPosition;
		transform.localRotation = i_qLocalRotation;
		InitializeAvatar();
	}

	//------------------------------------------------------------------------------------------
	public virtual void Update()
	{
		// The running actions play on while the avatar is paused (a level's start casts the
		// leader's skill with its avatars paused and waits for it); the controller does not.
		if (m_dictionaryCurrentActions.Count > 0)
		{
			m_listActionTick.Clear();
			m_listActionTick.AddRange(m_dictionaryCurrentActions.Values);
			for (int i = 0; i < m_listActionTick.Count; ++i)
			{
				m_listActionTick[i].Update();
			}
			foreach (KeyValuePair<string, AvatarAction> pair in new List<KeyValuePair<string, AvatarAction>>(m_dictionaryCurrentActions))
			{
				if (pair.Value.isComplete)
				{
					m_dictionaryCurrentActions.Remove(pair.Key);
				}
			}
		}

		if (m_isPause) return;

		if (null != m_avatarController)
		{
			m_avatarController.Update();
		}
	}

	public virtual void FixedUpdate()
	{
	}

	void OnApplicationQuit()
	{
		applicationQuitEvent = true;
	}

	/// <summary>
	/// The level is being left: like quitting, the avatar's end spawns nothing more.
	/// </summary>
	public void NowSceneChange()
	{
		applicationQuitEvent = true;
	}

	//------------------------------------------------------------------------------------------
	// States
	//------------------------------------------------------------------------------------------
	/// <summary>
	/// A running state may be left unless it is a no-cancel state that has not reached its
	/// transition point, or a stun, which only a new stun takes over.
	/// </summary>
	protected bool isChangeState(string i_stringState)
	{
		if (null == m_stateCurrent) return true;
		if (m_stateCurrent.isComplete || m_stateCurrent.isTransition) return true;
		if (string.Equals(m_stateCurrent.ToString(), "stun", System.StringComparison.OrdinalIgnoreCase))
		{
			return string.Equals(i_stringState, "stun", System.StringComparison.OrdinalIgnoreCase);
		}
		return false == string.Equals(m_stateCurrent.ToString(), "nocancel", System.StringComparison.OrdinalIgnoreCase);
	}

	private AvatarState ExitForState(string i_stringState)
	{
		if (stateLock) return null;

		AvatarState avatarState = null;
		if (false == m_dictionaryState.TryGetValue(i_stringState, out avatarState))
		{
			return null;
		}

		if (null != m_stateCurrent)
		{
			m_stateCurrent.OnExitState();
			m_stateCurrent.enabled = false;
		}
		m_stateCurrent = avatarState;
		return avatarState;
	}

	/// <summary>
	/// Enters the state without asking the current one; only the state lock stops it.
	/// </summary>
	public void SetState(string i_stringState)
	{
		AvatarState avatarState = ExitForState(i_stringState);
		if (null == avatarState) return;
		avatarState.OnEnterState();
		avatarState.enabled = !m_isPause;
	}

	public void SetState(string i_stringState, params object[] i_listParams)
	{
		AvatarState avatarState = ExitForState(i_stringState);
		if (null == avatarState) return;
		avatarState.OnEnterState(i_listParams);
		avatarState.enabled = !m_isPause;
	}

	protected virtual void ChangeState(string i_stringState)
	{
		if (false == isChangeState(i_stringState)) return;
		SetState(i_stringState);
	}

	protected virtual void ChangeState(string i_stringState, params object[] i_listParams)
	{
		if (false == isChangeState(i_stringState)) return;
		SetState(i_stringState, i_listParams);
	}

	/// <summary>
	/// Animation events of the figure arrive here; subclasses pass them to the current state.
	/// </summary>
	public virtual void OnFigureEvent_Animation(string i_stringEvent)
	{
		if (null != m_stateCurrent)
		{
			m_stateCurrent.OnFigureEvent_Animation(i_stringEvent.ToLower().Split(' '));
		}
	}

	//------------------------------------------------------------------------------------------
	// Actions
	//------------------------------------------------------------------------------------------
	public AvatarAction StartAction(string i_stringAction, AvatarAction.delegateOnComplete i_delegateOnComplete, params object[] i_listParams)
	{
		AvatarAction avatarAction = null;
		if (false == m_dictionaryAction.TryGetValue(i_stringAction, out avatarAction))
		{
			return null;
		}
		m_dictionaryCurrentActions[avatarAction.ToString()] = avatarAction;
		avatarAction.OnStartAction(i_delegateOnComplete, i_listParams);
		return avatarAction;
	}

	public AvatarAction StartAction(string i_stringAction, AvatarAction.delegateOnComplete i_delegateOnComplete, AvatarAction.delegateOnCancel i_delegateOnCancel, params object[] i_listParams)
	{
		AvatarAction avatarAction = null;
		if (false == m_dictionaryAction.TryGetValue(i_stringAction, out avatarAction))
		{
			return null;
		}
		m_dictionaryCurrentActions[avatarAction.ToString()] = avatarAction;
		avatarAction.OnStartAction(i_delegateOnComplete, i_delegateOnCancel, i_listParams);
		return avatarAction;
	}

	public void StopAction(string i_stringAction)
	{
		AvatarAction avatarAction = null;
		if (false == m_dictionaryCurrentActions.TryGetValue(i_stringAction, out avatarAction))
		{
			return;
		}
		m_dictionaryCurrentActions.Remove(i_stringAction);
		avatarAction.OnEndAction();
	}

	public void StopActionAll()
	{
		List<AvatarAction> actions = new List<AvatarAction>(m_dictionaryCurrentActions.Values);
		m_dictionaryCurrentActions.Clear();
		for (int i = 0; i < actions.Count; ++i)
		{
			actions[i].OnEndAction();
		}
	}

	//------------------------------------------------------------------------------------------
	// Orders, given shape by the subclasses
	//------------------------------------------------------------------------------------------
	public virtual int Activate() { return 0; }
	public virtual void Stun(int i_iSkillIndex, Avatar i_avatarCaster, float i_fStunTime) {}
	public virtual void Damage(string i_stringDamageType, int i_iSkillIndex, Avatar i_avatarCaster) {}
	public virtual void Move(Vector3 i_vDestination) { destination = i_vDestination; }
	public virtual void Stop() {}
	public virtual void CastComboAttack(int i_iComboCount) {}
	public virtual void CastSkill(int i_iSkillIndex, Avatar i_avatarCaster) {}
	public virtual eSkillCastResult CastSkill(eSkillSlot i_eSkillSlot) { return Check_SkillCast(i_eSkillSlot); }
	public virtual void Cheer() {}
	public virtual void SpecialIdle() {}
	public virtual void Animation(string animationName) {}

	/// <summary>
	/// Death as the formula reports it; the subclasses play the death itself.
	/// </summary>
	public virtual void Dead(int i_iDeadSkillIndex, Avatar i_avatarCaster)
	{
		targetAvatar = null;
	}

	/// <summary>
	/// Kills without a death skill: every hero's hp goes to 0 and the formula counts the death as
	/// handled.
	/// </summary>
	public virtual void Kill()
	{
		targetAvatar = null;
		if (null == formula) return;
		List<Formula_Status> statusList = formula.statusList;
		for (int i = 0; i < statusList.Count; ++i)
		{
			statusList[i].hp = 0;
		}
		formula.isFirstDeadProcess = true;
	}

	public virtual void Resurrection()
	{
		if (null != formula)
		{
			formula.Resurrection();
		}
		if (null != figure)
		{
			figure.EnableGridBlocker(true);
		}
	}

	/// <summary>
	/// Makes the hero the current one and shows its figure; with i_isCastTagSkill it also casts
	/// the hero's tag skill.
	/// </summary>
	public virtual void TagHero(Play_Hero_Info i_playHeroInfo, bool i_isCastTagSkill)
	{
		if (null == formula || null == i_playHeroInfo) return;

		formula.ChangeStatus(i_playHeroInfo);
		ShowFigure(i_playHeroInfo.recordHeroInfo);

		if (i_isCastTagSkill)
		{
			Formula_Skill tagSkill = formula.currentStatus.GetSkill(eSkillSlot.TagSkill);
			if (null != tagSkill && tagSkill.isValid)
			{
				CastSkill((int)tagSkill.recordSkillInfo.Index, this);
			}
		}
	}

	/// <summary>
	/// Turns the hero of record fromHeroIndex into record toHeroIndex, keeping its hp share; the
	/// figure changes when that hero is the current one.
	/// </summary>
	public virtual void MetamorphosisHero(int fromHeroIndex, int toHeroIndex)
	{
		if (null == formula) return;

		Record_Hero_Info info = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", toHeroIndex) as Record_Hero_Info;
		if (null == info) return;

		List<Formula_Status> statusList = formula.statusList;
		for (int i = 0; i < statusList.Count; ++i)
		{
			if ((int)statusList[i].playHeroInfo.recordHeroInfo.Index != fromHeroIndex) continue;

			formula.OnMetamorphosisHero(statusList[i], info);
			if (statusList[i] == formula.currentStatus)
			{
				ShowFigure(info);
			}
			return;
		}
	}

	/// <summary>
	/// Replaces the figure by the one the hero record names.
	/// </summary>
	protected void ShowFigure(Record_Hero_Info i_recordHeroInfo)
	{
		if (null == i_recordHeroInfo || string.IsNullOrEmpty(i_recordHeroInfo.FigurePrefabName)) return;

		GameObject figureObject = ResourceManager.instance.CreateObject<GameObject>(i_recordHeroInfo.FigurePrefabName, transform, Vector3.zero);
		if (null == figureObject) return;

		if (null != m_figure)
		{
			Destroy(m_figure.gameObject);
		}
		m_figure = figureObject.GetComponent<Figure>();
		m_figure.avatar = this;
	}

	//------------------------------------------------------------------------------------------
	// Skills
	//------------------------------------------------------------------------------------------
	public eSkillCastResult Check_SkillCast(eSkillSlot i_eSkillSlot)
	{
		if (null == formula || formula.isDead) return eSkillCastResult.Dead;
		if (stateLock) return eSkillCastResult.StateLock;

		Formula_Skill formulaSkill = formula.currentStatus.GetSkill(i_eSkillSlot);
		if (null == formulaSkill || false == formulaSkill.isValid) return eSkillCastResult.InvalidSkill;
		if (0.0f != formulaSkill.coolTime) return eSkillCastResult.CoolTime;
		if (formula.mp < (int)formulaSkill.recordSkillInfo.RequireMp) return eSkillCastResult.NotEnoughMp;

		return eSkillCastResult.Success;
	}

	private bool IsSkillInSlot(int i_iSkillIndex, eSkillSlot i_eSkillSlot)
	{
		if (null == formula) return false;
		Formula_Skill formulaSkill = formula.currentStatus.GetSkill(i_eSkillSlot);
		return null != formulaSkill && formulaSkill.isValid && (int)formulaSkill.recordSkillInfo.Index == i_iSkillIndex;
	}

	/// <summary>
	/// True for a skill of the current hero's skill list (slots 0..8).
	/// </summary>
	public bool IsHeroSkill(int i_iSkillIndex)
	{
		for (int i = (int)eSkillSlot.Skill01; i <= (int)eSkillSlot.Skill09; ++i)
		{
			if (IsSkillInSlot(i_iSkillIndex, (eSkillSlot)i)) return true;
		}
		return false;
	}

	public bool IsTagSkill(int i_iSkillIndex)
	{
		return IsSkillInSlot(i_iSkillIndex, eSkillSlot.TagSkill);
	}

	public bool IsLeaderSkill(int i_iSkillIndex)
	{
		return IsSkillInSlot(i_iSkillIndex, eSkillSlot.LeaderSkill);
	}

	/// <summary>
	/// An action aimed at the combo attack target is a combo hit.
	/// </summary>
	public bool IsComboAttack(Action_Info.eLookAt i_eLookAt)
	{
		return Action_Info.eLookAt.comboattacktarget == i_eLookAt;
	}

	/// <summary>
	/// Any other aimed action is a skill hit.
	/// </summary>
	public bool IsSkillAttack(Action_Info.eLookAt i_eLookAt)
	{
		return Action_Info.eLookAt.comboattacktarget != i_eLookAt && Action_Info.eLookAt.none != i_eLookAt;
	}

	//------------------------------------------------------------------------------------------
	// Targets
	//------------------------------------------------------------------------------------------
	/// <summary>
	/// The nearest living avatar of the group within the radius (self for the self group), or null.
	/// </summary>
	public Avatar SelectAvatar(float i_fRadius, Action_Info.eGroup i_eGroup)
	{
		bool isIncludeOwner = false;
		AvatarSelector.eSelectGroup selectGroup = AvatarSelector.eSelectGroup.all;
		switch (i_eGroup)
		{
			case Action_Info.eGroup.enemy:
				selectGroup = AvatarSelector.eSelectGroup.other;
				break;
			case Action_Info.eGroup.party:
				isIncludeOwner = true;
				selectGroup = AvatarSelector.eSelectGroup.same;
				break;
			case Action_Info.eGroup.self:
				return this;
			default:
				return null;
		}

		GameObjectFacade.avatarSelectorSphere.owner = this;
		GameObjectFacade.avatarSelectorSphere.isIncludeOwner = isIncludeOwner;
		GameObjectFacade.avatarSelectorSphere.selectGroup = selectGroup;
		GameObjectFacade.avatarSelectorSphere.radius = i_fRadius;
		GameObjectFacade.avatarComparerNearest.position = transform.position;

		List<Avatar> avatarList = new List<Avatar>(16);
		GameObjectFacade.Collect<Avatar>(avatarList, "Unit", GameObjectFacade.avatarSelectorSphere, GameObjectFacade.avatarComparerNearest);

		return avatarList.Count > 0 ? avatarList[0] : null;
	}

	public Avatar SelectTargetAvatar(float i_fRadius, Action_Info.eGroup i_eGroup)
	{
		targetAvatar = SelectAvatar(i_fRadius, i_eGroup);
		return targetAvatar;
	}

	public void SetTargetAvatar(Avatar i_avatarTarget, bool i_isLookAt)
	{
		targetAvatar = i_avatarTarget;
		if (i_isLookAt && null != i_avatarTarget)
		{
			LookAt(i_avatarTarget);
		}
	}

	public void LookAt(Avatar i_avatarTarget)
	{
		if (null == i_avatarTarget) return;
		LookAt(i_avatarTarget.transform.position);
	}

	/// <summary>
	/// Turns on the ground plane toward the position, unless rotation is locked.
	/// </summary>
	public void LookAt(Vector3 i_vPosition)
	{
		if (rotationLock) return;

		lastTargetPosition = i_vPosition;
		Vector3 direction = i_vPosition - transform.position;
		direction.y = 0.0f;
		if (direction.sqrMagnitude < 0.0001f) return;

		transform.rotation = Quaternion.LookRotation(direction);
	}

	//------------------------------------------------------------------------------------------
	// Network roles: a plain avatar is local and not networked
	//------------------------------------------------------------------------------------------
	public virtual bool IsNetLocal() { return true; }
	public virtual bool IsNetAvatar() { return false; }
	public virtual bool IsNetRemote() { return false; }

	//------------------------------------------------------------------------------------------
	public void ShowPlayerMark(bool i_isShow)
	{
		if (null != playerMark)
		{
			playerMark.SetActive(i_isShow);
		}
	}

	public void ShowGuildMark(bool i_isShow)
	{
		if (null != guildMark)
		{
			guildMark.SetActive(i_isShow);
		}
	}

	public void ShowShadow(bool i_isShow)
	{
		if (null != shadow)
		{
			shadow.SetActive(i_isShow);
		}
	}
}
