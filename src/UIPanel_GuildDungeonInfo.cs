/*
 * Shows details for one guild dungeon floor: its name, the guild, conqueror and weekly reward
 * amounts from the reward table, and who cleared it with their level, hero and clear time.
 * SetFloorInfo loads the reward record for a floor and fills everything, while RefreshFloorInfo
 * redoes only the conqueror part for the record already loaded. Start enables the weekly reward
 * button only when the week number of the last reward date differs from the current one, and
 * claiming the reward disables the button. The refresh button refetches clear records from the
 * server and rebuilds UIPanel_GuildDungeonFloors.
 */
using System;

using System.Collections;
using System.Text;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildDungeon/Panel_GuildDungeonInfo", "Anchor_Center")]
class UIPanel_GuildDungeonInfo : MonoBehaviour
{
	/// <summary>
	/// A reward row is shown only when a group's index and its first reward's type match one of
	/// these pairs, for example group 1 with type 10 for the guild reward.
	/// </summary>
	const int RewardGroup_Guild = 1;
	const int RewardGroup_Conqueror = 2;
	const int RewardGroup_Weekly = 3;

	const int RewardType_Guild = 10;
	const int RewardType_Conqueror = 7;
	const int RewardType_Weekly = 6;

	[SerializeField]
	UILabel labelFloorName;
	[SerializeField]
	UILabel labelGuildRewardText;
	[SerializeField]
	UILabel labelConquerorRewardText;
	[SerializeField]
	UILabel labelWeeklyRewardText;
	[SerializeField]
	UIButton Button_Reward;	//	주간보상

	[SerializeField]
	GameObject ConquerorInfo;

	[SerializeField]
	UILabel Label_UserName;
	[SerializeField]
	UILabel Label_UserLv;
	[SerializeField]
	UILabel Label_ClearTime;
	[SerializeField]
	UIHeroIcon_Small heroIcon;

	/// <summary>
	/// Set by SetFloorInfo and null until then; RefreshFloorInfo reads its Index.
	/// </summary>
	Record_GuildDungeonReward_Info recordReward;

	GuildDunseon_Clearinfo clearInfo;

	public bool isCleared
	{
		get;
		private set;
	}

	public Record_GuildDungeonReward_Info Record
	{
		get { return recordReward; }
	}

	void Awake()
	{
		PanelRoot.Register(this);
	}

	void Start()
	{
		System.Globalization.DateTimeFormatInfo dateInfo = System.Globalization.DateTimeFormatInfo.CurrentInfo;
		System.Globalization.Calendar calendar = dateInfo.Calendar;

		// Both dates use the current culture's week rule with Monday as the first day, and equal
		// week numbers disable the button.
		int lastRewardWeekOfYear = calendar.GetWeekOfYear(GuildManager.instance.guildBaseInfo.reward_date, dateInfo.CalendarWeekRule, DayOfWeek.Monday);
		int currentWeekOfYear = calendar.GetWeekOfYear(System.DateTime.Now, dateInfo.CalendarWeekRule, DayOfWeek.Monday);

		if (lastRewardWeekOfYear == currentWeekOfYear)
		{
			Button_Reward.isEnabled = false;
		}
		else
		{
			Button_Reward.isEnabled = true;
		}
	}

	void OnDestroy()
	{
		labelFloorName = null;
		labelGuildRewardText = null;
		labelConquerorRewardText = null;
		labelWeeklyRewardText = null;
		Button_Reward = null;

		ConquerorInfo = null;
		Label_UserName = null;
		Label_UserLv = null;
		Label_ClearTime = null;
		heroIcon = null;

		recordReward = null;
		clearInfo = null;
	}

	public void SetFloorInfo(int floorNumber)
	{
		int mission_index = Record_GuildDungeonReward_Info.MissionIndex(floorNumber);

		recordReward = GameKernel.GameDatabase.FindRecord("Table_GuildDungeonReward", mission_index) as Record_GuildDungeonReward_Info;
		// With no record for the floor, the whole panel is hidden and nothing else is updated.
		if (recordReward == null)
		{
			Debug.Log("null record floor !! " + floorNumber);
			NGUITools.SetActive(gameObject, false);
			return;
		}

		labelFloorName.text = string.Format(LocaleString.Find("Tower.Floor.Format"), floorNumber);

		Tower_Reward tRewardGold = null;
		int rewardValueText = 0;
		// Only the first reward of each group is read, and labels of groups that do not match keep
		// their previous text. Values are formatted with grouping, so 12345 shows as 12,345.
		for (int i = 0; i < recordReward.TowerRewardGroup.Length; i++)
		{
			if (null == recordReward.TowerRewardGroup[i])
				continue;

			tRewardGold = recordReward.TowerRewardGroup[i].TowerReward[0];

			if (null == tRewardGold)
				continue;

			if ((int)recordReward.TowerRewardGroup[i].index == RewardGroup_Guild && (int)tRewardGold.type == RewardType_Guild)
			{
				rewardValueText = (int)tRewardGold.value;
				labelGuildRewardText.text = rewardValueText.ToString("#,0");
			}
			else if ((int)recordReward.TowerRewardGroup[i].index == RewardGroup_Conqueror && (int)tRewardGold.type == RewardType_Conqueror)
			{
				rewardValueText = (int)tRewardGold.value;
				labelConquerorRewardText.text = rewardValueText.ToString("#,0");
			}
			else if ((int)recordReward.TowerRewardGroup[i].index == RewardGroup_Weekly && (int)tRewardGold.type == RewardType_Weekly)
			{
				rewardValueText = (int)tRewardGold.value;
				labelWeeklyRewardText.text = rewardValueText.ToString("#,0");
			}
		}

		//  클리어 정보 확인(seq, nick, grade)
		clearInfo = GuildManager.instance.FindGuildDunseonClearinfo(mission_index);
		// Conqueror details stay visible only if the floor has a clear record, its public data is
		// non-empty, and that data parses. Each failure hides the details and returns.
		isCleared = (clearInfo != null);
		NGUITools.SetActive(ConquerorInfo, isCleared);

		if (clearInfo == null)
			return;

		if (isCleared)
		{
			if (string.IsNullOrEmpty(clearInfo.public_data))
			{
				NGUITools.SetActive(ConquerorInfo, false);
				return;
			}

			long user_seq;
			string user_nick;
			int user_level;
			int hero_index;
			int hero_grade;
			if (GuildManager.instance.ParsePublicData_Conqueror(clearInfo.public_data, out user_seq, out user_nick, out user_level, out hero_index, out hero_grade) == false)
			{
				NGUITools.SetActive(ConquerorInfo, false);
				return;
			}

			// The hero icon uses the clearing member's hero if that member is found in the guild;
			// otherwise the icon keeps the hero it showed before.
			GuildUserinfo guildUser = GuildManager.instance.FindGuildUser(user_seq);
			if (guildUser != null)
			{
				heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = guildUser.Hero;
			}

			Label_UserName.text = user_nick;
			Label_UserLv.text = "Lv." + user_level;

			// play_sec is split into minutes and seconds and joined with localized units, so 125
			// becomes 2, the minute unit, a space, 5 and the second unit.
			TimeSpan ts = new TimeSpan(0, 0, clearInfo.play_sec);
			StringBuilder builder = new StringBuilder();

			builder.Append(ts.Minutes.ToString());
			builder.Append(LocaleString.Find("Common.Minute"));
			builder.Append(" ");
			builder.Append(ts.Seconds.ToString());
			builder.Append(LocaleString.Find("Common.Second"));

			Label_ClearTime.text = string.Format(LocaleString.Find("Lobby.Guild.ConquerorTime"), builder.ToString());
		}
	}

	public void RefreshFloorInfo()
	{
		// Requires an earlier SetFloorInfo call, since recordReward supplies the mission key.
		clearInfo = GuildManager.instance.FindGuildDunseonClearinfo((int)recordReward.Index);
		isCleared = (clearInfo != null);
		NGUITools.SetActive(ConquerorInfo, isCleared);

		if (clearInfo == null)
			return;

		if (isCleared)
		{
			if (string.IsNullOrEmpty(clearInfo.public_data))
			{
				NGUITools.SetActive(ConquerorInfo, false);
				return;
			}

			long user_seq;
			string user_nick;
			int user_level;
			int hero_index;
			int hero_grade;
			if (GuildManager.instance.ParsePublicData_Conqueror(clearInfo.public_data, out user_seq, out user_nick, out user_level, out hero_index, out hero_grade) == false)
			{
				NGUITools.SetActive(ConquerorInfo, false);
				return;
			}

			// Unlike SetFloorInfo, the icon is built from the parsed hero index through
			// CreateHero_ByIndex rather than from the guild member's hero.
			HeroInfo hero = Player_Info.instance.CreateHero_ByIndex(hero_index, 1, 0, 0, 0);
			if (hero != null)
			{
				heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = hero;
			}

			Label_UserName.text = user_nick;
			Label_UserLv.text = "Lv." + user_level;

			TimeSpan ts = new TimeSpan(0, 0, clearInfo.play_sec);
			StringBuilder builder = new StringBuilder();

			builder.Append(ts.Minutes.ToString());
			builder.Append(LocaleString.Find("Common.Minute"));
			builder.Append(" ");
			builder.Append(ts.Seconds.ToString());
			builder.Append(LocaleString.Find("Common.Second"));

			Label_ClearTime.text = string.Format(LocaleString.Find("Lobby.Guild.ConquerorTime"), builder.ToString());
		}
	}

	void OnClick_Button_Reward()
	{
		// TryLock throttles repeated taps, and a tap made while locked is ignored.
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		StartCoroutine(Coroutine_CLANNER_TOWER_REWARD());
	}

	IEnumerator Coroutine_CLANNER_TOWER_REWARD()
	{
		// The button is disabled only after the server coroutine finishes.
		yield return StartCoroutine(GuildManager.instance.Coroutine_CLANNER_TOWER_REWARD_INFO_U());
		Button_Reward.isEnabled = false;
        yield break;
	}

	void OnClick_Button_Refresh()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		// When CheckClearInfoRefresh refuses, a not-yet message is shown and no request is sent.
		if(GuildManager.instance.CheckClearInfoRefresh() == false)
		{
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.NotYetRefreshTime"));
			return;
		}

		StartCoroutine(Coroutine_Clear_Info_Refresh());
	}

	IEnumerator Coroutine_Clear_Info_Refresh(bool i_refreshFloor = false)
	{
		yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_MISSION_CLEAR_INFO_R());

		// The floor list is rebuilt only when the server read succeeded. Floor details are
		// refreshed as well only when called from AllRefreshFloor.
		if(GuildManager.instance.ServerReadOK)
		{
			PanelRoot.Get<UIPanel_GuildDungeonFloors>().RefreshInfo();

			if(i_refreshFloor)
				RefreshFloorInfo();
		}
	}

	public void AllRefreshFloor()
	{
		// The coroutine runs until its first yield and then waits, so the buff shop panel is
		// hidden before the refreshed data arrives.
		StartCoroutine(Coroutine_Clear_Info_Refresh(true));

		if (PanelRoot.Contains<UIPanel_BuffShopNMultiSelect>())
		{
			PanelRoot.Hide<UIPanel_BuffShopNMultiSelect>();
		}
	}
}
