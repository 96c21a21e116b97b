/*
 * Plays a one-shot animation whose name arrives as the first entry parameter. The state is marked
 * complete when that action finishes or is cancelled. With no parameters, or through the
 * parameterless entry, it completes at once.
 */
using UnityEngine;

internal class AvatarState_NetUnit_Animation_Raid : AvatarState_NetUnit_Raid
{
    public override string ToString()
    {
        return "Animation";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        if (i_listParams.Length > 0)
        {
            // Only the animation name comes from the caller; the four following action arguments
            // are fixed here.
            m_avatar.StartAction("Animation", OnCompleteAnimation, OnCancelAnimation, new object[]
            {
                i_listParams[0],
                1.0f,
                0.0f,
                0.3f,
                false
            });
        }
        else
        {
            m_isComplete = true;
        }
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        m_isComplete = true;
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    private void OnCompleteAnimation(AvatarAction i_avatarAction)
    {
        m_isComplete = true;
    }

    private void OnCancelAnimation()
    {
        m_isComplete = true;
    }
}
