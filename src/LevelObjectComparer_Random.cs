// C#
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ignores both objects and draws a new result on every call, which makes a sort with it act as a
/// shuffle.
/// </summary>
public class LevelObjectComparer_Random : IComparer<LevelObject>
{
    public LevelObjectComparer_Random()
    {
    }

    // IComparable
    public virtual int Compare(LevelObject levelObjectA, LevelObject levelObjectB)
    {
        // There are 101 outcomes: 50 means equal, 51-100 give 1 and 0-49 give -1.
        int randomSeed = UnityEngine.Random.Range(0, 101);
        if (randomSeed == 50)
            return 0;

        if (randomSeed > 50)
            return 1;

        return -1;
    }
}
