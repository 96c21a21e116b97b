// iPhone
using UnityEngine;

// C#
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Orders level objects by ascending distance from position, so sorting puts the nearest first.
/// </summary>
public class LevelObjectComparer_Nearest : IComparer<LevelObject>
{
    public Vector3 position;

    public LevelObjectComparer_Nearest(Vector3 i_vPosition)
    {
        position = i_vPosition;
    }

    // IComparable
    public virtual int Compare(LevelObject i_levelObjectA, LevelObject i_levelObjectB)
    {
        float fA = Vector3.Distance(position, i_levelObjectA.transform.position);
        float fB = Vector3.Distance(position, i_levelObjectB.transform.position);

        if (fA == fB)
            return 0;

        // With A at 5 and B at 2 this returns 1 and B comes first; equal distances return 0.
        if (fA > fB)
            return 1;

        return -1;
    }
}
