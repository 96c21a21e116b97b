/*
 * Applies one skill effect's value to a stat or hit-point field of a formula, and replays such
 * values that arrive already computed. OnStartEffect or OnRestartEffect reads the source value
 * once into m_fGetValue. Activate passes it through SetTargetValue, which applies defense,
 * resistance, critical and immunity rules. The result is stored in m_fValue, reported through
 * netFormula, then followed by a particle effect, the HUD text and a death check. Deactivate calls
 * SetTargetValue again with the negated stored value. The static OnNetFormula_Event path takes a
 * final value and critical flag and writes them through ApplyTargetValue without recomputing them.
 */
using UnityEngine;
using System.Collections.Generic;

public class NetFormula_Effect : Formula_Effect
{
	/// <summary>
	/// When true, Activate does nothing and Deactivate skips the reversing call, so the effect only
	/// tints the model and shows the loop particle.
	/// </summary>
	public bool isDecoration = false;
	/// <summary>
	/// The same object as the base formula, kept with its NetFormula type so Activate can report
	/// each computed value through OnCreateNetFormula_Event.
	/// </summary>
	protected NetFormula netFormula;

	/// <summary>
	/// Makes the first Activate after construction or after OnRestartEffect skip the network
	/// report. It is cleared at the end of every Activate that gets past the early returns.
	/// </summary>
	protected bool firstActivate = true;

	public NetFormula_Effect
	(
		NetFormula	i_formula
	,	Effect_Info	i_effectInfo
	,	int			i_iDeadSkillIndex
	,	Avatar		i_avatarCaster
	,	bool		i_isShowHUD
	,	bool		decoration = false
	) : base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
	{
		netFormula = i_formula;
		isDecoration = decoration;
	}

	/// <summary>
	/// The value the last Activate actually applied, read together with isCritical when this effect
	/// is reported.
	/// </summary>
	public float eventValue { get { return m_fValue; } }
	public bool isCritical { get { return m_isCritical; } }

	/// <summary>
	/// When set, Activate still applies the value locally but never reports it through netFormula.
	/// </summary>
	public bool dontSend{ get; set; }


	/// <summary>
	/// Resets completion and lifetime from the effect info. If the target avatar or the caster is
	/// missing it returns before tinting, creating the loop particle or reading the source value,
	/// so m_fGetValue keeps its old value.
	/// </summary>
	public override void OnStartEffect()
	{
		isComplete		= false;
		lifeTime			= (float)effectInfo.LifeTime;
		if( null == formula.avatar || null == m_avatarCaster ) return ;

		if( effectInfo.Color != Effect_Info.eColor.model )
		{
			formula.avatar.shaderColorPropertyEffect.SetColor( effectInfo.effectColor );
		}

		// The loop particle is parented to the avatar at its origin and lives until OnEndEffect
		// destroys it.
		m_gameObjectFxLoop = FxManager.instance.CreateFx
		(
			effectInfo.LoopFxName
		,	formula.avatar.transform
		,	Vector3.zero
		);
		
		// The source value is read once here, so every later Activate reuses the same m_fGetValue
		// rather than re-reading it.
		m_fGetValue	= GetSrcValue();
	}

	/// <summary>
	/// Re-targets this instance for reuse and re-arms firstActivate. Unlike OnStartEffect it
	/// creates no loop particle, so m_gameObjectFxLoop keeps whatever it already held.
	/// </summary>
	public override void OnRestartEffect
	(
		Formula		i_formula
	,	Effect_Info	i_effectInfo
	,	int			i_iDeadSkillIndex
	,	Avatar		i_avatarCaster
	,	bool		i_isShowHUD
	)
	{
		formula			= i_formula;
		effectInfo		= i_effectInfo;
		m_iDeadSkillIndex	= i_iDeadSkillIndex;
		m_avatarCaster	= i_avatarCaster;
		m_isShowHUD		= i_isShowHUD;
		firstActivate	= true;

		// Zeroing both values first means an early return below leaves nothing from the previous
		// use to apply or reverse.
		m_fValue		= m_fGetValue = 0.0f;
		isComplete		= false;
		lifeTime		= (float)effectInfo.LifeTime;
		if( formula.avatar == null || m_avatarCaster == null ) return ;

		if( effectInfo.Color != Effect_Info.eColor.model )
		{
			formula.avatar.shaderColorPropertyEffect.SetColor( effectInfo.effectColor );
		}

		m_fGetValue	= GetSrcValue();
	}

	/// <summary>
	/// Only the loop particle is released here. The per-activation particle in m_gameObjectFx is
	/// destroyed by Deactivate.
	/// </summary>
	public override void OnEndEffect ()
	{
		if(null != m_gameObjectFxLoop)
		{
			GameObject.Destroy(m_gameObjectFxLoop);
			m_gameObjectFxLoop	= null;
		}
	}
		
	/// <summary>
	/// Only counts the lifetime down and raises isComplete. For example, a LifeTime of 3 at 60
	/// frames per second completes after about 180 frames. Activation is not triggered from here.
	/// </summary>
	public override void Update()
	{
		if(isComplete) return ;

		lifeTime	-= Time.deltaTime;
		if(lifeTime <= 0.0f)
		{
			isComplete = true;
			return ;
		}
	}

	protected override void Activate()
	{
		// A decoration skips every stat change, network report, particle and HUD.
		if( isDecoration ) return ;

		if (formula == null)
			return;
		if (formula.isDead)
			return;

		if( null == formula.avatar || null == m_avatarCaster ) return ;
		// m_fValue can differ from m_fGetValue: defenses, resistances and criticals rescale it,
		// and immunity, a missing formula or an unknown value name give 0.
		m_fValue	= SetTargetValue(m_fGetValue);
		
		// The report happens after SetTargetValue, so it carries the final value and the critical
		// result that was just rolled.
		if( false == dontSend && false == firstActivate )
			netFormula.OnCreateNetFormula_Event(this);
		firstActivate = false;

		// A zero result, such as from immunity, creates no hit particle.
		if( Mathf.Abs( m_fValue ) > float.Epsilon )
		{
			// The particle is parented to the avatar's effect pivot when there is one, otherwise
			// to the avatar itself.
			Transform transformParent = formula.avatar.transform;
			if (formula != null)
			if (formula.avatar != null)
			if (formula.avatar.effectPivotObject != null)
				transformParent = formula.avatar.effectPivotObject.transform;

			m_gameObjectFx	= FxManager.instance.CreateFx
			(
				effectInfo.FxName
			,	transformParent
			,	Vector3.zero
			);
		}

		// Hook, HUD text and then the death check, so OnDead sees the hit points after this value
		// was applied.
		formula.OnSkillEffect(m_avatarCaster, this);
		Create_UI_HUD_Text();

		if( formula.isDead )
		{
			formula.OnDead(m_iDeadSkillIndex, m_avatarCaster);
		}
	}

	/// <summary>
	/// Destroys the hit particle and undoes the applied value by calling SetTargetValue with its
	/// negation. For a movespeed_rate of 0.2 this adds -0.2, which cancels it exactly. For the
	/// plain additive stat cases the pair restores the stat.
	/// </summary>
	protected override void Deactivate()
	{
		if(null != m_gameObjectFx)
		{
			GameObject.Destroy(m_gameObjectFx);
			m_gameObjectFx	= null;
		}

		if( false == isDecoration )
		{
			// The return value is ignored here, so m_fValue still holds the activated amount after
			// deactivation.
			SetTargetValue(-m_fValue);
		}
	}

	/// <summary>
	/// Resolves the destination and source formulas through the base GetFormula and returns 0 if
	/// either is missing or the destination is immune to this effect. It then dispatches on
	/// DestValueName and returns the value that was applied. Cases that apply nothing, and unknown
	/// names, return 0.
	/// </summary>
	protected override float SetTargetValue(float i_fValue)
	{
		Formula formulaTarget = GetFormula(effectInfo.DestFormula);
		if( formulaTarget == null ) return 0.0f;
		Formula formulaBase = GetFormula(effectInfo.SrcFormula);
		if( formulaBase == null ) return 0.0f;

		if( formulaTarget.IsImmune(effectInfo) ) return 0.0f;

		switch (effectInfo.DestValueName)
		{
		case Formula.eValue.hp:
			// The critical result is taken from the caster's current status, and for player
			// casters both the roll and any critical are counted in EndLevel_Info.
			m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
			if (AvatarManager.instance.IsPlayer(m_avatarCaster))
			{
				EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCalcCount.Value++;
				if (m_isCritical)
				{
					EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCount.Value++;
				}
			}


			// Only damage, meaning a negative value, is reduced by fighterDamageDown clamped to
			// 0..1. A critical then scales heals and damage alike. Example: -100 with damageDown
			// 0.3 gives -70, and a criticalAmpRate of 1.5 makes it -105.
			if( i_fValue < 0.0f )
				i_fValue			*= Mathf.Clamp01(1.0f - formulaTarget.currentStatus.fighterDamageDown);

			i_fValue			*= !m_isCritical ? (1.0f) : m_avatarCaster.formula.currentStatus.criticalAmpRate;

			// Heals go through OnHeal scaled by healingPowerRate and never touch hp directly here.
			// Damage is written to hp before the notification calls.
			if(0.0f < i_fValue)
			{
				i_fValue		*= formulaTarget.currentStatus.healingPowerRate;
				formulaTarget.OnHeal(m_avatarCaster, i_fValue);
			}
			else if(i_fValue < 0.0f)
			{
				// The int cast truncates toward zero, so -105.6 removes 105 hit points.
				formulaTarget.currentStatus.hp	+= (int)i_fValue;
				formulaTarget.OnDamage(m_avatarCaster, i_fValue, m_isCritical);
				m_avatarCaster.formula.OnHitAvatar(formulaTarget.avatar, i_fValue);
				SceneState_Level.instance.commentManagerLevel.OnDamage( m_avatarCaster, formulaTarget.avatar );
			}
			break;
		case Formula.eValue.hp_attackdefensivepower:
			m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
			if (AvatarManager.instance.IsPlayer(m_avatarCaster))
			{
				EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCalcCount.Value++;
				if (m_isCritical)
				{
					EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCount.Value++;
				}
			}

			// Scales damage by the value over the value plus defense. Example: -100 against
			// defense 100 gives -100 × 100 / 200 = -50, and against defense 0 the factor is 1.
			// Resistance for the source hero's type, skill damage reduction for skill attacks and
			// fighterDamageDown follow. The critical multiplier here comes from the source formula
			// rather than from the caster.
			i_fValue			*= -i_fValue / (-i_fValue + formulaTarget.currentStatus.attackDefensivePower);
			i_fValue			*= Mathf.Clamp01(1.0f - formulaTarget.currentStatus.GetResistRate(formulaBase.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type));
			if( effectInfo.isSkillAtack )
				i_fValue		*= Mathf.Clamp01(1.0f - formulaTarget.currentStatus.skillDamageDown);
			i_fValue			*= Mathf.Clamp01(1.0f - formulaTarget.currentStatus.fighterDamageDown);
			i_fValue			*= !m_isCritical ? (1.0f) : formulaBase.currentStatus.criticalAmpRate;
			// Every hit does at least 1 damage: -0.4 becomes -1. So the damage branch below always
			// runs.
			if(i_fValue > -1.0f)
			    i_fValue	= -1.0f;
			formulaTarget.currentStatus.hp	+= (int)i_fValue;

			if(i_fValue < 0.0f)
			{
				formulaTarget.OnDamage(m_avatarCaster, i_fValue, m_isCritical);
				m_avatarCaster.formula.OnHitAvatar(formulaTarget.avatar, i_fValue);
				SceneState_Level.instance.commentManagerLevel.OnDamage( m_avatarCaster, formulaTarget.avatar );
			}
			break;
		case Formula.eValue.hp_magicdefensivepower:
			m_isCritical = m_avatarCaster.formula.currentStatus.isCritical;
			if (AvatarManager.instance.IsPlayer(m_avatarCaster))
			{
				EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCalcCount.Value++;
				if (m_isCritical)
				{
					EndLevel_Info.GetAdditionalHeroOptionValue(m_avatarCaster.formula.currentStatus.playHeroInfo.char_no).criticalCount.Value++;
				}
			}

			// Same pipeline as the physical case above, with magicDefensivePower in place of
			// attackDefensivePower.
			i_fValue			*= -i_fValue / (-i_fValue + formulaTarget.currentStatus.magicDefensivePower);
			i_fValue			*= Mathf.Clamp01(1.0f - formulaTarget.currentStatus.GetResistRate(formulaBase.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type));
			if( effectInfo.isSkillAtack )
				i_fValue		*= Mathf.Clamp01(1.0f - formulaTarget.currentStatus.skillDamageDown);
			i_fValue			*= Mathf.Clamp01(1.0f - formulaTarget.currentStatus.fighterDamageDown);
			i_fValue			*= !m_isCritical ? (1.0f) : formulaBase.currentStatus.criticalAmpRate;
		    if(i_fValue > -1.0f)
			    i_fValue	= -1.0f;
			formulaTarget.currentStatus.hp	+= (int)i_fValue;

			if(i_fValue < 0.0f)
			{
				formulaTarget.OnDamage(m_avatarCaster, i_fValue, m_isCritical);
				m_avatarCaster.formula.OnHitAvatar(formulaTarget.avatar, i_fValue);
				SceneState_Level.instance.commentManagerLevel.OnDamage( m_avatarCaster, formulaTarget.avatar );
			}
			break;
		case Formula.eValue.hp_damagereflection:
			// Reflected damage is cut by reflectionDamageDecrease. For example, -50 with 0.2
			// becomes -40. No damage notifications are sent.
			i_fValue	-= i_fValue * formulaTarget.currentStatus.reflectionDamageDecrease;
			formulaTarget.currentStatus.hp	+= (int)i_fValue;
			break;
		case Formula.eValue.hp_recoveryPerDamage:
			formulaTarget.currentStatus.hp	+= (int)i_fValue;
			break;
		// After raising the bonus, each status with hp above 0 recomputes its max hp, is refilled
		// to it and copies that into NetSyncHp. Statuses at 0 or below are skipped.
		case Formula.eValue.maxhp_add:
			formulaTarget.formulaValue.maxHpAdd				+= (int)i_fValue;
			Dictionary<Play_Hero_Info, Formula_Status>.Enumerator maxHpAddEnumerator = formulaTarget.statusEnumerator;
			while(maxHpAddEnumerator.MoveNext())
			{
				Formula_Status item	= maxHpAddEnumerator.Current.Value;
				if(item.hp <= 0) continue;
				item.Calculate_MaxHp();
				item.hp			= item.maxHp;
				item.NetSyncHp	= item.hp;
			}
			break;
		case Formula.eValue.maxhp_rate:
			formulaTarget.formulaValue.maxHpRate				+= i_fValue;
			Dictionary<Play_Hero_Info, Formula_Status>.Enumerator maxHpRateEnumerator = formulaTarget.statusEnumerator;
			while(maxHpRateEnumerator.MoveNext())
			{
				Formula_Status item	= maxHpRateEnumerator.Current.Value;
				if(item.hp <= 0) continue;
				item.Calculate_MaxHp();
				item.hp			= item.maxHp;
				item.NetSyncHp	= item.hp;
			}
			break;
		// The plain stat cases only accumulate into formulaValue. The int casts on the _add fields
		// truncate toward zero in both directions, so +2.7 adds 2 and the reversing -2.7 removes
		// 2.
		case Formula.eValue.movespeed_add:
			formulaTarget.formulaValue.moveSpeedAdd				+= i_fValue;
			break;
		case Formula.eValue.movespeed_rate:
			formulaTarget.formulaValue.moveSpeedRate			+= i_fValue;
			break;
		case Formula.eValue.attackspeed_rate:
			formulaTarget.formulaValue.attackSpeedRate			+= i_fValue;
			break;
		case Formula.eValue.attackpower_add:
			formulaTarget.formulaValue.attackPowerAdd			+= (int)i_fValue;
			break;
		case Formula.eValue.attackpower_rate:
			formulaTarget.formulaValue.attackPowerRate			+= i_fValue;
			break;
		case Formula.eValue.magicpower_add:
			formulaTarget.formulaValue.magicPowerAdd			+= (int)i_fValue;
			break;
		case Formula.eValue.magicpower_rate:
			formulaTarget.formulaValue.magicPowerRate			+= i_fValue;
			break;
		case Formula.eValue.allpower_add:
			formulaTarget.formulaValue.allPowerAdd				+= (int)i_fValue;
			break;
		case Formula.eValue.allpower_rate:
			formulaTarget.formulaValue.allPowerRate 			+= i_fValue;
			break;
		case Formula.eValue.attackdefensivepower_add:
			formulaTarget.formulaValue.attackDefensivePowerAdd	+= (int)i_fValue;
			break;
		case Formula.eValue.attackdefensivepower_rate:
			formulaTarget.formulaValue.attackDefensivePowerRate	+= i_fValue;
			break;
		case Formula.eValue.magicdefensivepower_add:
			formulaTarget.formulaValue.magicDefensivePowerAdd	+= (int)i_fValue;
			break;
		case Formula.eValue.magicdefensivepower_rate:
			formulaTarget.formulaValue.magicDefensivePowerRate	+= i_fValue;
			break;
		case Formula.eValue.alldefensivepower_add:
			formulaTarget.formulaValue.allDefensivePowerAdd		+= (int)i_fValue;
			break;
		case Formula.eValue.alldefensivepower_rate:
			formulaTarget.formulaValue.allDefensivePowerRate	+= i_fValue;
			break;
		case Formula.eValue.skillcooltime_rate:
			formulaTarget.formulaValue.skillCoolTimeRate		+= i_fValue;
			break;
		case Formula.eValue.critical_add:
			formulaTarget.formulaValue.criticalAdd				+= i_fValue;
			break;
		case Formula.eValue.criticalamprate_add:
			formulaTarget.formulaValue.criticalAmpRateAdd		+= i_fValue;
			break;
		case Formula.eValue.hprecoveryperdamage_rate:
			formulaTarget.formulaValue.hpRecoveryPerDamageRate	+= i_fValue;
			break;
		case Formula.eValue.damagereflection_rate:
			formulaTarget.formulaValue.damageReflectionRate		+= i_fValue;
			break;
		case Formula.eValue.reflectiondamagedecrease_rate:
			formulaTarget.formulaValue.reflectionDamageDecreaseRate	+= i_fValue;
			break;
		case Formula.eValue.typeskillcast_add:
			formulaTarget.formulaValue.typeSkillCastAdd			+= i_fValue;
			break;
		case Formula.eValue.iceresistrate_add:
			formulaTarget.formulaValue.AddResistRateAdd( Hero_Formula_Info.eType.Ice, i_fValue);
			break;
		case Formula.eValue.fireresistrate_add:
			formulaTarget.formulaValue.AddResistRateAdd( Hero_Formula_Info.eType.Fire, i_fValue);
			break;
		case Formula.eValue.electricresistrate_add:
			formulaTarget.formulaValue.AddResistRateAdd( Hero_Formula_Info.eType.Electric, i_fValue);
			break;
		case Formula.eValue.earthresistrate_add:
			formulaTarget.formulaValue.AddResistRateAdd( Hero_Formula_Info.eType.Earth, i_fValue);
			break;
		case Formula.eValue.allresistrate_add:
			formulaTarget.formulaValue.allResistRateAdd			+= i_fValue;
			break;
		case Formula.eValue.icetypeskillblock_add:
			formulaTarget.formulaValue.AddTypeSkillBlockAdd( Hero_Formula_Info.eType.Ice, i_fValue);
			break;
		case Formula.eValue.firetypeskillblock_add:
			formulaTarget.formulaValue.AddTypeSkillBlockAdd( Hero_Formula_Info.eType.Fire, i_fValue);
			break;
		case Formula.eValue.electrictypeskillblock_add:
			formulaTarget.formulaValue.AddTypeSkillBlockAdd( Hero_Formula_Info.eType.Electric, i_fValue);
			break;
		case Formula.eValue.earthtypeskillblock_add:
			formulaTarget.formulaValue.AddTypeSkillBlockAdd( Hero_Formula_Info.eType.Earth, i_fValue);
			break;
		case Formula.eValue.alltypeskillblock_add:
			formulaTarget.formulaValue.allTypeSkillBlockAdd		+= i_fValue;
			break;
		case Formula.eValue.friendtime:
			formulaTarget.formulaValue.friendTime				+= i_fValue;
			break;
		case Formula.eValue.goldbonus_rate:
			formulaTarget.formulaValue.goldBonusRate			+= i_fValue;
			break;
		case Formula.eValue.expbonus_rate:
			formulaTarget.formulaValue.expBonusRate				+= i_fValue;
			break;
		case Formula.eValue.mprecovery_rate:
			formulaTarget.formulaValue.mpRecoveryRate			+= i_fValue;
			break;
		case Formula.eValue.healing_power_rate:
			formulaTarget.formulaValue.healingPowerRate			+= i_fValue;
			break;
		case Formula.eValue.honorbonus_rate:
			formulaTarget.formulaValue.honorBonusRate			+= i_fValue;
			break;
		// A buff raises the block rate. A debuff only flashes the hit shader and returns 0, so
		// Activate creates no particle and Deactivate reverses nothing.
		case Formula.eValue.comboattackblock_rate:
			if( effectInfo.IsBuff )
			{
				formulaTarget.formulaValue.comboAttackBlockRate	+= i_fValue;
			}
			else
			{
				if( null != formulaTarget.avatar.shaderColorPropertyHit )
				{
					formulaTarget.avatar.shaderColorPropertyHit.Activate();
				}
				return 0.0f;
			}
			break;
		case Formula.eValue.bossdamage_add:
			// The buff adds both a rate and the integer SrcValueInt. The sign of i_fValue decides
			// whether the integer is added or subtracted (a zero one by whether it is added yet),
			// so the negated call from Deactivate removes what Activate added.
			if( effectInfo.IsBuff )
			{
				if( 0.0f < i_fValue || (0.0f == i_fValue && !m_isBossDamageValueAdded) )
				{
					formulaTarget.formulaValue.bossDamageAddRate	+= i_fValue;
					formulaTarget.formulaValue.bossDamageValue		+= (int)effectInfo.SrcValueInt;
					m_isBossDamageValueAdded = true;
				}
				else
				{
					formulaTarget.formulaValue.bossDamageAddRate	+= i_fValue;
					formulaTarget.formulaValue.bossDamageValue		-= (int)effectInfo.SrcValueInt;
					m_isBossDamageValueAdded = false;
				}
			}
			else
			{
				// The debuff path deals damage reduced by bossDamageAddDefensivePower, with the
				// same minimum of 1 as above. For example, -200 with 0.25 becomes -150. It reuses
				// m_isCritical from its last assignment instead of rolling it.
				m_isBossDamageAdd = true;
				i_fValue		*= Mathf.Clamp01(1.0f - formulaTarget.currentStatus.bossDamageAddDefensivePower);
				if(i_fValue > -1.0f)
					i_fValue	= -1.0f;
				formulaTarget.currentStatus.hp	+= (int)i_fValue;

				formulaTarget.OnDamage(m_avatarCaster, i_fValue, m_isCritical);
			}
			break;
		// Flags this effect as mp recovery and adds the truncated amount to mp.
		case Formula.eValue.mp:
			m_isMpRecovery					= true;
			formulaTarget.mp				+= (int)i_fValue;
			break;
		case Formula.eValue.skilldamagedown_rate:
			formulaTarget.formulaValue.skillDamageDown			+= i_fValue;
			break;
		case Formula.eValue.bossdamageadd_defensivepower_rate:
			formulaTarget.formulaValue.bossDamageAddDefensivePower	+= i_fValue;
			break;
		// Only recolors the avatar's shaders and changes no stat. The value is still returned
		// unchanged, so a non-zero amount creates a particle.
		case Formula.eValue.knockbackActionBlock:
			if( null != formulaTarget.avatar.shaderColorPropertyHit )
			{
				formulaTarget.avatar.shaderColorPropertyHit.SetColor(Color.black);
				formulaTarget.avatar.shaderColorPropertyEffect.color = new Color(0.090196f, 0.443137f, 0.929411f);
				formulaTarget.avatar.shaderColorPropertyEffect.Activate();
			}
			break;
		// An unhandled value name is logged and applies nothing.
		default:
			Debug.LogWarning("SetTargetValue - Find failed formula value : " + effectInfo.DestValueName);
			return 0.0f;
		}

		return i_fValue;
	}

	/// <summary>
	/// Replays a value already computed elsewhere. It is written through ApplyTargetValue without
	/// defense, critical or minimum-damage rules, then followed by the same particle, skill hook,
	/// HUD and death check as Activate. The particle created here is not kept, so nothing in this
	/// method destroys it.
	/// </summary>
	public static void OnNetFormula_Event
	(
		Formula		formula
	,	Effect_Info	effectInfo
	,	int			deadSkillIndex
	,	Avatar		caster
	,	float		eventValue
	,	bool		isCritical
	)
	{
		if( null == formula.avatar || null == caster ) return ;
		// formula stands for the target, and ApplyTargetValue decides from DestFormula whether the
		// caster's formula receives the value instead.
		ApplyTargetValue(formula, caster, effectInfo, eventValue, isCritical);
		
		if( Mathf.Abs( eventValue ) > float.Epsilon )
		{
			Transform transformParent = formula.avatar.transform;
			if (formula != null)
			if (formula.avatar != null)
			if (formula.avatar.effectPivotObject != null)
				transformParent = formula.avatar.effectPivotObject.transform;

			FxManager.instance.CreateFx( effectInfo.FxName, transformParent, Vector3.zero );
		}

		formula.OnSkillEffect(caster, effectInfo);
		OnNetFormula_Event_Create_UI_Hud_Text(effectInfo, formula, caster, eventValue, isCritical);

		if( formula.isDead )
		{
			formula.OnDead(deadSkillIndex, caster);
		}
	}

	/// <summary>
	/// Shows floating text over the destination avatar and then its hp bar. It stops early when the
	/// info, ShowHUD, the caster, the destination avatar or the text is missing.
	/// </summary>
	protected static void OnNetFormula_Event_Create_UI_Hud_Text
	(
		Effect_Info	effectInfo
	,	Formula targetFormula
	,	Avatar caster
	,	float eventValue
	,	bool isCritical
	)
	{
		if (effectInfo == null) return ;
		if( effectInfo.ShowHUD == false ) return ;
		if( caster == null ) return ;

		// This overload resolves the destination from the explicit target and caster rather than
		// from an effect instance.
		Formula formulaDest	= Formula_Effect.GetFormula(effectInfo.DestFormula, targetFormula, caster);
		if(formulaDest == null || null == formulaDest.avatar) return;

		// An empty string also skips the hp bar below, because this return comes before it.
		string hudString = GetHUDString(effectInfo, eventValue);
		if( string.IsNullOrEmpty(hudString) )
			return ;

		// The option only gates the floating text. The hp bar below is still shown when the option
		// is off.
		if( GameOption.EnableHud )
		{
			switch ( Formula_Effect.GetHUDType(effectInfo, isCritical) )
			{
			case Formula_Effect.eHUDType.damage:
				// bossdamage_add damage always uses the critical prefab, even without a critical.
				if (effectInfo.DestValueName == Formula.eValue.bossdamage_add)
				{
					UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage_Critical", formulaDest.avatar.figure.targetingPivotTransform, formulaDest.avatar.height, GetHUDString(effectInfo, eventValue), GetHUDColor(effectInfo, targetFormula, formulaDest, eventValue, isCritical));
				}
				else
					UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage", formulaDest.avatar.figure.targetingPivotTransform, formulaDest.avatar.height, GetHUDString(effectInfo, eventValue), GetHUDColor(effectInfo, targetFormula, formulaDest, eventValue, isCritical));
				break;
			case Formula_Effect.eHUDType.criticaldamage:
				UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage_Critical", formulaDest.avatar.figure.targetingPivotTransform, formulaDest.avatar.height, GetHUDString(effectInfo, eventValue), GetHUDColor(effectInfo, targetFormula, formulaDest, eventValue, isCritical));
				// Only critical hits by a player caster trigger the level notice and a short
				// vibration.
				if (AvatarManager.instance.IsPlayer(caster))
				{
					SceneState_Level.instance.mainPanel.levelNoticePanel.criticalNoticeText.StartTextEffect();
					VibrateFacade.VibrateBattle(0.1f);
				}
				break;
			default :
				// A combo-block debuff shows a localized label in yellow instead of the formatted
				// value.
				if (effectInfo.DestValueName == Formula.eValue.comboattackblock_rate)
				{
					if (effectInfo.IsBuff)
						UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", formulaDest.avatar.figure.targetingPivotTransform, formulaDest.avatar.height, GetHUDString(effectInfo, eventValue), GetHUDColor(effectInfo, targetFormula, formulaDest, eventValue, isCritical));
					else
						UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", formulaDest.avatar.figure.targetingPivotTransform, formulaDest.avatar.height, LocaleString.Find("Level.FormulaStatus.ComboAttackBlock"), Color.yellow);
				}
				else
					UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", formulaDest.avatar.figure.targetingPivotTransform, formulaDest.avatar.height, GetHUDString(effectInfo, eventValue), GetHUDColor(effectInfo, targetFormula, formulaDest, eventValue, isCritical));
				break;
			}
		}

		// Shows the hp bar when the avatar has a HUD, passing 999999.
		if (formulaDest.avatar.avatarHUD == null) return ;
		formulaDest.avatar.avatarHUD.ShowHpProgress(999999);
	}

	/// <summary>
	/// Writes a received value into the destination formula with the same value-name dispatch as
	/// SetTargetValue, but without recomputing anything. Only the caster or target DestFormula
	/// resolve; any other setting, or an immune target, applies nothing. Hp damage cases are not
	/// clamped to at least 1 here, and no flags on an effect instance are set.
	/// </summary>
	public static void ApplyTargetValue
	(
		Formula		targetFormula
	,	Avatar		caster
	,	Effect_Info	effectInfo
	,	float		eventValue
	,	bool		isCritical
	)
	{
		Formula formulaTarget = null;
		if(effectInfo.DestFormula == Effect_Info.eFormula.caster)
			formulaTarget = caster.formula;
		else if(effectInfo.DestFormula == Effect_Info.eFormula.target)
			formulaTarget = targetFormula;

		if(formulaTarget == null)
			return ;

		if( formulaTarget.IsImmune(effectInfo) ) return ;

		switch (effectInfo.DestValueName)
		{
		case Formula.eValue.hp:
			if(eventValue > 0.0f)
			{
				formulaTarget.OnHeal(caster, eventValue);
			}
			else if(eventValue < 0.0f)
			{
				formulaTarget.currentStatus.hp	+= (int)eventValue;
				formulaTarget.OnDamage(caster, eventValue, isCritical);
				caster.formula.OnHitAvatar(formulaTarget.avatar, eventValue);
				SceneState_Level.instance.commentManagerLevel.OnDamage( caster, formulaTarget.avatar );
			}
			break;
		case Formula.eValue.hp_attackdefensivepower:
			// The value is added to hp whatever its sign. A positive value raises hp without
			// calling OnHeal, and only a negative one sends the damage notifications.
			formulaTarget.currentStatus.hp	+= (int)eventValue;

			if(eventValue < 0.0f)
			{
				formulaTarget.OnDamage(caster, eventValue, isCritical);
				caster.formula.OnHitAvatar(formulaTarget.avatar, eventValue);
				SceneState_Level.instance.commentManagerLevel.OnDamage( caster, formulaTarget.avatar );
			}
			break;
		case Formula.eValue.hp_magicdefensivepower:
			formulaTarget.currentStatus.hp	+= (int)eventValue;

			if(eventValue < 0.0f)
			{
				formulaTarget.OnDamage(caster, eventValue, isCritical);
				caster.formula.OnHitAvatar(formulaTarget.avatar, eventValue);
				SceneState_Level.instance.commentManagerLevel.OnDamage( caster, formulaTarget.avatar );
			}
			break;
		case Formula.eValue.hp_damagereflection:
			formulaTarget.currentStatus.hp	+= (int)eventValue;
			break;
		case Formula.eValue.hp_recoveryPerDamage:
			formulaTarget.currentStatus.hp	+= (int)eventValue;
			break;
		// Same refill rule as SetTargetValue: living statuses get their max hp recomputed and hp
		// set to it, and statuses at 0 or below are skipped.
		case Formula.eValue.maxhp_add:
			formulaTarget.formulaValue.maxHpAdd				+= (int)eventValue;
			Dictionary<Play_Hero_Info, Formula_Status>.Enumerator maxHpAddEnumerator = formulaTarget.statusEnumerator;
			while(maxHpAddEnumerator.MoveNext())
			{
				Formula_Status item	= maxHpAddEnumerator.Current.Value;
				if(item.hp <= 0) continue;
				item.Calculate_MaxHp();
				item.hp			= item.maxHp;
				item.NetSyncHp	= item.hp;
			}
			break;
		case Formula.eValue.maxhp_rate:
			formulaTarget.formulaValue.maxHpRate				+= eventValue;		
			Dictionary<Play_Hero_Info, Formula_Status>.Enumerator maxHpRateEnumerator = formulaTarget.statusEnumerator;
			while(maxHpRateEnumerator.MoveNext())
			{
				Formula_Status item	= maxHpRateEnumerator.Current.Value;
				if(item.hp <= 0) continue;
				item.Calculate_MaxHp();
				item.hp			= item.maxHp;
				item.NetSyncHp	= item.hp;
			}
			break;
		case Formula.eValue.movespeed_add:
			formulaTarget.formulaValue.moveSpeedAdd				+= eventValue;
			break;
		case Formula.eValue.movespeed_rate:
			formulaTarget.formulaValue.moveSpeedRate			+= eventValue;
			break;
		case Formula.eValue.attackspeed_rate:
			formulaTarget.formulaValue.attackSpeedRate			+= eventValue;
			break;
		case Formula.eValue.attackpower_add:
			formulaTarget.formulaValue.attackPowerAdd			+= (int)eventValue;
			break;
		case Formula.eValue.attackpower_rate:
			formulaTarget.formulaValue.attackPowerRate			+= eventValue;
			break;
		case Formula.eValue.magicpower_add:
			formulaTarget.formulaValue.magicPowerAdd			+= (int)eventValue;
			break;
		case Formula.eValue.magicpower_rate:
			formulaTarget.formulaValue.magicPowerRate			+= eventValue;
			break;
		case Formula.eValue.allpower_add:
			formulaTarget.formulaValue.allPowerAdd				+= (int)eventValue;
			break;
		case Formula.eValue.allpower_rate:
			formulaTarget.formulaValue.allPowerRate 			+= eventValue;
			break;
		case Formula.eValue.attackdefensivepower_add:
			formulaTarget.formulaValue.attackDefensivePowerAdd	+= (int)eventValue;
			break;
		case Formula.eValue.attackdefensivepower_rate:
			formulaTarget.formulaValue.attackDefensivePowerRate	+= eventValue;
			break;
		case Formula.eValue.magicdefensivepower_add:
			formulaTarget.formulaValue.magicDefensivePowerAdd	+= (int)eventValue;
			break;
		case Formula.eValue.magicdefensivepower_rate:
			formulaTarget.formulaValue.magicDefensivePowerRate	+= eventValue;
			break;
		case Formula.eValue.alldefensivepower_add:
			formulaTarget.formulaValue.allDefensivePowerAdd		+= (int)eventValue;
			break;
		case Formula.eValue.alldefensivepower_rate:
			formulaTarget.formulaValue.allDefensivePowerRate	+= eventValue;
			break;
		case Formula.eValue.skillcooltime_rate:
			formulaTarget.formulaValue.skillCoolTimeRate		+= eventValue;
			break;
		case Formula.eValue.critical_add:
			formulaTarget.formulaValue.criticalAdd				+= eventValue;
			break;
		case Formula.eValue.criticalamprate_add:
			formulaTarget.formulaValue.criticalAmpRateAdd		+= eventValue;
			break;
		case Formula.eValue.hprecoveryperdamage_rate:
			formulaTarget.formulaValue.hpRecoveryPerDamageRate	+= eventValue;
			break;
		case Formula.eValue.damagereflection_rate:
			formulaTarget.formulaValue.damageReflectionRate		+= eventValue;
			break;
		case Formula.eValue.reflectiondamagedecrease_rate:
			formulaTarget.formulaValue.reflectionDamageDecreaseRate	+= eventValue;
			break;
		case Formula.eValue.typeskillcast_add:
			formulaTarget.formulaValue.typeSkillCastAdd			+= eventValue;
			break;
		case Formula.eValue.iceresistrate_add:
			formulaTarget.formulaValue.AddResistRateAdd( Hero_Formula_Info.eType.Ice, eventValue);
			break;
		case Formula.eValue.fireresistrate_add:
			formulaTarget.formulaValue.AddResistRateAdd( Hero_Formula_Info.eType.Fire, eventValue);
			break;
		case Formula.eValue.electricresistrate_add:
			formulaTarget.formulaValue.AddResistRateAdd( Hero_Formula_Info.eType.Electric, eventValue);
			break;
		case Formula.eValue.earthresistrate_add:
			formulaTarget.formulaValue.AddResistRateAdd( Hero_Formula_Info.eType.Earth, eventValue);
			break;
		case Formula.eValue.allresistrate_add:
			formulaTarget.formulaValue.allResistRateAdd			+= eventValue;
			break;
		case Formula.eValue.icetypeskillblock_add:
			formulaTarget.formulaValue.AddTypeSkillBlockAdd( Hero_Formula_Info.eType.Ice, eventValue);
			break;
		case Formula.eValue.firetypeskillblock_add:
			formulaTarget.formulaValue.AddTypeSkillBlockAdd( Hero_Formula_Info.eType.Fire, eventValue);
			break;
		case Formula.eValue.electrictypeskillblock_add:
			formulaTarget.formulaValue.AddTypeSkillBlockAdd( Hero_Formula_Info.eType.Electric, eventValue);
			break;
		case Formula.eValue.earthtypeskillblock_add:
			formulaTarget.formulaValue.AddTypeSkillBlockAdd( Hero_Formula_Info.eType.Earth, eventValue);
			break;
		case Formula.eValue.alltypeskillblock_add:
			formulaTarget.formulaValue.allTypeSkillBlockAdd		+= eventValue;
			break;
		case Formula.eValue.friendtime:
			formulaTarget.formulaValue.friendTime				+= eventValue;
			break;
		case Formula.eValue.goldbonus_rate:
			formulaTarget.formulaValue.goldBonusRate			+= eventValue;
			break;
		case Formula.eValue.expbonus_rate:
			formulaTarget.formulaValue.expBonusRate				+= eventValue;
			break;
		case Formula.eValue.mprecovery_rate:
			formulaTarget.formulaValue.mpRecoveryRate			+= eventValue;
			break;
		case Formula.eValue.healing_power_rate:
			formulaTarget.formulaValue.healingPowerRate			+= eventValue;
			break;
		case Formula.eValue.honorbonus_rate:
			formulaTarget.formulaValue.honorBonusRate			+= eventValue;
			break;
		// A combo-block debuff only flashes the hit shader, as in SetTargetValue.
		case Formula.eValue.comboattackblock_rate:
			if( effectInfo.IsBuff )
			{
				formulaTarget.formulaValue.comboAttackBlockRate	+= eventValue;
			}
			else
			{
				if( null != formulaTarget.avatar.shaderColorPropertyHit )
				{
					formulaTarget.avatar.shaderColorPropertyHit.Activate();
				}
			}
			break;
		// Applies the received value to hp and calls OnDamage whatever the effect's IsBuff
		// setting. The buff bookkeeping of bossDamageAddRate and bossDamageValue is not touched on
		// this path.
		case Formula.eValue.bossdamage_add:
			formulaTarget.currentStatus.hp	+= (int)eventValue;
			formulaTarget.OnDamage(caster, eventValue, isCritical);
			break;
		// Adds the truncated amount to mp without setting m_isMpRecovery, because this static path
		// has no instance.
		case Formula.eValue.mp:
			formulaTarget.mp				+= (int)eventValue;
			break;
		case Formula.eValue.skilldamagedown_rate:
			formulaTarget.formulaValue.skillDamageDown			+= eventValue;
			break;
		case Formula.eValue.bossdamageadd_defensivepower_rate:
			formulaTarget.formulaValue.bossDamageAddDefensivePower	+= eventValue;
			break;
		case Formula.eValue.knockbackActionBlock:
			if( null != formulaTarget.avatar.shaderColorPropertyHit )
			{
				formulaTarget.avatar.shaderColorPropertyHit.SetColor(Color.black);
				formulaTarget.avatar.shaderColorPropertyEffect.color = new Color(0.090196f, 0.443137f, 0.929411f);
				formulaTarget.avatar.shaderColorPropertyEffect.Activate();
			}
			break;
		// An unhandled value name is only logged.
		default:
			Debug.LogWarning("SetTargetValue - Find failed formula value : " + effectInfo.DestValueName);
			break;
		}
	}

	/// <summary>
	/// True only when the effect is a NetFormula_Effect_Dot or NetFormula_Effect_Passive instance,
	/// including their subclasses, since the check uses "is".
	/// </summary>
	public static bool IsUINetFormulaEffect(Formula_Effect effect)
	{
		if(effect is NetFormula_Effect_Dot || effect is NetFormula_Effect_Passive)
		{
			return true;
		}
		return false;		
	}
}
