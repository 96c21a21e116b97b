// Stand-in part of the UnionAssets (Stan's Assets) native plug-ins: finds the one object of a native bridge, or makes it and keeps it across scenes.
using UnityEngine;

internal static class NativeBridgeObject
{
    internal static T FindOrCreate<T>() where T : MonoBehaviour
    {
        T found = Object.FindObjectOfType(typeof(T)) as T;
        if (found != null)
            return found;
        GameObject go = new GameObject(typeof(T).Name);
        Object.DontDestroyOnLoad(go);
        return go.AddComponent(typeof(T)) as T;
    }
}
