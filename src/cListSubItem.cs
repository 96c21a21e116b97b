/// <summary>
///   Base class for list items.
/// </summary>
public class ListItemBase
{
    public ListItemBase Prev;
    public ListItemBase Next;

    public ListItemBase()
    {
        Prev = Next = null;
    }
}


/// <summary>
///   Object used to link the Unity obj to the scroll list.
/// </summary>
public class UIListItem : ListItemBase
{
    public int Index;               // index of object in list
    public UnityEngine.GameObject Target;        // UI GameObject that this object is attached to

    public UIListItem()
    {
        // -1 marks an item that is not yet placed, so any real index counts as a change.
        Index = -1;
        Target = null;
    }

    public void SetIndex(int index)
    {
        if (Index != index)
        {
            Index = index;

            // Target must carry a cUIScrollListBase component, or the assignment throws.
            if (Target != null)
            {
                cUIScrollListBase list = Target.GetComponent<cUIScrollListBase>();
                list.ListItem = this;
            }
        }
    }
}
