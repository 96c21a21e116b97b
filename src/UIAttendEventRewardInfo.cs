/*
 * Renders one day's cell of an attendance-event reward calendar. Refresh first calls PreRefresh to
 * hide every reward icon and stamp. It then reads ItemInfo's type, index and amount to switch on
 * exactly one icon and write the localized text into Label. Last, it sets the day caption and asks
 * AttendRewardManager whether to show a check or today's stamp. Refresh reads attendNo, ItemInfo
 * and AttendType, so these must be set before it runs, and every icon reference must be assigned
 * because PreRefresh calls SetActive on each one unconditionally.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIAttendEventRewardInfo : MonoBehaviour
{
	/// <summary>
	/// Day number of this cell, formatted into Label_Day and passed to AttendRewardManager to ask
	/// whether that day is paid and whether it is the current day.
	/// </summary>
	public int attendNo;

	/// <summary>
	/// Reward shown by Refresh: type chooses the outer switch branch, index chooses a sub-kind,
	/// lookup key or table record, and amount is the count or duration printed in the text.
	/// </summary>
	public AttachedItemJson ItemInfo = new AttachedItemJson();

	/// <summary>
	/// Label_Day receives the formatted day caption and Label receives the reward description built
	/// by the chosen branch.
	/// </summary>
	public UILabel Label_Day;
	public UILabel Label;

	/// <summary>
	/// Reward icon objects; PreRefresh hides all of them and each Refresh branch turns on at most
	/// one (or one plus SpriteBG_1), so they act as mutually exclusive choices.
	/// </summary>
	public GameObject SpriteCoin;
	public GameObject SpriteGem;
	public GameObject SpriteStemina;
	public GameObject SpriteHonor;

	public GameObject SpriteGuildPt;
	public GameObject SpriteLoyaltyPt;

	public GameObject SpriteFriendShip;
	public GameObject SpriteRandomEvolutionTicket;
	public GameObject SpriteSoulStamp;
	public GameObject Sprite_SoulStone;
	public GameObject SpriteKarma;

	public GameObject SpriteHero;
	public GameObject SpriteRune;
	public GameObject SpriteGoldRune;

	public GameObject SpriteExpPotion;
	public GameObject SpriteGoldPotion;

	public GameObject SpriteHeroSelect;
	public GameObject SpriteRuneSelect;
	public GameObject SpriteGoldRuneSelect;

	public GameObject SpriteLuckyBox_1;
	public GameObject SpriteLuckyBox_2;
	public GameObject SpriteLuckyBox_3;
	public GameObject SpriteLuckyBox_Key;

	public GameObject SpriteTranscendMaterial;
	public GameObject SpriteTranscendMaterialSelect;

	public GameObject SpritePig;

	public GameObject SpriteCharacterStatusUp;

	public GameObject SpriteGrowthPocketCrystal;
    public GameObject SpriteGrowthPocketBigCrystal;
    public GameObject SpriteGrowthPocketNormal;
	public GameObject SpriteGrowthPocketRare;
	public GameObject SpriteGrowthPocketUnique;
	public GameObject SpriteGrowthPocketHighest;

	public GameObject SpriteEquipItemGrade;
	public GameObject SpriteEquipItemPackage;
	public GameObject SpriteEquipItemIndex;

	public GameObject SpriteStrength_w; // 강화석 무기
	public GameObject SpriteStrength_e; // 강화석 방어구
	public GameObject SpriteStrength_acc; // 강화석 장신구

	public GameObject Sprite_Essence_n; // 에센스 땅
	public GameObject Sprite_Essence_e; // 에센스 전기
	public GameObject Sprite_Essence_i; // 에센스 얼음
	public GameObject Sprite_Essence_f; // 에센스 불 

	public GameObject Sprite_Fragment_weapon; // 공격무기	조각
	public GameObject Sprite_Fragment_magicweapon; // 마법무기	조각
	public GameObject Sprite_Fragment_helmet; // 투구	조각
	public GameObject Sprite_Fragment_armor; // 갑옷	조각
	public GameObject Sprite_Fragment_gloves;// 장갑	조각
	public GameObject Sprite_Fragment_cape; // 망토	조각
	public GameObject Sprite_Fragment_pants; // 하의	조각
	public GameObject Sprite_Fragment_boots;// 신발 조각

	public GameObject Sprite_Fragment_lottery;	// 복권조각
	public GameObject Sprite_Fragment_select;	// 조각상자

	public GameObject Sprite_Fragment_dimension;	// 차원석

	public GameObject Sprite_Change_NickName;

	public GameObject Sprite_State_Reset;

	/// <summary>
	/// Check marks a paid day that is not today; Today is only ever hidden here, by PreRefresh.
	/// </summary>
	public GameObject Check;
	public GameObject Today;

	public GameObject Item;

	/// <summary>
	/// Shown instead of Check when the paid day is also the current day.
	/// </summary>
	public GameObject TodayStamp;

	/// <summary>
	/// Backdrop enabled only by the rune and hero branches of Refresh, alongside their icon.
	/// </summary>
	public GameObject SpriteBG_1;

	/// <summary>
	/// Matched against "DD", "RA" and "RN" to pick which AttendRewardManager event to query; any
	/// other value, including the empty default, leaves both Check and TodayStamp hidden.
	/// </summary>
	public string AttendType = string.Empty;

	/// <summary>
	/// Drops the reward data and all object references when the component is destroyed; Refresh and
	/// PreRefresh dereference these fields, so neither may run after this.
	/// </summary>
	void OnDestroy()
	{
		ItemInfo = null;

		Label_Day	= null;
		Label		= null;

		SpriteCoin	= null;
		SpriteGem	= null;
		SpriteStemina = null;
		SpriteHonor	= null;

		SpriteGuildPt = null;
		SpriteLoyaltyPt = null;

		SpriteFriendShip = null;

		SpriteHero		= null;
		SpriteRune		= null;
		SpriteGoldRune	= null;

		SpriteExpPotion = null;
		SpriteGoldPotion = null;

		SpriteHeroSelect = null;
		SpriteRuneSelect = null;
		SpriteGoldRuneSelect = null;

		SpriteRandomEvolutionTicket = null;
		SpriteSoulStamp = null;

		SpriteLuckyBox_1 = null;
		SpriteLuckyBox_2 = null;
		SpriteLuckyBox_3 = null;
		SpriteLuckyBox_Key = null;

		SpriteTranscendMaterial	= null;
		SpriteTranscendMaterialSelect = null;

		SpriteCharacterStatusUp = null;

		SpriteGrowthPocketCrystal = null;
        SpriteGrowthPocketBigCrystal = null;
        SpriteGrowthPocketNormal = null;
		SpriteGrowthPocketRare = null;
		SpriteGrowthPocketUnique = null;
		SpriteGrowthPocketHighest = null;

		SpriteEquipItemGrade = null;
		SpriteEquipItemPackage = null;
		SpriteEquipItemIndex = null;

        SpriteKarma = null;
        SpriteStrength_w = null;
        SpriteStrength_e = null;
        SpriteStrength_acc = null;

		Sprite_Essence_n = null;
		Sprite_Essence_e = null;
		Sprite_Essence_i = null;
		Sprite_Essence_f = null;
        Sprite_SoulStone = null;
        Sprite_Fragment_weapon = null;
        Sprite_Fragment_magicweapon = null;
        Sprite_Fragment_helmet = null;
        Sprite_Fragment_armor = null;
        Sprite_Fragment_gloves = null;
        Sprite_Fragment_cape = null;
        Sprite_Fragment_pants = null;
        Sprite_Fragment_boots = null;
        Sprite_Fragment_dimension = null;
        Sprite_Fragment_lottery = null;
        Sprite_Fragment_select = null;
		SpritePig = null;
		
		Sprite_Change_NickName = null;
		Sprite_State_Reset = null;

		Check = null;
		Today = null;
		Item = null;

		TodayStamp = null;

		SpriteBG_1 = null;
	}

	/// <summary>
	/// Rebuilds the cell from the current fields. Each branch writes Label.text for the types and
	/// sub-kinds it handles; a sub-kind that a nested switch does not list activates no icon and
	/// leaves Label with whatever text it held before. The day caption and stamp step after the
	/// switch runs for every type, including unknown ones.
	/// </summary>
	public void Refresh()
	{
		// Must run first so an icon or stamp left from an earlier reward does not stay visible
		// next to the new one.
		PreRefresh();

		// type is stored as an integer and cast here; any value without a case falls to default.
		switch ((AttachedItemJson.E_Type)ItemInfo.type)
		{
			case AttachedItemJson.E_Type.Gold:
				{
					SpriteCoin.SetActive(true);
					// "{0:#,0}" groups thousands and prints at least one digit, so an amount of
					// 12345 gives "12,345" (separator per current culture) and 0 gives "0",
					// followed by a line break and the localized name.
					Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Lobby.AttendReward.Gold"));
				}
				break;

			case AttachedItemJson.E_Type.Gemstone:
				{
					SpriteGem.SetActive(true);
					Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Lobby.AttendReward.Gem"));
				}
				break;

			// For point rewards, index is read as E_PointType to choose the icon and name; the
			// amount layout differs between sub-kinds.
			case AttachedItemJson.E_Type.Point:
				{
					switch ((AttachedItemJson.E_PointType)ItemInfo.index)
					{
						case AttachedItemJson.E_PointType.Stamina:
							{
								SpriteStemina.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Lobby.AttendReward.Stamana"));
							}
							break;

						case AttachedItemJson.E_PointType.FriendShipPoint:
							{
								SpriteFriendShip.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Lobby.AttendReward.FriendShip"));
							}
							break;

						case AttachedItemJson.E_PointType.HonorPoint:
							{
								SpriteHonor.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Lobby.AttendReward.Honor"));
							}
							break;

						case AttachedItemJson.E_PointType.RandEvolutionTicket:
							{
								SpriteRandomEvolutionTicket.SetActive(true);
								// Plain concatenation with no spaces and no grouping: an amount of
								// 1500 is printed as "1500" between the localized name and the
								// amount suffix.
								Label.text = LocaleString.Find("Common.RandomEvolutionTicket") + ItemInfo.amount + LocaleString.Find("Shop.Mail.ForAmount");
							}
							break;

						case AttachedItemJson.E_PointType.SoulStamp:
							{
								SpriteSoulStamp.SetActive(true);
								Label.text = LocaleString.Find("Shop.SoulStamp") + ItemInfo.amount + LocaleString.Find("Shop.Mail.ForAmount");
							}
							break;

						case AttachedItemJson.E_PointType.Karma:
							{
								SpriteKarma.SetActive(true);
								// Name, grouped amount and suffix separated by single spaces, e.g.
								// amount 2500 gives name, " 2,500 ", suffix.
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Shop.Karma"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;
						case AttachedItemJson.E_PointType.PremiumLuckyBoxKey:
							{
								SpriteLuckyBox_Key.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Shop.PremiumLuckyBox.Key"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_PointType.SpiritStone:
							{
								Sprite_SoulStone.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Shop.SoulStone"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;
						case AttachedItemJson.E_PointType.elemIcePoint:
							{
								Sprite_Essence_i.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.IceEssence"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_PointType.elemElectricPoint:
							{
								Sprite_Essence_e.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.ElectricEssence"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_PointType.elemEarthPoint:
							{
								Sprite_Essence_n.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.EarthEssence"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_PointType.elemFirePoint:
							{
								Sprite_Essence_f.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.FireEssence"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;
						case AttachedItemJson.E_PointType.DimensionStone:
							{
								Sprite_Fragment_dimension.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.DimensionStone"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;
					}
				}
				break;

			// index is read as E_PremiumLuckyBox; each of the three listed boxes has its own icon
			// and name key.
			case AttachedItemJson.E_Type.PreminumLuckyBox:
				{
					switch ((AttachedItemJson.E_PremiumLuckyBox)ItemInfo.index)
					{
						case AttachedItemJson.E_PremiumLuckyBox.Normal:
							{
								SpriteLuckyBox_1.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Shop.PremiumLuckyBox.Normal"));
							}
							break;

						case AttachedItemJson.E_PremiumLuckyBox.Rare:
							{
								SpriteLuckyBox_2.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Shop.PremiumLuckyBox.Rare"));
							}
							break;

						case AttachedItemJson.E_PremiumLuckyBox.Unique:
							{
								SpriteLuckyBox_3.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Shop.PremiumLuckyBox.Unique"));
							}
							break;
					}
				}
				break;

			// Rune gacha: chooses the gold or regular rune icon by index, then builds the text
			// from a localization key derived from index.
			case AttachedItemJson.E_Type.RuneGacha:
				{
					SpriteBG_1.SetActive(true);

					Label.gameObject.SetActive(true);

					bool isGrade = false;

					// Indices that select SpriteGoldRune; any index not in this list gets
					// SpriteRune.
					int[] iArray =
					{
						20,
						21,
						22,
						23,
						28,
					};

					// Linear search: index 22 sets isGrade and stops the loop, index 24 finishes
					// the loop with isGrade still false.
					foreach (int i in iArray)
					{
						if (i == ItemInfo.index)
						{
							isGrade = true;
							break;
						}
					}

					if (isGrade == true)
					{
						SpriteGoldRune.SetActive(true);
					}
					else
					{
						SpriteRune.SetActive(true);
					}

					string strText = string.Empty;

					// Has is checked before Find so an index without its own "Mail.Gacha.Rune."
					// entry falls back to the ".0" entry.
					if (LocaleString.Has("Mail.Gacha.Rune." + ItemInfo.index) == true)
					{
						strText = LocaleString.Find("Mail.Gacha.Rune." + ItemInfo.index);

						// The count is appended only when amount is above 1: amount 1 shows the
						// name alone, amount 3 shows the name, a space, "3" and the amount suffix.
						// The fallback text never gets a count.
						if (1 < ItemInfo.amount)
						{
							strText += " " + ItemInfo.amount.ToString() +LocaleString.Find("Shop.Mail.ForAmount");
						}
					}
					else
					{
						strText = LocaleString.Find("Mail.Gacha.Rune.0");
					}

					Label.text = strText;
				}
				break;

			// Rune by index: same icon choice as the gacha branch, but the text is the Name of the
			// rune record rather than a localization key.
			case AttachedItemJson.E_Type.RuneIndex:
				{
					SpriteBG_1.SetActive(true);

					Label.gameObject.SetActive(true);

					bool isGrade = false;

					int[] iArray =
					{
						20,
						21,
						22,
						23,
						28,
					};

					foreach (int i in iArray)
					{
						if (i == ItemInfo.index)
						{
							isGrade = true;
							break;
						}
					}

					if (isGrade == true)
					{
						SpriteGoldRune.SetActive(true);
					}
					else
					{
						SpriteRune.SetActive(true);
					}

					string strRuneName = string.Empty;
					// Looks up the record by index in "Table_Rune_Info"; if the lookup yields null
					// or a record of another type, strRuneName stays empty and Label is cleared.
					Record_Rune_Info RuneInfo = GameKernel.GameDatabase.FindRecord("Table_Rune_Info", ItemInfo.index) as Record_Rune_Info;
					if (RuneInfo != null)
					{
						strRuneName = RuneInfo.Name;

						if (1 < ItemInfo.amount)
						{
							strRuneName += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
						}
					}
					Label.text = strRuneName;
				}
				break;

			// Rune package: uses its own index list and the selection icons instead of the single
			// rune icons.
			case AttachedItemJson.E_Type.RunePackage:
				{
					SpriteBG_1.SetActive(true);

					Label.gameObject.SetActive(true);

					bool isGrade = false;

					int[] iArray =
					{
						403,
						404,
						405,
						406,
						407
					};

					foreach (int i in iArray)
					{
						if (i == ItemInfo.index)
						{
							isGrade = true;
							break;
						}
					}

					if (isGrade == true)
					{
						SpriteGoldRuneSelect.SetActive(true);
					}
					else
					{
						SpriteRuneSelect.SetActive(true);
					}

					string strText = string.Empty;

					if (LocaleString.Has("Mail.Package.Rune." + ItemInfo.index) == true)
					{
						strText = LocaleString.Find("Mail.Package.Rune." + ItemInfo.index);

						if (1 < ItemInfo.amount)
						{
							strText += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
						}
					}
					else
					{
						strText = LocaleString.Find("Mail.Package.Rune.0");
					}

					Label.text = strText;
				}
				break;

			// Hero max-level gacha: index 801 shows the transcend material icon, the five indices
			// in the next test show SpritePig, and any other index shows SpriteHero.
			case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel:
				{
					SpriteBG_1.SetActive(true);

					Label.gameObject.SetActive(true);

					const int TranscendMaterial = 801;

					if (ItemInfo.index == TranscendMaterial)
					{
						SpriteTranscendMaterial.SetActive(true);
					}
                    else if (ItemInfo.index == 8 || ItemInfo.index == 7 || ItemInfo.index == 501 || ItemInfo.index == 520 || ItemInfo.index == 521)
                    {
                        SpritePig.SetActive(true);
					}
					else
					{
						SpriteHero.SetActive(true);
					}

					string strText = string.Empty;

					// Text comes from "Mail.Gacha.HeroMax." plus index, with the ".0" entry as
					// fallback and the usual count suffix when amount is above 1.
					if (LocaleString.Has("Mail.Gacha.HeroMax." + ItemInfo.index) == true)
					{
						strText = LocaleString.Find("Mail.Gacha.HeroMax." + ItemInfo.index);

						if (1 < ItemInfo.amount)
						{
							strText += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
						}
					}
					else
					{
						strText = LocaleString.Find("Mail.Gacha.HeroMax.0");
					}

					Label.text = strText;
				}
				break;

			// Same icon rules as the max-level case above; only the localization prefix differs
			// ("Mail.Gacha.Hero.").
			case AttachedItemJson.E_Type.HeroGachaGrade:
				{
					SpriteBG_1.SetActive(true);

					Label.gameObject.SetActive(true);

					const int TranscendMaterial = 801;

					if (ItemInfo.index == TranscendMaterial)
					{
						SpriteTranscendMaterial.SetActive(true);
					}
                    else if (ItemInfo.index == 8 || ItemInfo.index == 7 || ItemInfo.index == 501 || ItemInfo.index == 520 || ItemInfo.index == 521)
                    {
                        SpritePig.SetActive(true);
					}
					else
					{
						SpriteHero.SetActive(true);
					}

					string strText = string.Empty;

					if (LocaleString.Has("Mail.Gacha.Hero." + ItemInfo.index) == true)
					{
						strText = LocaleString.Find("Mail.Gacha.Hero." + ItemInfo.index);

						if (1 < ItemInfo.amount)
						{
							strText += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
						}
					}
					else
					{
						strText = LocaleString.Find("Mail.Gacha.Hero.0");
					}

					Label.text = strText;
				}
				break;

			// Hero by index: only 801 is singled out for the transcend icon; every other index,
			// including those that show SpritePig in the gacha branches, shows SpriteHero.
			case AttachedItemJson.E_Type.HeroGachaIndex:
				{
					SpriteBG_1.SetActive(true);

					Label.gameObject.SetActive(true);

					const int TranscendMaterial = 801;

					if (ItemInfo.index == TranscendMaterial)
					{
						SpriteTranscendMaterial.SetActive(true);
					}
					else
					{
						SpriteHero.SetActive(true);
					}

					string strName = string.Empty;

					// Name comes from the "Table_Hero_Info" record for index; with no matching
					// record the label is cleared.
					Record_Hero_Info HeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", ItemInfo.index) as Record_Hero_Info;

					if (HeroInfo != null)
					{
						strName = HeroInfo.Name;

						if (1 < ItemInfo.amount)
						{
							strName += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
						}
					}

					Label.text = strName;
				}
				break;

			// Hero package compares index with 8000, not 801, to choose the transcend selection
			// icon over the hero selection icon.
			case AttachedItemJson.E_Type.HeroPackage:
				{
					SpriteBG_1.SetActive(true);

					Label.gameObject.SetActive(true);

					const int TranscendMaterial = 8000;

					if (ItemInfo.index == TranscendMaterial)
					{
						SpriteTranscendMaterialSelect.SetActive(true);
					}
					else
					{
						SpriteHeroSelect.SetActive(true);
					}

					string strText = string.Empty;

					if (LocaleString.Has("Mail.Package.Hero." + ItemInfo.index) == true)
					{
						strText = LocaleString.Find("Mail.Package.Hero." + ItemInfo.index);

						if (1 < ItemInfo.amount)
						{
							strText += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
						}
					}
					else
					{
						strText = LocaleString.Find("Mail.Package.Hero.0");
					}

					Label.text = strText;
				}
				break;

			// Potions show the localized potion name, a line break, then the amount followed
			// directly by the hour word, e.g. amount 2 gives "2" plus the hour text.
			case AttachedItemJson.E_Type.StaminaPotion:
				{
					SpriteStemina.SetActive(true);
					Label.text = string.Format("{0}\n{1}{2}", LocaleString.Find("Lobby.AttendReward.StamanaPotion"), ItemInfo.amount, LocaleString.Find("Common.Hour"));
				}
				break;

			case AttachedItemJson.E_Type.ExpPotion:
				{
					SpriteExpPotion.SetActive(true);
					Label.text = string.Format("{0}\n{1}{2}", LocaleString.Find("Lobby.AttendReward.ExpPotion"), ItemInfo.amount, LocaleString.Find("Common.Hour"));
				}
				break;

			case AttachedItemJson.E_Type.GoldPotion:
				{
					SpriteGoldPotion.SetActive(true);
					Label.text = string.Format("{0}\n{1}{2}", LocaleString.Find("Lobby.AttendReward.GoldPotion"), ItemInfo.amount, LocaleString.Find("Common.Hour"));
				}
				break;

			// index is read as E_GuildType; only guild points and loyalty points are displayed.
			case AttachedItemJson.E_Type.Clan:
				{
					switch ((AttachedItemJson.E_GuildType)ItemInfo.index)
					{
						case AttachedItemJson.E_GuildType.GuildPoint:
							{
								SpriteGuildPt.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Lobby.AttendReward.GuildPt"));
							}
							break;

						case AttachedItemJson.E_GuildType.LoyaltyPoint:
							{
								SpriteLoyaltyPt.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Lobby.AttendReward.LoyaltyPt"));
							}
							break;
					}
				}
				break;

			// Reset ticket: fixed localized name, plus a count when amount is above 1.
			case AttachedItemJson.E_Type.UserPointReset:
				{
					string resetString = string.Empty;
					resetString = LocaleString.Find("Shop.UserLvExtensionResetTicket");

					Sprite_State_Reset.SetActive(true);

					if (1 < ItemInfo.amount)
					{
						resetString += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
					}
					Label.text = resetString;
				}
				break;

			// Nickname change: same layout as the reset ticket, with its own icon and name key.
			case AttachedItemJson.E_Type.Nickname:
				{
					string resetString = string.Empty;
					Sprite_Change_NickName.SetActive(true);
					resetString = LocaleString.Find("Shop.NickNameChange");

					if (1 < ItemInfo.amount)
					{
						resetString += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
					}
					Label.text = resetString;
				}
				break;

			case AttachedItemJson.E_Type.CharacterStatusUp:
				{
					SpriteCharacterStatusUp.SetActive(true);
					// The localized message is a format string: {0} is (index - 5010) * 10 and {1}
					// is amount, so index 5013 gives 30 for {0}.
					Label.text = string.Format(LocaleString.Find("Shop.Function.Buff.CharacterStatusUpTime.Msg"), (ItemInfo.index - 5010) * 10, ItemInfo.amount);
				}
				break;

			// index is read as E_GrowthPocket. The two crystal kinds print a period from
			// TimeHelper.ConvertPeriod, while the four pocket grades print a grouped count.
			case AttachedItemJson.E_Type.GrowthPocket:
				{
					switch ((AttachedItemJson.E_GrowthPocket)ItemInfo.index)
					{
						case AttachedItemJson.E_GrowthPocket.Crystal:
							{
								SpriteGrowthPocketCrystal.SetActive(true);
								// amount is passed to TimeHelper.ConvertPeriod rather than printed
								// directly, after the crystal name and a space.
								Label.text = LocaleString.Find("Shop.GrowthCrystal") + " " + TimeHelper.ConvertPeriod(ItemInfo.amount);
							}
							break;

                        case AttachedItemJson.E_GrowthPocket.BigCrystal:
							{
								SpriteGrowthPocketBigCrystal.SetActive(true);
								Label.text = LocaleString.Find("Shop.BigGrowthCrystal") + " " + TimeHelper.ConvertPeriod(ItemInfo.amount);
							}
							break;

                        case AttachedItemJson.E_GrowthPocket.Normal:
							{
								SpriteGrowthPocketNormal.SetActive(true);
                                Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Shop.GrowthNormal"));
							}
							break;

						case AttachedItemJson.E_GrowthPocket.Rare:
							{
								SpriteGrowthPocketRare.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Shop.GrowthRare"));
							}
							break;

						case AttachedItemJson.E_GrowthPocket.Unique:
							{
								SpriteGrowthPocketUnique.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Shop.GrowthUnique"));
							}
							break;

						case AttachedItemJson.E_GrowthPocket.Highest:
							{
								SpriteGrowthPocketHighest.SetActive(true);
								Label.text = string.Format("{0:#,0}\n{1}", ItemInfo.amount, LocaleString.Find("Shop.GrowthHighest"));
							}
							break;
					}
				}
				break;

			// Equipment gacha by grade; text uses "Mail.Gacha.EquipItem." keys with ".0" as
			// fallback.
			case AttachedItemJson.E_Type.ItemGachaGrade:
				{
					SpriteEquipItemGrade.SetActive(true);

					string strText = string.Empty;

					if (LocaleString.Has("Mail.Gacha.EquipItem." + ItemInfo.index) == true)
					{
						strText = LocaleString.Find("Mail.Gacha.EquipItem." + ItemInfo.index);

						if (1 < ItemInfo.amount)
						{
							strText += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
						}
					}
					else
					{
						strText = LocaleString.Find("Mail.Gacha.EquipItem.0");
					}

					Label.text = strText;
				}
				break;

			// Shares the "Mail.Gacha.EquipItem." key lookup with the grade branch; only the icon
			// differs.
			case AttachedItemJson.E_Type.ItemGachaIndex:
				{
					SpriteEquipItemIndex.SetActive(true);

					string strText = string.Empty;

					if (LocaleString.Has("Mail.Gacha.EquipItem." + ItemInfo.index) == true)
					{
						strText = LocaleString.Find("Mail.Gacha.EquipItem." + ItemInfo.index);

						if (1 < ItemInfo.amount)
						{
							strText += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
						}
					}
					else
					{
						strText = LocaleString.Find("Mail.Gacha.EquipItem.0");
					}

					Label.text = strText;
				}
				break;

			// Equipment package uses the "Mail.Package.EquipItem." prefix and its own icon.
			case AttachedItemJson.E_Type.ItemPackage:
				{
					SpriteEquipItemPackage.SetActive(true);

					string strText = string.Empty;

					if (LocaleString.Has("Mail.Package.EquipItem." + ItemInfo.index) == true)
					{
						strText = LocaleString.Find("Mail.Package.EquipItem." + ItemInfo.index);

						if (1 < ItemInfo.amount)
						{
							strText += " " + ItemInfo.amount.ToString() + LocaleString.Find("Shop.Mail.ForAmount");
						}
					}
					else
					{
						strText = LocaleString.Find("Mail.Package.EquipItem.0");
					}

					Label.text = strText;
				}
				break;

			// index is read as E_EnchantStone; each of the three stone kinds has its own icon and
			// name, laid out as name, grouped amount and suffix.
			case AttachedItemJson.E_Type.EnchantStone:
				{
					switch ((AttachedItemJson.E_EnchantStone)ItemInfo.index)
					{
						case AttachedItemJson.E_EnchantStone.Weapon:
							{
								SpriteStrength_w.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.WeaponStone"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_EnchantStone.Aromr:
							{
								SpriteStrength_e.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.ArmorStone"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_EnchantStone.Accessory:
							{
								SpriteStrength_acc.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.AccStone"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;
					}
				}
				break;

			// index is read as E_ItemFragment; each of the eight fragment kinds maps to its own
			// icon and name key with the same name, amount and suffix layout.
			case AttachedItemJson.E_Type.ItemFragment:
				{
					switch ((AttachedItemJson.E_ItemFragment)ItemInfo.index)
					{
						case AttachedItemJson.E_ItemFragment.AttackType:
							{
								Sprite_Fragment_weapon.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.WeaponPiece_AttackType"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_ItemFragment.MagicType:
							{
								Sprite_Fragment_magicweapon.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.WeaponPiece_MagicType"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_ItemFragment.Armor:
							{
								Sprite_Fragment_armor.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.BodyPiece"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_ItemFragment.Helmet:
							{
								Sprite_Fragment_helmet.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.HeadPiece"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_ItemFragment.Cape:
							{
								Sprite_Fragment_cape.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.CapePiece"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_ItemFragment.Gloves:
							{
								Sprite_Fragment_gloves.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.GlovesPiece"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;
						case AttachedItemJson.E_ItemFragment.Pants:
							{
								Sprite_Fragment_pants.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.PantsPiece"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;

						case AttachedItemJson.E_ItemFragment.Boots:
							{
								Sprite_Fragment_boots.SetActive(true);
								Label.text = string.Format("{0} {1:#,0} {2}", LocaleString.Find("Common.ShoesPiece"), ItemInfo.amount, LocaleString.Find("Shop.Mail.ForAmount"));
							}
							break;
					}
				}
				break;

			// Fragment package: the localized entry itself holds the layout, with amount filled in
			// as {0}.
			case AttachedItemJson.E_Type.ItemFragmentPackage:
				{
					Sprite_Fragment_select.SetActive(true);

					string strText = string.Empty;

					if (LocaleString.Has("Mail.Package.FragmentItem.Desc." + ItemInfo.index) == true)
					{
						// An entry with no {0} placeholder simply ignores amount.
						strText = string.Format(LocaleString.Find("Mail.Package.FragmentItem.Desc." + ItemInfo.index), ItemInfo.amount);
					}
					else
					{
						// The fallback key ends in ".1", not ".0", and is used without formatting,
						// so amount is not shown.
						strText = LocaleString.Find("Mail.Package.FragmentItem.1");
					}

					Label.text = strText;
                }
				break;

			default:
				// Unhandled types only log the reward as JSON; no icon is shown, Label keeps its
				// old text, and the day caption and stamp step below still run.
				Debug.LogError(LitJson.JsonMapper.ToJson(ItemInfo));
				break;
		}

		// The "Lobby.Event.Days" entry is a format string with attendNo as {0}, e.g. day 5 fills
		// in 5.
		Label_Day.text = string.Format(LocaleString.Find("Lobby.Event.Days"), attendNo);
		
		// Each event type asks the same two questions: a day that is not paid shows nothing, a
		// paid current day shows TodayStamp, and any other paid day shows Check.
		if(AttendType == "DD")
		{
			if( AttendRewardManager.instance.IsAttendEventPayment(AttendRewardManager.eAttendEvent.eAttendEvent_DD, attendNo) )
			{
				if( AttendRewardManager.instance.IsAttendEventCurrentDay(AttendRewardManager.eAttendEvent.eAttendEvent_DD, attendNo))
				{
					TodayStamp.SetActive(true);
				}
				else
				{
					Check.SetActive(true);
				}
			}
		}
		else if(AttendType == "RA")
		{
			if( AttendRewardManager.instance.IsAttendEventPayment(AttendRewardManager.eAttendEvent.eAttendEvent_RA, attendNo) )
			{
				if( AttendRewardManager.instance.IsAttendEventCurrentDay(AttendRewardManager.eAttendEvent.eAttendEvent_RA, attendNo))
				{
					TodayStamp.SetActive(true);
				}
				else
				{
					Check.SetActive(true);
				}
			}
		}

		else if(AttendType == "RN")
		{
			if( AttendRewardManager.instance.IsAttendEventPayment(AttendRewardManager.eAttendEvent.eAttendEvent_RN, attendNo) )
			{
				if( AttendRewardManager.instance.IsAttendEventCurrentDay(AttendRewardManager.eAttendEvent.eAttendEvent_RN, attendNo))
				{
					TodayStamp.SetActive(true);
				}
				else
				{
					Check.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Hides every reward icon and the stamp objects so Refresh can switch on a single fresh
	/// choice. Label text, Label's active state and SpriteBG_1 are left unchanged here.
	/// </summary>
	void PreRefresh()
	{
		SpriteCoin.SetActive(false);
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
		SpriteSoulStamp.SetActive(false);
		SpriteLuckyBox_1.SetActive(false);
		SpriteLuckyBox_2.SetActive(false);
		SpriteLuckyBox_3.SetActive(false);
		SpriteLuckyBox_Key.SetActive(false);
		SpriteTranscendMaterial.SetActive(false);
		SpriteTranscendMaterialSelect.SetActive(false);
		SpriteCharacterStatusUp.SetActive(false);

		SpriteGrowthPocketCrystal.SetActive(false);
        SpriteGrowthPocketBigCrystal.SetActive(false);
        SpriteGrowthPocketNormal.SetActive(false);
		SpriteGrowthPocketRare.SetActive(false);
		SpriteGrowthPocketUnique.SetActive(false);
		SpriteGrowthPocketHighest.SetActive(false);

		SpriteEquipItemGrade.SetActive(false);
		SpriteEquipItemPackage.SetActive(false);
		SpriteEquipItemIndex.SetActive(false);

		SpriteKarma.SetActive(false);
        SpriteStrength_w.SetActive(false);
        SpriteStrength_e.SetActive(false);
        SpriteStrength_acc.SetActive(false);

		Sprite_Essence_n.SetActive(false);
		Sprite_Essence_e.SetActive(false);
		Sprite_Essence_i.SetActive(false);
		Sprite_Essence_f.SetActive(false);
        Sprite_SoulStone.SetActive(false);
        Sprite_Fragment_weapon.SetActive(false);
        Sprite_Fragment_magicweapon.SetActive(false);
        Sprite_Fragment_helmet.SetActive(false);
        Sprite_Fragment_armor.SetActive(false);
        Sprite_Fragment_gloves.SetActive(false);
        Sprite_Fragment_cape.SetActive(false);
        Sprite_Fragment_pants.SetActive(false);
        Sprite_Fragment_boots.SetActive(false);
        Sprite_Fragment_dimension.SetActive(false);
        Sprite_Fragment_lottery.SetActive(false);
        Sprite_Fragment_select.SetActive(false);
		SpritePig.SetActive(false);

		Sprite_Change_NickName.SetActive(false);
		Sprite_State_Reset.SetActive(false);

		// Clearing stamp state here matters because Refresh only ever turns Check or TodayStamp
		// on, never off.
		Check.SetActive(false);
		Today.SetActive(false);
		
		TodayStamp.SetActive(false);
	}
}
