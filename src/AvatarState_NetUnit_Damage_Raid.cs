/*
 * A skill state that differs from its base only by reporting the name damage.
 */
using UnityEngine;

public class AvatarState_NetUnit_Damage_Raid : AvatarState_NetUnit_Skill_Raid
{
    #region Methods

    public override string ToString() { return "damage"; }

    #endregion
}
