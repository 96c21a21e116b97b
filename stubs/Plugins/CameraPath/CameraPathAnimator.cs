// Stand-in for the Camera Path plug-in: the animator holds the object it moves along the path and the target it faces.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public Transform animationObject;
    public Transform orientationTarget;
}
