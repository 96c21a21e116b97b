using System.Reflection;
using UnityEngine;

/// <summary>
/// The lobby's mode screens: the world map's pages with their stage flags and the tower's floors,
/// as their prefabs hold them.
/// </summary>
public partial class LobbySceneInitializer
{
	static partial void WireModeScreens()
	{
		foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable("Table_WorldMap").Values)
		{
			WireWorldPart((Record_WorldPart)record);
		}
		WireTowerFloors(ScreenPrefab<UIPanel_TowerFloors>());
	}

	/// <summary>
	/// The tower's floors: a floor is a prefab of its own (in place of the blank part the screen's
	/// prefab made for it), made in the floors' grid, whose reward icon (and the tower info's) is
	/// drawn from an atlas holding each reward icon the tower reward table names. The prefab is
	/// wired once.
	/// </summary>
	static void WireTowerFloors(UIPanel_TowerFloors floors)
	{
		FieldInfo prefabField = typeof(UIPanel_TowerFloors).GetField("prefabFloor", BindingFlags.Instance | BindingFlags.NonPublic);
		GameObject floor = (GameObject)prefabField.GetValue(floors);
		if (floor.transform.parent == null)
		{
			return;
		}
		Object.DestroyImmediate(floor, true);
		// The floors' grid holds only the floors made in it (the screen looks each floor up there
		// by its name before it makes it).
		FieldInfo gridField = typeof(UIPanel_TowerFloors).GetField("gridFloors", BindingFlags.Instance | BindingFlags.NonPublic);
		UIGrid blankGrid = (UIGrid)gridField.GetValue(floors);
		GameObject grid = new GameObject(blankGrid.name);
		grid.transform.parent = blankGrid.transform.parent;
		Object.DestroyImmediate(blankGrid.gameObject, true);
		gridField.SetValue(floors, grid.AddComponent<UIGrid>());
		floor = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UINode_TowerFloor).Name, typeof(GameObject));
		prefabField.SetValue(floors, floor);
		// Its show is a fade and scale, which ends after the floors are made at its start.
		floors.GetComponent<UIShowHidePanelAlphaScale>();
		UIAtlas atlas = ((GameObject)Resources.Load("Prefabs/UI/Atlas/TowerReward", typeof(GameObject))).GetComponent<UIAtlas>();
		foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable("Table_TowerReward").Values)
		{
			foreach (TowerReward_Group group in ((Record_TowerReward_Info)record).TowerRewardGroup)
			{
				if (atlas.GetSprite(group.RewardIcon) == null)
				{
					UIAtlas.Sprite sprite = new UIAtlas.Sprite();
					sprite.name = group.RewardIcon;
					atlas.spriteList.Add(sprite);
				}
			}
		}
		SpriteField<UINode_TowerFloor>(floor.GetComponent<UINode_TowerFloor>(), "spriteRewardIcon").atlas = atlas;
		// The tower info beside the floors shows the chosen floor's rewards from the same atlas.
		UIPanel_TowerInfo info = ScreenPrefab<UIPanel_TowerInfo>();
		SpriteField<UIPanel_TowerInfo>(info, "spriteRewardIcon").atlas = atlas;
		SpriteField<UIPanel_TowerInfo>(info, "spriteRepeatRewardIcon").atlas = atlas;
	}

	/// <summary>
	/// A screen's private sprite (a serialized field, which the scene's serializer fills).
	/// </summary>
	static UISprite SpriteField<T>(T screen, string field)
	{
		return (UISprite)typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
	}

	/// <summary>
	/// A page of the world map (its prefab, which the map loads as any asset) holding a flag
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
