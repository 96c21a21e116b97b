using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives an avatar: a small state machine of controller states (idle, move, tracking, combo,
/// skill) that turns requests into the avatar's own state changes. The avatar ticks it every
/// frame unless it is paused.
/// </summary>
public class AvatarController
{
	protected Avatar m_avatar = null;
	protected Dictionary<string, AvatarControllerState> m_dictionaryState = new Dictionary<string, AvatarControllerState>();
	protected AvatarControllerState m_stateCurrent = null;

	public Avatar avatar { get { return m_avatar; } }

	public AvatarControllerState stateCurrent { get { return m_stateCurrent; } }

	/// <summary>
	/// A paused controller neither ticks its state nor accepts state changes.
	/// </summary>
	public bool Pause { get; set; }

	public virtual void InitializeAvatarController(Avatar i_avatar)
	{
		m_avatar = i_avatar;
		m_dictionaryState.Clear();
		m_stateCurrent = null;
		Pause = false;
	}

	public virtual void Update()
	{
		if (Pause) return;
		if (null != m_stateCurrent)
		{
			m_stateCurrent.Update();
		}
	}

	/// <summary>
	/// Enters the named state whatever the current one is.
	/// </summary>
	public virtual void SetState(string i_stringState, params object[] i_listParams)
	{
		AvatarControllerState state = null;
		if (false == m_dictionaryState.TryGetValue(i_stringState, out state))
		{
			return;
		}
		if (null != m_stateCurrent)
		{
			m_stateCurrent.OnExitState();
		}
		m_stateCurrent = state;
		m_stateCurrent.OnEnterState(i_listParams);
	}

	/// <summary>
	/// Enters the named state unless paused or the current state is still running with a higher
	/// priority.
	/// </summary>
	public virtual void ChangeState(string i_stringState, params object[] i_listParams)
	{
		if (Pause) return;
		AvatarControllerState state = null;
		if (false == m_dictionaryState.TryGetValue(i_stringState, out state))
		{
			return;
		}
		if (null != m_stateCurrent && false == m_stateCurrent.isComplete && m_stateCurrent.priority > state.priority)
		{
			return;
		}
		SetState(i_stringState, i_listParams);
	}

	public virtual void Tracking_Target(Avatar i_avatarTarget)
	{
	}

	public virtual void Move(Vector3 i_vDestination)
	{
		m_avatar.Move(i_vDestination);
	}

	public virtual void StartComboAttack()
	{
	}

	public virtual void CastComboAttack(int i_iComboIndex)
	{
		m_avatar.CastComboAttack(i_iComboIndex);
	}

	public virtual void CastSkill(int i_iActivateSkillIndex, Avatar i_avatarCaster)
	{
		m_avatar.CastSkill(i_iActivateSkillIndex, i_avatarCaster);
	}

	public virtual Avatar.eSkillCastResult CastSkill(Avatar.eSkillSlot i_eSkillSlot)
	{
		return m_avatar.CastSkill(i_eSkillSlot);
	}

	public virtual void Activate(GameObject i_gameObjectTarget)
	{
	}

	/// <summary>
	/// Told by the formula when the avatar takes a hit; a controller that fights back overrides it.
	/// </summary>
	public virtual void OnDamage(Avatar i_avatarCaster)
	{
	}
}

/// <summary>
/// One state of an AvatarController. Priority decides whether a running state may be replaced.
/// </summary>
public class AvatarControllerState
{
	protected AvatarController m_avatarController;
	protected bool m_isComplete = false;
	protected bool m_isLoop = false;

	public int priority { get; protected set; }
	public bool isComplete { get { return m_isComplete; } }
	protected Avatar m_avatar { get { return m_avatarController.avatar; } }

	public AvatarControllerState(AvatarController i_avatarController, int i_iPriority, bool i_isLoop)
	{
		m_avatarController = i_avatarController;
		priority = i_iPriority;
		m_isLoop = i_isLoop;
	}

	public virtual void OnEnterState(params object[] i_listParams)
	{
		m_isComplete = false;
	}

	public virtual void OnExitState()
	{
	}

	public virtual void Update()
	{
	}
}

/// <summary>Waits; the lowest priority, replaced by any request.</summary>
public class ACS_Unit_Idle : AvatarControllerState
{
	public ACS_Unit_Idle(AvatarController i_avatarController, int i_iPriority, bool i_isLoop) : base(i_avatarController, i_iPriority, i_isLoop) {}
	public override string ToString() { return "acs_idle"; }
}

/// <summary>Sends the avatar to the destination given as parameter 0; done once it stops moving.</summary>
public class ACS_Unit_Move : AvatarControllerState
{
	public ACS_Unit_Move(AvatarController i_avatarController, int i_iPriority, bool i_isLoop) : base(i_avatarController, i_iPriority, i_isLoop) {}
	public override string ToString() { return "acs_move"; }

	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState(i_listParams);
		ParamReader paramReader = new ParamReader(i_listParams);
		m_avatar.Move(paramReader.GetValue<Vector3>(0, m_avatar.transform.position));
	}

	public override void Update()
	{
		if (null == m_avatar.stateCurrent || m_avatar.stateCurrent.ToString() != "MoveToPosition")
		{
			m_isComplete = true;
		}
	}
}

/// <summary>Walks the avatar toward its target until the target is in reach or gone.</summary>
public class ACS_Unit_Tracking_Target : AvatarControllerState
{
	public ACS_Unit_Tracking_Target(AvatarController i_avatarController, int i_iPriority, bool i_isLoop) : base(i_avatarController, i_iPriority, i_isLoop) {}
	public override string ToString() { return "acs_tracking_target"; }

	public override void Update()
	{
		Avatar target = m_avatar.targetAvatar;
		if (null == target || null == target.formula || target.formula.isDead)
		{
			m_isComplete = true;
			return;
		}
		if (Vector3.Distance(m_avatar.transform.position, target.transform.position) <= m_avatar.radius + target.radius)
		{
			m_avatar.Stop();
			m_isComplete = true;
			return;
		}
		// A unit already walking takes the target's new place as its destination, which its move
		// state follows; otherwise it sets out.
		AvatarState state = m_avatar.stateCurrent;
		if (null != state && state.ToString() == "MoveToPosition" && false == state.isComplete)
		{
			m_avatar.destination = target.transform.position;
			return;
		}
		m_avatar.Move(target.transform.position);
	}
}

/// <summary>Casts the combo attacks one after another, each once the avatar's previous state is over.</summary>
public class ACS_Unit_ComboAttack : AvatarControllerState
{
	protected int m_iComboIndex = 0;
	public ACS_Unit_ComboAttack(AvatarController i_avatarController, int i_iPriority, bool i_isLoop) : base(i_avatarController, i_iPriority, i_isLoop) {}
	public override string ToString() { return "acs_comboattack"; }

	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState(i_listParams);
		m_iComboIndex = 0;
		m_avatarController.CastComboAttack(m_iComboIndex++);
	}

	public override void Update()
	{
		AvatarState state = m_avatar.stateCurrent;
		if (null != state && state.ToString() == "ComboAttack" && false == state.isComplete)
		{
			return;
		}
		if (false == m_isLoop)
		{
			m_isComplete = true;
			return;
		}
		m_avatarController.CastComboAttack(m_iComboIndex++);
	}
}

/// <summary>Waits while the avatar plays the skill it was given.</summary>
public class ACS_Unit_Skill : AvatarControllerState
{
	public ACS_Unit_Skill(AvatarController i_avatarController, int i_iPriority, bool i_isLoop) : base(i_avatarController, i_iPriority, i_isLoop) {}
	public override string ToString() { return "acs_skill"; }

	public override void Update()
	{
		AvatarState state = m_avatar.stateCurrent;
		if (null == state || state.ToString() != "Skill" || state.isComplete)
		{
			m_isComplete = true;
		}
	}
}
