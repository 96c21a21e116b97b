/*
 * A skill state for death by damage that enters through the shared skill entry and is marked
 * complete immediately. The avatar is removed through AvatarManager, only if isDestroyAvatarOnDead
 * is set. Removal happens either on exit or three seconds after a skill-completion callback starts
 * Coroutine_WaitDestroy.
 */
using UnityEngine;
using System.Collections;

internal class AvatarState_NetUnit_DamageDead_Raid : AvatarState_NetUnit_Skill_Raid
{
    #region Methods

    public override string ToString()
    {
        return "DemageDead";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState(i_listParams);

        m_isComplete = true;
    }

    public override void OnEnterState()
    {
        // The parameterless entry passes an empty array so it still goes through the skill entry.
        base.OnEnterState(new object[0]);

        m_isComplete = true;
    }

    public override void OnExitState()
    {
        if (m_avatar.isDestroyAvatarOnDead)
            AvatarManager.instance.DestroyAvatar(gameObject);
    }

    public override void OnComplete_Skill()
    {
        StartCoroutine(Coroutine_WaitDestroy());
    }

    public virtual void OnComplete_Skill(AvatarAction i_avatarAction)
    {
        StartCoroutine(Coroutine_WaitDestroy());
    }

    private IEnumerator Coroutine_WaitDestroy()
    {
        yield return new WaitForSeconds(3.0f);

        if (m_avatar.isDestroyAvatarOnDead)
            AvatarManager.instance.DestroyAvatar(gameObject);
    }

    #endregion
}
