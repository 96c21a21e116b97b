/*
 * Registers this panel with PanelRoot in Awake, making it reachable through
 * PanelRoot.Get<UIPanel_TowerBackChains>().
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerBackChains", "Anchor_Center")]
class UIPanel_TowerBackChains : MonoBehaviour
{
	/******************************************
		Unity method
	******************************************/
	void Awake()
	{
		PanelRoot.Register<UIPanel_TowerBackChains>( this);
	}
}
