using UnityEngine;

/// <summary>
/// Holds the story window's comment label, released on destroy.
/// </summary>
public class UIWindow_Story : MonoBehaviour
{
    public UILabel commentLabel;

    private void OnDestroy()
    {
        commentLabel = null;
    }

}
