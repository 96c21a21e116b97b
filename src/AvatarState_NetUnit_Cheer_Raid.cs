/*
 * Plays the animation named by cheerAnimName through the avatar's Animation action and sets
 * m_isComplete when it finishes. Both entry overloads do the same thing, and entry parameters are
 * not read.
 */
using UnityEngine;

internal class AvatarState_NetUnit_Cheer_Raid : AvatarState_NetUnit_Raid
{
    public string cheerAnimName = "CHEER001";

    public override string ToString()
    {
        return "Cheer";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        m_avatar.StartAction("Animation", OnCompleteCheerAnim, new object[]{ cheerAnimName, 1.0f , 0.0f, 0.3f, false });
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        m_avatar.StartAction("Animation", OnCompleteCheerAnim, new object[] { cheerAnimName, 1.0f, 0.0f, 0.3f, false });
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    private void OnCompleteCheerAnim(AvatarAction i_avatarAction)
    {
        m_isComplete = true;
    }
}
