/*
 * Keeps a reference count of how many lists want each prefab name registered as a static prefab in
 * ResourceManager, shared by every instance through a static dictionary. UpdateList and
 * Coroutine_UpdateList replace an instance's set of names. Names new to the instance go through
 * register, which calls RegisterStaticPrefab only for the first holder. Names the instance dropped
 * go through unregister, which calls UnregisterStaticPrefab once the count falls to zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class StaticPrefabList {
    static Dictionary<string, int> allPrefabs = new Dictionary<string, int>();
    HashSet<string> staticHeroPrefabs = new HashSet<string>();

    public void UpdateList(IEnumerable<string> prefabs)
    {
        HashSet<string> newPrefabs = new HashSet<string>();
        // Duplicate names in the input are counted once, so one instance adds at most one to a
        // name's count.
        foreach (string prefab in prefabs)
        {
            if(newPrefabs.Contains(prefab))
            {
                continue;
            }

            newPrefabs.Add(prefab);

            if (!staticHeroPrefabs.Contains(prefab))
                register(prefab);
        }

        foreach (string prefab in staticHeroPrefabs)
        {
            if(newPrefabs.Contains(prefab))
            {
                continue;
            }

            unregister(prefab);
        }

        staticHeroPrefabs = newPrefabs;
    }

    public IEnumerable<float> Coroutine_UpdateList(IEnumerable<string> prefabs)
    {
        // The sequence is enumerated twice, the first time only to get the total for the progress
        // fraction. For example, with 4 names the third yields 0.75. A yield happens only when
        // register newly loads a prefab.
        float maxCount = 0;
        foreach (string prefab in prefabs)
        {
            maxCount += 1;
        }

        float count = 0;

        HashSet<string> newPrefabs = new HashSet<string>();
        foreach (string prefab in prefabs)
        {
            count += 1;

            if (newPrefabs.Contains(prefab))
            {
                continue;
            }

            newPrefabs.Add(prefab);

            if (!staticHeroPrefabs.Contains(prefab))
                if (register(prefab))
                    yield return count/maxCount;
        }

        foreach (string prefab in staticHeroPrefabs)
        {
            if (newPrefabs.Contains(prefab))
            {
                continue;
            }

            unregister(prefab);
        }

        staticHeroPrefabs = newPrefabs;
    }

    /// <returns>
    /// if register, return true
    /// </returns>
    bool register(string prefab)
    {
        // A name another instance already holds only has its count raised; returning false means
        // no progress value is yielded.
        if (allPrefabs.ContainsKey(prefab))
        {
            allPrefabs[prefab] += 1;
            return false;
        }
        allPrefabs.Add(prefab, 1);
        ResourceManager.instance.RegisterStaticPrefab(prefab, null);
        return true;
    }

    private void unregister(string prefab)
    {
        if (!allPrefabs.ContainsKey(prefab))
        {
            Debug.LogError("----- invalid counting " + prefab);
            
            return;
        }
        int count = allPrefabs[prefab];
        if (count <= 0)
        {
            allPrefabs.Remove(prefab);
            Debug.LogError("----- invalid counting_2 " + prefab);
            
            return;
        }
        // With a count of 2, one release stores 1. A count of 1 drops to 0, so the entry is
        // removed and the prefab is unregistered.
        --count;
        if (count <= 0)
        {
            allPrefabs.Remove(prefab);
            ResourceManager.instance.UnregisterStaticPrefab(prefab);
        }
        else
        {
            allPrefabs[prefab] = count;
        }
    }
}
