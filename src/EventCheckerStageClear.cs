/*
 * An event checker that never selects an event: it returns an empty key for every group.
 */
using GameKernel;
using UnityEngine;


class EventCheckerStageClear : IEventChecker
{
    public string Check(string eventGroup)
    {
        return string.Empty;
    }
}
