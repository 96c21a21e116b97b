// C#
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Orders level objects by descending distance from basePosition, so sorting puts the farthest
/// first.
/// </summary>
public class LevelObjectComparer_Farthest : IComparer<LevelObject>
{
    public UnityEngine.Vector3 basePosition;

    public LevelObjectComparer_Farthest(UnityEngine.Vector3 position)
    {
        basePosition = position;
    }

    // IComparable
    public virtual int Compare(LevelObject levelObjectA, LevelObject levelObjectB)
    {
        float distanceA = UnityEngine.Vector3.Distance(basePosition, levelObjectA.transform.position);
        float distanceB = UnityEngine.Vector3.Distance(basePosition, levelObjectB.transform.position);

        if (distanceA == distanceB)
            return 0;

        // With A at 5 and B at 2 this returns -1 and A comes first; equal distances return 0.
        if (distanceA < distanceB)
            return 1;

        return -1;
    }
}
