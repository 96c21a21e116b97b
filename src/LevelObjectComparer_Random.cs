// C#
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ignores the contents of both objects and gives each object one random key the first time it is
/// compared in a frame, which makes a sort with it act as a shuffle.
/// </summary>
public class LevelObjectComparer_Random : IComparer<LevelObject>
{
    private readonly Dictionary<LevelObject, float> randomKeys = new Dictionary<LevelObject, float>();
    private int randomKeysFrame = -1;

    public LevelObjectComparer_Random()
    {
    }

    // IComparable
    public virtual int Compare(LevelObject levelObjectA, LevelObject levelObjectB)
    {
        // Each object keeps the key it drew first in this frame, so the comparisons of one sort
        // stay consistent and the next frame's sort draws a new order.
        return GetRandomKey(levelObjectA).CompareTo(GetRandomKey(levelObjectB));
    }

    private float GetRandomKey(LevelObject levelObject)
    {
        if (randomKeysFrame != UnityEngine.Time.frameCount)
        {
            randomKeys.Clear();
            randomKeysFrame = UnityEngine.Time.frameCount;
        }

        float key;
        if (!randomKeys.TryGetValue(levelObject, out key))
        {
            key = UnityEngine.Random.value;
            randomKeys[levelObject] = key;
        }
        return key;
    }
}
