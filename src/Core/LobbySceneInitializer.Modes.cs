using System.Reflection;
using UnityEngine;

/// <summary>
/// The lobby's mode screens: the world map's pages with their stage flags, and the parts of the
/// other modes' screens (tower, wave, daily mission, attribute dungeon, total battle) that their
/// prefabs hold.
/// </summary>
public partial class LobbySceneInitializer
{
	static partial void WireModeScreens()
	{
		foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable("Table_WorldMap").Values)
		{
			WireWorldPart((Record_WorldPart)record);
		}
	}

	/// <summary>
	/// A page of the world map (its prefab, loaded by its name as the map loads it) holding a flag
	/// for each stage of its world (the stage group of its difficulty) within its stage range, named
	/// by the stage; a flag is its own button, whose tap selects its stage. The prefab is wired once.
	/// </summary>
	static void WireWorldPart(Record_WorldPart part)
	{
		GameObject page = (GameObject)Resources.Load(part.PrefabName, typeof(Object));
		Transform flags = page.GetComponent<UINode_WorldMapPart>().GetFlagObject().transform;
		Record_Level_Info world = GameKernel.GameDatabase.FindRecord("Table_Level_Info", (int)part.Difficulty) as Record_Level_Info;
		if (world == null || flags.childCount > 0)
		{
			return;
		}
		foreach (Stage_Info stage in world.StageList)
		{
			if ((int)stage.Index < (int)part.StartMapIndex || (int)stage.Index > (int)part.EndMapIndex)
			{
				continue;
			}
			UIWorldMap2D_Flag flag = flags.Find("Stage_" + stage.Index).GetComponent<UIWorldMap2D_Flag>();
			// A private serialized field, which the scene's serializer fills.
			typeof(UIWorldMap2D_Flag).GetField("index", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(flag, (int)stage.Index);
			Object.DestroyImmediate(flag.button_Flag, true);
			flag.button_Flag = flag.gameObject;
			UIButtonMessage button = flag.gameObject.AddComponent<UIButtonMessage>();
			button.target = flag.gameObject;
			button.functionName = "OnButtonClick";
		}
	}
}
