/*
 * List row for one attribute dungeon stage. UpdateInfo fills the name, description and stamina
 * cost, then reads the stage's appear record for the dungeon type, the recommended type and the
 * element sprite and essence label, and picks the map icon by difficulty. OnClick_Enter applies a
 * touch lock and requires every party hero from leader to eParty_2 to match the recommended type.
 * If the player has no supporters it asks first, then OnEnterGame opens the buff shop panel in
 * attribute dungeon state with this stage's index.
 */
using UnityEngine;
using GameDataDesc;
using GameKernel;

public class UIItem_AttributeDungeon : cUIScrollListBase
{
	public UILabel	  label_Title;		
	public UILabel	  label_Desc;		
	public UILabel	  label_Stamana;

	public GameObject Button_Enter;
	public UITypeIcon DungeonType;
	public UITypeIcon recommendType;

	public UISprite sprite_bg;
	public UISprite sprite_Icon;
	public GameObject sprite_fire;
	public GameObject sprite_ice;
	public GameObject sprite_earth;
	public GameObject sprite_electric;

	public UILabel	Label_Essence_Desc;


	/// <summary>
	/// Set by the list owner before UpdateInfo; UpdateInfo and OnClick_Enter do nothing when it is
	/// null.
	/// </summary>
	private Stage_Info m_stageInfo;
	public Stage_Info StageInfo { get { return m_stageInfo; } set { m_stageInfo = value; } }

	public override void OnDestroy()
	{
		base.OnDestroy();

		label_Title = null;
		label_Desc = null;
		label_Stamana = null;

		Button_Enter = null;
		DungeonType = null;
		recommendType = null;
		sprite_bg = null;
		sprite_Icon = null;
		sprite_fire = null;
		sprite_ice = null;
		sprite_earth = null;
		sprite_electric = null;
		Label_Essence_Desc = null;

		m_stageInfo = null;
	}

	public void UpdateInfo()
	{
		if(m_stageInfo == null)
			return ;

		label_Title.text = m_stageInfo.Name;	
		label_Desc.text = m_stageInfo.Desc;		
		// The cost is shown as a negative number, e.g. UseStamina 6 shows "-6".
		label_Stamana.text = "-" + m_stageInfo.UseStamina.ToString();
		
		StageAppearInfo stageAppearInfo = GameDatabase.FindRecord("Table_Stage_Appear_Info",
		m_stageInfo.StageAppearInfoIndex) as StageAppearInfo;
		// Without the appear record, the labels are filled but the icons and element sprites are
		// left as they were.
		if (stageAppearInfo == null)
			return;
		DungeonType.HeroType = (Hero_Formula_Info.eType)stageAppearInfo.StageType;
		recommendType.HeroType = (Hero_Formula_Info.eType)stageAppearInfo.RecommendType;
		// All four element sprites are hidden first, so at most one is shown. A StageType outside
		// the four cases shows none.
		sprite_fire.SetActive(false);
		sprite_earth.SetActive(false);
		sprite_ice.SetActive(false);
		sprite_electric.SetActive(false);
		switch (stageAppearInfo.StageType)
		{
			case StageAppearInfo.eRecommendType.Fire:
				sprite_fire.SetActive(true);
				Label_Essence_Desc.enabled = true;
				// Joins the essence name with the "Lobby.WhatGet" text; the colour then matches
				// the element.
				Label_Essence_Desc.text = string.Format(LocaleString.Find("Common.FireEssence") + LocaleString.Find("Lobby.WhatGet"));
				Label_Essence_Desc.color = Color.red;
				break;
			case StageAppearInfo.eRecommendType.Earth:
				sprite_earth.SetActive(true);
				Label_Essence_Desc.enabled = true;
				Label_Essence_Desc.text = string.Format(LocaleString.Find("Common.EarthEssence") + LocaleString.Find("Lobby.WhatGet"));
				Label_Essence_Desc.color = Color.green;
				break;
			case StageAppearInfo.eRecommendType.Ice:
				sprite_ice.SetActive(true);
				Label_Essence_Desc.enabled = true;
				Label_Essence_Desc.text = string.Format(LocaleString.Find("Common.IceEssence") + LocaleString.Find("Lobby.WhatGet"));
				Label_Essence_Desc.color = Player_Info.color_blue;
				break;
			case StageAppearInfo.eRecommendType.Electric:
				sprite_electric.SetActive(true);
				Label_Essence_Desc.enabled = true;
				Label_Essence_Desc.text = string.Format(LocaleString.Find("Common.ElectricEssence") + LocaleString.Find("Lobby.WhatGet"));
				Label_Essence_Desc.color = Color.yellow;
				break;
		}

		// Hard and VeryHard both use the castle icon at the same scale, and VeryHard differs only
		// in tint; all other difficulties use the dungeon icon.
		if (m_stageInfo.LevelDifficulty == Stage_Info.E_LEVEL_DIFFICULTY.Hard)
		{
			sprite_Icon.spriteName = "worldmap_icon_castle";
			sprite_Icon.color = new Color(255, 255, 255);
			sprite_Icon.transform.localScale = new Vector3(118, 88, 1);
		}
		else if (m_stageInfo.LevelDifficulty == Stage_Info.E_LEVEL_DIFFICULTY.VeryHard)
		{
			sprite_Icon.spriteName = "worldmap_icon_castle";
			sprite_Icon.color = new Color(200, 0, 0);
			sprite_Icon.transform.localScale = new Vector3(118, 88, 1);
		}
		else
		{
			sprite_Icon.spriteName = "worldmap_icon_dungeon";
			sprite_Icon.color = new Color(255, 255, 255);
			sprite_Icon.transform.localScale = new Vector3(77.7f, 75.2f, 1);
		}
	}
	
	void OnClick_Enter()
	{
		if (m_stageInfo == null)
			return;

		// TryLock returns false while a lock is active, so rapid taps are dropped.
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		StageAppearInfo stageInfo = GameDatabase.FindRecord("Table_Stage_Appear_Info", m_stageInfo.StageAppearInfoIndex) as StageAppearInfo;
		if (stageInfo == null)
			return;


		// Walks the current party group from leader through eParty_2, skipping empty slots. The
		// first hero whose type differs from the recommended type shows a message naming that type
		// and stops entry.
		for (int i = (int)Player_Info.ePartySlot.eLeader; i <= (int)Player_Info.ePartySlot.eParty_2; ++i)
		{
			HeroInfo getHero = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
			if (getHero == null)
				continue;

			if ((int)stageInfo.RecommendType != (int)getHero.recordHeroInfo.HeroFormulaInfo.Type)
			{
				string strAttribute = string.Empty;
				switch (stageInfo.RecommendType)
				{
					case StageAppearInfo.eRecommendType.Earth:
						strAttribute = LocaleString.Find("Earth");
						break;
					case StageAppearInfo.eRecommendType.Electric:
						strAttribute = LocaleString.Find("Electric");
						break;
					case StageAppearInfo.eRecommendType.Fire:
						strAttribute = LocaleString.Find("Fire");
						break;
					case StageAppearInfo.eRecommendType.Ice:
						strAttribute = LocaleString.Find("Ice");
						break;
				}

				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(strAttribute  + LocaleString.Find("Lobby.Attribute.EnterMessage"), null);

				return;
			}
		}

		// With no supporters, a yes/no prompt runs OnEnterGame on Yes, and No does nothing.
		if(Player_Info.instance.GetSupportersCount() == 0)
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"),
				OnEnterGame, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
		else
			OnEnterGame();
	}

	void OnEnterGame()
	{
		// Show opens the panel and sets its state; Get then reaches the same panel to pass the
		// stage index.
		PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_AttributeDungeon;
		PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = (int)m_stageInfo.Index;
	}
}
