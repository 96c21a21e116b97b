/*
 * Snaps the object once, at Start, onto the nearest hit of a raycast in the chosen direction, then
 * pins it to that point in every LateUpdate so any later movement is overridden.
 */
using UnityEngine;

public class ObjectSticker : MonoBehaviour
{
    private enum RayCastingDirection
    {   
        down,
        up,
        left,
        right
    }
    
    [SerializeField]
    private RayCastingDirection rayCastingDirection;
    private Transform objectTransform;
    
    /// <summary>
    /// The default mask of 0 matches no layer, so nothing is hit until a mask is set.
    /// </summary>
    [SerializeField]
    private LayerMask layerMask = 0;
    
    [SerializeField]
    private float offset = 0.05f;
    
    [SerializeField]
    private float raycastDistnace = 100f;
    
    private Vector3 stickyPosition = Vector3.zero;
   
    void Awake()
    {
        objectTransform = gameObject.transform;
    }  
    
    void Start()
    {
        Initialize();
    }    
    
    void LateUpdate()
    {
        objectTransform.position = stickyPosition;
    }
    
    void Initialize()
    {   
        Vector3 rayCastingDirSetter = Vector3.down;
        
        RayCastingDirection tempRayCastingDirection = rayCastingDirection;
        switch(tempRayCastingDirection)
        {
            case RayCastingDirection.down: rayCastingDirSetter = Vector3.down;  break;
            case RayCastingDirection.up: rayCastingDirSetter = Vector3.up;  break;
            case RayCastingDirection.left: rayCastingDirSetter = Vector3.left;  break;
            case RayCastingDirection.right: rayCastingDirSetter = Vector3.right;  break;
        }
        
        Vector3 gabVector = rayCastingDirSetter * 0.5f;
        Vector3 gabOffset = rayCastingDirSetter.normalized * offset;

        Ray ray = new Ray();
        // The ray starts half a unit behind the object along the cast direction, so a surface
        // touching the object is still found; without a hit the object stays at this shifted
        // origin.
        ray.origin = stickyPosition = gameObject.transform.position - gabVector;
        ray.direction = rayCastingDirSetter;
        
        RaycastHit stickHit;
        
        bool isHitting = Physics.Raycast(ray, out stickHit, raycastDistnace, layerMask);
        
        if(isHitting == true)
        {            
            // Backs off by offset against the ray: casting down from an object at y 2 starts at y
            // 2.5, and ground at y 0 with offset 0.05 gives y 0.05.
            stickyPosition = stickHit.point - gabOffset;            
        }
        
        objectTransform.position = stickyPosition;
    }
}
