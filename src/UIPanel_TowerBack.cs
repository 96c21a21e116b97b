/*
 * Registers this panel with PanelRoot in Awake, making it reachable through
 * PanelRoot.Get<UIPanel_TowerBack>().
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerBack", "Anchor_Center")]
class UIPanel_TowerBack : MonoBehaviour
{
	/******************************************
		Unity method
	******************************************/
	void Awake()
	{
		PanelRoot.Register<UIPanel_TowerBack>( this);
	}
}
