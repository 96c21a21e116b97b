/*
 * Registers with PanelRoot and, on MoveTitle, enables the TweenPosition on Texture_Hero_4 when
 * that object is assigned.
 */
using UnityEngine;

[UIPanelPrefabAttribute("Prefabs/UI/Patch/Panel_MainTitle", "Anchor_Center")]
public class UIPanel_MainTitle : MonoBehaviour
{
    public GameObject Texture_Hero_4;

    void Awake()
    {
        PanelRoot.Register(this);
    }

    public void MoveTitle()
    {
        if( null != Texture_Hero_4 )
        {
            Texture_Hero_4.GetComponent<TweenPosition>().enabled = true;    
        }
    }
}
