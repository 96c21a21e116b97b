using UnityEngine;

/// <summary>
/// Hero popup of the practise screen; the lobby's back handling closes it.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Practise/Panel_Practise_Item_Popup", "Anchor_Center")]
public class UIPanel_Practise_Item_Popup : MonoBehaviour
{
	private void Awake()
	{
		PanelRoot.Register<UIPanel_Practise_Item_Popup>(this, null);
		UndoRoot.StackPanel<UIPanel_Practise_Item_Popup>(this);
	}
}
