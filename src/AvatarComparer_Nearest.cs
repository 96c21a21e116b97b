// iPhone
using UnityEngine;

// C#
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Orders avatars by ascending straight-line distance from position, so sorting puts the nearest
/// first.
/// </summary>
public class AvatarComparer_Nearest : IComparer<Avatar>
{
    public Vector3 position;

    public AvatarComparer_Nearest(Vector3 i_vPosition)
    {
        position = i_vPosition;
    }

    // IComparable
    public virtual int Compare(Avatar i_avatarA, Avatar i_avatarB)
    {
        float fA = Vector3.Distance(position, i_avatarA.transform.position);
        float fB = Vector3.Distance(position, i_avatarB.transform.position);

        // With A at 2 and B at 5 this returns -1 and A comes first; equal distances return 0.
        if (fA == fB)
            return 0;

        if (fA > fB)
            return 1;

        return -1;
    }
}
