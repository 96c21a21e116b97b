/*
 * Draws one row in a quest list: an icon for the type of the quest's first reward, a today marker
 * and a finished check mark. On click, it passes the row's quest to the open
 * UIPanel_QuestOfAphrodite. Callers set QuestInfo, IsToday and IsFinish, which only store values.
 * They then call Refresh for a full redraw, or RefreshSelect when only the two flags have changed.
 * Refresh runs PreRefresh first, so at most one icon from its switch stays lit.
 */
using UnityEngine;

public class UIQuestRewardRow : MonoBehaviour
{
	public UILabel Label_Day;
	public GameObject SpriteGold;
	public GameObject SpriteGem;
	public GameObject SpriteStemina;
	public GameObject SpriteHonor;
	public GameObject SpriteGuildPt;
	public GameObject SpriteLoyaltyPt;
	public GameObject SpriteFriendShip;
	public GameObject SpriteHero;
	public GameObject SpriteRune;
	public GameObject SpriteGoldRune;
	public GameObject SpriteExpPotion;
	public GameObject SpriteGoldPotion;
	public GameObject SpriteRandomEvolutionTicket;
	public GameObject SpriteSoulStone;
	public GameObject SpriteLuckyBox_1;
	public GameObject SpriteLuckyBox_2;
	public GameObject SpriteLuckyBox_3;
	public GameObject SpriteCharacterStatusUp;
	public GameObject SpriteGrowthPocketNormal;
	public GameObject SpriteGrowthPocketRare;
	public GameObject SpriteGrowthPocketUnique;
	public GameObject SpriteGrowthPocketHighest;
	public GameObject SpriteEquipItemPackage;
	public GameObject SpriteWeapon_Stone;
	public GameObject SpriteAromr_Stone;
	public GameObject SpriteAccessory_Stone;
	public GameObject SpriteKarma;

	public GameObject SpriteEssence_i;
	public GameObject SpriteEssence_f;
	public GameObject SpriteEssence_n;
	public GameObject SpriteEssence_e;

	public GameObject Check;
	public GameObject Today;
	public GameObject Item;

	public GameObject TodayStamp;
	public GameObject SpriteBG_1;

	/// <summary>
	/// The quest whose first reward picks the icon. Refresh reads it without a null check, so it
	/// must be set first.
	/// </summary>
	QuestInfo questInfo = null;
	bool bIsToday = false;
	bool bIsFinish = false;

	public QuestInfo QuestInfo
	{
		set { questInfo = value; }
	}

	public bool IsToday
	{
		set { bIsToday = value; }
	}

	public bool IsFinish
	{
		set { bIsFinish = value; }
	}



	/// <summary>
	/// Clears the stored quest and the scene references listed here when Unity destroys the
	/// component.
	/// </summary>
	void OnDestroy()
	{
		questInfo = null;
		Label_Day = null;
		SpriteGold = null;
		SpriteGem = null;
		SpriteStemina = null;
		SpriteHonor = null;
		SpriteGuildPt = null;
		SpriteLoyaltyPt = null;
		SpriteFriendShip = null;
		SpriteHero = null;
		SpriteRune = null;
		SpriteGoldRune = null;
		SpriteExpPotion = null;
		SpriteGoldPotion = null;
		SpriteRandomEvolutionTicket = null;
		SpriteSoulStone = null;
		SpriteLuckyBox_1 = null;
		SpriteLuckyBox_2 = null;
		SpriteLuckyBox_3 = null;
		SpriteCharacterStatusUp = null;
		SpriteGrowthPocketNormal = null;
		SpriteGrowthPocketRare = null;
		SpriteGrowthPocketUnique = null;
		SpriteGrowthPocketHighest = null;
		SpriteEquipItemPackage = null;
		SpriteKarma = null;
		Check = null;
		Today = null;
		Item = null;
		TodayStamp = null;
		SpriteBG_1 = null;

	}


	/// <summary>
	/// Does nothing unless PanelRoot reports that the quest panel is present. Then the panel
	/// receives this row's quest, which is null if QuestInfo was never set.
	/// </summary>
	void OnClickViewButton()
	{
		if (PanelRoot.Contains<UIPanel_QuestOfAphrodite>())
		{
			PanelRoot.Get<UIPanel_QuestOfAphrodite>().Update_ViewQuestInfo(questInfo);
		}
	}


	public void Refresh()
	{
		PreRefresh();

		// Only the first reward decides the icon, so a null quest or an empty RewardList fails
		// here before any icon is lit. Lottery and coupon variants share one icon in the row,
		// unlike UIQuestRewardInfo, which gives coupons their own Select icon. A type with no case
		// leaves every icon hidden.
		switch (questInfo.RewardList[0].Type)
		{
			case Quest_Reward.eType.gold:
				SpriteGold.SetActive(true);
				break;
			case Quest_Reward.eType.gem:
				SpriteGem.SetActive(true);
				break;
			case Quest_Reward.eType.karma:
				SpriteKarma.SetActive(true);
				break;
			case Quest_Reward.eType.stamina:
				SpriteStemina.SetActive(true);
				break;
			case Quest_Reward.eType.honor_point:
				SpriteHonor.SetActive(true);
				break;
			case Quest_Reward.eType.soulstone:
				SpriteSoulStone.SetActive(true);
				break;
			case Quest_Reward.eType.buff_statusup:
				SpriteCharacterStatusUp.SetActive(true);
				break;
			case Quest_Reward.eType.lottery_rune:
			case Quest_Reward.eType.coupon_rune:
				SpriteRune.SetActive(true);
				break;
			case Quest_Reward.eType.lottery_gold_rune:
			case Quest_Reward.eType.coupon_gold_rune:
				SpriteGoldRune.SetActive(true);
				break;
			// Hero and sthero types, whether lottery or coupon, all share the hero icon.
			case Quest_Reward.eType.lottery_hero:
			case Quest_Reward.eType.coupon_hero:
			case Quest_Reward.eType.lottery_sthero:
			case Quest_Reward.eType.coupon_sthero:
				SpriteHero.SetActive(true);
				break;
			// The row uses the package icon for equipment draws, while UIQuestRewardInfo uses the
			// grade icon.
			case Quest_Reward.eType.lottery_equipment:
				SpriteEquipItemPackage.SetActive(true);
				break;
			case Quest_Reward.eType.weapon_stone:
				SpriteWeapon_Stone.SetActive(true);
				break;
			case Quest_Reward.eType.aromr_stone:
				SpriteAromr_Stone.SetActive(true);
				break;
			case Quest_Reward.eType.accessory_stone:
				SpriteAccessory_Stone.SetActive(true);
				break;



			case Quest_Reward.eType.lucky_box_normal:
				SpriteLuckyBox_1.SetActive(true);
				break;
			case Quest_Reward.eType.lucky_box_rare:
				SpriteLuckyBox_2.SetActive(true);
				break;
			case Quest_Reward.eType.lucky_box_unique:
				SpriteLuckyBox_3.SetActive(true);
				break;
			case Quest_Reward.eType.growth_potion01:
				SpriteGrowthPocketNormal.SetActive(true);
				break;
			case Quest_Reward.eType.growth_potion02:
				SpriteGrowthPocketRare.SetActive(true);
				break;
			case Quest_Reward.eType.growth_potion03:
				SpriteGrowthPocketUnique.SetActive(true);
				break;
			case Quest_Reward.eType.growth_potion04:
				SpriteGrowthPocketHighest.SetActive(true);
				break;

			case Quest_Reward.eType.essence_i:
				SpriteEssence_i.SetActive(true);
				break;
			case Quest_Reward.eType.essence_f:
				SpriteEssence_f.SetActive(true);
				break;
			case Quest_Reward.eType.essence_n:
				SpriteEssence_n.SetActive(true);
				break;
			case Quest_Reward.eType.essence_e:
				SpriteEssence_e.SetActive(true);
				break;


		}

		// The flags are applied after the switch because PreRefresh cleared both markers.
		Today.SetActive(bIsToday);

		Check.SetActive(bIsFinish);
	}


	/// <summary>
	/// Redraws only Today and Check. The icon lit by the last Refresh stays as it is, and questInfo
	/// is not read here.
	/// </summary>
	public void RefreshSelect()
	{
		Today.SetActive(bIsToday);
		Check.SetActive(bIsFinish);
	}


	/// <summary>
	/// Turns off the icons and the Check, Today and TodayStamp markers. Label_Day, Item and
	/// SpriteBG_1 are left untouched, and nothing in this file turns TodayStamp back on.
	/// </summary>
	void PreRefresh()
	{
		SpriteGold.SetActive(false);
		SpriteGem.SetActive(false);
		SpriteStemina.SetActive(false);
		SpriteHonor.SetActive(false);
		SpriteGuildPt.SetActive(false);
		SpriteLoyaltyPt.SetActive(false);
		SpriteFriendShip.SetActive(false);
		SpriteHero.SetActive(false);
		SpriteRune.SetActive(false);
		SpriteGoldRune.SetActive(false);
		SpriteExpPotion.SetActive(false);
		SpriteGoldPotion.SetActive(false);
		SpriteRandomEvolutionTicket.SetActive(false);
		SpriteSoulStone.SetActive(false);
		SpriteLuckyBox_1.SetActive(false);
		SpriteLuckyBox_2.SetActive(false);
		SpriteLuckyBox_3.SetActive(false);
		SpriteCharacterStatusUp.SetActive(false);
		SpriteGrowthPocketNormal.SetActive(false);
		SpriteGrowthPocketRare.SetActive(false);
		SpriteGrowthPocketUnique.SetActive(false);
		SpriteGrowthPocketHighest.SetActive(false);
		SpriteEquipItemPackage.SetActive(false);
		SpriteWeapon_Stone.SetActive(false);
		SpriteAromr_Stone.SetActive(false);
		SpriteAccessory_Stone.SetActive(false);
		SpriteEssence_i.SetActive(false);
		SpriteEssence_f.SetActive(false);
		SpriteEssence_n.SetActive(false);
		SpriteEssence_e.SetActive(false);
		SpriteKarma.SetActive(false);

		Check.SetActive(false);
		Today.SetActive(false);
		TodayStamp.SetActive(false);

	}
}
