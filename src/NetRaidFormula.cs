/*
 * Keeps a raid hero's stats in step with the network. IsNetLocal is the switch used throughout:
 * when the owner avatar is missing or local, updates and incoming effects are skipped. Otherwise,
 * damage and heal aimed at this hero are sent through the owner avatar rather than applied here,
 * and OnProcessDamage applies the result that comes back. Mana gain, reflection and HP-per-hit
 * effects are built from the hero's formula info once a hit is resolved. Max-HP changes are
 * reported to NetPlayManager by the hero's char_no.
 */
using UnityEngine;

using System.Collections.Generic;

public class NetRaidFormula : Formula
{
    /// <summary>
    /// Null when the avatar is not an Avatar_NetRaid, or when built from a single Play_Hero_Info;
    /// IsNetLocal then reports true.
    /// </summary>
    protected Avatar_NetRaid OwnerNetAvatar;
    public NetRaidFormula( Avatar avatar, Play_Hero_Info[] playHeroInfos )
        :base( avatar, playHeroInfos )
    {
        OwnerNetAvatar = avatar as Avatar_NetRaid;
    }

    public NetRaidFormula(Play_Hero_Info playHeroInfo)
        : base(playHeroInfo)
    {
        OwnerNetAvatar = null;
    }
    public override bool IsNetFormula()             { return true; }

    // 오너 아바타가 없는 경우 true,
    // 캐릭터 레이드에 연결된 오너의 아바타가 로컬일 경우 true
    // 아바타가 네트워크 매니저에서 관리한다면 false (다른 이의 아바타가 연결되어 있는 경우이므로 그 값은 로컬 정보가 아님)
    public bool IsNetLocal() { return (OwnerNetAvatar == null) || (OwnerNetAvatar.IsNetLocal() == true); }

    /// <summary>
    /// Builds a throwaway formula with no owner and refreshes its status, so maxHp is derived from
    /// the hero data alone. Returns 0 for a null hero.
    /// </summary>
    public static int GetHeroMaxHP(Play_Hero_Info playHeroInfo)
    {
        if (playHeroInfo != null)
        {
            NetRaidFormula nRF = new NetRaidFormula(playHeroInfo);
            nRF.currentStatus.Refresh();

            return nRF.currentStatus.maxHp;
        }
        return 0;
    }

    /// <summary>
    /// Runs only on the local side. It scans every status and forwards the move speed to each one
    /// whose hero record index matches heroIndex; if none match, nothing happens.
    /// </summary>
    public void NetSync(int heroIndex, float moveSpeed)
    {
        if (IsNetLocal() == true)
        {
            var enumerator = statusEnumerator;
            while (enumerator.MoveNext())
            {
                var keyVal = enumerator.Current;
                if (keyVal.Key.recordHeroInfo.Index.Value == heroIndex)
                    keyVal.Value.NetSync(moveSpeed);
            }
        }
    }

    /// <summary>
    /// Local owners reject effects here, so effects reach a local raid hero only through base calls
    /// such as those in CreateSpawnSkillEffect.
    /// </summary>
    public override bool CreateFormula_Effect( Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster )
    {
        if(IsNetLocal() == true)
            return false;

        return base.CreateFormula_Effect( i_effectinfo, i_iDeadSkillIndex, i_avatarCaster );
    }

    public override void Update()
    {
        if (IsNetLocal() == true)
        {
            // $$ 로컬일 경우의 업데이트는 처리하지 않는다!!
        }
        else
        {
            base.Update();
        }
    }

	/// <summary>
	/// The base transformation always runs. Only the non-local side then reports the new max HP and
	/// current HP for the hero's char_no.
	/// </summary>
	public override void OnMetamorphosisHero( Formula_Status targetFormulaStatus, Record_Hero_Info info )
    {
		base.OnMetamorphosisHero( targetFormulaStatus, info );
		
        if (IsNetLocal() == true)
        {
            // $$ 로컬일 경우의 업데이트는 처리하지 않는다!!
            return;
        }

        NetPlayManager.instance.SettingMaxHP(targetFormulaStatus.playHeroInfo.char_no, targetFormulaStatus.maxHp, targetFormulaStatus.hp);
    }

    public override void OnHPUpdateTheStatus(Formula_Status formulaStatus, int value)
    {
        // No Action
    }

    /// <summary>
    /// The single value is reported as both max HP and current HP.
    /// </summary>
    public override void OnHPSetTheStatus(Formula_Status formulaStatus, int value)
    {
        if (IsNetLocal() == false)
            NetPlayManager.instance.SettingMaxHP(formulaStatus.playHeroInfo.char_no, value, value);
    }

    public override void HealHpMax()
    {
    }

    public override void AddExp(int i_iAddExp)
    {
    }

    /// <summary>
    /// When IsNetLocal is false, OwnerNetAvatar is non-null, so damage can be sent through it. It
    /// is sent only if the caster is an Avatar_NetRaid and the hero data is present; otherwise it
    /// is dropped. No HP is changed here; OnProcessDamage applies the total later.
    /// </summary>
    public override void OnDamage( Avatar i_avatarCaster, float i_fDamage, bool i_Critical, int formulaValue = 0)
    {
        if (IsNetLocal() == true)
        {
            // $$ 로컬일 경우의 업데이트는 처리하지 않는다!!
            return;
        }

        if ( i_avatarCaster == avatar)
            return;
        
        Avatar_NetRaid casterAvatarNet = i_avatarCaster as Avatar_NetRaid;
        if (casterAvatarNet != null && currentStatus != null && currentStatus.playHeroInfo != null)
        {
            long charNoThis = currentStatus.playHeroInfo.char_no;
            OwnerNetAvatar.SendDamage( casterAvatarNet.GetNetInfo(),
                charNoThis, i_fDamage, i_Critical, formulaValue);
        }

    }

    /// <summary>
    /// HP is set from totalHP before the local check, so local heroes still take the synced total
    /// even though the rest is skipped.
    /// </summary>
    public void OnProcessDamage(Avatar_NetRaid casterAvatarNet, float damage, int totalHP)
    {
        currentStatus.hp = totalHP;
        if (currentStatus.hp <= 0)
        {//죽음 form이 없기때문에 OnDead등을 그냥 직접 부르고 있지 않음.
 
        }
        if (IsNetLocal() == true)
        {
            // $$ 로컬일 경우의 업데이트는 처리하지 않는다!!
            return;
        }


		if( AvatarManager.instance.IsPlayer( avatar ) )
		{
			avatar.avatarController.OnDamage( casterAvatarNet );
			SceneState_Level.instance.mainPanel.playerPanel.CheckAndTryTagHero();
		}
        // Damage arrives negative, so the -1f turns it into mana gain. Example: damage -100, rate
        // 0.1, mpRecovery 1 gives 10 mana, capped at MaxMpRecoveryPerOnce.
        float fMpRecoveryByDamage = damage * currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRateFromDamage * -1f * currentStatus.mpRecovery;
        mp += Mathf.Min(fMpRecoveryByDamage, currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce);

        // Example: damage -200 with damageReflection 0.1 gives -20, which passes the -1 threshold
        // and is sent back to the caster as an active effect carrying that value.
        float fReflectionDamage = damage * currentStatus.damageReflection;
        if (fReflectionDamage <= -1f)
        {
            Effect_Info EI = new Effect_Info();
            EI.Type = Effect_Info.eType.active;
            EI.SrcFormula = Effect_Info.eFormula.caster;
            EI.SrcValueName = Formula.eValue.srcvalue;      //실제 반사를 받고 있는 측(casterAvatorNet)의 상태 중(formula.eValue) value의 값(fReflection)
            EI.SrcValue = fReflectionDamage;
            EI.SrcValue_Max_Rate = 1f;
            EI.SrcValue_Min_Rate = 1f;
            EI.DestFormula = Effect_Info.eFormula.target;                                       //실제 반사를 시키는 측(this)
            EI.DestValueName = Formula.eValue.hp_damagereflection;                    //이 함수를 발생시킬 수 있는 Value (본래는 Physic Attack, Magic Attack)

            casterAvatarNet.formula.CreateFormula_Effect(EI, 0, avatar);
            
        }
        
    }

    /// <summary>
    /// Like OnDamage, heals are only sent through the owner for an Avatar_NetRaid caster with hero
    /// data present; nothing is applied locally here.
    /// </summary>
    public override void OnHeal( Avatar i_avatarCaster, float i_fHeal)
    {
        if (IsNetLocal() == true)
        {
            // $$ 로컬일 경우의 업데이트는 처리하지 않는다!!
            return;
        }

        Avatar_NetRaid casterAvatarNet = i_avatarCaster as Avatar_NetRaid;
        if (casterAvatarNet != null && currentStatus != null && currentStatus.playHeroInfo != null)
        {
            long charNoThis = currentStatus.playHeroInfo.char_no;
            OwnerNetAvatar.SendHeal(casterAvatarNet.GetNetInfo(),
                charNoThis, i_fHeal);
        }
    }
    
    /// <summary>
    /// Empty; raid hits are handled by OnHitNetAvatar, which also receives the formula value that
    /// caused the hit.
    /// </summary>
    public override void OnHitAvatar( Avatar i_avatarHit, float i_fDamage )
    {

    }

    public void OnHitNetAvatar(Avatar i_avatarHit, float i_fDamage, Formula.eValue formulaValue)
    {
        if (IsNetLocal() == true)
        {
            return;
        }

        if( i_avatarHit == avatar)
            return;

        // Every link of the hero data is checked, so a hero without formula info gains neither
        // mana nor HP from hits.
        if (currentStatus != null && currentStatus.playHeroInfo != null &&
            currentStatus.playHeroInfo.recordHeroInfo != null &&
            currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo != null)
        {
            float fMpRecoveryByHit = i_fDamage * currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRatePerDamage * -1f * currentStatus.mpRecovery;
            mp += Mathf.Min(fMpRecoveryByHit, currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce);

            // Hits caused by damage reflection do not grant HP per damage, so reflected damage
            // cannot trigger further healing.
            if (IsNetLocal() == false && formulaValue != Formula.eValue.hp_damagereflection)
            {
                // Example: damage -300 with hpRecoveryPerDamage 0.05 gives 15 HP, applied to this
                // formula as an active effect.
                float fHpRecoveryByHit = i_fDamage * currentStatus.hpRecoveryPerDamage * -1f;
                if (fHpRecoveryByHit >= 1f)
                {
                    Effect_Info EI = new Effect_Info();
                    EI.Type = Effect_Info.eType.active;
                    EI.SrcFormula = Effect_Info.eFormula.caster;
                    EI.SrcValueName = Formula.eValue.srcvalue;
                    EI.SrcValue = fHpRecoveryByHit;
                    EI.SrcValue_Max_Rate = 1f;
                    EI.SrcValue_Min_Rate = 1f;
                    EI.DestFormula = Effect_Info.eFormula.target;
                    EI.DestValueName = Formula.eValue.hp_recoveryPerDamage;

                    CreateFormula_Effect(EI, 0, i_avatarHit);
                }
                
            }
        }
    }

    /// <summary>
    /// Calls base.CreateFormula_Effect directly, so spawn effects apply even when the override
    /// would reject them for a local owner. Each effect of each action is applied, first for the
    /// listed skills, skipping indexes with no skill record, then for the hero's own spawn skill.
    /// </summary>
    public override void CreateSpawnSkillEffect(List<int> i_spawnSkillList )
    {
        if (i_spawnSkillList != null)
        {
            for (int iIndex = 0; iIndex < i_spawnSkillList.Count; iIndex++)
            {
                Hero_Skill_Info heroSkillInfo = new Hero_Skill_Info(i_spawnSkillList[iIndex]);
                if (heroSkillInfo.recordSkillInfo == null)
                    continue;

                for (int iIndex2 = 0; iIndex2 < heroSkillInfo.recordSkillInfo.ActionList.Length; iIndex2++)
                {
                    Action_Info actionInfo = heroSkillInfo.recordSkillInfo.ActionList[iIndex2];
                    for (int iIndex3 = 0; iIndex3 < actionInfo.EffectList.Length; iIndex3++)
                    {
                        Effect_Info effectInfo = actionInfo.EffectList[iIndex3];
                        base.CreateFormula_Effect(effectInfo, 0, avatar);
                    }
                }
            }
        }

        if (currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo != null && currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo != null)
        {

            for (int iIndex2 = 0; iIndex2 < currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo.ActionList.Length; iIndex2++)
            {
                Action_Info actionInfo = currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo.ActionList[iIndex2];
                for (int iIndex3 = 0; iIndex3 < actionInfo.EffectList.Length; iIndex3++)
                {
                    Effect_Info effectInfo = actionInfo.EffectList[iIndex3];
                    base.CreateFormula_Effect(effectInfo, 0, avatar);
                }
            }
        }

        // The refresh comes last so statuses pick up the effects added above.
        foreach (var status in m_dictionaryStatus)
        {
            // Effect_Active 를 사용하는 패시브 중 DoOnceOnStart 해야하는 것들이 있음
            status.Value.Refresh();
        }
    }
}
