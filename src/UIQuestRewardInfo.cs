/*
 * Shows one quest reward in a slot: an icon for the reward type, a label built from the reward's
 * amount and description, and a check mark for a finished reward. A caller assigns RewardInfo and
 * IsFinish and then calls Refresh. The setters only store values, so nothing on screen changes
 * until Refresh runs. Refresh first calls PreRefresh, which hides the icons, markers and labels.
 * It then switches on the reward type to turn one icon back on and fill Label_Amount. With no
 * reward set, the slot shows only the check mark state.
 */
using UnityEngine;

public class UIQuestRewardInfo : MonoBehaviour
{
	public UILabel Label_Title;
	public UILabel Label_Amount;
	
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
	
	public GameObject SpriteHeroSelect;
	public GameObject SpriteRuneSelect;
	public GameObject SpriteGoldRuneSelect;
	public GameObject SpriteRandomEvolutionTicket;
	public GameObject SpriteSoulStone;
	public GameObject SpriteLuckyBox_1;
	public GameObject SpriteLuckyBox_2;
	public GameObject SpriteLuckyBox_3;
	public GameObject SpriteTranscendMaterial;
	public GameObject SpriteTranscendMaterialSelect;
	public GameObject SpriteCharacterStatusUp;
	public GameObject SpriteGrowthPocketNormal;
	public GameObject SpriteGrowthPocketRare;
	public GameObject SpriteGrowthPocketUnique;
	public GameObject SpriteGrowthPocketHighest;
	public GameObject SpriteEquipItemGrade;
	public GameObject SpriteEquipItemPackage;
	public GameObject SpriteEquipItemIndex;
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
	/// The reward that Refresh draws. A null reward makes Refresh show an empty slot with only the
	/// check mark state.
	/// </summary>
	private QuestReward rewardInfo = null;
	/// <summary>
	/// Whether the check mark is shown. Both exits of Refresh read it.
	/// </summary>
	bool bIsFinish = false;

	/// <summary>
	/// Write-only. Storing a reward does not redraw the slot, so call Refresh after setting it.
	/// </summary>
	public QuestReward RewardInfo
	{
		set { rewardInfo = value; }
	}

	/// <summary>
	/// Also write-only. The check mark follows this value only after the next Refresh.
	/// </summary>
	public bool IsFinish
	{
		set { bIsFinish = value; }
	}

	/// <summary>
	/// Clears the stored reward and the scene references listed here when Unity destroys the
	/// component, so this script no longer points at them.
	/// </summary>
	void OnDestroy()
	{
		rewardInfo = null;
		Label_Title = null;
		Label_Amount = null;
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
		SpriteHeroSelect = null;
		SpriteRuneSelect = null;
		SpriteGoldRuneSelect = null;
		SpriteRandomEvolutionTicket = null;
		SpriteSoulStone = null;
		SpriteLuckyBox_1 = null;
		SpriteLuckyBox_2 = null;
		SpriteLuckyBox_3 = null;
		SpriteTranscendMaterial = null;
		SpriteTranscendMaterialSelect = null;
		SpriteCharacterStatusUp = null;
		SpriteGrowthPocketNormal = null;
		SpriteGrowthPocketRare = null;
		SpriteGrowthPocketUnique = null;
		SpriteGrowthPocketHighest = null;
		SpriteEquipItemGrade = null;
		SpriteEquipItemPackage = null;
		SpriteEquipItemIndex = null;
		SpriteKarma = null;
		Check = null;
		Today = null;
		Item = null;
		TodayStamp = null;
		SpriteBG_1 = null;
		
	}


	public void Refresh()
	{
		// Hiding everything first means each switch case only has to turn its own icon on. Without
		// this step, the icon from a previous reward would stay visible beside the new one. It
		// also hides Label_Title, which nothing in this file shows again.
		PreRefresh();

		// Empty slot: no icon and no amount text, but the check mark still follows IsFinish.
		if (rewardInfo == null)
		{			
			Label_Amount.gameObject.SetActive(false);
			Check.SetActive(bIsFinish);
			return;
		}

		// Two label styles are used. Counted rewards print the amount with group separators, then
		// the description on the next line. For example, Value 12500 with Desc "Gold" gives
		// "12,500" over "Gold"; the separator follows the current culture, and a Value of 0 prints
		// "0". Draw, coupon, buff and equipment rewards print only Desc. A type with no case here
		// shows no icon and leaves Label_Amount holding its earlier text.
		switch (rewardInfo.Type)
		{
			case Quest_Reward.eType.gold:
				SpriteGold.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.gem:
				SpriteGem.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.karma:
				SpriteKarma.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.stamina:
				SpriteStemina.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.honor_point:
				SpriteHonor.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.soulstone:
				SpriteSoulStone.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;	
			// Desc may contain a written backslash followed by n, as two characters, which Replace
			// turns into a real line break. So "A\nB" typed that way becomes "A" over "B".
			case Quest_Reward.eType.buff_statusup:
				SpriteCharacterStatusUp.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
			case Quest_Reward.eType.lottery_rune:
				SpriteRune.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
			// Coupon types get a separate Select icon, while the matching lottery type uses the
			// plain icon.
			case Quest_Reward.eType.coupon_rune:
				SpriteRuneSelect.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
			case Quest_Reward.eType.lottery_gold_rune:
				SpriteGoldRune.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
			case Quest_Reward.eType.coupon_gold_rune:
				SpriteGoldRuneSelect.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
			case Quest_Reward.eType.lottery_hero:
				SpriteHero.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
			case Quest_Reward.eType.coupon_hero:
				SpriteHeroSelect.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
			case Quest_Reward.eType.lottery_sthero:
				SpriteTranscendMaterial.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
			case Quest_Reward.eType.coupon_sthero:
				SpriteTranscendMaterialSelect.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
				
			// Equipment draws use the grade icon here, while the row view uses the package icon.
			case Quest_Reward.eType.lottery_equipment:
				SpriteEquipItemGrade.SetActive(true);
				Label_Amount.text = rewardInfo.Desc.Replace(@"\n", "\n");
				break;
			// Stone rewards go back to the counted style, with the amount above the description.
			case Quest_Reward.eType.weapon_stone:
				SpriteWeapon_Stone.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.aromr_stone:
				SpriteAromr_Stone.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.accessory_stone:
				SpriteAccessory_Stone.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);	
				break;
				
				
			// Lucky boxes, growth potions and essences, down to the end of the switch, all use the
			// counted style.
			case Quest_Reward.eType.lucky_box_normal:
				SpriteLuckyBox_1.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.lucky_box_rare:
				SpriteLuckyBox_2.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.lucky_box_unique:
				SpriteLuckyBox_3.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.growth_potion01:
				SpriteGrowthPocketNormal.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.growth_potion02:
				SpriteGrowthPocketRare.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.growth_potion03:
				SpriteGrowthPocketUnique.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.growth_potion04:
				SpriteGrowthPocketHighest.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.essence_i:
				SpriteEssence_i.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.essence_f:
				SpriteEssence_f.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.essence_n:
				SpriteEssence_n.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;
			case Quest_Reward.eType.essence_e:
				SpriteEssence_e.SetActive(true);
				Label_Amount.text = string.Format("{0:#,0}\n{1}", rewardInfo.Value, rewardInfo.Desc);
				break;

		}		

		// Both matched and unmatched types reach this point, so the label is shown even when no
		// case set its text.
		Label_Amount.gameObject.SetActive(true);
		Check.SetActive(bIsFinish);
	}




	/// <summary>
	/// Resets the slot to a blank state by turning off the icons, Check, Today, TodayStamp and both
	/// labels. Item and SpriteBG_1 are left as they are.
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
		SpriteHeroSelect.SetActive(false);
		SpriteRuneSelect.SetActive(false);
		SpriteGoldRuneSelect.SetActive(false);
		SpriteRandomEvolutionTicket.SetActive(false);
		SpriteSoulStone.SetActive(false);
		SpriteLuckyBox_1.SetActive(false);
		SpriteLuckyBox_2.SetActive(false);
		SpriteLuckyBox_3.SetActive(false);
		SpriteTranscendMaterial.SetActive(false);
		SpriteTranscendMaterialSelect.SetActive(false);
		SpriteCharacterStatusUp.SetActive(false);
		SpriteGrowthPocketNormal.SetActive(false);
		SpriteGrowthPocketRare.SetActive(false);
		SpriteGrowthPocketUnique.SetActive(false);
		SpriteGrowthPocketHighest.SetActive(false);
		SpriteEquipItemGrade.SetActive(false);
		SpriteEquipItemPackage.SetActive(false);
		SpriteEquipItemIndex.SetActive(false);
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
		
		Label_Amount.gameObject.SetActive(false);
		Label_Title.gameObject.SetActive(false);
	}
}
