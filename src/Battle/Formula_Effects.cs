using UnityEngine;

// The kinds of Formula_Effect that Formula.CreateFormula_Effect makes, one per Effect_Info.eType.
// The rules of each kind stand in Formula_EffectRules, shared with the net kinds.

/// <summary>
/// The rules of the effect kinds, for the local kinds here and the net kinds alike.
/// </summary>
public static class Formula_EffectRules
{
	/// <summary>
	/// A dot applies again every this many seconds of its life time.
	/// </summary>
	public const float DotTickTime = 1.0f;

	/// <summary>
	/// Counts the dot's time on by deltaTime and gives how many ticks fell due.
	/// </summary>
	public static int DotTicks(ref float tickTime, float deltaTime)
	{
		int ticks = 0;
		tickTime += deltaTime;
		while (tickTime >= DotTickTime)
		{
			tickTime -= DotTickTime;
			++ticks;
		}
		return ticks;
	}

	public static void Stun(Formula formula, int deadSkillIndex, Avatar caster, float stunTime)
	{
		if (null == formula.avatar || formula.isDead) return;
		formula.avatar.Stun(deadSkillIndex, caster, stunTime);
	}

	/// <summary>
	/// Adds seconds to the cool time of every skill of the current hero that is cooling down.
	/// </summary>
	public static void AddSkillCoolTime(Formula formula, float seconds)
	{
		if (null == formula.currentStatus) return;
		foreach (Formula_Skill formulaSkill in formula.currentStatus.heroSkills)
		{
			if (formulaSkill.coolTime > 0f)
			{
				formulaSkill.coolTime += seconds;
			}
		}
	}

	/// <summary>
	/// Turns the current hero into the hero of record toHeroIndex; gives the record index it was,
	/// or 0 when there is no hero to turn.
	/// </summary>
	public static int Metamorphose(Formula formula, int toHeroIndex)
	{
		if (null == formula.avatar || null == formula.currentStatus) return 0;
		int fromHeroIndex = (int)formula.currentStatus.playHeroInfo.recordHeroInfo.Index;
		formula.avatar.MetamorphosisHero(fromHeroIndex, toHeroIndex);
		return fromHeroIndex;
	}

	public static void Unmetamorphose(Formula formula, int fromHeroIndex, int toHeroIndex)
	{
		if (null == formula.avatar || 0 == fromHeroIndex) return;
		formula.avatar.MetamorphosisHero(toHeroIndex, fromHeroIndex);
	}

	/// <summary>
	/// Whether an immunity of that kind covers an effect on that value: physical damage, magical
	/// damage, both, or every harmful effect.
	/// </summary>
	public static bool IsImmune(Effect_Info.eType immuneType, Formula.eValue destValue)
	{
		switch (immuneType)
		{
			case Effect_Info.eType.allimmune:
				return true;
			case Effect_Info.eType.physicalimmune:
				return Formula.eValue.hp_attackdefensivepower == destValue;
			case Effect_Info.eType.magicalimmune:
				return Formula.eValue.hp_magicdefensivepower == destValue;
			case Effect_Info.eType.physicalmagicalimmune:
				return Formula.eValue.hp_attackdefensivepower == destValue || Formula.eValue.hp_magicdefensivepower == destValue;
		}
		return false;
	}

	/// <summary>
	/// Super armor holds off any hit with a reaction skill.
	/// </summary>
	public static bool IsSuperArmor(int hitSkillIndex)
	{
		return 0 != hitSkillIndex;
	}

	/// <summary>
	/// Super armor does not let stuns take.
	/// </summary>
	public static bool IsSuperArmorImmune(Effect_Info effectInfo)
	{
		return null != effectInfo && Effect_Info.eType.stun == effectInfo.Type;
	}
}

/// <summary>
/// Applied once when it starts (a hit, a heal): the change stays after the effect ends.
/// </summary>
public class Formula_Effect_Active : Formula_Effect
{
	public Formula_Effect_Active(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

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
public class Formula_Effect_Dot : Formula_Effect
{
	protected float m_fTickTime = 0f;

	public Formula_Effect_Dot(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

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
public class Formula_Effect_Passive : Formula_Effect
{
	public Formula_Effect_Passive(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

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
public class Formula_Effect_Stun : Formula_Effect
{
	public Formula_Effect_Stun(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public override void OnStartEffect()
	{
		base.OnStartEffect();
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
public class Formula_Effect_RemoveByGroupIndex : Formula_Effect
{
	public Formula_Effect_RemoveByGroupIndex(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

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
public class Formula_Effect_IgnoreByGroupIndex : Formula_Effect
{
	public Formula_Effect_IgnoreByGroupIndex(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public int ignoreGroupIndex { get { return (int)effectInfo.SrcValue; } }
}

/// <summary>
/// Adds its source value, in seconds, to the cool time of the current hero's skills cooling down.
/// </summary>
public class Formula_Effect_SkillCoolTimeAdd : Formula_Effect
{
	public Formula_Effect_SkillCoolTimeAdd(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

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
public class Formula_Effect_Immune : Formula_Effect
{
	public Effect_Info.eType immuneType { get; protected set; }

	public Formula_Effect_Immune(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, Effect_Info.eType i_eImmuneType)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
	{
		immuneType = i_eImmuneType;
	}

	public bool IsImmune(Formula.eValue i_eDestValue) { return Formula_EffectRules.IsImmune(immuneType, i_eDestValue); }
}

/// <summary>
/// While it lasts the avatar is silenced (counted in cc_silence).
/// </summary>
public class Formula_Effect_Silence : Formula_Effect
{
	public Formula_Effect_Silence(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public override void OnStartEffect() { base.OnStartEffect(); formula.cc_silence.value += 1; }

	public override void OnEndEffect() { formula.cc_silence.value -= 1; base.OnEndEffect(); }
}

/// <summary>
/// Turns the current hero into the hero of record toHeroIndex (the rounded minimum rate) for the
/// effect's life time, and back when it ends.
/// </summary>
public class Formula_Effect_Metamorphosis : Formula_Effect
{
	public int fromHeroIndex { get; protected set; }
	public int toHeroIndex { get { return Mathf.RoundToInt(effectInfo.SrcValue_Min_Rate); } }

	public Formula_Effect_Metamorphosis(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public override void OnStartEffect() { base.OnStartEffect(); fromHeroIndex = Formula_EffectRules.Metamorphose(formula, toHeroIndex); }

	public override void OnEndEffect() { Formula_EffectRules.Unmetamorphose(formula, fromHeroIndex, toHeroIndex); base.OnEndEffect(); }
}

/// <summary>
/// While it lasts hits do not knock the avatar about, and stuns do not take.
/// </summary>
public class Formula_Effect_SuperArmor : Formula_Effect
{
	public Formula_Effect_SuperArmor(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public bool IsSuperArmor(int i_iHitSkillIndex) { return Formula_EffectRules.IsSuperArmor(i_iHitSkillIndex); }

	public bool IsSuperArmorImmume(Effect_Info i_effectInfo) { return Formula_EffectRules.IsSuperArmorImmune(i_effectInfo); }
}
