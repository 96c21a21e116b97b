// Stand-in for the tk2d (2D Toolkit) plug-in: tk2dCamera, the camera of the tk2d sprites.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
    static tk2dCamera inst;

    public static tk2dCamera Instance
    {
        get
        {
            if (inst == null)
                inst = FindObjectOfType(typeof(tk2dCamera)) as tk2dCamera;
            return inst;
        }
    }

    void Awake()
    {
        if (inst == null)
            inst = this;
    }
}
