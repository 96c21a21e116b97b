/*
 * Combo-attack variant of the skill state. Its animations always run at the status attack speed,
 * and each activation also calls the formula's OnComboAttack after the base handling.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarState_Unit_ComboAttack : AvatarState_Unit_Skill {
	public override string ToString() {
		return "ComboAttack";
	}
	
	protected override float	GetAnimationSpeed() {
		return m_avatar.formula.currentStatus.attackSpeed;
	}
	
	protected override void 	OnActivate_Skill(List<Avatar> i_targetAvatarList) {
		base.OnActivate_Skill(i_targetAvatarList);
		
		m_avatar.formula.OnComboAttack();
	}
}
