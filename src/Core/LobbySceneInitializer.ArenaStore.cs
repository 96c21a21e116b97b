using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The parts of the arena, ranking, raid and store screens that their prefabs hold: the arena's
/// opponents with their heroes, the rankings' tabs and list items, the raid room's party slots, the
/// real-time entry's pictures, the store's goods and the stars of its draws' results.
/// </summary>
public partial class LobbySceneInitializer
{
	// The opponents the arena's ready screen shows, and the heroes each shows.
	const int ArenaOpponents = 3;
	const int OpponentHeroes = 3;
	// The real-time entry's pictures: the friendly match, then the ranked match.
	const int RealTimeModes = 2;
	// The gold store's pictures of its piles, and the gem store's, by quantity.
	const int GoldPiles = 6;
	const int GemPiles = 5;

	static partial void WireArenaAndStoreScreens()
	{
		WireArenaReady(ScreenPrefab<UIPanel_BattleArenaReady_RW>());
		WireArenaRanking(ScreenPrefab<UIPanel_BattleRanking>());
		UIPanel_Revenge revenge = ScreenPrefab<UIPanel_Revenge>();
		GridItem<UIItem_Revenge>(revenge.DragPanel, revenge.Grid);
		WireRaidRanking(ScreenPrefab<UIPanel_NetPlayRanking>());
		WireRaidWaitRoom(ScreenPrefab<UIPanel_NetPlayWaitRoom>());
		UIPanel_RealTimePVPEnter realTime = ScreenPrefab<UIPanel_RealTimePVPEnter>();
		WireList(realTime.m_textureList, realTime.transform, "Texture_", RealTimeModes);
		WireStoreGoods(ScreenPrefab<UIPanel_Store>());
		WireMileageGoods(ScreenPrefab<UIPanel_Mileage>());
	}

	/// <summary>
	/// The arena's ready screen: an item for each opponent it offers, each with its heroes' icons.
	/// </summary>
	static void WireArenaReady(UIPanel_BattleArenaReady_RW ready)
	{
		WireList(ready.m_EnemiesList, ready.transform, "Enemy_", ArenaOpponents);
		foreach (UIItem_ArenaReady opponent in ready.m_EnemiesList)
		{
			WireList(opponent.m_PartySlotInfoList, opponent.transform, "PartySlot_", OpponentHeroes);
			foreach (UIHero_Icon_Sub hero in opponent.m_PartySlotInfoList)
			{
				WireHeroIcon(hero.TypeIcon, hero.ClassIcon);
			}
		}
	}

	/// <summary>
	/// The arena ranking's tabs (all users, friends, the season's rewards), each sending its choice
	/// to the screen, which checks the first once shown, each showing its own list (the list's
	/// panel and grid, all users' with the user's own rank), and the items of their lists.
	/// </summary>
	static void WireArenaRanking(UIPanel_BattleRanking ranking)
	{
		WireTabs(ranking, new[] { ranking.Radio_TotalRankingList, ranking.Radio_FriendRankingList, ranking.Radio_RewardList },
			new[] { "OnClick_Radio_TotalRankingList", "OnClick_Radio_FriendRankingList", "OnClick_Radio_RewardList" });
		foreach (GameObject part in new[] { ranking.TotalRankingDragPanel, ranking.TotalRankingGrid, ranking.MyRanking_ReNew.gameObject }) part.transform.parent = ranking.TotalRanking.transform;
		foreach (GameObject part in new[] { ranking.FriendsRankingDragPanel, ranking.FriendsRankingGrid }) part.transform.parent = ranking.FriendsRanking.transform;
		foreach (GameObject part in new[] { ranking.RewardListDragPanel, ranking.RewardListGrid }) part.transform.parent = ranking.RewardList.transform;
		GridItem<UIItem_ArenaRanking>(ranking.TotalRankingDragPanel, ranking.TotalRankingGrid);
		GridItem<UIItem_ArenaRanking>(ranking.FriendsRankingDragPanel, ranking.FriendsRankingGrid);
		GridItem<UIItem_TotalRanking_Reward>(ranking.RewardListDragPanel, ranking.RewardListGrid);
	}

	/// <summary>
	/// The raid screen's tabs (the raids, all users, friends, the week's rewards), each sending its
	/// choice to the screen, which checks the raids' tab once shown, and the items of their lists.
	/// </summary>
	static void WireRaidRanking(UIPanel_NetPlayRanking raid)
	{
		WireTabs(raid, new[] { raid.Radio_BossRaideList, raid.Radio_TotalRankingList, raid.Radio_FriendRankingList, raid.Radio_RewardList },
			new[] { "OnClick_Radio_BossRaidList", "OnClick_Radio_TotalRankingList", "OnClick_Radio_FriendRankingList", "OnClick_Radio_RewardList" });
		GridItem<UIItem_BossRaid>(raid.BossRaideDragPanel, raid.BossRaidGrid);
		GridItem<UIItem_TotalRanking>(raid.TotalRankingDragPanel, raid.TotalRankingListGrid);
		GridItem<UIItem_TotalRanking>(raid.FriendsRankingDragPanel, raid.FriendsRankingGrid);
		GridItem<UIItem_Raid_TotalRanking_Reward>(raid.RewardListDragPanel, raid.RewardListGrid);
	}

	/// <summary>
	/// The raid's wait room: the slot each member of the room is shown in, a prefab of its own,
	/// with the icons of the member's leader and two heroes.
	/// </summary>
	static void WireRaidWaitRoom(UIPanel_NetPlayWaitRoom room)
	{
		room.BossRaidPartSlot_Prefab = (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(UIItem_BossRaidPartySlot).Name, typeof(GameObject));
		UIItem_BossRaidPartySlot slot = room.BossRaidPartSlot_Prefab.GetComponent<UIItem_BossRaidPartySlot>();
		WireHeroIcon(slot.m_PartyLeader.TypeIcon, slot.m_PartyLeader.ClassIcon);
		WireHeroIcon(slot.m_PartyMember1.TypeIcon, slot.m_PartyMember1.ClassIcon);
		WireHeroIcon(slot.m_PartyMember2.TypeIcon, slot.m_PartyMember2.ClassIcon);
	}

	/// <summary>
	/// The item of a list whose rows are laid out on the screen's grid, which its code reads them
	/// from.
	/// </summary>
	static T GridItem<T>(GameObject dragPanel, GameObject grid) where T : Component
	{
		dragPanel.GetComponent<UIDraggablePanel2>().ItemRoot = grid.transform;
		return ListItem<T>(dragPanel);
	}

	/// <summary>
	/// Tabs that send their choice to the screen, one group of which one is checked, none until the
	/// screen checks one.
	/// </summary>
	static void WireTabs(MonoBehaviour screen, UICheckbox[] tabs, string[] choices)
	{
		for (int tab = 0; tab < tabs.Length; tab++)
		{
			tabs[tab].eventReceiver = screen.gameObject;
			tabs[tab].functionName = choices[tab];
			tabs[tab].startsChecked = false;
			tabs[tab].radioButtonRoot = screen.transform;
		}
	}

	/// <summary>
	/// The store's goods, each a prefab of its own: the gold and gem piles' pictures, the soul stone
	/// heroes' stars, the soul stone draw's hero list; and the stars of the draws' results (a hero, a
	/// rune, a soul stone hero and its draw again, with its element effect, one per class step, and the
	/// heroes drawn to choose from).
	/// </summary>
	static void WireStoreGoods(UIPanel_Store store)
	{
		store.Shop_Gold_Prefab = ItemPrefab<UIGold_ShopItem>();
		UIGold_ShopItem gold = store.Shop_Gold_Prefab.GetComponent<UIGold_ShopItem>();
		WireList(gold.sprite_GoldList, gold.transform, "Gold_", GoldPiles);
		store.Shop_Gem_Prefab = ItemPrefab<UIGem_ShopItem>();
		UIGem_ShopItem gem = store.Shop_Gem_Prefab.GetComponent<UIGem_ShopItem>();
		WireList(gem.sprite_GemList, gem.transform, "Gem_", GemPiles);
		store.Shop_SoulStone_Prefab = ItemPrefab<UIItem_SoulStoneShop>();
		WireStars(store.Shop_SoulStone_Prefab.GetComponent<UIItem_SoulStoneShop>().classIcon);
		UIPanel_SoulStoneSelectGacha soulStoneDraw = ScreenPrefab<UIPanel_SoulStoneSelectGacha>();
		UIItem hero = GridItem<UIItem>(soulStoneDraw.DragPanel, soulStoneDraw.Grid);
		WireHeroIcon(hero.typeIcon.gameObject, hero.classIcon.gameObject);
		WireStars(ScreenPrefab<UIPanel_SoulStone_Result_Popup>().classIcon);
		UIPanel_SoulStone_Result_Select_Popup soulStoneRetry = ScreenPrefab<UIPanel_SoulStone_Result_Select_Popup>();
		WireStars(soulStoneRetry.classIcon);
		WireList(soulStoneRetry.IceFXPreabs, soulStoneRetry.transform, "IceFX_", ClassEffects);
		WireList(soulStoneRetry.FireFXPreabs, soulStoneRetry.transform, "FireFX_", ClassEffects);
		WireList(soulStoneRetry.ElectricFXPreabs, soulStoneRetry.transform, "ElectricFX_", ClassEffects);
		WireList(soulStoneRetry.EarthFXPreabs, soulStoneRetry.transform, "EarthFX_", ClassEffects);
		// The heroes of a draw and its retries to choose from: the draw and two retries.
		const int SoulStoneDraws = 3;
		List<UIItem_Book> drawn = (List<UIItem_Book>)typeof(UIPanel_SoulStone_Result_Select_Popup)
			.GetField("evolutionHeroList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(soulStoneRetry);
		WireList(drawn, soulStoneRetry.transform, "evolutionHeroList_", SoulStoneDraws);
		foreach (UIItem_Book choice in drawn)
			WireStars(choice.ClassIcon.GetComponent<UIClassIcon>());

		WireStars(ScreenPrefab<UIPanel_Rooting_Hero_Popup>().classIcon);
		UIPanel_Rooting_Item_Popup item = ScreenPrefab<UIPanel_Rooting_Item_Popup>();
		WireList(item.runeClass.StarList, item.runeClass.transform, "Star_", RuneStars);
		WireList(item.runeClass_big.StarList, item.runeClass_big.transform, "Star_", RuneStars);
	}

	/// <summary>
	/// The mileage shop's goods, each a prefab of its own with a hero's stars and type icon.
	/// </summary>
	static void WireMileageGoods(UIPanel_Mileage mileage)
	{
		mileage.Prefab_MileageReward = ItemPrefab<UIEvent_Mileage_ShopItem>();
		UIEvent_Mileage_ShopItem goods = mileage.Prefab_MileageReward.GetComponent<UIEvent_Mileage_ShopItem>();
		WireHeroIcon(goods.HeroTypeIcon.gameObject, goods.classIcon.gameObject);
	}

	/// <summary>
	/// The item a store tab's list is made from, a prefab of its own.
	/// </summary>
	static GameObject ItemPrefab<T>() where T : Component
	{
		return (GameObject)Resources.Load("Prefabs/UI/Item/" + typeof(T).Name, typeof(GameObject));
	}
}
