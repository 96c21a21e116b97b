/*
 * Runs the remote's activation loop. After the optional start delay it calls Activate up to
 * activateCount times, activateTime seconds apart, and stops early once the summed hits reach
 * hitCount. It then reports completion.
 */
using UnityEngine;
using System.Collections;

public class Remote_Activate : Remote
{
    public float        activateTime = 0;
    public int          hitCount = 0;
    public int          activateCount = 1;

    public override void InitializeRemote()
    {
        base.InitializeRemote();
        StartCoroutine(Coroutine_Remote_Activate());
    }

    virtual protected System.Collections.IEnumerator Coroutine_Remote_Activate()
    {
        if(m_avatarRemote.startDelayTime > Utils.Epsilon)
            yield return new WaitForSeconds(m_avatarRemote.startDelayTime);

        float fActivateTime = activateTime;

        // A wait follows every activation, the last one included. With activateCount 3 and
        // activateTime 0.5, activations happen at 0, 0.5 and 1.0 s and completion comes at 1.5 s.
        float iActivateCount = activateCount;
        float iHitCount = 0;
        while(iActivateCount > 0)
        {
            iHitCount += m_avatarRemote.Activate();
            iActivateCount--;

            // A hitCount of 0 turns off the early stop.
            if(hitCount != 0 && iHitCount >= hitCount)
                break;

            yield return new WaitForSeconds(fActivateTime);             
        }
        m_avatarRemote.OnComplete_Activate();
    }
}
