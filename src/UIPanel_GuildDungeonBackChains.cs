/*
 * Registers the guild dungeon chains background panel with PanelRoot on Awake.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildDungeon/Panel_GuildDungeonBackChains", "Anchor_Center")]
internal class UIPanel_GuildDungeonBackChains : MonoBehaviour
{
	void Awake()
	{
		PanelRoot.Register(this);
	}
}
