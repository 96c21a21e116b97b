/*
 * Skill state whose only difference from its base is the name "knockback".
 */
using UnityEngine;

public class AvatarState_Unit_Knockback : AvatarState_Unit_Skill {
	public override string ToString() {
		return "knockback";
	}
}
