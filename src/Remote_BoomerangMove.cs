/*
 * Flies the remote moveLength forward over arriveTime, then brings it back toward the caster over
 * returnTime. FixedUpdate copies the caster's position into returnBaseObjectLastPosition each
 * physics step, so the return path chases a moving caster. If there is no caster, the last known
 * point is kept; it starts as the launch position. Completion is reported only after the return
 * finishes.
 */
using UnityEngine;
using System.Collections;

public class Remote_BoomerangMove : Remote  
{
    public bool usePitchForTarget;
    public bool useYAngle;
    public float yRotationAngle;

    public bool remoteRotateToward              = false;

    public float arriveTime = 1;
    public float moveLength = 1;

    public float returnTime = 1;
    public float returnFactor = 1f;
    protected Vector3 returnBaseObjectLastPosition = Vector3.zero; 

    public override void InitializeRemote()
    {
        base.InitializeRemote();

        // Turns the remote to face the target, pitch included. The yaw offset is applied
        // afterwards and independently.
        if(usePitchForTarget == true)
        {
            Vector3 vDirection = m_avatarRemote.targetPosition - remoteTransform.position;
            vDirection = remoteTransform.position + vDirection.normalized; 
            remoteTransform.LookAt(vDirection);
        }
        if(useYAngle == true)
            remoteTransform.Rotate(remoteTransform.up, yRotationAngle);

        returnBaseObjectLastPosition = remoteTransform.position;

        StartCoroutine(Coroutine_Remote_Move());
    }

    void FixedUpdate()
    {
        if(m_avatarRemote != null && m_avatarRemote.avatarCaster != null)
            returnBaseObjectLastPosition = m_avatarRemote.avatarCaster.transform.position;
    }

    protected virtual System.Collections.IEnumerator Coroutine_Remote_Move()
    {
        Vector3 vStartPosition = remoteTransform.position;
        Vector3 vEndPosition = remoteTransform.position + remoteTransform.forward.normalized * moveLength;

        foreach(float factor in FixedLoops.LinearFactor(arriveTime, 1.0f))
        {
            remoteTransform.position = Vector3.Lerp(vStartPosition, vEndPosition, factor);
            yield return new WaitForFixedUpdate();
        }

        // The outward endpoint is fixed at launch, while the return starts from wherever the
        // remote ended up.
        StartCoroutine(Coroutine_Remote_ReturnMove());
    }

    protected virtual System.Collections.IEnumerator Coroutine_Remote_ReturnMove()
    {
        Vector3 startedPosition = remoteTransform.position;

        Vector3 prevPosition = Vector3.one;
        float accDeltaTime = 0;
        while(accDeltaTime <= returnTime)
        {   
            accDeltaTime += Time.fixedDeltaTime;
            // Eased progress: with returnTime 1 and returnFactor 2 it is 0.25 at half time. Values
            // above 1 start slow and values below 1 start fast. The clamp makes the final value
            // exactly 1, which ends the loop.
            float fFactor = Mathf.Clamp01(Mathf.Pow(accDeltaTime / returnTime, returnFactor));

            if(remoteTransform != null)
            {
                prevPosition = remoteTransform.position;
                remoteTransform.position = Vector3.Lerp(startedPosition, returnBaseObjectLastPosition, fFactor);

                // Faces along the step just taken. Steps with a squared length under 0.001 are
                // skipped, so LookRotation never gets a near-zero vector.
                if(remoteRotateToward)
                {
                    var dir = remoteTransform.position - prevPosition;
                    if(dir.sqrMagnitude > .001f)
                    {
                        Quaternion toTarget = Quaternion.LookRotation(dir);
                        remoteTransform.localRotation = toTarget;
                    }
                }
            }
          

            if( 1.0f <= fFactor)
                break;

            yield return new WaitForFixedUpdate();
        }

        m_avatarRemote.OnComplete_Move();
    }
}
