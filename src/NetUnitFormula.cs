/*
 * The formula of a networked unit, whose HP comes from server sync and whose effects arrive by two
 * paths. CreateFormula_Effect runs when the caster controls the unit locally. It rolls failure
 * chances, merges repeats by effect Index and reports creations and restarts to the local net
 * player with this unit's user_no. Net_CreateFormula_Effect applies effects received from the
 * network without those checks or reports, and fires the hit event with the received value and
 * critical flag. Both start each new effect and add it to m_listFormulaEffect. SyncHpNMana writes
 * the synced HP that isDead reads.
 */
using UnityEngine;

// Avatar_NetUnit의 Avatar.Formula.
public class NetUnitFormula : NetFormula
{
	/// <summary>
	/// The avatar cast to Avatar_NetUnit, and null for other avatar types. Its user_no tags every
	/// report sent to the net player.
	/// </summary>
	protected Avatar_NetUnit master = null;

	public NetUnitFormula( Avatar avatar, Play_Hero_Info[] playHeroInfos) :	base( avatar, playHeroInfos) 
	{
		master = avatar as Avatar_NetUnit;
	}
	
	/// <summary>
	/// This constructor takes no avatar, so master stays null here.
	/// </summary>
	public NetUnitFormula( Play_Hero_Info playHeroInfo ) : base( playHeroInfo )
	{
		return;
	}
	
	//# Public Field
	public override bool isDead
	{
		get {
			// HP is read from NetSyncHp, which SyncHpNMana sets, and not from a locally computed
			// value.
			if ( currentStatus == null ) return true;
			if ( currentStatus.NetSyncHp <= 0 ) return true;
			
			return false;
		}
	}
	
	// Net
	public override bool CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster)
	{
		// LocalControlNetUnit상태가 아니면 로컬에서 수치처리 하지 않는다.
		Avatar_Net localControlNetUnit = i_avatarCaster as Avatar_Net;
		// Only a caster that is an Avatar_Net with LocalControlNetUnit set computes effects here.
		// Every other caster gets false, and the unit gets no effect through this path.
		if ( localControlNetUnit == null || localControlNetUnit.LocalControlNetUnit == false ) return false;
			
		if ( isDead ) return false;
		
		if( i_effectinfo == null ) return false;
		
		// Effects whose group is ignored, or that super armor blocks, are turned away before any
		// camera or list change.
		if ( IsIgnoreGroupIndex( i_effectinfo.GroupIndex ) ) return false;
		if ( IsSuperArmorImmume( i_effectinfo ) == true ) return false;
		
		Avatar_NetPlayer netPlayerAvatar = null;
		// netPlayerAvatar stays null unless the local player is an Avatar_NetPlayer. In that case
		// effects still apply locally, but no report is sent.
		if ( AvatarManager.instance.avatarPlayer != null )
			netPlayerAvatar = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
		
		if ( AvatarManager.instance.IsPlayer( i_avatarCaster ) )
		{
			// When the local player is the caster, the camera gets a force along the line from the
			// caster to this unit.
			SceneState_Level.instance.mainCameraController.AddActionForce( avatar.gameObject.transform.position - i_avatarCaster.transform.position );
		}
		
		// Effect
		NetFormula_Effect newFormula_Effect = null;
		// Passed as true to every new effect. Restarts of passive, stun, ignorebygroupindex and
		// silence effects pass false, but a dot restart keeps it true.
		bool bCheckChangeToDead = true;
		switch( i_effectinfo.Type )
		{
		case Effect_Info.eType.active :
			{
				// Index 0 means the effect is not unique. With a nonzero Index and an existing
				// effect, it returns true without creating or restarting anything, so that active
				// effect applies only once.
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_Active( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.dot :
			{
				// Failure roll: the effect is dropped when FailPercentage is above a random draw
				// in [0.1, 100]. Example: 30 drops it about 30 percent of the time, while 0 or
				// less never rolls.
				if( i_effectinfo.FailPercentage > float.Epsilon  && i_effectinfo.FailPercentage > Random.Range( 0.1f, 100f ) )
				{
					return false;
				}
			
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead);
						if( netPlayerAvatar != null )
							netPlayerAvatar.RestartUnitFormulaEffect( prevFormula_Effect as NetFormula_Effect, master.user_no );
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_Dot( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.passive :
			{
				if( i_effectinfo.FailPercentage > float.Epsilon && i_effectinfo.FailPercentage > Random.Range( 0.1f, 100f ) )
				{
					return false;
				}

				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						// A repeated passive restarts the existing effect with the dead check off
						// and reports the restart. No second copy is added.
						bCheckChangeToDead = false;
						
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead);

						if( netPlayerAvatar != null )
							netPlayerAvatar.RestartUnitFormulaEffect( prevFormula_Effect as NetFormula_Effect, master.user_no);
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_Passive( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.stun :
			{
				if( i_effectinfo.FailPercentage > float.Epsilon && i_effectinfo.FailPercentage > Random.Range( 0.1f, 100f ) )
				{
					return false;
				}
					
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						// Stun repeats behave like passive ones: a restart with the dead check
						// off, then a report.
						bCheckChangeToDead = false;
						
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead);
						
						if( netPlayerAvatar != null )
							netPlayerAvatar.RestartUnitFormulaEffect( prevFormula_Effect as NetFormula_Effect, master.user_no);
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_Stun( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.removebygroupindex :
			{
				// Created on every call, with no failure roll and no Index merge. The same holds
				// for skillcooltimeadd and the immune types.
				newFormula_Effect = new NetFormula_Effect_RemoveByGroupIndex( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.ignorebygroupindex :
			{
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						bCheckChangeToDead = false;
						
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead);
						
						if( netPlayerAvatar != null )
							netPlayerAvatar.RestartUnitFormulaEffect( prevFormula_Effect as NetFormula_Effect, master.user_no);
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_IgnoreByGroupIndex( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.skillcooltimeadd:
			{
				newFormula_Effect = new NetFormula_Effect_SkillCoolTimeAdd( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.allimmune:
		case Effect_Info.eType.physicalimmune:
		case Effect_Info.eType.magicalimmune:
		case Effect_Info.eType.physicalmagicalimmune:
			{
				// All four immune kinds share one class, and the passed type tells them apart.
				newFormula_Effect = new NetFormula_Effect_Immune( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead, i_effectinfo.Type );
				break;
			}
		case Effect_Info.eType.silence:
			{
				if( i_effectinfo.FailPercentage > float.Epsilon && i_effectinfo.FailPercentage > Random.Range( 0.1f, 100f ) )
				{
					return false;
				}
					
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						// Silence repeats restart in place with the dead check off, then report,
						// just like stun.
						bCheckChangeToDead = false;
						
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead);
						
						if( netPlayerAvatar != null )
							netPlayerAvatar.RestartUnitFormulaEffect( prevFormula_Effect as NetFormula_Effect, master.user_no);
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_Silence( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.metamorphosis:
			{
				// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
				if( i_effectinfo.Index != 0 )
				{
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					// 이전 효과가 있다면
					if( null != prevFormula_Effect )
					{
						NetFormula_Effect_Metamorphosis prevFormula_Metamorphosis = prevFormula_Effect as NetFormula_Effect_Metamorphosis;
						// 이전 효과가, 현재 효과와 같다면...
						if( Mathf.RoundToInt(i_effectinfo.SrcValue_Min_Rate) == prevFormula_Metamorphosis.toHeroIndex )
						{
							prevFormula_Effect.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false );
							return true;
						}
						// 이전 효과가, 현재 효과와 다르다면...
						else
							DestroyFormula_Effect( prevFormula_Effect );
					}
				}                

                newFormula_Effect = new NetFormula_Effect_Metamorphosis( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false );
                break;
			}
		case Effect_Info.eType.superarmor:
			{
				// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
				if( i_effectinfo.Index != 0 )
				{
					// 이전 효과가 있다면...
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( null != prevFormula_Effect )
					{
						// 가장 효과가 센것을 받는다.
						prevFormula_Effect.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
						return true;
					}
				}

				newFormula_Effect = new NetFormula_Effect_SuperArmor( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		default:
			// Any other type returns false, and nothing is added.
			return false;
		}
		
		if ( newFormula_Effect == null )
			return false;
		
		// The effect starts before it joins the list. The report that follows uses user_no.Value,
		// whereas restarts pass user_no itself.
		newFormula_Effect.OnStartEffect();
		m_listFormulaEffect.Add( newFormula_Effect );
		
		if( netPlayerAvatar != null )
			netPlayerAvatar.CreateUnitFormulaEffect( newFormula_Effect, master.user_no.Value );
		return true;
	}
	
	// Net
	public override bool Net_CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, float lifeTime, float value = 0, bool critical = false)
	{
		// Unlike CreateFormula_Effect, this path has no local control check, no group-ignore or
		// super armor check, no failure roll, no camera force and no report back to the net
		// player.
		if ( isDead ) return false;
		if( i_effectinfo == null ) return false;
		
		// Effect
		NetFormula_Effect newFormula_Effect = null;
		bool bCheckChangeToDead = true;
		switch( i_effectinfo.Type )
		{
		case Effect_Info.eType.active :
			{
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						// An existing active effect with the same Index returns true without
						// firing the hit event.
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_Active( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead, true );
				// The hit event carries the received value and critical flag and uses
				// DefaultDamageDeadSkillIndex, not i_iDeadSkillIndex. Only active effects and both
				// dot branches fire it.
				NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical );
				
				break;
			}
		case Effect_Info.eType.dot :
			{
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
						// A dot fires the event even when it only restarts, so repeated ticks
						// still show their value.
						NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
						
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_Dot( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead , true);
				NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
				break;
			}
		case Effect_Info.eType.passive :
			{
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						bCheckChangeToDead = false;
						
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_Passive( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.stun :
			{
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						bCheckChangeToDead = false;
						
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
						return true;
					}
				}
				
				// Only stun uses the received lifeTime, and the other types are built without it.
				newFormula_Effect = new NetFormula_Effect_Stun( this, i_effectinfo, lifeTime, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.removebygroupindex :
			{
				newFormula_Effect = new NetFormula_Effect_RemoveByGroupIndex( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.ignorebygroupindex :
			{
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						bCheckChangeToDead = false;
						
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead);
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_IgnoreByGroupIndex( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.skillcooltimeadd:
			{
				newFormula_Effect = new NetFormula_Effect_SkillCoolTimeAdd( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.allimmune:
		case Effect_Info.eType.physicalimmune:
		case Effect_Info.eType.magicalimmune:
		case Effect_Info.eType.physicalmagicalimmune:
			{
				newFormula_Effect = new NetFormula_Effect_Immune( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead, i_effectinfo.Type );
				break;
			}
		case Effect_Info.eType.silence:
			{
				if( i_effectinfo.Index != 0 )
				{
					// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( prevFormula_Effect != null )
					{
						bCheckChangeToDead = false;
						
						// 다시 설정하면 시간이 리셋, 능력치는 그대로 적용 되도록 한다.
						prevFormula_Effect.OnRestartEffect (this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead);
						return true;
					}
				}
				
				newFormula_Effect = new NetFormula_Effect_Silence( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		case Effect_Info.eType.metamorphosis:
			{
				// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
				if( i_effectinfo.Index != 0 )
				{
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					// 이전 효과가 있다면
					if( null != prevFormula_Effect )
					{
						NetFormula_Effect_Metamorphosis prevFormula_Metamorphosis = prevFormula_Effect as NetFormula_Effect_Metamorphosis;
						// 이전 효과가, 현재 효과와 같다면...
						if( Mathf.RoundToInt(i_effectinfo.SrcValue_Min_Rate) == prevFormula_Metamorphosis.toHeroIndex )
						{
							prevFormula_Effect.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false );
							return true;
						}
						// 이전 효과가, 현재 효과와 다르다면...
						else
							DestroyFormula_Effect( prevFormula_Effect );
					}
				}
   	            // A metamorphosis is created with the dead check off, as in the local path.
   	            newFormula_Effect = new NetFormula_Effect_Metamorphosis( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false );
                break;
			}
		case Effect_Info.eType.superarmor:
			{
				// 중복되는 Index(중첩되지 않는 버프)는 동이한 수치의 버프가 적용된다.
				if( i_effectinfo.Index != 0 )
				{
					// 이전 효과가 있다면...
					Formula_Effect prevFormula_Effect = FindFormula_Effect( (int)i_effectinfo.Index );
					if( null != prevFormula_Effect )
					{
						// 가장 효과가 센것을 받는다.
						prevFormula_Effect.OnRestartEffect( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
						return true;
					}
				}

				newFormula_Effect = new NetFormula_Effect_SuperArmor( this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, bCheckChangeToDead );
				break;
			}
		default:
			return false;
		}
		
		if ( newFormula_Effect == null )
			return false;
		
		newFormula_Effect.OnStartEffect();
		// Nothing is reported to the net player here, unlike the local path.
		m_listFormulaEffect.Add( newFormula_Effect );
		
		
		return true;
	}
	
	
	// 피격처리
	public override void OnDamage( Avatar caster, float i_fDamage, bool i_Critical, int formulaValue = 0 )
	{
		// 자신의 공격은 션드림
		if( caster == avatar ) return;

		// 죽으면 서버에서 패킷을 보낸다.
		if( avatar.formula.isDead )
		{
			// This method changes no HP. Death is read through isDead from the synced HP, and
			// OnDead gets the default dead skill index.
			OnDead( Formula.DefaultDamageDeadSkillIndex, caster );
		}
		
		float reflectHP = i_fDamage * currentStatus.damageReflection;
		if( reflectHP > -1.0f ) return;

		return;
	}

	// 타격처리
	public override void OnHitAvatar( Avatar hitAvatar, float i_fDamage )
	{
		// 상대가 자신이면 흡혈 안한다.
		if( hitAvatar == avatar ) return;

		float healHP = i_fDamage * currentStatus.hpRecoveryPerDamage * -1.0f;
		if( healHP < 1.0f ) return;

		return;
	}
	
	public override void OnCreateNetFormula_Event( NetFormula_Effect formulaEffect )
	{
		Avatar_NetPlayer netPlayerAvatar = null;
		if ( AvatarManager.instance.avatarPlayer != null )
		{
			netPlayerAvatar = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
			if ( netPlayerAvatar != null )
			{
				// The event goes to the local net player tagged with this unit's user_no. Nothing
				// happens when the local player is not an Avatar_NetPlayer.
				netPlayerAvatar.UnitFormulaEvent( formulaEffect, master.user_no.Value );
			}
		}
	}
	
	public override void SyncHpNMana(int heroIndex, int hp, float mpRate)
	{
		// mpRate is stored as given. HP is written to every status whose hero record Index equals
		// heroIndex, so matching duplicates all take the value, and an unknown index changes no
		// HP.
		this.mpRate = mpRate;
		
		var enumerator = statusEnumerator;
		while ( enumerator.MoveNext() )
		{
			var item = enumerator.Current;
			if ( item.Key.recordHeroInfo.Index == heroIndex )
				item.Value.NetSyncHp = hp;
		}
	}
}
