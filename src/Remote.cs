/*
 * Base for behaviours next to an Avatar_Remote. InitializeRemote, which Avatar_Remote calls after
 * placement, caches that component and the transform, and the net checks report false while the
 * cached reference is null.
 */
using UnityEngine;

public class Remote : MonoBehaviour
{
    protected Avatar_Remote m_avatarRemote;
    protected Transform remoteTransform;
    public virtual void InitializeRemote()
    {
        m_avatarRemote = GetComponent<Avatar_Remote>();
        remoteTransform = gameObject.transform;
    }

    protected bool IsNetLocal()
    {
        return m_avatarRemote != null && m_avatarRemote.IsNetLocal();
    }

    protected bool IsNetRemote()
    {
        return m_avatarRemote != null && m_avatarRemote.IsNetRemote();
    }
}
