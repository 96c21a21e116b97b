// Stand-in for the UnionAssets (Stan's Assets) native plug-ins: Singletone<T>, the one object of a native bridge, made on first use and kept across scenes.
using UnityEngine;
using UnionAssets.FLE;

public abstract class Singletone<T> : EventDispatcher where T : EventDispatcher
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
                _instance = NativeBridgeObject.FindOrCreate<T>();
            return _instance;
        }
    }
}
