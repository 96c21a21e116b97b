using UnityEngine;

// The kinds of Formula_Effect that Formula.CreateFormula_Effect makes, one per Effect_Info.eType.

/// <summary>
/// Applied once when it starts (a hit, a heal): the change stays after the effect ends.
/// </summary>
public class Formula_Effect_Active : Formula_Effect
{
	public Formula_Effect_Active(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public override void OnStartEffect()
	{
		base.OnStartEffect();
		Activate();
	}

	public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
	{
		base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);
		Activate();
	}
}

/// <summary>
/// Applied when it starts and again every second of its life time (poison, regeneration).
/// </summary>
public class Formula_Effect_Dot : Formula_Effect
{
	public const float TickTime = 1.0f;
	protected float m_fTickTime = 0f;

	public Formula_Effect_Dot(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public override void OnStartEffect()
	{
		base.OnStartEffect();
		m_fTickTime = 0f;
		Activate();
	}

	public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
	{
		base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);
		m_fTickTime = 0f;
	}

	public override void Update()
	{
		base.Update();
		if (isComplete) return;

		m_fTickTime += Time.deltaTime;
		while (m_fTickTime >= TickTime)
		{
			m_fTickTime -= TickTime;
			Activate();
		}
	}
}

/// <summary>
/// A stat change that holds for the effect's life time and is taken back when it ends.
/// </summary>
public class Formula_Effect_Passive : Formula_Effect
{
	public Formula_Effect_Passive(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public override void OnStartEffect()
	{
		base.OnStartEffect();
		Activate();
	}

	/// <summary>
	/// The old change is taken back before the new one applies, so a repeat never stacks.
	/// </summary>
	public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
	{
		Deactivate();
		base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);
		Activate();
	}

	public override void OnEndEffect()
	{
		Deactivate();
		base.OnEndEffect();
	}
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
		Stun();
	}

	public override void OnRestartEffect(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
	{
		base.OnRestartEffect(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD);
		Stun();
	}

	protected void Stun()
	{
		if (null == formula.avatar || formula.isDead) return;
		formula.avatar.Stun(m_iDeadSkillIndex, m_avatarCaster, lifeTime);
		Create_UI_HUD_Text();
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
/// Adds its source value, in seconds, to the cool time of every skill of the current hero that is
/// cooling down.
/// </summary>
public class Formula_Effect_SkillCoolTimeAdd : Formula_Effect
{
	public Formula_Effect_SkillCoolTimeAdd(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public override void OnStartEffect()
	{
		base.OnStartEffect();
		if (null != formula.currentStatus)
		{
			foreach (Formula_Skill formulaSkill in formula.currentStatus.heroSkills)
			{
				if (formulaSkill.coolTime > 0f)
				{
					formulaSkill.coolTime += (float)effectInfo.SrcValue;
				}
			}
		}
		isComplete = true;
	}
}

/// <summary>
/// While it lasts, harmful effects of its kind do nothing: physical damage, magical damage, both,
/// or every harmful effect.
/// </summary>
public class Formula_Effect_Immune : Formula_Effect
{
	public Effect_Info.eType immuneType { get; protected set; }

	public Formula_Effect_Immune(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, Effect_Info.eType i_eImmuneType)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
	{
		immuneType = i_eImmuneType;
	}

	public bool IsImmune(Formula.eValue i_eDestValue)
	{
		return IsImmune(immuneType, i_eDestValue);
	}

	public static bool IsImmune(Effect_Info.eType i_eImmuneType, Formula.eValue i_eDestValue)
	{
		switch (i_eImmuneType)
		{
			case Effect_Info.eType.allimmune:
				return true;
			case Effect_Info.eType.physicalimmune:
				return Formula.eValue.hp_attackdefensivepower == i_eDestValue;
			case Effect_Info.eType.magicalimmune:
				return Formula.eValue.hp_magicdefensivepower == i_eDestValue;
			case Effect_Info.eType.physicalmagicalimmune:
				return Formula.eValue.hp_attackdefensivepower == i_eDestValue || Formula.eValue.hp_magicdefensivepower == i_eDestValue;
		}
		return false;
	}
}

/// <summary>
/// While it lasts the avatar is silenced (counted in cc_silence).
/// </summary>
public class Formula_Effect_Silence : Formula_Effect
{
	public Formula_Effect_Silence(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	public override void OnStartEffect()
	{
		base.OnStartEffect();
		formula.cc_silence.value += 1;
	}

	public override void OnEndEffect()
	{
		formula.cc_silence.value -= 1;
		base.OnEndEffect();
	}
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

	public override void OnStartEffect()
	{
		base.OnStartEffect();
		if (null == formula.avatar || null == formula.currentStatus) return;

		fromHeroIndex = (int)formula.currentStatus.playHeroInfo.recordHeroInfo.Index;
		formula.avatar.MetamorphosisHero(fromHeroIndex, toHeroIndex);
	}

	public override void OnEndEffect()
	{
		if (null != formula.avatar && 0 != fromHeroIndex)
		{
			formula.avatar.MetamorphosisHero(toHeroIndex, fromHeroIndex);
		}
		base.OnEndEffect();
	}
}

/// <summary>
/// While it lasts hits do not knock the avatar about, and stuns do not take.
/// </summary>
public class Formula_Effect_SuperArmor : Formula_Effect
{
	public Formula_Effect_SuperArmor(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		: base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD) {}

	/// <summary>
	/// Any hit with a reaction skill is held off.
	/// </summary>
	public bool IsSuperArmor(int i_iHitSkillIndex)
	{
		return 0 != i_iHitSkillIndex;
	}

	public bool IsSuperArmorImmume(Effect_Info i_effectInfo)
	{
		return null != i_effectInfo && Effect_Info.eType.stun == i_effectInfo.Type;
	}
}
