using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Orders avatars farthest first by straight-line distance to basePosition, for use with List.Sort.
/// </summary>
public class AvatarComparer_Farthest : IComparer<Avatar>
{
    public Vector3 basePosition;

    public AvatarComparer_Farthest(Vector3 i_vPosition)
    {
        basePosition = i_vPosition;
    }

    public virtual int Compare(Avatar i_avatarA, Avatar i_avatarB)
    {
        float fA = Vector3.Distance(basePosition, i_avatarA.transform.position);
        float fB = Vector3.Distance(basePosition, i_avatarB.transform.position);

        if (fA == fB)
            return 0;

        if (fA < fB)
            return 1;

        return -1;
    }
}
