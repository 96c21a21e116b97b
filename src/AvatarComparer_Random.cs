// C#
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Avatar version of the random comparer: each avatar gets one random key the first time it is
/// compared in a frame.
/// </summary>
public class AvatarComparer_Random : IComparer<Avatar>
{
    private readonly Dictionary<Avatar, float> randomKeys = new Dictionary<Avatar, float>();
    private int randomKeysFrame = -1;

    public AvatarComparer_Random()
    {
    }

    // IComparable
    public virtual int Compare(Avatar avatarA, Avatar avatarB)
    {
        // Each avatar keeps the key it drew first in this frame, so the comparisons of one sort
        // stay consistent and the next frame's sort draws a new order.
        return GetRandomKey(avatarA).CompareTo(GetRandomKey(avatarB));
    }

    private float GetRandomKey(Avatar avatar)
    {
        if (randomKeysFrame != UnityEngine.Time.frameCount)
        {
            randomKeys.Clear();
            randomKeysFrame = UnityEngine.Time.frameCount;
        }

        float key;
        if (!randomKeys.TryGetValue(avatar, out key))
        {
            key = UnityEngine.Random.value;
            randomKeys[avatar] = key;
        }
        return key;
    }
}
