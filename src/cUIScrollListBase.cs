/// <summary>
/// Holds the UIListItem that UIListItem.SetIndex assigns when the index changes.
/// </summary>
public class cUIScrollListBase : UnityEngine.MonoBehaviour
{


    public UIListItem ListItem = null;

    public virtual void OnDestroy()
    {
        ListItem = null;
    }
}
