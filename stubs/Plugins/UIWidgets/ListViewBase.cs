// Stand-in for the UIWidgets plug-in: the game only names its namespace (using UIWidgets;), so it holds the list view base alone; drawing does nothing.
using UnityEngine;

namespace UIWidgets
{
    public class ListViewBase : MonoBehaviour
    {
    }
}
