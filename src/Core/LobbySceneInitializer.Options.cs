using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The parts of the lobby's chat, settings, help and attendance screens that their prefabs hold.
/// </summary>
public partial class LobbySceneInitializer
{
	// The days the attendance events' reward panels lay out: the new users' event has nine.
	const int EventAttendDays = 7;
	const int NewUserAttendDays = 9;
	// The stages whose clear plays a story.
	static readonly int[] StoryStages = { 1, 2 };

	static partial void WireOptionScreens()
	{
		WireChatting(ScreenPrefab<UIPanel_Chatting>());
		WireChannels(ScreenPrefab<UIPanel_SelectChannel>());
		WireSetting(ScreenPrefab<UIPanel_Setting>());
		WireHelp(ScreenPrefab<UIPanel_Help>());
		WireAttendRewards();
	}

	/// <summary>
	/// The chat: its rows made from a prefab of their own, the text field handing its line to the
	/// screen on submit, and its channel boxes (public, guild, raid), one of them checked at a time,
	/// each sending its choice to the screen.
	/// </summary>
	static void WireChatting(UIPanel_Chatting chatting)
	{
		chatting.ChattingPrefab = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UIChattingNewRow).Name, typeof(GameObject));
		UIInput input = (UIInput)typeof(UIPanel_Chatting).GetField("input_Message", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chatting);
		input.eventReceiver = chatting.gameObject;
		Transform channels = chatting.transform.Find("Channels");
		UICheckbox[] boxes = { chatting.Checkbox_Public, chatting.Checkbox_Guild, chatting.Checkbox_Raid };
		string[] choices = { "OnClick_CheckBox_Public", "OnClick_CheckBox_Guild", "OnClick_CheckBox_Raid" };
		for (int box = 0; box < boxes.Length; box++)
		{
			WireChoice(boxes[box], channels, chatting.gameObject, choices[box]);
		}
	}

	/// <summary>
	/// The channel choice: the item of its list of channel groups and of its list of channels.
	/// </summary>
	static void WireChannels(UIPanel_SelectChannel select)
	{
		ListItem<UIChannelGrouptRow>(NGUITools.FindInParents<UIPanel>(select.ChannelGroupGrid).gameObject);
		ListItem<UIChannelRow>(NGUITools.FindInParents<UIPanel>(select.ChannelGrid).gameObject);
	}

	/// <summary>
	/// The settings: each option's boxes (on/off, or high/middle/low) under a part of their own, so
	/// that choosing one clears the others; the screen checks the one the saved option says and then
	/// gives each box its handler.
	/// </summary>
	static void WireSetting(UIPanel_Setting setting)
	{
		UICheckbox[][] options =
		{
			new[] { setting.bgmOnCheckBox, setting.bgmOffCheckBox },
			new[] { setting.fxSoundOnCheckBox, setting.fxSoundOffCheckBox },
			new[] { setting.qualityHighCheckBox, setting.qualityMidCheckBox, setting.qualityLowCheckBox },
			new[] { setting.fpsHighCheckBox, setting.fpsMidCheckBox, setting.fpsLowCheckBox },
			new[] { setting.cameraNearCheckBox, setting.cameraFarCheckBox },
			new[] { setting.messageOnCheckBox, setting.messageOffCheckBox },
			new[] { setting.kakaoPrifileOnCheckBox, setting.kakaoPrifileOffCheckBox },
			new[] { setting.PushAlarmOnCheckBox, setting.PushAlarmOffCheckBox },
			new[] { setting.vibrateNotifyOnCheckBox, setting.vibrateNotifyOffCheckBox },
			new[] { setting.vibrateBattleOnCheckBox, setting.vibrateBattleOffCheckBox },
			new[] { setting.shadowOnCheckBox, setting.shadowOffCheckBox },
			new[] { setting.gameHUDOnCheckBox, setting.gameHUDOffCheckBox },
			new[] { setting.NightMessageOnCheckBox, setting.NightMessageOffCheckBox },
			new[] { setting.LocalPushOnCheckBox, setting.LocalPushOffCheckBox },
		};
		for (int option = 0; option < options.Length; option++)
		{
			Transform group = setting.transform.Find("Option_" + option);
			foreach (UICheckbox box in options[option])
			{
				WireChoice(box, group, null, null);
			}
		}
	}

	/// <summary>
	/// A box of a choice: unchecked until the screen checks it, under the part holding the
	/// choice's boxes, and sending its state to the receiver, when it has one.
	/// </summary>
	static void WireChoice(UICheckbox box, Transform group, GameObject receiver, string choice)
	{
		box.startsChecked = false;
		box.transform.parent = group;
		box.radioButtonRoot = group;
		box.eventReceiver = receiver;
		box.functionName = choice;
	}

	/// <summary>
	/// The help: an item in its list for each topic, which tells the screen it is chosen.
	/// </summary>
	static void WireHelp(UIPanel_Help help)
	{
		GameObject grid = (GameObject)typeof(UIPanel_Help).GetField("m_Grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(help);
		foreach (UIPanel_Help.eHelpType topic in Enum.GetValues(typeof(UIPanel_Help.eHelpType)))
		{
			UIPanel_HelpItem item = grid.transform.Find("HelpItem_" + topic).GetComponent<UIPanel_HelpItem>();
			if (item.m_Parent != help)
			{
				// In place of the blank part the placeholder made for it.
				Object.DestroyImmediate(item.m_Parent.gameObject, true);
				item.m_Parent = help;
			}
			item.m_HelpType = topic;
		}
	}

	/// <summary>
	/// The attendance events' reward panels, a day's reward in each of their slots, and the item
	/// the daily attendance's month is laid out with.
	/// </summary>
	static void WireAttendRewards()
	{
		WireIcons<UIAttendEventRewardInfo>(ScreenPrefab<UIPanel_AttendEventReward>(), "m_rewardItems", EventAttendDays);
		WireIcons<UIAttendEventRewardInfo>(ScreenPrefab<UIPanel_SpecialAttendEventReward>(), "m_rewardItems", EventAttendDays);
		WireIcons<UIAttendEventRewardInfo>(ScreenPrefab<UIPanel_NewUserAttendEventReward>(), "m_rewardItems", NewUserAttendDays);
		UIPanel_AttendRewardLoginEvent attend = ScreenPrefab<UIPanel_AttendRewardLoginEvent>();
		// Its show is a fade and scale, which ends after its Start, so today's stamp comes then.
		attend.GetComponent<UIShowHidePanelAlphaScale>();
		attend.AttendRewardPrefab = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UIAttendRewardInfo).Name, typeof(GameObject));
	}

	/// <summary>
	/// The story panel's prefab holds a story for each stage that has one (Story_Level_ and the
	/// stage), each a comment at a time over a grey background, read at the login.
	/// </summary>
	public static void WireStories()
	{
		// Loaded as the story manager loads it (the engine stand-in keeps a load with no type apart).
		Transform stories = ((GameObject)Resources.Load("Prefabs/UI/Story/Panel_Story")).transform;
		foreach (int stage in StoryStages)
		{
			Story story = stories.Find("Story_Level_" + stage).GetComponent<Story>();
			story.storyActionList.Clear();
			story.storyActionList.Add(new StoryAction { commentIndex = "Story.Level_" + stage });
		}
	}
}

/// <summary>
/// The patch scene's part of the lobby's stories: the story prefab is read at the login.
/// </summary>
[SceneInitializer(RootScript.FirstSceneName)]
class StorySceneInitializer : RootScript.ISceneInitializer
{
	public void InitializeScene()
	{
		LobbySceneInitializer.WireStories();
	}
}

