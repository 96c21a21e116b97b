/*
 * Skill state whose only difference from its base is the name "damage".
 */
using UnityEngine;

public class AvatarState_Unit_Damage : AvatarState_Unit_Skill {
	public override string ToString() {
		return "damage";
	}
}
