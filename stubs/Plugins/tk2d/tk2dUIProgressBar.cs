// Stand-in for the tk2d (2D Toolkit) plug-in: tk2dUIProgressBar holds its value (0..1) and its bar sprite.
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
    public tk2dSlicedSprite slicedSpriteBar;
    float percent;

    public float Value
    {
        get { return percent; }
        set { percent = Mathf.Clamp01(value); }
    }
}
