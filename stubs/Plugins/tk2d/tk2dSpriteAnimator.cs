// Stand-in for the tk2d (2D Toolkit) plug-in: tk2dSpriteAnimator and the sprite it animates.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    tk2dBaseSprite sprite;

    public tk2dBaseSprite Sprite
    {
        get
        {
            if (sprite == null)
            {
                sprite = GetComponent<tk2dBaseSprite>();
                if (sprite == null)
                    sprite = gameObject.AddComponent<tk2dSprite>();
            }
            return sprite;
        }
    }
}
