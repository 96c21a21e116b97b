using UnityEngine;

// The kinds of NetFormula_Effect that the net formulas make, one per Effect_Info.eType: the rules
// of the local kinds (Formula_EffectRules) on the net effect base, which reports repeat
// activations to the match.

/// <summary>
/// Applied once when it starts (a hit, a heal): the change stays after the effect ends.
/// </summary>
public class NetFormula_Effect_Active : NetFormula_Effect
{
	public NetFormula_Effect_Active(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	public override void OnStartEffect() { base.OnStartEffect(); Activate(); }

	public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
	{
		base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);
		Activate();
	}
}

/// <summary>
/// Applied when it starts and again every second of its life time (poison, regeneration); a
/// repeat starts the count of its life again.
/// </summary>
public class NetFormula_Effect_Dot : NetFormula_Effect
{
	protected float m_fTickTime = 0f;

	public NetFormula_Effect_Dot(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	public override void OnStartEffect() { base.OnStartEffect(); m_fTickTime = 0f; Activate(); }

	public override void Update()
	{
		base.Update();
		if (isComplete) return;
		for (int i = Formula_EffectRules.DotTicks(ref m_fTickTime, Time.deltaTime); i > 0; --i) Activate();
	}
}

/// <summary>
/// A stat change that holds for the effect's life time and is taken back when it ends; a repeat
/// takes the old change back before applying, so it never stacks.
/// </summary>
public class NetFormula_Effect_Passive : NetFormula_Effect
{
	public NetFormula_Effect_Passive(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	public override void OnStartEffect() { base.OnStartEffect(); Activate(); }

	public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
	{
		Deactivate();
		base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);
		Activate();
	}

	public override void OnEndEffect() { Deactivate(); base.OnEndEffect(); }
}

/// <summary>
/// Stuns the avatar for the effect's life time.
/// </summary>
public class NetFormula_Effect_Stun : NetFormula_Effect
{
	protected float m_fReportedLifeTime = -1f;

	public NetFormula_Effect_Stun(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	/// <summary>
	/// A stun the match reports, lasting the time it gives instead of the table's.
	/// </summary>
	public NetFormula_Effect_Stun(NetFormula i_formula, Effect_Info i_effectInfo, float i_fLifeTime, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration)
	{
		m_fReportedLifeTime = i_fLifeTime;
	}

	public override void OnStartEffect()
	{
		base.OnStartEffect();
		if (m_fReportedLifeTime >= 0f) lifeTime = m_fReportedLifeTime;
		Formula_EffectRules.Stun(formula, m_iDeadSkillIndex, m_avatarCaster, lifeTime);
	}

	public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
	{
		base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);
		Formula_EffectRules.Stun(formula, m_iDeadSkillIndex, m_avatarCaster, lifeTime);
	}
}

/// <summary>
/// Ends at once every effect of the group its source value names (a cleanse).
/// </summary>
public class NetFormula_Effect_RemoveByGroupIndex : NetFormula_Effect
{
	public NetFormula_Effect_RemoveByGroupIndex(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	public override void OnStartEffect()
	{
		base.OnStartEffect();
		formula.DestroyFormula_EffectByGroupIndex((int)effectInfo.SrcValue);
		isComplete = true;
	}
}

/// <summary>
/// While it lasts, effects of the group its source value names are not taken.
/// </summary>
public class NetFormula_Effect_IgnoreByGroupIndex : NetFormula_Effect
{
	public NetFormula_Effect_IgnoreByGroupIndex(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	public int ignoreGroupIndex { get { return (int)effectInfo.SrcValue; } }
}

/// <summary>
/// Adds its source value, in seconds, to the cool time of the current hero's skills cooling down.
/// </summary>
public class NetFormula_Effect_SkillCoolTimeAdd : NetFormula_Effect
{
	public NetFormula_Effect_SkillCoolTimeAdd(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	public override void OnStartEffect()
	{
		base.OnStartEffect();
		Formula_EffectRules.AddSkillCoolTime(formula, (float)effectInfo.SrcValue);
		isComplete = true;
	}
}

/// <summary>
/// While it lasts, harmful effects of its kind do nothing.
/// </summary>
public class NetFormula_Effect_Immune : NetFormula_Effect
{
	public Effect_Info.eType immuneType { get; protected set; }

	public NetFormula_Effect_Immune(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, Effect_Info.eType i_eImmuneType, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration)
	{
		immuneType = i_eImmuneType;
	}

	public bool IsImmune(Formula.eValue i_eDestValue) { return Formula_EffectRules.IsImmune(immuneType, i_eDestValue); }
}

/// <summary>
/// While it lasts the avatar is silenced (counted in cc_silence).
/// </summary>
public class NetFormula_Effect_Silence : NetFormula_Effect
{
	public NetFormula_Effect_Silence(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	public override void OnStartEffect() { base.OnStartEffect(); formula.cc_silence.value += 1; }

	public override void OnEndEffect() { formula.cc_silence.value -= 1; base.OnEndEffect(); }
}

/// <summary>
/// Turns the current hero into the hero of record toHeroIndex (the rounded minimum rate) for the
/// effect's life time, and back when it ends.
/// </summary>
public class NetFormula_Effect_Metamorphosis : NetFormula_Effect
{
	public int fromHeroIndex { get; protected set; }
	public int toHeroIndex { get { return Mathf.RoundToInt(effectInfo.SrcValue_Min_Rate); } }

	public NetFormula_Effect_Metamorphosis(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	public override void OnStartEffect() { base.OnStartEffect(); fromHeroIndex = Formula_EffectRules.Metamorphose(formula, toHeroIndex); }

	public override void OnEndEffect() { Formula_EffectRules.Unmetamorphose(formula, fromHeroIndex, toHeroIndex); base.OnEndEffect(); }
}

/// <summary>
/// While it lasts hits do not knock the avatar about, and stuns do not take.
/// </summary>
public class NetFormula_Effect_SuperArmor : NetFormula_Effect
{
	public NetFormula_Effect_SuperArmor(NetFormula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, bool decoration = false)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD, decoration) {}

	public bool IsSuperArmor(int i_iHitSkillIndex) { return Formula_EffectRules.IsSuperArmor(i_iHitSkillIndex); }

	public bool IsSuperArmorImmume(Effect_Info i_effectInfo) { return Formula_EffectRules.IsSuperArmorImmune(i_effectInfo); }
}
