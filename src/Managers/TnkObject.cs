using UnityEngine;

/// <summary>
/// The Tnk ad SDK's session: it only learns that a user signed in. Singleton kept across scene loads;
/// while no instance exists Login logs a warning and does nothing.
/// </summary>
public class TnkObject : MonoBehaviour
{
    private static TnkObject _instance;

    public static TnkObject instance { get { return _instance; } }

    public bool isLogin { get; private set; }

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public static void Login(string i_stringAccount)
    {
        if (null == instance)
        {
            Debug.LogWarning("Login - TnkObject instance is null!!");
            return;
        }

        instance.isLogin = true;
    }
}
