using UnityEngine;


/// <summary>
/// A base result window whose isDone only subclasses can set.
/// </summary>
public class UIWindow_LevelResult : MonoBehaviour
{
    public bool isDone { get; protected set; }
}
