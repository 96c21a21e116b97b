using UnityEngine;

/// <summary>
/// Full-screen blocker shown while the lobby loads or an event step runs: its collider takes every
/// touch, so nothing below can be pressed until it is hidden.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Panel_UIEventBlocker", "Anchor_Center")]
public class UIPanel_UIEventBlocker : MonoBehaviour
{
	private void Awake()
	{
		PanelRoot.Register<UIPanel_UIEventBlocker>(this, null);
	}
}
