/*
 * Both entry overrides only forward to the base, so this state behaves like its base except for
 * the name "damagehigh".
 */
using UnityEngine;

public class AvatarState_Unit_DamageHigh : AvatarState_Unit_Skill {

	public override string ToString() {
		return "damagehigh";
	}
	
	public override void OnEnterState() {
		base.OnEnterState();
	}
	
	public override void OnEnterState(params object[] i_listParams) {
		base.OnEnterState(i_listParams);
	}
}
