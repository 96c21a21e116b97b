// Stand-in for the tk2d (2D Toolkit) plug-in: the sprite base with its colour and sprite id; drawing does nothing.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    // The sprite collection is not here: each sprite name gets one id, the same for every sprite.
    static readonly Dictionary<string, int> spriteIds = new Dictionary<string, int>();

    public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public int spriteId;

    public int GetSpriteIdByName(string name)
    {
        if (name == null)
            return 0;
        int id;
        if (!spriteIds.TryGetValue(name, out id))
        {
            id = spriteIds.Count;
            spriteIds.Add(name, id);
        }
        return id;
    }
}
