/*
 * Makes this object follow a named transform: Start finds it once, and each LateUpdate copies its
 * world position and its local rotation, as chainPosition and chainRotation allow.
 */
using UnityEngine;

public class ChildChain : MonoBehaviour {
    
    [SerializeField]
    private bool chainPosition = false;
    
    [SerializeField]
    private bool chainRotation = false;

    [SerializeField]
    private string childName = string.Empty;

    private Transform child = null;
    private Transform objectTransform = null;

    void Start()
    {
        objectTransform = this.gameObject.transform;

        // The search covers the parent and all its descendants, including the parent and this
        // object, or only this object's own tree when it has no parent; the first name match wins.
        Transform root = this.gameObject.transform.parent != null ? this.gameObject.transform.parent : this.gameObject.transform;
        Transform[] childTransformList = root.GetComponentsInChildren<Transform>();
        for (int i = 0; i < childTransformList.Length; ++i)
        {
            if(string.Equals(childTransformList[i].name, childName) == true)
            {
                child = childTransformList[i];
                break;
            }
        }
    }
    
    void LateUpdate () 
    {
        if(child == null)
        {
            return;
        }

        if (chainPosition == true)
        {
            objectTransform.position = child.position;
        }

        if (chainRotation == true)
        {
            objectTransform.localRotation = child.localRotation;
        }
    }
}
