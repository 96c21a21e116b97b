using UnityEngine;

/// <summary>
/// Global guard against repeated taps. A lock holds for both a minimum real time and a minimum
/// number of rendered frames, and forced locks block everything until they are released.
/// </summary>
public static class UITouchBlocker
{
    // unblocking counter
    static int postLockCount = 0;

    // Last time stamp
    static float beginTime = -10f;
    /// <summary>
    /// Duration of the most recent lock. TryLock compares against this stored value, not against
    /// the argument of the current call.
    /// </summary>
    static float blockTime = 0.4f;
    // Last Frame
    static int beginFrame = -10;
    static int blockFrame = 5;

    #region Name Lock

    static private string blockName { set; get; }

    #endregion

    #region  Unlock

    /// <summary>
    /// Unlocking immediately
    /// </summary>
    static public void Unlock()
    {
        // Moves the start times back far enough that both the time check and the frame check pass
        // on the next TryLock.
        beginTime = Time.realtimeSinceStartup - blockTime - 10;
        beginFrame = Time.renderedFrameCount - blockFrame;
    }

    #endregion

    #region  Lock

    /// <summary>
    /// Try button lock. If failed returns false.
    /// </summary>
    static public bool TryLock(float i_blockTime = 0.4f)
    {
        // Any outstanding forced lock refuses every TryLock.
        if (0 < postLockCount)
        {
            return false;
        }

        //In case of processing in a unit of time, TouchBlocker works as below.

        if (Time.realtimeSinceStartup - beginTime < blockTime)
        {
            return false;
        }

        //In case of processing in a unit of frame, TouchBlocker works as below.
        if (Time.renderedFrameCount - beginFrame < blockFrame)
        {
            return false;
        }

        // Both windows restart here. For example, a lock taken at t=12.0 s on frame 300 blocks
        // until 12.4 s and until frame 305, whichever comes later.
        blockTime = i_blockTime;
        beginTime = Time.realtimeSinceStartup;
        beginFrame = Time.renderedFrameCount;

        return true;
    }

    #endregion

    #region LockWithName

    /// <summary>
    /// It's exception. don't use it if not necessary.
    /// </summary>
    static public void ForcedtLock()
    {
        // Forced locks are counted. Each call needs a matching ForcedUnlock, and extra unlocks
        // stop at zero.
        postLockCount++;
    }

    static public void ForcedUnlock()
    {
        if (0 < postLockCount)
        {
            postLockCount--;
        }
    }
    #endregion
}
