using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The hero, rune and equipment screens from the lobby, with the account of
/// stubs/GameServer/accounts/heroes.json (eight heroes of three kinds, runes of two colours, three
/// swords) and the answers it keeps for each operation.
/// </summary>
public class HeroScreenTests
{
	[Fact]
	public void ASecondHeroGoesIntoThePartyAndOutAgainButNotASecondOfOneKind()
	{
		using (var world = new BootWorld("heroparty"))
		{
			EnterLobby(world);
			OpenTeamSetting();
			UIPanel_TeamSetting teamSetting = PanelRoot.Get<UIPanel_TeamSetting>();

			// Hero 502 (another kind than the leader's) picked from its info, then its slot tapped.
			OpenInfo(502);
			Tap(PanelRoot.Get<UIPanel_HeroInfo_Popup>().gameObject, "OnClick_Button_PartyEnter");
			Assert.True(teamSetting.m_PartySlotInfoList[1].allow.activeSelf);
			Tap(teamSetting.m_PartySlotInfoList[1].partySlot.gameObject, "OnClickItem");
			BootWorld.Run(600, () => Party(Player_Info.ePartySlot.eParty_1) != null);
			Assert.Equal(502, Party(Player_Info.ePartySlot.eParty_1).char_no);
			BootWorld.Run(300, () => teamSetting.m_PartySlotInfoList[1].partySlot.heroInfo != null);

			// Hero 503 is of the leader's kind: refused.
			OpenInfo(503);
			Tap(PanelRoot.Get<UIPanel_HeroInfo_Popup>().gameObject, "OnClick_Button_PartyEnter");
			Tap(teamSetting.m_PartySlotInfoList[2].partySlot.gameObject, "OnClickItem");
			BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_Message_Confirm>());
			Assert.Null(Party(Player_Info.ePartySlot.eParty_2));

			// Out again from its info, which the party slot's tap opens.
			Tap(teamSetting.m_PartySlotInfoList[1].partySlot.gameObject, "OnClickItem");
			BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_HeroInfo_Popup>() && PanelRoot.Get<UIPanel_HeroInfo_Popup>().heroInfo.char_no == 502);
			Tap(PanelRoot.Get<UIPanel_HeroInfo_Popup>().gameObject, "OnClick_Button_PartyExit");
			BootWorld.Run(600, () => Party(Player_Info.ePartySlot.eParty_1) == null && teamSetting.m_PartySlotInfoList[1].partySlot.IsEmpty);
			Assert.False(teamSetting.IsSelectMode);
		}
	}

	[Fact]
	public void AHeroIsFedAHeroOfItsKindWhichTheServerUsesUp()
	{
		using (var world = new BootWorld("herofeed"))
		{
			// The server's answer: enchant level 1, the gold kept.
			EnterLobby(world);
			OpenTeamSetting();
			Tap(OpenInfo(501).gameObject, "OnClick_Button_Strengthen");
			BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Strengthen>() && HeroItem(503) != null);
			Tap(HeroItem(503).gameObject, "OnClickItem");
			Assert.True(HeroItem(503).heroInfo.selected);

			Tap(PanelRoot.Get<UIPanel_Strengthen>().gameObject, "OnClick_Button_Strengthen");
			BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Strengthen_Result_Popup>() && PanelRoot.Contains<UIPanel_StrengthenEvent>());
			UIPanel_Strengthen_Result_Popup result = PanelRoot.Get<UIPanel_Strengthen_Result_Popup>();
			Assert.Equal("+0", result.label_Before_Strengthen_Value.text);
			Assert.Equal("+1", result.label_Strengthen_Value.text);
			Assert.Equal(1, (int)Player_Info.instance.FindHero(501).enchant_lv);
			Assert.Null(Player_Info.instance.FindHero(503));
			Assert.Equal(100000, (long)Player_Info.instance.Gold);
		}
	}

	[Fact]
	public void AHeroAtItsHighestLevelIsEvolvedWithAMaterialOfItsClassIntoTheHeroTheServerNames()
	{
		using (var world = new BootWorld("heroevolve"))
		{
			// The server's answer: the target (504) is now hero 1002 again at level 1, 90000 gold left,
			// whatever another request (the guild login's leader, 1001) stored as char_index.
			EnterLobby(world);
			OpenTeamSetting();
			Tap(OpenInfo(504).gameObject, "OnClick_Button_Evolution");
			BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Evolution>() && HeroItem(506) != null);
			UIPanel_Evolution evolution = PanelRoot.Get<UIPanel_Evolution>();
			BootWorld.Run(300, () => evolution.targetHeroSlot.heroInfo == Player_Info.instance.FindHero(504));
			BootWorld.Run(300, () => HeroItem(506) != null);
			Tap(HeroItem(506).gameObject, "OnClickItem");
			Assert.Same(Player_Info.instance.FindHero(506), evolution.MaterialHeroInfo);
			Assert.Equal("10,000", evolution.Label_Evolution_Gold.text);

			Tap(evolution.gameObject, "OnClick_Evolution");
			BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Evolution_Result_Popup>());
			Assert.Same(Player_Info.instance.FindHero(504), PanelRoot.Get<UIPanel_Evolution_Result_Popup>().heroInfo);
			Assert.Equal(1002, (int)Player_Info.instance.FindHero(504).index);
			Assert.Equal(1, (int)Player_Info.instance.FindHero(504).lv);
			Assert.Null(Player_Info.instance.FindHero(506));
			Assert.Equal(90000, (long)Player_Info.instance.Gold);
		}
	}

	[Fact]
	public void AHeroOfClassSixIsTranscendedWithAHeroOfItsKindToTheServersStep()
	{
		using (var world = new BootWorld("herotranscend"))
		{
			// The first step's cost (the table's step 0 row) is 50000: the server's answer is step 1, 50000 gold left.
			EnterLobby(world);
			OpenTeamSetting();
			Tap(OpenInfo(507).gameObject, "OnClick_Button_Transcend");
			BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Transcend>() && HeroItem(508) != null);
			UIPanel_Transcend transcend = PanelRoot.Get<UIPanel_Transcend>();
			BootWorld.Run(300, () => transcend.targetHeroSlot.heroInfo == Player_Info.instance.FindHero(507) && HeroItem(508) != null);
			Tap(HeroItem(508).gameObject, "OnClickItem");
			Assert.Same(Player_Info.instance.FindHero(508), transcend.MaterialHeroInfo);

			Assert.Equal("50,000", transcend.Label_Transcend_Gold.text);
			Tap(transcend.gameObject, "OnClick_Transcend");
			BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Transcend_Result_Popup>() && Player_Info.instance.FindHero(508) == null);
			Assert.Equal(1, (int)Player_Info.instance.FindHero(507).transcend_Step);
			Assert.Equal(50000, (long)Player_Info.instance.Gold);
		}
	}

	[Fact]
	public void ASoldHerosPopupShowsItsPriceAndTheSaleTakesTheServersGold()
	{
		using (var world = new BootWorld("herosell"))
		{
			EnterLobby(world);
			OpenTeamSetting();
			Tap(OpenInfo(505).gameObject, "OnClick_Button_Sell");
			BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_HeroSell_Popup>());
			UIPanel_HeroSell_Popup sell = PanelRoot.Get<UIPanel_HeroSell_Popup>();
			Assert.Equal("300", sell.label_HeroSellPrice.text);

			Tap(sell.gameObject, "OnClick_Button_Sell");
			BootWorld.Run(600, () => Player_Info.instance.FindHero(505) == null);
			Assert.Equal(100300, (long)Player_Info.instance.Gold);
			BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Message_Notice>());
			Assert.Equal("You received 300 gold.", PanelRoot.Get<UIPanel_Message_Notice>().Label_messageTxt.text);
		}
	}

	[Fact]
	public void ARuneOfEachColourGoesIntoASlotOfItsColourWithItsBonusAndOutAgain()
	{
		using (var world = new BootWorld("herorune"))
		{
			// The server's answers: a rune's count less one as it goes in; two red runes of class 2
			// after one comes out for 200 gold.
			EnterLobby(world);
			OpenTeamSetting();
			Tap(OpenInfo(501).gameObject, "OnClick_Button_RuneSetting");
			BootWorld.Run(600, () => RuneItem(102) != null);
			UIPanel_RuneSetting runeSetting = PanelRoot.Get<UIPanel_RuneSetting>();
			HeroInfo hero = Player_Info.instance.FindHero(501);
			int bare = hero.HpMax;
			// The slots of the game's red (0, 3, 7) and gold (4, 8, 11) take each its colour.
			Tap(RuneItem(102).gameObject, "OnClick_Equip");
			Assert.Equal(new[] { 0, 3, 7 }, EmptySlotsShown(runeSetting));
			Click(runeSetting.m_RuneSlotInfoList[3].Button_RuneEmpty);
			BootWorld.Run(600, () => hero.FindRuneInfo(3) != null);
			Assert.Equal(1, (int)Player_Info.instance.RuneList[102].count);
			BootWorld.Run(300, () => RuneItem(401) != null && !runeSetting.m_RuneSlotInfoList[3].Button_RuneEmpty.activeSelf);
			Tap(RuneItem(401).gameObject, "OnClick_Equip");
			Assert.Equal(new[] { 4, 8, 11 }, EmptySlotsShown(runeSetting));
			Click(runeSetting.m_RuneSlotInfoList[8].Button_RuneEmpty);
			// A king rune stays once set: asked first.
			Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
			BootWorld.Run(600, () => hero.FindRuneInfo(8) != null);
			Assert.False(Player_Info.instance.RuneList.ContainsKey(401));
			// Health +100 and +100.
			Assert.Equal(bare + 200, hero.HpMax);
			BootWorld.Run(300, () => runeSetting.m_RuneSlotInfoList[3].Button_Rune.activeSelf && runeSetting.m_RuneSlotInfoList[8].Button_Rune.activeSelf);

			// The popup shows the tapped rune's own release fee: the gold king rune's 300, then the
			// red one's 200 for the slot tapped while it is up.
			Click(runeSetting.m_RuneSlotInfoList[8].Button_Rune);
			BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_RuneInfo_Popup>());
			Assert.Equal("300", PanelRoot.Get<UIPanel_RuneInfo_Popup>().Label_Price_Value.text);
			Click(runeSetting.m_RuneSlotInfoList[3].Button_Rune);
			Assert.Equal("200", PanelRoot.Get<UIPanel_RuneInfo_Popup>().Label_Price_Value.text);
			Tap(PanelRoot.Get<UIPanel_RuneInfo_Popup>().gameObject, "OnClick_Release");
			Tap(PanelRoot.Get<UIPanel_Message_YesNo>().gameObject, "OnClick_Yes");
			BootWorld.Run(600, () => hero.FindRuneInfo(3) == null);
			Assert.Equal(2, (int)Player_Info.instance.RuneList[102].count);
			Assert.Equal(99800, (long)Player_Info.instance.Gold);
			Assert.Equal(bare + 100, hero.HpMax);
		}
	}

	static int[] EmptySlotsShown(UIPanel_RuneSetting runeSetting)
	{
		return Enumerable.Range(0, runeSetting.m_RuneSlotInfoList.Count).Where(slot => runeSetting.m_RuneSlotInfoList[slot].Button_RuneEmpty.activeSelf).ToArray();
	}

	[Fact]
	public void RunesAreComposedEvolvedConvertedAndSoldOnTheRuneConvertScreensTabs()
	{
		using (var world = new BootWorld("heroruneconvert"))
		{
			// The server's answers: to the compose, three runes 102 now, 4500 honour and 90 karma left;
			// to the evolution, two; to the convert, two gold runes and 99000 gold; to the sale, 99150.
			EnterLobby(world);
			Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_RuneSetting");
			BootWorld.Run(600, () => ConvertItem(101) != null);
			UIPanel_RuneConvert convert = PanelRoot.Get<UIPanel_RuneConvert>();
			Assert.Equal(UIPanel_RuneConvert.eTabState.eCompose, convert.CurrentTabState);

			// Three red runes of class 1 make one of class 2.
			for (int rune = 0; rune < 3; rune++)
				Tap(ConvertItem(101).gameObject, "OnClick_Select");
			UIRune_Compose compose = convert.GetComponent<UIRune_Compose>();
			Assert.True(compose.addKarmaButton_Compose.isEnabled);
			Tap(convert.gameObject, "OnClick_AddKarmaCompose");
			BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Rooting_Item_Popup>());
			Assert.Equal(102, PanelRoot.Get<UIPanel_Rooting_Item_Popup>().runeInfo.Index);
			Assert.Equal(2, (int)Player_Info.instance.RuneList[101].count);
			Assert.Equal(4500, (int)Player_Info.instance.Honor_point);
			Tap(PanelRoot.Get<UIPanel_Rooting_Item_Popup>().gameObject, "OnClick_Button_Close");

			// A class 1 rune evolves with two of class 2 into rune 102.
			Click(convert.Radio_Evolution.gameObject);
			Assert.Equal(UIPanel_RuneConvert.eTabState.eEvolution, convert.CurrentTabState);
			BootWorld.Run(300, () => ConvertItem(101) != null);
			Tap(ConvertItem(101).gameObject, "OnClick_Select");
			BootWorld.Run(300, () => ConvertItem(102) != null);
			Tap(ConvertItem(102).gameObject, "OnClick_Select");
			Tap(ConvertItem(102).gameObject, "OnClick_Select");
			Tap(convert.gameObject, "OnClick_AddKarmaEvolution");
			BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Rooting_Item_Popup>() && Player_Info.instance.RuneList[101].count == 1);
			Tap(PanelRoot.Get<UIPanel_Rooting_Item_Popup>().gameObject, "OnClick_Button_Close");

			// The last red rune of class 1 is converted for gold into a gold rune.
			Click(convert.Radio_Convert.gameObject);
			BootWorld.Run(300, () => ConvertItem(101) != null);
			Tap(ConvertItem(101).gameObject, "OnClick_Select");
			Tap(convert.gameObject, "OnClick_Convert_Gold");
			BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_RuneConvertInfo_Popup>());
			Assert.False(Player_Info.instance.RuneList.ContainsKey(101));
			Assert.Equal(2, (int)Player_Info.instance.RuneList[401].count);
			Assert.Equal(99000, (long)Player_Info.instance.Gold);
			Tap(PanelRoot.Get<UIPanel_RuneConvertInfo_Popup>().gameObject, "OnClick_Button_OK");

			// A gold rune sold.
			Click(convert.Radio_Sell.gameObject);
			BootWorld.Run(300, () => ConvertItem(401) != null);
			Tap(ConvertItem(401).gameObject, "OnClick_Select");
			Tap(convert.gameObject, "OnClick_Sell");
			BootWorld.Run(600, () => Player_Info.instance.Gold == 99150);
			Assert.Equal(1, (int)Player_Info.instance.RuneList[401].count);
		}
	}

	[Fact]
	public void ARuneSaleTheServerRefusesShowsOnlyItsErrorAndKeepsTheRuneInItsSlot()
	{
		using (var world = new BootWorld("heroruneselldenied"))
		{
			// The server's answer to the sale: error 70001.
			EnterLobby(world, "{\"P_MEMBER_RUNE_D\": {\"result\": 70001}}");
			Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_RuneSetting");
			BootWorld.Run(600, () => ConvertItem(401) != null);
			UIPanel_RuneConvert convert = PanelRoot.Get<UIPanel_RuneConvert>();
			Click(convert.Radio_Sell.gameObject);
			BootWorld.Run(300, () => ConvertItem(401) != null);
			Tap(ConvertItem(401).gameObject, "OnClick_Select");
			UIRune_Sell sell = convert.GetComponent<UIRune_Sell>();
			Assert.Equal(401, sell.m_runeSlotList[0].runeInfo.Index);

			Tap(convert.gameObject, "OnClick_Sell");
			BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_Message_Confirm>());
			Assert.Equal("The request failed.", PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text);
			Tap(PanelRoot.Get<UIPanel_Message_Confirm>().gameObject, "OnClick_Confirm");
			for (int frame = 0; frame < 10; frame++) EngineLoop.Step();

			// No gold popup over it; the rune still held and still in its slot, ready to sell again.
			Assert.Null(PanelRoot.Contains<UIPanel_Message_Confirm>() ? PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text : null);
			Assert.Equal(1, (int)Player_Info.instance.RuneList[401].count);
			Assert.Equal(100000, (long)Player_Info.instance.Gold);
			Assert.Equal(401, sell.m_runeSlotList[0].runeInfo.Index);
			Assert.True(sell.button_Sell.isEnabled);
		}
	}

	[Fact]
	public void AnItemIsEquippedTakenOffEnchantedAndSoldButNotEnchantedWithTooLittleGold()
	{
		using (var world = new BootWorld("heroequip"))
		{
			// The account of 2500 gold; the server's answer to the enchant: +1, 1500 gold left.
			EnterLobby(world, File.ReadAllText(Path.Combine(Root(), "stubs/GameServer/accounts/heroes-gold.json")));
			OpenTeamSetting();
			Tap(OpenInfo(501).gameObject, "OnClick_Button_EquipItemSetting");
			BootWorld.Run(600, () => EquipItem(89) != null);
			Tap(EquipItem(89).gameObject, "OnClickItem");
			BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>());
			Tap(PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().gameObject, "OnClick_Equip");
			BootWorld.Run(600, () => Weapon() != null);

			// Off again from its slot's info.
			UIItem_EquipItemSlot slot = PanelRoot.Get<UIPanel_EquipItemSetting>().m_EquipItemSlotInfoList.Find(weapon => weapon.eEquipItemType == Record_EquipItem_Info.eType.Weapon);
			BootWorld.Run(300, () => slot.Button_EquipItem.activeInHierarchy);
			Click(slot.Button_EquipItem);
			BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>() && PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().equipItemInfo.item_no == 89);
			Tap(PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().gameObject, "OnClick_Release");
			BootWorld.Run(600, () => Weapon() == null && Player_Info.instance.FindEquipItem(89) != null);

			// Enchanted for 1000 gold and the one stone shown; the next level's 2000 is too much.
			BootWorld.Run(300, () => EquipItem(89) != null);
			Tap(EquipItem(89).gameObject, "OnClickItem");
			BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_EquipItemInfo_Popup>());
			Tap(PanelRoot.Get<UIPanel_EquipItemInfo_Popup>().gameObject, "OnClick_Enchant");
			BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_EquipItemEnchant>());
			UIPanel_EquipItemEnchant enchant = PanelRoot.Get<UIPanel_EquipItemEnchant>();
			BootWorld.Run(300, () => enchant.m_EquipItemMaterialList[0].itemInfo != null);
			Assert.Equal(MaterialItemInfo.eType.weapon_stone, enchant.m_EquipItemMaterialList[0].itemInfo.Type);
			Assert.Equal(1, (int)enchant.m_EquipItemMaterialList[0].itemInfo.ItemCount);
			Tap(enchant.gameObject, "OnClick_GoldEnchant");
			BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_StrengthenEquipItem_Result_Popup>());
			Assert.Equal(1, (int)Player_Info.instance.FindEquipItem(89).enchant_lv);
			Assert.Equal(1500, (long)Player_Info.instance.Gold);
			// The gems and the other stones as they were.
			Assert.Equal(100, (long)Player_Info.instance.Gem);
			Assert.Equal(10, (int)Player_Info.instance.ArmorStone);
			BootWorld.Run(600, () => PanelRoot.Get<UIPanel_StrengthenEquipItem_Result_Popup>().eventEnd);
			for (int frame = 0; frame < 10; frame++) EngineLoop.Step();
			Tap(PanelRoot.Get<UIPanel_StrengthenEquipItem_Result_Popup>().gameObject, "OnClick_Button_Close");
			BootWorld.Run(600, () => !PanelRoot.Contains<UIPanel_StrengthenEquipItem_Result_Popup>() && enchant.m_EquipItemMaterialList[0].itemInfo.ItemCount == 2);
			Tap(enchant.gameObject, "OnClick_GoldEnchant");
			Assert.True(PanelRoot.Contains<UIPanel_Message_Confirm>());
			Assert.Equal(1, (int)Player_Info.instance.FindEquipItem(89).enchant_lv);
		}
	}

	[Fact]
	public void AnItemIsSoldAndAGradeFourItemMadeFromOneOfGradeThree()
	{
		using (var world = new BootWorld("heromake"))
		{
			// The server's answers: the sale's gold total; the made item 1000002, 90500 gold and
			// 4900 honour left.
			EnterLobby(world);
			OpenTeamSetting();
			Tap(OpenInfo(501).gameObject, "OnClick_Button_EquipItemSetting");
			BootWorld.Run(600, () => EquipItem(89) != null);
			UIPanel_EquipItemInventory inventory = PanelRoot.Get<UIPanel_EquipItemInventory>();
			Tap(inventory.gameObject, "OnClick_Select_Sell");
			// The list is made again for the choice once the sell buttons show.
			BootWorld.Run(300, () => inventory.Sell_Buttons.activeSelf);
			for (int frame = 0; frame < 30; frame++) EngineLoop.Step();
			Tap(EquipItem(89).gameObject, "OnClickItem");
			Tap(inventory.gameObject, "OnClick_Sell_OK");
			Tap(PanelRoot.Get<UIPanel_Message_YesNo_Sub>().gameObject, "OnClick_Yes");
			BootWorld.Run(600, () => Player_Info.instance.FindEquipItem(89) == null);
			Assert.Equal(100500, (long)Player_Info.instance.Gold);

			// The manufacture tab lists the grade 4 item; its tap opens the manufacture with the
			// grade 3 sword to make it from.
			for (int f = 0; f < 60; f++) EngineLoop.Step();

			Click(inventory.panel_EquipItemInvenSort.transform.Find("Radio_3").gameObject);
			for (int f = 0; f < 60; f++) EngineLoop.Step();
			BootWorld.Run(600, () => EquipItemOfIndex(1000002) != null);
			Tap(EquipItemOfIndex(1000002).gameObject, "OnClickItem");
			BootWorld.Run(600, () => PanelRoot.Contains<UIPanel_EquipItemManufacture>() && EquipItem(90) != null);
			UIPanel_EquipItemManufacture manufacture = PanelRoot.Get<UIPanel_EquipItemManufacture>();
			Assert.Equal(MaterialItemInfo.eType.equipitem_piece, manufacture.m_EquipItemMaterialList[2].itemInfo.Type);
			Tap(EquipItem(90).gameObject, "OnClickItem");
			Assert.Equal(90, manufacture.targetMaterialEquipItemInfo.item_no);
			Tap(manufacture.gameObject, "OnClick_Manufacture_OK");
			BootWorld.Run(900, () => PanelRoot.Contains<UIPanel_Rooting_Item_Popup>());
			Assert.Equal(1000002, (int)Player_Info.instance.FindEquipItem(90).Index);
			Assert.Equal(90500, (long)Player_Info.instance.Gold);
		}
	}

	static UIItem_EquipItem EquipItemOfIndex(int index)
	{
		foreach (UIItem_EquipItem item in UnityEngine.Object.FindObjectsOfType<UIItem_EquipItem>())
			if (item.equipItemInfo != null && item.equipItemInfo.recordEquipItemInfo != null && item.equipItemInfo.Index == index && item.gameObject.activeInHierarchy)
				return item;
		return null;
	}

	static EquipItemInfo Weapon()
	{
		return Player_Info.instance.FindHero(501).FindEquipItemInfo((sbyte)Record_EquipItem_Info.eType.Weapon);
	}

	static UIItem_EquipItem EquipItem(long itemNo)
	{
		foreach (UIItem_EquipItem item in UnityEngine.Object.FindObjectsOfType<UIItem_EquipItem>())
			if (item.equipItemInfo != null && item.equipItemInfo.item_no == itemNo && item.gameObject.activeInHierarchy)
				return item;
		return null;
	}

	static UIItem_RuneConvert ConvertItem(int index)
	{
		foreach (UIItem_RuneConvert item in UnityEngine.Object.FindObjectsOfType<UIItem_RuneConvert>())
			if (item.runeInfo != null && item.runeInfo.Index == index && item.gameObject.activeInHierarchy)
				return item;
		return null;
	}

	static UIItem_Rune RuneItem(int index)
	{
		foreach (UIItem_Rune item in UnityEngine.Object.FindObjectsOfType<UIItem_Rune>())
			if (item.runeInfo != null && item.runeInfo.Index == index && item.gameObject.activeInHierarchy)
				return item;
		return null;
	}

	/// <summary>A tap on a button a prefab's part holds, through NGUI's event path.</summary>
	static void Click(GameObject button)
	{
		UITouchBlocker.Unlock();
		UICamera.Click(button);
	}

	static string Root()
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.sln")))
			dir = Path.GetDirectoryName(dir);
		return dir;
	}

	static string Account()
	{
		return File.ReadAllText(Path.Combine(Root(), "stubs/GameServer/accounts/heroes.json"));
	}

	/// <summary>Logs in with the heroes account (and more kept values) and enters the lobby.</summary>
	static void EnterLobby(BootWorld world, params string[] more)
	{
		string[] states = new string[more.Length + 1];
		states[0] = Account();
		more.CopyTo(states, 1);
		world.Login(states).OnStartGame();
		BootWorld.Run(6000, () => LobbyState("isAfterNoticeEnded"));
	}

	static void OpenTeamSetting()
	{
		Tap(PanelRoot.Get<UIPanel_BottomMenu>().gameObject, "OnCkick_Button_TeamSetting");
		BootWorld.Run(600, () => HeroItem(502) != null);
	}

	/// <summary>Taps the team setting's item of a hero, which shows its info.</summary>
	static UIPanel_HeroInfo_Popup OpenInfo(long charNo)
	{
		if (PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
			PanelRoot.Hide<UIPanel_HeroInfo_Popup>();
		Tap(HeroItem(charNo).gameObject, "OnClickItem");
		BootWorld.Run(300, () => PanelRoot.Contains<UIPanel_HeroInfo_Popup>() && PanelRoot.Get<UIPanel_HeroInfo_Popup>().heroInfo.char_no == charNo);
		return PanelRoot.Get<UIPanel_HeroInfo_Popup>();
	}

	static HeroInfo Party(Player_Info.ePartySlot slot)
	{
		return Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_1, slot);
	}

	/// <summary>
	/// A tap on a button, which sends its message to the object; the tap lock of earlier frames is
	/// let go first.
	/// </summary>
	static void Tap(GameObject receiver, string message)
	{
		UITouchBlocker.Unlock();
		receiver.SendMessage(message, SendMessageOptions.RequireReceiver);
	}

	/// <summary>A shown list item of a hero, null until a list shows it.</summary>
	static UIItem HeroItem(long charNo)
	{
		foreach (UIItem item in UnityEngine.Object.FindObjectsOfType<UIItem>())
			if (item.heroInfo != null && item.heroInfo.char_no == charNo && item.gameObject.activeInHierarchy)
				return item;
		return null;
	}

	static bool LobbyState(string flag)
	{
		Type type = typeof(RootScript).Assembly.GetType("SceneState_SelectChar");
		UnityEngine.Object state = UnityEngine.Object.FindObjectOfType(type);
		return state != null && (bool)type.GetProperty(flag).GetValue(state, null);
	}
}
