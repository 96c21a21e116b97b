/*
 * Counts lifeTime down with Time.deltaTime at each frame end, then reports destruction.
 */
using UnityEngine;
using System.Collections;

public class Remote_Destroy : Remote
{
    public float lifeTime = 1;

    // Initialize the remote
    public override void InitializeRemote()
    {
        base.InitializeRemote();
        StartCoroutine(Coroutine_Remote_Destroy());
    }

    // A destroy routine.
    protected System.Collections.IEnumerator Coroutine_Remote_Destroy()
    {
        // A lifeTime of 0 or less skips the loop, so completion is reported inside
        // InitializeRemote itself.
        float fLifeTime = lifeTime;
        // Life time count
        while(fLifeTime > 0)
        {
            fLifeTime -=  Time.deltaTime;

            if( 0 >= fLifeTime)
                break;

            yield return new WaitForEndOfFrame();
        }

        m_avatarRemote.OnComplete_Destroy();
    }
}
