using UnityEngine;

/// <summary>
/// A unit that fights by itself: it picks the nearest enemy within the hero's search radius, walks
/// up to it (when tracking is on), starts its combo attacks once in reach, spaced by the combo cool
/// time, and now and then casts a ready skill (when skill casting is on), as the hero's AI table
/// row says.
/// </summary>
public class AvatarController_AI : AvatarController_Unit
{
	protected bool m_isTrackTarget = true;
	protected bool m_isCastSkill = true;

	protected float m_fComboWait = 0.0f;
	protected float m_fSkillWait = 0.0f;

	protected AI_Info aiInfo
	{
		get
		{
			AI_Info info = m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AIInfo;
			return (null != info) ? info : s_defaultAIInfo;
		}
	}
	private static readonly AI_Info s_defaultAIInfo = new AI_Info();

	/// <summary>
	/// How near the first combo attack reaches, from its first action's selection radius.
	/// </summary>
	protected float comboReach
	{
		get
		{
			Hero_Skill_Info[] combos = m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList;
			if (null == combos || 0 == combos.Length || null == combos[0].recordSkillInfo) return 2.0f;
			Action_Info[] actions = combos[0].recordSkillInfo.ActionList;
			if (null == actions || 0 == actions.Length) return 2.0f;
			return (float)actions[0].TargetSelectRadius;
		}
	}

	public override void Update()
	{
		base.Update();

		if (Pause || null == m_avatar.formula || m_avatar.formula.isDead) return;

		m_fComboWait -= Time.deltaTime;
		m_fSkillWait -= Time.deltaTime;

		string state = (null == stateCurrent) ? string.Empty : stateCurrent.ToString();
		if (state != "acs_idle" && state != "acs_tracking_target") return;

		if (m_isCastSkill && m_fSkillWait <= 0.0f)
		{
			m_fSkillWait = (float)aiInfo.SkillCastCheckTime;
			if (Random.Range(0, 100) < (int)aiInfo.SkillCastPercent && CastReadySkill()) return;
		}

		float reach = comboReach;
		float searchRadius = m_isTrackTarget ? Mathf.Max((float)aiInfo.TargetSearchRadius, reach) : reach;
		Avatar target = m_avatar.SelectTargetAvatar(searchRadius, Action_Info.eGroup.enemy);
		if (null == target) return;

		if (Vector3.Distance(m_avatar.transform.position, target.transform.position) <= reach + target.radius)
		{
			if (m_fComboWait <= 0.0f)
			{
				m_fComboWait = (float)aiInfo.ComboAttackCoolTime;
				m_avatar.LookAt(target);
				StartComboAttack();
			}
		}
		else if (m_isTrackTarget && state != "acs_tracking_target")
		{
			Tracking_Target(target);
		}
	}

	/// <summary>
	/// Casts the first skill of the hero's list that may be cast now.
	/// </summary>
	protected bool CastReadySkill()
	{
		foreach (Formula_Skill formulaSkill in m_avatar.formula.currentStatus.heroSkills)
		{
			if (false == formulaSkill.isReady) continue;
			if (Avatar.eSkillCastResult.Success == CastSkill(formulaSkill.skillSlot)) return true;
		}
		return false;
	}
}

/// <summary>
/// The player's own unit: it goes where the player taps and casts what the player's buttons say,
/// and attacks by itself only an enemy already within reach of its combo.
/// </summary>
public class AvatarController_Player : AvatarController_AI
{
	public AvatarController_Player()
	{
		m_isTrackTarget = false;
		m_isCastSkill = false;
	}
}

/// <summary>The player's unit fighting by itself (auto battle).</summary>
public class AvatarController_Player_AutoBattle : AvatarController_AI {}

/// <summary>The player's unit against a giant boss.</summary>
public class AvatarController_Player_Versus_GiantBoss : AvatarController_Player {}

/// <summary>The player's unit fighting a giant boss by itself.</summary>
public class AvatarController_Player_AutoBattle_Versus_GiantBoss : AvatarController_Player_AutoBattle {}

/// <summary>A unit of an arena team, fighting by itself.</summary>
public class AvatarController_ArenaUnit : AvatarController_AI {}

/// <summary>The enemy's unit of an arena net match, fought by this side's rules.</summary>
public class AvatarController_ArenaNetUnit : AvatarController_AI {}

/// <summary>A friend's hero called into the level, fighting by itself.</summary>
public class AvatarController_Friend : AvatarController_AI {}

/// <summary>A guild member's hero at the player's side, fighting by itself.</summary>
public class AvatarController_GuildMember : AvatarController_AI {}

/// <summary>A giant boss, fighting by itself.</summary>
public class AvatarController_GiantBoss : AvatarController_AI {}

/// <summary>A unit of a net match: it moves and casts only as the match tells it.</summary>
public class AvatarController_NetUnit : AvatarController_Unit {}

/// <summary>A hero shown in the lobby's hero screens: it takes no orders of its own.</summary>
public class AvatarController_HeroInfo : AvatarController {}
