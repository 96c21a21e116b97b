/*
 * Skill state whose only difference from its base is the name "damagelow".
 */
using UnityEngine;

public class AvatarState_Unit_DamageLow : AvatarState_Unit_Skill {

	public override string ToString() {
		return "damagelow";
	}
}
