/*
 * A guild tab whose Refresh does nothing and whose SetActive only toggles its own GameObject.
 */
using Teldetec.GameCore;
using Teldetec.Framework.Stage;
using CodeStage.AntiCheat.ObscuredTypes;
using GameTable;

using UnityEngine;

public class UIGuild_Chat_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
	public override void Refresh()
	{
	}
	
	public override void SetActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}
}
