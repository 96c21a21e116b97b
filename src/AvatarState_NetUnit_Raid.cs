/*
 * Base for the raid network avatar states. It caches the Avatar_NetRaid on the same object at
 * initialization and reports whether this avatar is the local one. The Dead state below plays
 * DIE001 and removes the avatar through AvatarManager when the animation completes or the state
 * exits, if isDestroyAvatarOnDead is set.
 */
using UnityEngine;

public class AvatarState_NetUnit_Raid : AvatarState
{
    protected Avatar_NetRaid OwnerNetAvatar;

    public override void InitializeAvatarState()
    {
        base.InitializeAvatarState();
        OwnerNetAvatar = GetComponent<Avatar_NetRaid>();
    }

    /// <summary>
    /// Runs this class's base entry directly, so subclasses such as ComboAttack can bypass their
    /// own parent's OnEnterState.
    /// </summary>
    public void InitEnterState()
    {
        base.OnEnterState();
    }

    protected bool IsNetLocal()
    {
        return null != OwnerNetAvatar && OwnerNetAvatar.IsNetLocal();
    }
}

internal class AvatarState_NetUnit_Dead_Raid : AvatarState_NetUnit_Raid
{
    #region Methods

    public override string ToString()
    {
        return "Dead";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        m_avatar.StartAction("Animation", OnCompleteAction, new object[]{ "DIE001", 1.0f , 3.0f, 0.0f, false });
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        m_avatar.StartAction("Animation", OnCompleteAction, new object[] { "DIE001", 1.0f, 3.0f, 0.0f, false });
    }

    public override void OnExitState()
    {
        if (m_avatar.isDestroyAvatarOnDead)
            AvatarManager.instance.DestroyAvatar(gameObject);
    }

    protected void OnCompleteAction(AvatarAction i_avatarAction)
    {
        if (m_avatar.isDestroyAvatarOnDead)
            AvatarManager.instance.DestroyAvatar(gameObject);
    }

    #endregion
}
