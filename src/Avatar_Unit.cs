using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Adaptive.Foundation;

public class Avatar_Unit : Avatar
{
	public  Avatar_Unit()
    {
    	 m_dictionaryState = new System.Collections.Generic.Dictionary<string, AvatarState>( new CultureAwareComparer( CultureAwareComparer.defaultCulture, true ) );
		 m_dictionaryAction = new System.Collections.Generic.Dictionary<string, AvatarAction>( new CultureAwareComparer( CultureAwareComparer.defaultCulture, true ) );
		 m_dictionaryCurrentActions = new System.Collections.Generic.Dictionary<string, AvatarAction>( new CultureAwareComparer( CultureAwareComparer.defaultCulture, true ) );
		}
	public override void InitializeAvatar()
    {
		base.InitializeAvatar();

		AvatarAction avatarAction = new AvatarAction_Animation();

		avatarAction.InitializeAvatarAction(this);
		m_dictionaryAction[ avatarAction.ToString() ] = avatarAction;

		avatarAction = new AvatarAction_ThrustToPosition();
		avatarAction.InitializeAvatarAction(this);
		m_dictionaryAction[ avatarAction.ToString() ] = avatarAction;

		avatarAction = new AvatarAction_TargetGoAround();
		avatarAction.InitializeAvatarAction(this);
		m_dictionaryAction[ avatarAction.ToString() ] = avatarAction;

		avatarAction = new AvatarAction_RappelToTarget();
		avatarAction.InitializeAvatarAction(this);
		m_dictionaryAction[ avatarAction.ToString() ] = avatarAction;

		if(null != Level.instance)
		{
			avatarHUD = UI_HUD_Facade.Create_UI_AvatarHUD("Prefabs/UI/UI_AvatarHUD", this);
		}

		TagHero(formula.currentStatus.playHeroInfo, false);
	}

	public override void Update()
	{
		base.Update();

		//State tick
		if (formula != null)
        {
			formula.Update();
		}
		if (null == m_stateCurrent || m_stateCurrent.isComplete == true)
        {
			SetState("Idle");
		}
	}

	public override void Stun(int i_iSkillIndex, Avatar i_avatarCaster, float i_fStunTime)
    {
		ChangeState("Stun", new object[] {i_iSkillIndex, i_avatarCaster, i_fStunTime } );
	}

	public override void Damage(string i_stringDamageType, int i_iSkillIndex, Avatar i_avatarCaster)
    {
		if(i_iSkillIndex == 0)
		{
			return;
		}

		if(null != shaderColorPropertyHit)
		{
			shaderColorPropertyHit.Activate();
		}

		ChangeState(i_stringDamageType , new object[] {i_iSkillIndex, i_avatarCaster });
	}

	public override void Move(Vector3 i_vDestination)
    {

		destination = i_vDestination;
		ChangeState("MoveToPosition");
	}

	public override void Stop()
    {
		if(null != m_stateCurrent)
        {
            if (m_stateCurrent.ToString() == "MoveToPosition")
            {
                SetState("Idle");
            }
		}
	}

	public override void CastComboAttack( int i_iComboCount)
    {
		ChangeState("ComboAttack", new object[] { (int)formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[i_iComboCount % formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length].SkillIndex  , null} );
	}

	public override void CastSkill(int i_iSkillIndex, Avatar i_avatarCaster)
    {
		if(i_iSkillIndex == 0)
		{
			return;
		}

		ChangeState("Skill", new object[] {i_iSkillIndex, i_avatarCaster } );
	}

	public override Avatar.eSkillCastResult CastSkill(Avatar.eSkillSlot i_eSkillSlot)
    {
		Avatar.eSkillCastResult e = Check_SkillCast(i_eSkillSlot);

		if(e != Avatar.eSkillCastResult.Success)
			{
			return e;
		}

		Formula_Skill formulaSkill = formula.currentStatus.GetSkill(i_eSkillSlot);

		CastSkill((int)formulaSkill.recordSkillInfo.Index, this);

		if(null != stateCurrent)
        {
            if (stateCurrent.ToString() == "Skill")
            {
                formula.mp -= (int)formulaSkill.recordSkillInfo.RequireMp;
                formulaSkill.StartCoolTime();
            }
		}
		return (Avatar.eSkillCastResult.Success);
	}

    public override void Cheer()
    {
        ChangeState("Cheer");
    }

	public override void SpecialIdle()
    {
		ChangeState("SpecialIdle");
	}

	public override void Animation(string animationName)
    {
		ChangeState("Animation", new object[] { animationName } );
	}

	//--------------------------------------------------------------------------------------
    public override void Dead(int i_iDeadSkillIndex, Avatar i_avatarCaster)
    {
		base.Dead(i_iDeadSkillIndex, i_avatarCaster);

		if(null != avatarHUD)
		{
			avatarHUD.gameObject.SetActive(false);
		}

		if(null != figure)
		{
			figure.EnableGridBlocker(false);
		}

        
        if(StartLevel_Info.arenaNetMode == false && 
           StartLevel_Info.arenaMode == false && 
           StartLevel_Info.guildBattleMode == false && 
           StartLevel_Info.totalBattleMode == false &&
		   AvatarManager.instance.IsEnemy(i_avatarCaster) == false &&
		   AvatarManager.instance.IsPlayer(this) == false && 
		   formula.isDead == true)
        {
			DropBagFacade.Drop(formula.avatar.dropBagIndex, formula.avatar.transform);
			AvatarManager.instance.avatarPlayer.formula.AddExp(formula.avatar.takeExp);
			AvatarManager.instance.avatarPlayer.formula.AddKillCount(formula.avatar.takeExp);
			DropBagFacade.Drop_MpSoul(UnityEngine.Random.Range(1, 4), AvatarManager.instance.avatarPlayer.height, transform);
		}

		if(i_iDeadSkillIndex != 0)
		{
			StartCoroutine(Coroutine_DamageDead(i_iDeadSkillIndex, i_avatarCaster) );
			return;
		}

		StartCoroutine(Coroutine_Dead() );
	}

	public override void Kill()
	{
		base.Kill();

		if(null != avatarHUD)
		{
			avatarHUD.gameObject.SetActive(false);
		}

		if(null != figure)
		{
			figure.EnableGridBlocker(false);
		}

		if(AvatarManager.instance.IsPlayer(this) == false && formula.isDead == true)
		{
			DropBagFacade.Drop(formula.avatar.dropBagIndex, formula.avatar.transform);
			AvatarManager.instance.avatarPlayer.formula.AddExp(formula.avatar.takeExp);
		}

		StartCoroutine(Coroutine_Dead() );
	}

    public override void Resurrection()
    {
		stateLock = false;
        avatarController.Pause = false;
		formula.isFirstDeadProcess = false;

		if( null != avatarHUD )
		{
			avatarHUD.gameObject.SetActive(true);
			avatarHUD.RestartHUD();
		}
		{
			SceneState_Level.instance.mainPanel.heroDeckPanel.Refresh();
		}
		
		base.Resurrection();

		SetState("Idle");
        AudioManager.instance.PlayOneShot(AudioManager.eType.UI, "resurrection_effect", true);

		// 부활 이펙트
		ResourceManager.instance.
			CreateObject<GameObject>
				("Fx._Prefabs/Fx/Human_Common/Cha_Revival_Fx01", this.transform, Vector3.zero);
	}

	//--------------------------------------------------------------------------------------
	private IEnumerator Coroutine_Dead()
    {
        StopActionAll();
        stateLock = true;
		if(null != m_avatarController)
		{
			m_avatarController.Pause = true;
		}

		if(null != m_stateCurrent)
        {
			m_stateCurrent.OnExitState();
			m_stateCurrent = null;
		}

		StartAction("Animation", null, new object[]{ "DIE001", 1.0f, 3.0f, 0.0f, false } );

		yield return new WaitForSeconds(2.0f);

		if( isDestroyAvatarOnDead )
		{
			AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}

	private IEnumerator Coroutine_DamageDead(int deadSkillIndex, Avatar avatarCaster)
	{
		Record_Skill_Info skillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", deadSkillIndex) as Record_Skill_Info;

		if(null == skillInfo)
		{
            StartCoroutine(Coroutine_Dead());
			yield break;
		}

		stateLock = true;
		m_avatarController.Pause = true;

		if(null != m_stateCurrent)
        {
			m_stateCurrent.OnExitState();
			m_stateCurrent = null;
		}

		for(int i = 0; i < skillInfo.ActionList.Length; ++i)
		{
			//갯수만큼 액션루틴 실행.
			StopActionAll();

			deadCurrentActionInfo = skillInfo.ActionList[i]; //액션정보 보관

			LookAt(avatarCaster, deadCurrentActionInfo.LookAt, deadCurrentActionInfo.TargetSelectGroup, (float)deadCurrentActionInfo.TargetSelectRadius ); //바라볼 액션 체크

			if(false == string.IsNullOrEmpty(deadCurrentActionInfo.AnimationName) )
			{
				// 애니메이션 재생.
				AvatarAction actionAnimation = StartAction("Animation", null, new object[]{ deadCurrentActionInfo.AnimationName,  1.0f, deadCurrentActionInfo.ExitTime.Value, 0.0f, true } );

				while(actionAnimation.isComplete == false)
				{
					yield return new WaitForEndOfFrame();
				}
			}
			else
			{
				//action Check
				if(null != deadCurrentActionInfo)
                {
					LookAt(avatarCaster, deadCurrentActionInfo.LookAt, deadCurrentActionInfo.TargetSelectGroup, (float)deadCurrentActionInfo.TargetSelectRadius );

					//액션 실행.
					List<Avatar> targetAvatarList = FormulaManager.Action_Activate( this, deadCurrentActionInfo);

					if(object.ReferenceEquals(deadCurrentActionInfo, skillInfo.ActionList[skillInfo.ActionList.Length - 1]))
					{
						if(AvatarManager.instance.IsPlayer(this))
                        {
							if(IsHeroSkill((int)skillInfo.Index) || IsTagSkill((int)skillInfo.Index) || IsLeaderSkill((int)skillInfo.Index))
                            {

#if !UNITY_EDITOR && UNITY_IPHONE 
								VibrateFacade.VibrateBattle(0.1f);
#endif															
							}
						}
												if (formula.currentStatus.isTypeSkillCast)
						{
							FormulaManager.Action_ActivateForTypeSkill(this, deadCurrentActionInfo, targetAvatarList, Action_Info.eLookAt.none);
						}
					}
				}
				yield return new WaitForEndOfFrame();
			}
		}

		deadCurrentActionInfo = null;

		yield return new WaitForSeconds(2.0f);

		if( isDestroyAvatarOnDead )
		{
			AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}

	//--------------------------------------------------------------------------------------
	protected void LookAt( Avatar avatarCaster, Action_Info.eLookAt i_eLookAt, Action_Info.eGroup targetSelectGroup, float targetSelectRadius )
	{
		Transform transformCache = transform;
		Avatar targetAvatar = null;
		skillTouchPosition = transformCache.position + ( ( transformCache.forward ).normalized * 2.0f );
		switch(i_eLookAt)
		{
            case Action_Info.eLookAt.comboattacktarget:
                targetAvatar = SelectTargetAvatar( targetSelectRadius, Action_Info.eGroup.enemy);
                break;
			case Action_Info.eLookAt.nearest:
				targetAvatar = SelectTargetAvatar(targetSelectRadius, targetSelectGroup);
				break;

			case Action_Info.eLookAt.caster:
				LookAt(avatarCaster);
				break;

			case Action_Info.eLookAt.invtouchposition: //침머는 타겟을 가리키지않고 180도 돌아가버림.
                transformCache.forward = -(transform).transform.forward;
				break;
		}
		if(null != targetAvatar)
        {
			LookAt(targetAvatar);
			skillTouchPosition = (targetAvatar).transform.position;
		}
	}

	//--------------------------------------------------------------------------------------
	Action_Info deadCurrentActionInfo = null;
	public override void OnFigureEvent_Animation(string i_stringEvent ) //액션시 발생되는 이벤트.
	{
		//애니메이션 중에 오는 작동 이벤트는 공통된 처리가 필요함.
		string[] i_stringEventToken = i_stringEvent.ToLower().Split(new char[] { ' ' });

		if(null != m_stateCurrent)
	   {
	       m_stateCurrent.OnFigureEvent_Animation(i_stringEventToken);
	   }
		else if(null != deadCurrentActionInfo)
        {
			switch(i_stringEventToken[ 0 ] )
			{
                case "startmove":
                    StartAction("ThrustToPosition", null, new System.Object[] { deadCurrentActionInfo.MoveDirection, (float)deadCurrentActionInfo.MoveTime, (float)deadCurrentActionInfo.MoveLength, (float)deadCurrentActionInfo.MoveFactor, deadCurrentActionInfo.MovePassUnit } );
                    break;

                case "stopmove":
                    StopAction("ThrustToPosition");
                    break;

                case "activate":

                    break;

                case "shakecamera":
                    {
                        float power = (float)(GameKernel.TextConverter.Convert(i_stringEventToken[1], typeof(float)));
                        float time = (float)(GameKernel.TextConverter.Convert(i_stringEventToken[2], typeof(float)));

						SceneState_Level.instance.mainCameraController.Shake(power, time);

						break;
					}
            case "targetsearch_on": //타겟서치와 OnBoarding용 시네마틱 처리.

                excludingTargetBySearch = false;

					break;

				case "targetsearch_off":

                excludingTargetBySearch = true;
                    
                    break;

                case "rotation_lock":

                    rotationLock = true;
                    
                    break;

                case "rotation_unlock":

                    rotationLock = false;
                    
                    break;

                case "rotaoin_zerolock":

                    rotationLock = true;
                    
                    lastTargetPosition = transform.position - (Vector3.forward * 10.0f);
                    
                    break;
            }
		}
	}
}
