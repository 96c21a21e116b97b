/*
 * Each LateUpdate snaps this object's world position and rotation to transformSrc, when one is
 * assigned.
 */
using UnityEngine;

internal class CopyTransform : MonoBehaviour 
{
    public Transform transformSrc = null;
    
    private void LateUpdate()
    {
        if (transformSrc)
        {
            transform.position = transformSrc.position;
            transform.rotation = transformSrc.rotation;
        }
    }
}
