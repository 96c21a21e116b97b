/*
 * Shows details for one tower floor: its name, the reward for that floor, a repeat reward, a
 * completed marker and the reset button with its gem price. SetFloorInfo looks up the floor's
 * Table_TowerReward record, picks which reward groups apply from the server month, and fills icons
 * and labels by reward type. The reset button state follows the same checks as
 * UIPanel_TowerFloors.OnClick_ResetStage, and clicking it forwards to that panel.
 */
using UnityEngine;
using System;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerInfo", "Anchor_Center")]
class UIPanel_TowerInfo : MonoBehaviour 
{
	/******************************************
		Field
	******************************************/
	[SerializeField]	UILabel labelFloorName;
	[SerializeField]	UISprite spriteRewardIcon;
	[SerializeField]	UISprite spriteRepeatRewardIcon;
	[SerializeField]	UILabel labelRewardText;
	[SerializeField]	UILabel labelRepeatRewardText;
	[SerializeField]	GameObject nodeFloorDetail;
	[SerializeField]	GameObject nodeCompleted;
    [SerializeField]    GameObject ResetButton;
    [SerializeField]    UILabel resetLabel;

	Record_TowerReward_Info recordReward;

    public bool isCleared { get; private set; }

	/******************************************
		Unity method
	******************************************/
	void Awake()
	{
		PanelRoot.Register<UIPanel_TowerInfo>( this);
		// The detail node stays hidden until SetFloorInfo is first called.
		nodeFloorDetail.SetActive(false);
    }

	void OnDestroy()
	{
		labelFloorName = null;
		spriteRewardIcon = null;
		spriteRepeatRewardIcon = null;
		labelRewardText = null;
		labelRepeatRewardText = null;
		nodeFloorDetail = null;
		nodeCompleted = null;
		recordReward = null;
	}

	
	/// <summary>
	/// Record last loaded by SetFloorInfo, or null if that lookup failed.
	/// </summary>
	public Record_TowerReward_Info Record { get { return recordReward; } }

	public void SetFloorInfo(int floorNumber)
	{
		nodeFloorDetail.SetActive(true);
		
		int missionIndex = Record_TowerReward_Info.MissionIndex(floorNumber);
		recordReward = GameKernel.GameDatabase.FindRecord("Table_TowerReward", missionIndex) as Record_TowerReward_Info;
		if( recordReward == null )
		{
			Debug.LogError("null record floor " + floorNumber);
			// A missing record hides the whole panel and leaves the other fields as they were.
			NGUITools.SetActive(gameObject, false);
			return ;
		}

		var stage = StageManager.instance.FindStage(missionIndex);
		isCleared = (stage != null) ? stage.isClear : false;
		NGUITools.SetActive(nodeCompleted, isCleared);
        

		int idxLastReward, idxMonthReward;

		System.DateTime time = Player_Info.instance._serverDateTime.GetServerDateTime();
		// Reward groups alternate with the server month: even months use groups 2 and 3, odd
		// months 0 and 1, e.g. month 4 shows group 2 as the floor reward and group 3 as the repeat
		// reward.
		if ((time.Month % 2) == 0) {
			idxLastReward = 2;
			idxMonthReward = 3;
		}
		else {
			idxLastReward = 0;
			idxMonthReward = 1;
		}
		labelRewardText.text = LocaleString.Find(recordReward.TowerRewardGroup[idxLastReward].RewardTextKey);
		labelFloorName.text = string.Format(LocaleString.Find("Tower.Floor.Format"), floorNumber);
		spriteRewardIcon.spriteName = recordReward.TowerRewardGroup[idxLastReward].RewardIcon;
		
		var dimension = spriteRewardIcon.atlas.GetSprite(recordReward.TowerRewardGroup[idxLastReward].RewardIcon).outer;
		var scale = spriteRewardIcon.transform.localScale;
		// Keeps the icon's aspect ratio at its current width, e.g. x scale 100 with a 50 by 25
		// sprite gives y scale 50.
		scale.y = scale.x / dimension.width * dimension.height;
		spriteRewardIcon.transform.localScale = scale;
		

		var rewardGroup = recordReward.TowerRewardGroup[idxMonthReward];
		if (rewardGroup != null)
		{
			// Only the first reward of the repeat group is shown; its type picks a fixed icon and
			// a localized label, with amounts formatted with thousands separators, e.g. 12345 as
			// 12,345.
			var reward = rewardGroup.TowerReward[0];
			if (reward != null) {
				if (reward.type == Tower_Reward.Type.honor) {
					string icon = "coin_Effect1";
					spriteRepeatRewardIcon.spriteName = icon;
					
					string s = string.Format("{0} {1:#,0}", LocaleString.Find("Tower.Reward.Honor"), reward.value.Value);
					labelRepeatRewardText.text = s;
				} else if (reward.type == Tower_Reward.Type.gold)
				{
					string icon = "gold_box";
					spriteRepeatRewardIcon.spriteName = icon;

					string s = string.Format("{0} {1:#,0}", LocaleString.Find("Tower.Reward.Gold"), reward.value.Value);
					labelRepeatRewardText.text = s;
				}
				else if (reward.type == Tower_Reward.Type.hero)
				{
					string icon = "lottery_hero_Icon";
					spriteRepeatRewardIcon.spriteName = icon;

					var str = string.Empty;

					// Hero and rune rewards show a package name keyed by the value, falling back
					// to the .0 key when no text exists for that value.
					if (LocaleString.Has("Mail.Package.Hero." + reward.value))
					{
						str = LocaleString.Find("Mail.Package.Hero." + reward.value);
					}
					else
					{
						str = LocaleString.Find("Mail.Package.Hero.0");
					}

					string s = str;
					labelRepeatRewardText.text = s;
				}
				else if (reward.type == Tower_Reward.Type.rune)
				{
					string icon = "lottery_rune_Icon";
					spriteRepeatRewardIcon.spriteName = icon;

					var str = string.Empty;

					if (LocaleString.Has("Mail.Package.Rune." + reward.value))
					{
						str = LocaleString.Find("Mail.Package.Rune." + reward.value);
					}
					else
					{
						str = LocaleString.Find("Mail.Package.Rune.0");
					}

					string s = str;
					labelRepeatRewardText.text = s;
				}
				else if(reward.type == Tower_Reward.Type.EssenceStemp_Moon)
				{
					string icon = "essence_i";
					spriteRepeatRewardIcon.spriteName = icon;

					string s = string.Format("{0} {1:#,0}", LocaleString.Find("Common.IceEssence"), reward.value.Value);
					labelRepeatRewardText.text = s;
				}
				else if(reward.type == Tower_Reward.Type.EssenceStemp_Star)
				{
					string icon = "essence_e";
					spriteRepeatRewardIcon.spriteName = icon;

					string s = string.Format("{0} {1:#,0}", LocaleString.Find("Common.ElectricEssence"), reward.value.Value);
					labelRepeatRewardText.text = s;
				}
				else if(reward.type == Tower_Reward.Type.EssenceStemp_Sun)
				{
					string icon = "essence_n";
					spriteRepeatRewardIcon.spriteName = icon;

					string s = string.Format("{0} {1:#,0}", LocaleString.Find("Common.EarthEssence"), reward.value.Value);
					labelRepeatRewardText.text = s;
				}
				else if(reward.type == Tower_Reward.Type.EssenceStemp_Planet)
				{
					string icon = "essence_f";
					spriteRepeatRewardIcon.spriteName = icon;

					string s = string.Format("{0} {1:#,0}", LocaleString.Find("Common.FireEssence"), reward.value.Value);
					labelRepeatRewardText.text = s;
				}
				else if(reward.type == Tower_Reward.Type.karma)
				{
					string icon = "karma";
					spriteRepeatRewardIcon.spriteName = icon;

					string s = string.Format("{0} {1:#,0}", LocaleString.Find("Common.Karma"), reward.value.Value);
					labelRepeatRewardText.text = s;
				}
				else if(reward.type == Tower_Reward.Type.spiritStone)
				{
					string icon = "spirit_stone";
					spriteRepeatRewardIcon.spriteName = icon;

					string s = string.Format("{0} {1:#,0}", LocaleString.Find("Shop.SoulStone"), reward.value.Value);
					labelRepeatRewardText.text = s;
				}
				else if(reward.type == Tower_Reward.Type.faithStamp)
				{
					string icon = "stamp_faith";
					spriteRepeatRewardIcon.spriteName = icon;

					string s = string.Format("{0} {1:#,0}", LocaleString.Find("Common.CrushStamp"), reward.value.Value);
					labelRepeatRewardText.text = s;
				}
				
			}
		}

		resetLabel.text = ((int)ConsoleValue.Find("TowerResetPrice")).ToString(); 

		var group = StageManager.instance.FindStageGroup(91);
		// This method only disables the button, when the first stage is not cleared or the monthly
		// reset limit is reached; it never enables it.
		if (!group.stageList[0].isClear)
			SetResetButtonEnable(false);

		DateTime resetMonth = new DateTime(Player_Info.instance.TowerResetTime.Year, Player_Info.instance.TowerResetTime.Month, 1, 0, 0, 0);
		if (resetMonth.AddMonths(1) > Player_Info.instance._serverDateTime.GetServerDateTime() && Player_Info.instance.TowerResetCount != 0)
        {
            if (Player_Info.instance.TowerResetCount >= ((Player_Info.instance.TowerResetCountMax != 0) ? Player_Info.instance.TowerResetCountMax : 1))
				SetResetButtonEnable(false);
		}
			
	}

	public void SetResetButtonEnable(bool bActive)
	{
        ResetButton.GetComponent<UIButton>().isEnabled = bActive;
	}

	public void OnClick_ResetStage()
	{
		// The reset checks and the server call live in UIPanel_TowerFloors.
		PanelRoot.Get<UIPanel_TowerFloors>().OnClick_ResetStage();
	}
}
