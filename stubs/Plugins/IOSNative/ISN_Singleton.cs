// Stand-in for the UnionAssets iOS Native plug-in: ISN_Singleton<T>, the one object of a native bridge, made on first use and kept across scenes.
using UnityEngine;

public abstract class ISN_Singleton<T> : MonoBehaviour where T : MonoBehaviour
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
