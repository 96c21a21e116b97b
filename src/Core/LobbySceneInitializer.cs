using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Brings up the lobby scene's objects: its scene state (holding the main camera) with the
/// lobby's event receiver on the same object (the menus find the one through the other), the
/// lobby's 3D stage (a background per world and the hall of heroes, each with a node per shown
/// party slot), the screens the scene holds and its code fetches (the hero name tags, the top and
/// bottom menus, the hidden story panel) and the hero preview camera.
/// </summary>
[SceneInitializer(LobbySceneInitializer.SceneName)]
public class LobbySceneInitializer : RootScript.ISceneInitializer
{
	public const string SceneName = "Character_select";

	const int ShownPartySlots = (int)Player_Info.ePartySlot.eParty_2 + 1;

	public void InitializeScene()
	{
		SceneState_SelectChar state = (SceneState_SelectChar)PatchSceneInitializer.ScenePrefab(SceneName, typeof(SceneState_SelectChar));
		state.mainCamera.tag = "MainCamera";
		WireEventReceiver(state.GetComponent<UIEventReceiver_SelectCharState>());
		WireBackgrounds((LobbyBGRoot)PatchSceneInitializer.ScenePrefab(SceneName, typeof(LobbyBGRoot)));
		WireHeroNames((UIPanel_ShowWindowMain)PatchSceneInitializer.ScenePrefab(SceneName, typeof(UIPanel_ShowWindowMain)));

		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(SceneState_SelectChar));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(LobbyBGRoot));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_ShowWindowMain));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_TopMenu));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_BottomMenu));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_Story));
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(HeroPreviewCameraControl));
	}

	/// <summary>
	/// The notice popup beside each menu button, and the UI camera the screens are drawn with.
	/// </summary>
	static void WireEventReceiver(UIEventReceiver_SelectCharState receiver)
	{
		for (int popup = 0; popup < receiver.MenuPopup.Length; popup++)
		{
			receiver.MenuPopup[popup] = receiver.transform.Find("MenuPopup_" + popup).GetComponent<UIItem_LobbyPopup>();
		}
		receiver.UIcamera.GetComponent<UICamera>();
	}

	static void WireBackgrounds(LobbyBGRoot root)
	{
		List<LobbyBG> backgrounds = new List<LobbyBG>();
		for (Player_Info.eDificulty world = Player_Info.eDificulty.eEasy; world < Player_Info.eDificulty.eMax; world++)
		{
			LobbyBG background = WireBackground(root, world.ToString());
			background.difficulties = new Player_Info.eDificulty[] { world };
			backgrounds.Add(background);
		}
		LobbyBG hallOfHeroes = WireBackground(root, "HallOfHeroes");
		hallOfHeroes.isHallOfHeroes = true;
		backgrounds.Add(hallOfHeroes);
		root.bgList = backgrounds.ToArray();
	}

	static LobbyBG WireBackground(LobbyBGRoot root, string name)
	{
		LobbyBG background = root.transform.Find(name).GetComponent<LobbyBG>();
		background.heroNodes = new LobbyBGHeroNode[ShownPartySlots];
		for (int slot = 0; slot < ShownPartySlots; slot++)
		{
			background.heroNodes[slot] = background.transform.Find(((Player_Info.ePartySlot)slot).ToString()).GetComponent<LobbyBGHeroNode>();
		}
		return background;
	}

	static void WireHeroNames(UIPanel_ShowWindowMain panel)
	{
		UINode_LobbyHeroName[] heroNames = new UINode_LobbyHeroName[ShownPartySlots];
		for (int slot = 0; slot < ShownPartySlots; slot++)
		{
			heroNames[slot] = panel.transform.Find("HeroName_" + slot).GetComponent<UINode_LobbyHeroName>();
			// A star for each class up to the icon's most.
			UIClassIcon classIcon = heroNames[slot].GetComponentInChildren<UIClassIcon>();
			classIcon.StarList.Clear();
			for (int star = 0; star < classIcon.HeroClassMax; star++)
			{
				classIcon.StarList.Add(classIcon.transform.Find("Star_" + star).gameObject);
			}
		}
		// A private serialized field, which the scene's serializer fills.
		typeof(UIPanel_ShowWindowMain).GetField("heroNames", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, heroNames);
	}
}
