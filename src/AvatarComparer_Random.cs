// C#
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Avatar version of the random comparer, with a new draw on every call.
/// </summary>
public class AvatarComparer_Random : IComparer<Avatar>
{
    public AvatarComparer_Random()
    {
    }

    // IComparable
    public virtual int Compare(Avatar avatarA, Avatar avatarB)
    {
        // 50 means equal, higher gives 1 and lower gives -1.
        int randomSeed = UnityEngine.Random.Range(0, 101);
        if (randomSeed == 50)
            return 0;

        if (randomSeed > 50)
            return 1;

        return -1;
    }
}
