/*
 * Registers this popup backdrop with PanelRoot on Awake and does nothing else.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_LobbyPopupBack", "Anchor_Center")]
class UIPanel_LobbyPopupBack : MonoBehaviour
{
    void Awake()
    {
        PanelRoot.Register(this);
    }
}
