// UnityEngine
using UnityEngine;

// C#

public class GameObjectSelector <T> where T : MonoBehaviour
{
    /// <summary>
    /// Returns the T component on the object, or null; subclasses override this to filter
    /// candidates.
    /// </summary>
    public virtual T Collect(GameObject i_gameObject)
    {
        return i_gameObject.GetComponent<T>();
    }
}
