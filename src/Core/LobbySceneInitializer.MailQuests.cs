using UnityEngine;

/// <summary>
/// The parts of the lobby's quest screen that its prefab holds.
/// </summary>
public partial class LobbySceneInitializer
{
	static partial void WireMailAndQuestScreens()
	{
		WireQuest(ScreenPrefab<UIPanel_Quest>());
	}

	/// <summary>
	/// The quest screen: the row its lists are made from (a prefab of its own), and its tabs
	/// (special, main, daily, collection, guild), one checked at a time, each sending its choice to
	/// the screen, which checks the daily tab once shown; each tab is named after its choice.
	/// </summary>
	static void WireQuest(UIPanel_Quest quest)
	{
		quest.QuestInfoPrefab = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UIQuestInfo).Name, typeof(GameObject));
		UICheckbox[] tabs = { quest.Button_SpecialQuest, quest.Button_NormalQuest, quest.Button_DailyQuest, quest.Button_IllustQuest, quest.Button_GuildQuest };
		string[] choices = { "OnClick_Button_Quest_Special", "OnClick_Button_Quest_Normal", "OnClick_Button_Quest_Daily", "OnClick_Button_Quest_Illust", "OnClick_Button_Quest_Guild" };
		for (int tab = 0; tab < tabs.Length; tab++)
		{
			// The tab itself sends the choice, in place of a box of the handler's name beside it
			// (the prefab is wired once, the tab then bearing that name).
			Transform box = quest.transform.Find(choices[tab]);
			if (box != tabs[tab].transform)
				Object.DestroyImmediate(box.gameObject, true);
			tabs[tab].name = choices[tab];
			tabs[tab].eventReceiver = quest.gameObject;
			tabs[tab].functionName = choices[tab];
			tabs[tab].startsChecked = false;
			tabs[tab].radioButtonRoot = quest.transform;
		}
	}
}
