/*
 * Runs the same activation loop as Remote_Activate, but times it by counting Time.fixedDeltaTime
 * down once per physics step instead of using WaitForSeconds.
 */
using UnityEngine;
using System.Collections;

public class Remote_ActivateFixed : Remote_Activate
{
    override protected System.Collections.IEnumerator Coroutine_Remote_Activate()
    {
        if(m_avatarRemote.startDelayTime > Utils.Epsilon)
            yield return new WaitForSeconds(m_avatarRemote.startDelayTime);

        // Starting at 0 makes the first step activate at once. After each activation the countdown
        // is reset to activateTime. Completion comes one fixed step after the last activation, not
        // a full interval later.
        float fActivateTime = 0;

        float iActivateCount = activateCount;
        float iHitCount = 0;
        while(iActivateCount > 0)
        {
            fActivateTime -= Time.fixedDeltaTime;
            if(fActivateTime > Utils.Epsilon)
            {
                yield return new WaitForFixedUpdate();
            }
            else
            {
                iHitCount += m_avatarRemote.Activate();
                iActivateCount--;

                if(hitCount != 0 && iHitCount >= hitCount)
                    break;

                fActivateTime = activateTime;
                yield return new WaitForFixedUpdate();             
            }
        }
        
        m_avatarRemote.OnComplete_Activate();
    }
}
