/*
 * Registers the day-win notice panel, and both the close button and undo hide it.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildBattle/Panel_GuildBattleDayWin", "Anchor_Center")]
public class UIPanel_GuildBattleDayWin : MonoBehaviour
{
	private void Awake()
	{
		PanelRoot.Register( this );
        UndoRoot.StackCommand( this, OnClick_Close );
	}

	private void OnClick_Close()
	{
		PanelRoot.Hide(this);
	}
}
