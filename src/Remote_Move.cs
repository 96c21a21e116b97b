/*
 * Moves the remote in a straight line, moveLength along its facing, over arriveTime. It steps once
 * per physics update and then reports completion.
 */
using UnityEngine;
using System.Collections;

public class Remote_Move : Remote   
{
    public bool usePitchForTarget;

    [SerializeField]
    protected bool  useYAngle;
    [SerializeField]
    protected float yRotationAngle;

    public float arriveTime = 1;
    public float moveLength = 1;

    public override void InitializeRemote()
    {
        base.InitializeRemote();

        // Optional pitch aiming turns the remote toward the target before the yaw offset. Both
        // must happen before the coroutine starts, because it reads forward only once to fix its
        // end point.
        if(usePitchForTarget == true)
        {
            Vector3 vDirection = m_avatarRemote.targetPosition - remoteTransform.position;
            vDirection = remoteTransform.position + vDirection.normalized; 
            remoteTransform.LookAt(vDirection);
        }
        if(useYAngle == true)
            remoteTransform.Rotate(remoteTransform.up, yRotationAngle);

        StartCoroutine(Coroutine_Remote_Move());
    }

    protected virtual System.Collections.IEnumerator Coroutine_Remote_Move()
    {
        Vector3 vStartPosition = remoteTransform.position;
        Vector3 vEndPosition = remoteTransform.position + remoteTransform.forward.normalized * moveLength;

        // The segment is fixed up front, so any other change to the position during flight is
        // overwritten on the next step.
        foreach(float factor in FixedLoops.LinearFactor(arriveTime, 1.0f))
        {
            remoteTransform.position = Vector3.Lerp(vStartPosition, vEndPosition, factor);
            yield return new WaitForFixedUpdate();
        }

        m_avatarRemote.OnComplete_Move();
    }
}
