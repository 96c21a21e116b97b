/*
 * Moves the remote straight ahead like Remote_Move and reports completion at the far point, with
 * no return leg.
 */
using UnityEngine;
using System.Collections;

public class Remote_ChainMove : Remote_Move
{
    [SerializeField]
    bool    duplicationTarget;

    public override void InitializeRemote()
    {
        base.InitializeRemote();

        // This runs after base.InitializeRemote has already started the move coroutine, which
        // captured its start and end points before its first yield. The re-aim therefore changes
        // the facing, not the path. Here the yaw offset is reapplied only together with pitch
        // aiming.
        if(usePitchForTarget == true)
        {
            Vector3 vDirection = m_avatarRemote.targetPosition - remoteTransform.position;
            vDirection = remoteTransform.position + vDirection.normalized; 
            remoteTransform.LookAt(vDirection);
        }
        if(useYAngle == true && usePitchForTarget == true)
            remoteTransform.Rotate(remoteTransform.up, yRotationAngle);
    }

    override protected System.Collections.IEnumerator Coroutine_Remote_Move()
    {
        if(duplicationTarget)
        {
        }
        
        Vector3 vStartPosition = remoteTransform.position;
        Vector3 vEndPosition = remoteTransform.position + remoteTransform.forward.normalized * moveLength;

        foreach(float factor in FixedLoops.LinearFactor(arriveTime, 1.0f))
        {
            remoteTransform.position = Vector3.Lerp(vStartPosition, vEndPosition, factor);
            yield return new WaitForFixedUpdate();
        }

        m_avatarRemote.OnComplete_Move();
    }
}
