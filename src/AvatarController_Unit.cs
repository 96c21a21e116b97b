/*
 * Gives unit avatars their controller behaviour on top of AvatarController. It tags the avatar and
 * puts it on the Unit layer, then registers five unit states in the shared state dictionary. The
 * unit falls back to the idle state on any frame where no state is running or the current one has
 * finished. Move, tracking, combo and skill requests are turned into state changes by name. Direct
 * combo and skill casts go straight to the owned avatar.
 */
using UnityEngine;

public class AvatarController_Unit : AvatarController
{
	// =======================================================
	// Constructor/Destructor
	// =======================================================
	//
	//==============================================================================
	//	생성자
	//==============================================================================
	public AvatarController_Unit() {}
	//==============================================================================
	//	아바타 초기화를 수행합니다.
	//==============================================================================
	public override void InitializeAvatarController(Avatar i_avatar)
	{
		// The base call has to come first because it sets m_avatar, which the tag and layer lines
		// below use.
		base.InitializeAvatarController(i_avatar);
		
		// 타입
		m_avatar.gameObject.tag = "Unit";
		// NameToLayer returns -1 when no layer with this name exists in the project settings.
		m_avatar.gameObject.layer = LayerMask.NameToLayer("Unit");
		
		// 상태 등록
		AvatarControllerState avatarControllerState = null;
		// The same local is reused for each state. Only the dictionary keeps the instances.
		avatarControllerState = new ACS_Unit_Idle(this, 0, false);
		// Each state is stored under its own ToString() value through the indexer. A second state
		// with the same string would replace the first instead of throwing.
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_Move(this, 50, false);
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_Tracking_Target(this, 100, false);
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_ComboAttack(this, 200, false);
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_Skill(this, 300, false);
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
	}
	//==============================================================================
	//	갱신을 수행합니다.
	//==============================================================================
	public override void Update()
	{
		base.Update();
		// This check runs after base.Update, so a state that finishes during this frame is
		// replaced by idle in the same frame rather than the next one.
		if ((null == stateCurrent) || (true == stateCurrent.isComplete))
		{
			SetState("acs_idle");
		}
	}
	
	// =======================================================
	// Methods
	// =======================================================
	//
	//==============================================================================
	//	타겟을 추적합니다.
	//==============================================================================
	public override void Tracking_Target(Avatar i_avatarTarget)
	{
		// Only the state name is passed on. The target argument is not forwarded here.
		ChangeState("acs_tracking_target");
	}
	//==============================================================================
	//	이동을 수행합니다.
	//==============================================================================
	public override void Move(Vector3 i_vDestination)
	{
		// The destination is handed to the move state as an extra argument of ChangeState.
		ChangeState("acs_move", i_vDestination);
	}
	//==============================================================================
	//	공격을 수행합니다.
	//==============================================================================
	public override void StartComboAttack()
	{
		ChangeState("acs_comboattack");
	}
	//==============================================================================
	//	공격을 수행합니다.
	//==============================================================================
	public override void CastComboAttack(int i_iComboIndex)
	{
		// This goes to the avatar directly with no state change, unlike StartComboAttack.
		m_avatar.CastComboAttack(i_iComboIndex);
	}
	//==============================================================================
	//	스킬을 수행합니다.
	//==============================================================================
	public override void CastSkill(int i_iActivateSkillIndex, Avatar i_avatarCaster)
	{
		m_avatar.CastSkill(i_iActivateSkillIndex, i_avatarCaster);
	}
	//==============================================================================
	//	스킬을 수행합니다.
	//==============================================================================
	public override Avatar.eSkillCastResult CastSkill(Avatar.eSkillSlot i_eSkillSlot)
	{
		// The avatar decides the cast first. The controller only follows up when the result is
		// Success.
		Avatar.eSkillCastResult retSkillCastResult = m_avatar.CastSkill(i_eSkillSlot);
		if (Avatar.eSkillCastResult.Success == retSkillCastResult)
		{
			// After a successful cast, the skill in the same slot is read from the current status.
			// Its record Index, cast to int, is passed to the skill state.
			Formula_Skill formulaSkill = avatar.formula.currentStatus.GetSkill(i_eSkillSlot);
			ChangeState("acs_skill", (int)formulaSkill.recordSkillInfo.Index);			
		}
		// Every result, failures included, is returned unchanged to the caller.
		return retSkillCastResult;
	}
	//==============================================================================
	//	행동을 수행합니다.
	//==============================================================================
	public override void Activate(GameObject i_gameObjectTarget)
	{
		// Nothing is activated here. The call only writes a log line.
		Debug.Log("m_avatar.Activate()");
	}
}
