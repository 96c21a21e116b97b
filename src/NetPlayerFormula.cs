using UnityEngine;

using GameKernel;

public class NetPlayerFormula : NetFormula
{
    protected Avatar_NetPlayer master;
    public NetPlayerFormula( Avatar avatar, Play_Hero_Info[] playHeroInfos )
        :base( avatar, playHeroInfos )
    {
        master = avatar as Avatar_NetPlayer;


        maxMp = 150f;
        mp = maxMp;
    }

    public NetPlayerFormula(Play_Hero_Info playHeroInfo)
        : base(playHeroInfo)
    {
        maxMp = 150f;
        mp = maxMp;
    }

    public override void Update() 
    {
        base.Update();

        // 마나 값. DPS에 따라 업데이트가 매우 빠르게 될 수 있다.
        // 이를 소수점 1자리 수까지만 다루어 속도를 조절한다.
        // 액션RPG에서는 0.1단위의 마나 업데이트가 크리티컬한 장애를 일으키지 않으리라 판단.
        mpRate = (float)System.Math.Round((double)(mp / maxMp), 1);
    }

    public override bool CreateFormula_Effect( Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster )
    {
        Avatar_Net casterNet = i_avatarCaster as Avatar_Net;
        if (casterNet == null || casterNet.LocalControlNetUnit == false)
        {
            return false;
        }


        if( isDead )
        {
            return false;
        }
        
        if( i_effectinfo == null )
        {
            return false;
        }
        
        if( IsIgnoreGroupIndex( (int)i_effectinfo.GroupIndex ) )
        {
            return false;
        }

        if (IsSuperArmorImmume(i_effectinfo))
        {
            return false;
        }
        
        // 카메라에 액션포스 주기 - Player Owner일 경우만.
        if( AvatarManager.instance.IsPlayer( i_avatarCaster ) )
            SceneState_Level.instance.mainCameraController.AddActionForce( avatar.gameObject.transform.position - i_avatarCaster.transform.position );
        
        NetFormula_Effect CreatedFormulaEffect = null;
        bool bAddIndexSet = true;

        switch( i_effectinfo.Type )
        {
            case Effect_Info.eType.active:
                if ((int)i_effectinfo.Index != 0)
                {
                    Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                    if ( FE != null )
                        return true;
                }
                CreatedFormulaEffect = new NetFormula_Effect_Active( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;

            case Effect_Info.eType.dot:
                if( i_effectinfo.FailPercentage > float.Epsilon && Random.Range( 0.1f, 100f ) < i_effectinfo.FailPercentage )
                    return false;
                
                if ((int)i_effectinfo.Index != 0)
                {
                    Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                    if ( FE != null )
                    {
                        FE.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet );
						if ( master != null )
							master.RestartPlayerFormulaEffect(FE as NetFormula_Effect);
                        return true;
                    }
                }
                CreatedFormulaEffect = new NetFormula_Effect_Dot( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;

            case Effect_Info.eType.passive:
                if( i_effectinfo.FailPercentage > float.Epsilon && Random.Range( 0.1f, 100f ) < i_effectinfo.FailPercentage )
                    return false;

                if( (int)i_effectinfo.Index != 0 )
                {
                    Formula_Effect FE = FindFormula_Effect( (int)i_effectinfo.Index );
                    if( FE != null )
                    {
                        bAddIndexSet = false;

                        FE.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet );
						if ( master != null )
							master.RestartPlayerFormulaEffect(FE as NetFormula_Effect);
                        return true;
                    }
                }
				CreatedFormulaEffect = new NetFormula_Effect_Passive( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;
				
            case Effect_Info.eType.stun:
                if( i_effectinfo.FailPercentage > float.Epsilon && Random.Range( 0.1f, 100f ) < i_effectinfo.FailPercentage )
                    return false;
                
                if ((int)i_effectinfo.Index != 0)
                {
                    Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                    if (FE != null)
                    {
                        bAddIndexSet = false;
						
                        FE.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet);
						if ( master != null )
							master.RestartPlayerFormulaEffect(FE as NetFormula_Effect);
                        return true;
                    }
                }
                CreatedFormulaEffect = new NetFormula_Effect_Stun( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false );
                break;
				
			case Effect_Info.eType.removebygroupindex:
                CreatedFormulaEffect = new NetFormula_Effect_RemoveByGroupIndex( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;
				
            case Effect_Info.eType.ignorebygroupindex:
                if ((int)i_effectinfo.Index != 0)
                {
                    Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                    if (FE != null)
                    {
                        bAddIndexSet = false;
						
                        FE.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet);
						if ( master != null )
							master.RestartPlayerFormulaEffect(FE as NetFormula_Effect);
                        return true;
                    }
                }
                CreatedFormulaEffect = new NetFormula_Effect_IgnoreByGroupIndex( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;

        case Effect_Info.eType.skillcooltimeadd:
            {
                CreatedFormulaEffect = new NetFormula_Effect_SkillCoolTimeAdd(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;
            }

        case Effect_Info.eType.allimmune:
        case Effect_Info.eType.physicalimmune:
        case Effect_Info.eType.magicalimmune:
        case Effect_Info.eType.physicalmagicalimmune:
#if UNITY_EDITOR
            Debug.Log("NetPlayer Immune " + i_effectinfo.Type.ToString());
#endif
            CreatedFormulaEffect = new NetFormula_Effect_Immune(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, i_effectinfo.Type, false);
            break;

            case Effect_Info.eType.silence:
                {
                    if (i_effectinfo.FailPercentage > float.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
                        return false;

                    if ((int)i_effectinfo.Index != 0)
                    {
                        Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                        if (FE != null)
                        {
                            bAddIndexSet = false;

                            FE.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet);
							if ( master != null )
								master.RestartPlayerFormulaEffect(FE as NetFormula_Effect);
                            return true;
                        }
                    }

                    CreatedFormulaEffect = new NetFormula_Effect_Silence(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                    break;
                }
            case Effect_Info.eType.metamorphosis:
                {
                    if (i_effectinfo.FailPercentage > float.Epsilon && Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
                        return false;


                    if ((int)i_effectinfo.Index != 0)
                    {
                        Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                        if (FE != null)
                        {
                            var metaMorphFE  = FE as NetFormula_Effect_Metamorphosis;
                            if (Mathf.RoundToInt(i_effectinfo.SrcValue_Min_Rate) == metaMorphFE.toHeroIndex)
                            {
                                FE.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);
                                return true;
                            }
                            else
                            {
                                DestroyFormula_Effect(FE, true);
                            }
                        }
                    }

                    CreatedFormulaEffect = new NetFormula_Effect_Metamorphosis(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false, false);
                    break;
                }
            case Effect_Info.eType.superarmor:
                {

                    if ((int)i_effectinfo.Index != 0)
                    {
                        Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                        if (FE != null)
                        {
                            FE.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet);
                         
                            return true;
                        }
                    }
                    CreatedFormulaEffect = new NetFormula_Effect_SuperArmor(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);

                    break;
                }


            default:
                return false;
        }

        if( CreatedFormulaEffect == null )
            return false;
        
        CreatedFormulaEffect.OnStartEffect();
        m_listFormulaEffect.Add( CreatedFormulaEffect );

        if (master != null)
            master.CreatePlayerFormulaEffect(CreatedFormulaEffect);
        

        return true;
    }

    public override bool Net_CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, float lifeTime, float value = 0f, bool critical = false)
    {
        if (isDead)
        {
            return false;
        }
        
        if( i_effectinfo == null )
        {
            return false;
        }
        
        NetFormula_Effect CreatedFormulaEffect = null;
        bool bAddIndexSet = true;
        
        switch( i_effectinfo.Type )
        {
            case Effect_Info.eType.active:
                if ((int)i_effectinfo.Index != 0)
                {
                    Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                    if ( FE != null )
                        return true;
                }
                CreatedFormulaEffect = new NetFormula_Effect_Active( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, true);
                NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
                break;

            case Effect_Info.eType.dot:

                if( (int)i_effectinfo.Index != 0 )
                {
                    Formula_Effect FE = FindFormula_Effect( (int)i_effectinfo.Index );
                    if( FE != null )
                    {
                        FE.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet );
                        NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
                        return true;
                    }
                }
				CreatedFormulaEffect = new NetFormula_Effect_Dot( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, true);
                NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
                break;

            case Effect_Info.eType.passive:
                if( (int)i_effectinfo.Index != 0 )
                {
                    Formula_Effect FE = FindFormula_Effect( (int)i_effectinfo.Index );
                    if( FE != null )
                    {
                        bAddIndexSet = false;

                        FE.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet );
                        return true;
                    }
                }
				CreatedFormulaEffect = new NetFormula_Effect_Passive( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;
				
            case Effect_Info.eType.stun:
                if( (int)i_effectinfo.Index != 0 )
                {
                    Formula_Effect FE = FindFormula_Effect( (int)i_effectinfo.Index );
                    if( FE != null )
                    {
                        bAddIndexSet = false;

                        FE.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet );
                        return true;
                    }
                }
		        CreatedFormulaEffect = new NetFormula_Effect_Stun( this, i_effectinfo, lifeTime, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;
				
			case Effect_Info.eType.removebygroupindex:
                CreatedFormulaEffect = new NetFormula_Effect_RemoveByGroupIndex( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;
				
            case Effect_Info.eType.ignorebygroupindex:
                if( (int)i_effectinfo.Index != 0 )
                {
                    Formula_Effect FE = FindFormula_Effect( (int)i_effectinfo.Index );
                    if( FE != null )
                    {
                        bAddIndexSet = false;

                        FE.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet );
                        return true;
                    }
                }
				CreatedFormulaEffect = new NetFormula_Effect_IgnoreByGroupIndex( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                break;

            case Effect_Info.eType.skillcooltimeadd:
                {
                    CreatedFormulaEffect = new NetFormula_Effect_SkillCoolTimeAdd(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                    break;
                }

            case Effect_Info.eType.allimmune:
            case Effect_Info.eType.physicalimmune:
            case Effect_Info.eType.magicalimmune:
            case Effect_Info.eType.physicalmagicalimmune:
                CreatedFormulaEffect = new NetFormula_Effect_Immune(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, i_effectinfo.Type, false);
                break;

            case Effect_Info.eType.silence:
                {
                    if( (int)i_effectinfo.Index != 0 )
                    {
                        Formula_Effect FE = FindFormula_Effect( (int)i_effectinfo.Index );
                        if( FE != null )
                        {
                            bAddIndexSet = false;

                            FE.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet );
                            return true;
                        }
                    }

		            CreatedFormulaEffect = new NetFormula_Effect_Silence( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);
                    break;
                }
            case Effect_Info.eType.metamorphosis:
                {
                    if ((int)i_effectinfo.Index != 0)
                    {
                        Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                        if (FE != null)
                        {
                            var metaMorphFE = FE as NetFormula_Effect_Metamorphosis;
                            if (Mathf.RoundToInt(i_effectinfo.SrcValue_Min_Rate) == metaMorphFE.toHeroIndex)
                            {
                                FE.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);
                                return true;
                            }
                            else
                            {
                                DestroyFormula_Effect(FE, true);
                            }
                        }
                    }

                    CreatedFormulaEffect = new NetFormula_Effect_Metamorphosis(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false, false);
                    break;
                }
            case Effect_Info.eType.superarmor:
                {
                    if ((int)i_effectinfo.Index != 0)
                    {
                        Formula_Effect FE = FindFormula_Effect((int)i_effectinfo.Index);
                        if (FE != null)
                        {
                            FE.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet);

                            return true;
                        }
                    }
                    CreatedFormulaEffect = new NetFormula_Effect_SuperArmor(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bAddIndexSet, false);

                    break;
                }

            default:
                return false;
        }
        
        if( CreatedFormulaEffect == null )
            return false;
        
        CreatedFormulaEffect.OnStartEffect();
        m_listFormulaEffect.Add( CreatedFormulaEffect );
        
        return true;
    }
	
	public override void OnDamage( Avatar caster, float i_fDamage, bool i_Critical, int formulaValue = 0 )
	{
		if (caster == avatar)
        {
			return;
        }

        arenaNetModeAccDamageValue += Mathf.Abs( i_fDamage );

		if( avatar.formula.currentStatus.hp <= 0f )
            OnDead( Formula.DefaultDamageDeadSkillIndex, caster );
		
		if( AvatarManager.instance.IsPlayer( avatar ) )
		{
			avatar.avatarController.OnDamage( caster );
			SceneState_Level.instance.mainPanel.playerPanel.CheckAndTryTagHero();
		}
		
		float fMpRecoveryByDamage = i_fDamage * currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRateFromDamage * -1f * currentStatus.mpRecovery;
		mp += Mathf.Min( fMpRecoveryByDamage, currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce );
		
		float fReflectionDamage = i_fDamage * currentStatus.damageReflection;
		if( fReflectionDamage <= -1f )
		{
			Effect_Info EI = TableLoading.GetNetworkSyncEffectInfo( 2147483617 );
			if( EI != null )
			{
				EI.SrcValue = (float)fReflectionDamage;
				caster.formula.CreateFormula_Effect( EI, 0, avatar );
			}
		}
	}
	
	public override void OnHitAvatar( Avatar hitAvatar, float i_fDamage )
	{
		if( hitAvatar == avatar )
			return;
		
		float fMpRecoveryByHit = i_fDamage * currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRatePerDamage * -1f * currentStatus.mpRecovery;
		mp += Mathf.Min( fMpRecoveryByHit, currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce );
		
		float fHpRecoveryByHit = i_fDamage * currentStatus.hpRecoveryPerDamage * -1f;
		if( fHpRecoveryByHit >= 1f )
		{
			Effect_Info EI = TableLoading.GetNetworkSyncEffectInfo( 2147483619 );
			if( EI != null )
			{
				EI.SrcValue = (float)fHpRecoveryByHit;
				CreateFormula_Effect( EI, 0, avatar );
			}
		}
	}

    public override void OnCreateNetFormula_Event(NetFormula_Effect formulaEffect)
    {
        master.PlayerFormulaEvent(formulaEffect);
    }
}
