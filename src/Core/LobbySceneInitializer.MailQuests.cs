using UnityEngine;

/// <summary>
/// The parts of the lobby's quest screen and mailbox that their prefabs hold.
/// </summary>
public partial class LobbySceneInitializer
{
	static partial void WireMailAndQuestScreens()
	{
		WireQuest(ScreenPrefab<UIPanel_Quest>());
		WireMailTabs(ScreenPrefab<UIPanel_Mail>());
	}

	/// <summary>
	/// The mailbox's tabs (heroes and runes, gold and gems, stamina, friendship), one checked at a
	/// time, the first at the start, so that one tab's list shows.
	/// </summary>
	static void WireMailTabs(UIPanel_Mail mailbox)
	{
		string[] choices = { "OnCheck_HeroRune", "OnCheck_GoldGem", "OnCheck_Stamina", "OnCheck_FriendShip" };
		for (int tab = 0; tab < choices.Length; tab++)
		{
			UICheckbox box = mailbox.transform.Find(choices[tab]).GetComponent<UICheckbox>();
			box.startsChecked = tab == 0;
			box.radioButtonRoot = mailbox.transform;
		}
	}

	/// <summary>
	/// The quest screen: the row its lists are made from (a prefab of its own), and its tabs
	/// (special, main, daily, collection, guild), one checked at a time, each sending its choice to
	/// the screen, which checks the daily tab once shown; each tab is named after its choice. Each
	/// tab's part holds its list (a grid on its draggable panel), shown while the tab is chosen.
	/// </summary>
	static void WireQuest(UIPanel_Quest quest)
	{
		quest.QuestInfoPrefab = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UIQuestInfo).Name, typeof(GameObject));
		GameObject[] parts = { quest.Special, quest.Normal, quest.Daily, quest.Illust, quest.Guild };
		GameObject[] lists = { quest.DragPanelSpecialQuest, quest.DragPanelQuest, quest.DragPanelDailyQuest, quest.DragPanelIllustQuest, quest.DragPanelGuildQuest };
		GameObject[] grids = { quest.GridSpecial, quest.Grid, quest.GridDaily, quest.GridIllust, quest.GridGuild };
		for (int part = 0; part < parts.Length; part++)
		{
			lists[part].transform.parent = parts[part].transform;
			grids[part].transform.parent = lists[part].transform;
		}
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
