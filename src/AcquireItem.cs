/*
 * Serializable holder for one item index, so Unity can store it in data.
 */
using UnityEngine;
using System;

[Serializable]
public class AcquireItem
{
    public int itemIndex;
}
