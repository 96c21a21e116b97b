/*
 * Keeps the avatar in a waiting pose. On entry it plays battleAnimName when a Level instance
 * exists and idleAnimName otherwise. For the local avatar, Update repeats that same choice
 * whenever MOVE001 is still playing after local movement has stopped, so the move cycle does not
 * keep running once the avatar halts.
 */
using UnityEngine;

internal class AvatarState_NetUnit_Idle_Raid : AvatarState_NetUnit_Raid
{
    public string idleAnimName = "IDLE001";
    public string battleAnimName = "IDLE002";

	public float battleAnimTime = 3.0f;
   
    public override string ToString()
    {
        return "Idle";
    }

    public override void OnEnterState(params object[] i_listParams)
    {
        base.OnEnterState();

        // A non-null Level.instance selects the battle waiting animation; without a level the
        // plain idle is used.
        if (null != Level.instance)
        {   
            m_avatar.StartAction("Animation", null, new object[] { battleAnimName, 1.0f, 0.0f, 0.2f, false });
        }
        else
        {
            m_avatar.StartAction("Animation", null, new object[] { idleAnimName, 1.0f, 0.0f, 0.2f, false });
        }
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        if (null != Level.instance)
        {   
            m_avatar.StartAction("Animation", null, new object[] { battleAnimName, 1.0f, 0.0f, 0.2f, false });
		}
		else
		{
   			m_avatar.StartAction("Animation", null, new object[] { idleAnimName, 1.0f, 0.0f, 0.2f, false });
		}
    }

    /// <summary>
    /// 이동 정지 후, 일정 시간 이후에 Idle 상태로 돌아간다.
    /// </summary>
    private void OnCompleteBattleAnim(AvatarAction i_avatarAction)
    {
        m_avatar.figure.animation.CrossFade(idleAnimName, 0.5f, PlayMode.StopAll);
    }

    private void Update()
    {
        // IsNetLocal returns false when no network avatar component was cached, so OwnerNetAvatar
        // is never dereferenced below for remote or unlinked avatars.
        if(IsNetLocal())
        {           
            if (OwnerNetAvatar.IsLocalMoving())
                return;

            // Nothing is restarted unless the move animation is still playing, which keeps a
            // running idle from being restarted every frame.
            if (false == m_avatar.figure.animation.IsPlaying("MOVE001"))
                return;

            if (null != Level.instance)
            {
                // 전투 대기 애니를 재생한다.
                m_avatar.StartAction("Animation", null, new object[] { battleAnimName, 1.0f, 0.0f, 0.2f, false });
            }
            else
            {	
                // 마을로비일 경우, 기본 idle
                m_avatar.StartAction("Animation", null, new object[] { idleAnimName, 1.0f, 0.0f, 0.2f, false });
            }
        }   
    }
}
