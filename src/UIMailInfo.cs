/*
 * Shows one mailbox entry, which has a title, a message, a remaining-time label and an icon for
 * its attachment, and lets the player claim that attachment. UpdateInfo looks up the mail by
 * MailIndex through MailManager and parses its attachment JSON into attachItem. It activates the
 * matching icon and fills "item_value" and the nickname placeholders with localized text. Update
 * refreshes the countdown about once a second from the stored mail. OnPress_Button_Get reads the
 * same attachItem to check the limits for that attachment type. It then starts a claim coroutine
 * that waits on MailManager, refreshes the mail panel and reports the result. UpdateInfo must run
 * first for the press to act on the real attachment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GameDataEnum;
using LitJson;
using UnityEngine;

/// <summary>
/// The component is a scroll-list row. All of its state comes from MailIndex and from the manager
/// singletons it queries, so the same row can be pointed at another mail by changing MailIndex and
/// calling UpdateInfo again.
/// </summary>
public
class UIMailInfo :
	cUIScrollListBase
{
	/// <summary>
	/// Title label. UpdateInfo writes the localized title into it after all placeholders have been
	/// substituted.
	/// </summary>
	public UILabel labelName;

	public UILabel labelMessage;

	public UILabel labelTime;

	/// <summary>
	/// The icon objects from here on are mutually exclusive in practice. UpdateInfo first hides the
	/// ones it touches, then turns on at most one per attachment type or sub-index. The default or
	/// hero portrait is handled separately.
	/// </summary>
	public GameObject gold;

	public GameObject gem;

	public GameObject hero;

	public GameObject key;

	public GameObject rune;

	public GameObject friendShopPt;

	public GameObject honorPt;

	public GameObject stamanaPotion;

	public GameObject expPotion;

	public GameObject goldPotion;

	public GameObject gemPotion;

	public GameObject gem100Potion;

	public GameObject dailyHeroGacha;

	public GameObject luckyGoldBox;

	public GameObject luckyHPBox;

	public GameObject luckyKarma;

	public GameObject luckyIceEssence;

	public GameObject luckyElectricEssence;

	public GameObject luckyEarthEssence;

	public GameObject luckyFireEssence;

	public GameObject heroSelect;

	public GameObject runeSelect;

	public GameObject guildPoint;

	public GameObject loyaltyPoint;

	public GameObject randomEvolutionTicket;

	public GameObject userLvExtensionReset;

	public GameObject nickNameChange;

	public GameObject soulStamp;

	public GameObject karma;

	public GameObject elemIce;

	public GameObject elemElectric;

	public GameObject elemEarth;

	public GameObject elemFire;

	public GameObject NormalLuckyBox;

	public GameObject RareLuckyBox;

	public GameObject UniqueLuckyBox;

	public GameObject LuckyKey;

	public GameObject LuckyRune;

	public GameObject pig;

	public GameObject runeSelectGold;

	public GameObject runeGold;

	public GameObject transcendence;

	public GameObject transcendenceSelect;

	public GameObject StatusUpPotion;

	/// <summary>
	/// Sender portrait. UpdateInfo shows it in place of defaultIcon only when the sender is a known
	/// friend with hero data.
	/// </summary>
	public GameObject heroIcon;

	/// <summary>
	/// Fallback sender image. UpdateInfo turns it on at the start of each call and turns it off
	/// only when heroIcon is used.
	/// </summary>
	public GameObject defaultIcon;

	public GameObject growthCrystal;

	public GameObject growthCrystal_Big;

	public GameObject growthPotion_Normal;

	public GameObject growthPotion_Rare;

	public GameObject growthPotion_Unique;

	public GameObject growthPotion_Highest;

	public GameObject lottery_rune_king;

	public GameObject coupon_rune_king;

	public GameObject lottery_rune_kingb;

	public GameObject coupon_rune_kingb;

	public GameObject spiritstone;

	public GameObject equipItemGrade;

	public GameObject equipItemPackage;

	public GameObject equipItemIndex;

	public GameObject EnchantStone_Weapon;

	public GameObject EnchantStone_Armor;

	public GameObject EnchantStone_Acc;

	public GameObject ItemFragment_Gloves;

	public GameObject ItemFragment_Weapon;

	public GameObject ItemFragment_Armor;

	public GameObject ItemFragment_Cape;

	public GameObject ItemFragment_Pants;

	public GameObject ItemFragment_Boots;

	public GameObject ItemFragment_Magicweapon;

	public GameObject ItemFragment_Helmet;

	public GameObject Fragment_Dimensionstone;

	public GameObject Fragment_ItemPackage;

	/// <summary>
	/// Key of the mail this row represents. It is used for the lookup in UpdateInfo and passed to
	/// every MailManager claim call and to the package, rename and selection panels. It must be set
	/// before UpdateInfo runs.
	/// </summary>
	public long MailIndex;

	/// <summary>
	/// Starts as an empty object so OnPress_Button_Get can switch on its type before any mail is
	/// loaded. UpdateInfo replaces it with the parsed attachment of the current mail.
	/// </summary>
	private AttachedItemJson attachItem = new AttachedItemJson();

	/// <summary>
	/// Starts non-null and is replaced by UpdateInfo's lookup. If the lookup returns null, this
	/// becomes null and Update stops writing the countdown.
	/// </summary>
	private mailinfo mail = new mailinfo();

	/// <summary>
	/// Seconds accumulated since the last countdown refresh. Its start value of 2 is already past
	/// activeTime, so the first Update call writes the label immediately instead of waiting a
	/// second.
	/// </summary>
	private float delaTime = 2f;

	/// <summary>
	/// Refresh interval for the countdown in seconds. Update compares delaTime against it each
	/// frame.
	/// </summary>
	private float activeTime = 1f;

	/// <summary>
	/// Runs the base teardown first, then drops the references to the labels and icon objects held
	/// by this row. MailIndex, mail and attachItem keep their values.
	/// </summary>
	public
	override
	void
	OnDestroy()
	{
		base.OnDestroy();
		labelName = null;
		labelMessage = null;
		labelTime = null;
		gold = null;
		gem = null;
		hero = null;
		key = null;
		rune = null;
		friendShopPt = null;
		honorPt = null;
		stamanaPotion = null;
		expPotion = null;
		goldPotion = null;
		gemPotion = null;
		gem100Potion = null;
		dailyHeroGacha = null;
		luckyGoldBox = null;
		luckyHPBox = null;
		luckyKarma = null;
		luckyIceEssence = null;
		luckyElectricEssence = null;
		luckyEarthEssence = null;
		luckyFireEssence = null;
		heroSelect = null;
		runeSelect = null;
		guildPoint = null;
		loyaltyPoint = null;
		randomEvolutionTicket = null;
		userLvExtensionReset = null;
		nickNameChange = null;
		soulStamp = null;
		karma = null;
		elemIce = null;
		elemElectric = null;
		elemEarth = null;
		elemFire = null;
		NormalLuckyBox = null;
		RareLuckyBox = null;
		UniqueLuckyBox = null;
		LuckyKey = null;
		LuckyRune = null;
		pig = null;
		runeSelectGold = null;
		runeGold = null;
		transcendence = null;
		transcendenceSelect = null;
		StatusUpPotion = null;
		heroIcon = null;
		defaultIcon = null;
		growthCrystal = null;
		growthCrystal_Big = null;
		growthPotion_Normal = null;
		growthPotion_Rare = null;
		growthPotion_Unique = null;
		growthPotion_Highest = null;
		lottery_rune_king = null;
		coupon_rune_king = null;
		lottery_rune_kingb = null;
		coupon_rune_kingb = null;
		spiritstone = null;
		equipItemGrade = null;
		equipItemPackage = null;
		equipItemIndex = null;
		EnchantStone_Weapon = null;
		EnchantStone_Armor = null;
		EnchantStone_Acc = null;
		ItemFragment_Gloves = null;
		ItemFragment_Weapon = null;
		ItemFragment_Armor = null;
		ItemFragment_Cape = null;
		ItemFragment_Pants = null;
		ItemFragment_Boots = null;
		ItemFragment_Magicweapon = null;
		ItemFragment_Helmet = null;
		Fragment_Dimensionstone = null;
		Fragment_ItemPackage = null;
	}

	/// <summary>
	/// Rebuilds the row's visuals from the mail store. It resets the icons, finds the mail and
	/// parses its attachment, then picks the sender image. It substitutes placeholders in title and
	/// message and shows one attachment icon chosen by type and index. If the mail or the
	/// attachment cannot be found, it logs a warning and returns before touching the labels, so
	/// they keep their previous text.
	/// </summary>
	public
	void
	UpdateInfo()
	{
		// Hides the icon set before choosing a new one, so an icon left active by an earlier call
		// on this row does not stay visible next to the new one.
		gold.SetActive(false);
		gem.SetActive(false);
		hero.SetActive(false);
		key.SetActive(false);
		rune.SetActive(false);
		friendShopPt.SetActive(false);
		honorPt.SetActive(false);
		stamanaPotion.SetActive(false);
		expPotion.SetActive(false);
		goldPotion.SetActive(false);
		gemPotion.SetActive(false);
		gem100Potion.SetActive(false);
		dailyHeroGacha.SetActive(false);
		luckyGoldBox.SetActive(false);
		luckyHPBox.SetActive(false);
		luckyKarma.SetActive(false);
		luckyIceEssence.SetActive(false);
		luckyElectricEssence.SetActive(false);
		luckyEarthEssence.SetActive(false);
		luckyFireEssence.SetActive(false);
		heroSelect.SetActive(false);
		runeSelect.SetActive(false);
		guildPoint.SetActive(false);
		loyaltyPoint.SetActive(false);
		randomEvolutionTicket.SetActive(false);
		userLvExtensionReset.SetActive(false);
		nickNameChange.SetActive(false);
		soulStamp.SetActive(false);
		karma.SetActive(false);
		elemIce.SetActive(false);
		elemElectric.SetActive(false);
		elemEarth.SetActive(false);
		elemFire.SetActive(false);
		NormalLuckyBox.SetActive(false);
		RareLuckyBox.SetActive(false);
		UniqueLuckyBox.SetActive(false);
		LuckyKey.SetActive(false);
		LuckyRune.SetActive(false);
		runeGold.SetActive(false);
		runeSelectGold.SetActive(false);
		pig.SetActive(false);
		transcendence.SetActive(false);
		transcendenceSelect.SetActive(false);
		StatusUpPotion.SetActive(false);
		growthCrystal.SetActive(false);
		growthCrystal_Big.SetActive(false);
		growthPotion_Normal.SetActive(false);
		growthPotion_Rare.SetActive(false);
		growthPotion_Unique.SetActive(false);
		growthPotion_Highest.SetActive(false);
		lottery_rune_king.SetActive(false);
		coupon_rune_king.SetActive(false);
		lottery_rune_kingb.SetActive(false);
		coupon_rune_kingb.SetActive(false);
		spiritstone.SetActive(false);
		equipItemGrade.SetActive(false);
		equipItemIndex.SetActive(false);
		equipItemPackage.SetActive(false);
		EnchantStone_Weapon.SetActive(false);
		EnchantStone_Armor.SetActive(false);
		EnchantStone_Acc.SetActive(false);
		ItemFragment_Gloves.SetActive(false);
		ItemFragment_Weapon.SetActive(false);
		ItemFragment_Armor.SetActive(false);
		ItemFragment_Cape.SetActive(false);
		ItemFragment_Pants.SetActive(false);
		ItemFragment_Boots.SetActive(false);
		ItemFragment_Magicweapon.SetActive(false);
		ItemFragment_Helmet.SetActive(false);
		Fragment_Dimensionstone.SetActive(false);
		Fragment_ItemPackage.SetActive(false);
		heroIcon.SetActive(false);
		// The default sender image is the baseline. It is turned off again below only when a
		// friend's hero portrait is available.
		defaultIcon.SetActive(true);
		// This overwrites the mail field that Update reads, so the countdown always follows the
		// most recently loaded mail.
		mail = MailManager.instance.FindMail((long)this.MailIndex);
		if (mail == null)
		{
			Debug.LogWarning("unknow mail!!!!!!! null");
		}
		else
		{
			// The attachment is stored on the mail as a JSON string and parsed with LitJson. The
			// result is kept in the field because the press handler and the claim coroutines read
			// type, index and amount from it later.
			attachItem = JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
			if (attachItem == null)
			{
				Debug.LogWarning("unknow mail!!!!!!!  mail_no = " + mail.mail_no.ToString());
			}
			else
			{
				// The sender lookup drives two things: the portrait shown and whether
				// "sender_nick" can be filled in. A sender who is not in the friend list gets
				// neither.
				FriendInfo fi = CommunityManager.instance.FindFriendInfo(mail.send_user_no);
				if (fi != null)
				{
					if (fi.m_HeroInfo != null)
					{
						heroIcon.SetActive(true);
						defaultIcon.SetActive(false);
						heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = fi.m_HeroInfo;
					}
				}
				// Title and message are edited in local variables and written to the labels only
				// at the end. Every case below keeps replacing into these same two strings.
				string title = string.Copy(mail.title);
				string message = string.Copy(mail.message);
				// "user_nick" is always replaced with the player's own nickname, before any
				// attachment text is inserted.
				title = title.Replace("user_nick", Player_Info.instance.NicName);
				message = message.Replace("user_nick", Player_Info.instance.NicName);
				// With a friend record, "sender_nick" becomes the friend's nickname. Without one,
				// a nonzero sender number swaps the whole title for the default mail title, which
				// discards any other placeholders in it. A sender number of zero leaves the title
				// as it is.
				if (fi != null)
				{
					title = title.Replace("sender_nick", fi.NicName);
					message = message.Replace("sender_nick", fi.NicName);
				}
				else if (mail.send_user_no != 0)
				{
					// Only the title is replaced here. The message still contains whatever
					// "sender_nick" text it had.
					title = LocaleString.Find("Lobby.Mail.DefaultTitle");
				}
				// The attachment type selects both the icon and the wording. A type with no case
				// here leaves "item_value" in the text and shows no attachment icon.
				switch ((AttachedItemJson.E_Type)attachItem.type)
				{
				case AttachedItemJson.E_Type.Gold:
					gold.SetActive(true);
					// "#,0" groups thousands and drops decimals, so an amount of 1234567 shows as
					// 1,234,567 under a culture that groups with commas, followed by the localized
					// gold word.
					title = title.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gold"));
					message = message.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gold"));
					break;
				case AttachedItemJson.E_Type.Gemstone:
					gem.SetActive(true);
					title = title.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gem"));
					message = message.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gem"));
					break;
				case AttachedItemJson.E_Type.HeroGachaGrade:
					// Specific gacha indexes get the pig or transcendence icon, and any other
					// index gets the generic hero icon. The index only picks the icon and the
					// localization key. The display name itself comes from the locale table.
					if (attachItem.index == 8 || this.attachItem.index == 7 || this.attachItem.index == 501 || this.attachItem.index == 520 || this.attachItem.index == 521)
					{
						this.pig.SetActive(true);
					}
					else if (this.attachItem.index == 801 || this.attachItem.index == 802)
					{
						this.transcendence.SetActive(true);
					}
					else
					{
						this.hero.SetActive(true);
					}
					// Looks for a name key specific to this index and falls back to the ".0" key
					// when the table has no entry. For example, index 42 tries
					// "Mail.Gacha.Hero.42" first.
					string heroName = string.Empty;
					if (LocaleString.Has("Mail.Gacha.Hero." + this.attachItem.index.ToString()))
					{
						heroName = LocaleString.Find("Mail.Gacha.Hero." + this.attachItem.index.ToString());
					}
					else
					{
						heroName = LocaleString.Find("Mail.Gacha.Hero.0");
					}
					title = title.Replace("item_value", heroName);
					// Unlike the title, the message also gets the amount appended after the
					// substituted text, as a space, the number, then the localized count suffix.
					message = message.Replace("item_value", heroName) + " " + this.attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
					break;
				case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel:
					if (attachItem.index == 8 || this.attachItem.index == 7 || this.attachItem.index == 501 || this.attachItem.index == 520 || this.attachItem.index == 521)
					{
						this.pig.SetActive(true);
					}
					else if (this.attachItem.index == 801 || this.attachItem.index == 802)
					{
						this.transcendence.SetActive(true);
					}
					else
					{
						this.hero.SetActive(true);
					}
					string heroName2 = string.Empty;
					// Same pattern as the plain grade gacha, but it reads names from the "HeroMax"
					// key family, so a max-level grant can be worded differently for the same
					// index.
					if (LocaleString.Has("Mail.Gacha.HeroMax." + this.attachItem.index.ToString()))
					{
						heroName2 = LocaleString.Find("Mail.Gacha.HeroMax." + this.attachItem.index.ToString());
					}
					else
					{
						heroName2 = LocaleString.Find("Mail.Gacha.HeroMax.0");
					}
					title = title.Replace("item_value", heroName2);
					message = message.Replace("item_value", heroName2) + " " + this.attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
					break;
				case AttachedItemJson.E_Type.HeroGachaIndex:
				{
					this.hero.SetActive(true);
					// Looks up the hero's record in the game database by index. If no record
					// matches, the hero icon still shows but "item_value" stays unreplaced in both
					// texts.
					Record_Hero_Info heroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", this.attachItem.index) as Record_Hero_Info;
					if (heroInfo != null)
					{
						title = title.Replace("item_value", heroInfo.Name);
						message = message.Replace("item_value", heroInfo.Name) + " " + this.attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
					}
					break;
				}
				case AttachedItemJson.E_Type.HeroPackage:
					// Two package indexes use the transcendence-select icon. The count shown in
					// the message below is fixed at 1 rather than read from attachItem.amount.
					if (this.attachItem.index == 8000 || this.attachItem.index == 8001)
					{
						this.transcendenceSelect.SetActive(true);
					}
					else
					{
						this.heroSelect.SetActive(true);
					}
					string packageName = string.Empty;
					if (LocaleString.Has("Mail.Package.Hero." + this.attachItem.index.ToString()))
					{
						packageName = LocaleString.Find("Mail.Package.Hero." + this.attachItem.index.ToString());
					}
					else
					{
						packageName = LocaleString.Find("Mail.Package.Hero.0");
					}
					title = title.Replace("item_value", packageName);
					message = message.Replace("item_value", packageName) + " " + 1 + LocaleString.Find("Shop.Mail.ForAmount");
					break;
				case AttachedItemJson.E_Type.RunePackage:
					// Four package indexes get the gold rune-select icon, and all others get the
					// plain one. The name uses the same index-key-then-".0" fallback as the hero
					// packages.
					if (attachItem.index == 404 || attachItem.index == 405 || attachItem.index == 406 || attachItem.index == 407)
					{
						runeSelectGold.SetActive(true);
					}
					else
					{
						runeSelect.SetActive(true);
					}
					string packageName2 = string.Empty;
					if (LocaleString.Has("Mail.Package.Rune." + attachItem.index))
					{
						packageName2 = LocaleString.Find("Mail.Package.Rune." + attachItem.index);
					}
					else
					{
						packageName2 = LocaleString.Find("Mail.Package.Rune.0");
					}
					title = title.Replace("item_value", packageName2);
					message = message.Replace("item_value", packageName2) + " " + 1 + LocaleString.Find("Shop.Mail.ForAmount");
					break;
				case AttachedItemJson.E_Type.Point:
					// For Point attachments the index is a sub-type. Each branch shows its own
					// icon and inserts a label plus the formatted amount. An index with no branch
					// leaves "item_value" untouched.
					switch ((AttachedItemJson.E_PointType)attachItem.index)
					{
					case AttachedItemJson.E_PointType.Stamina:
						key.SetActive(true);
						title = title.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Stamina"));
						message = message.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Stamina"));
						break;
					case AttachedItemJson.E_PointType.FriendShipPoint:
						friendShopPt.SetActive(true);
						// Friendship and honor points put the label before the number with no
						// separator and end with the point suffix instead of the count suffix.
						title = title.Replace("item_value", LocaleString.Find("Shop.FriendShipPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
						message = message.Replace("item_value", LocaleString.Find("Shop.FriendShipPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
						break;
					case AttachedItemJson.E_PointType.HonorPoint:
						honorPt.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.HonorPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
						message = message.Replace("item_value", LocaleString.Find("Shop.HonorPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
						break;
					case AttachedItemJson.E_PointType.RandEvolutionTicket:
						randomEvolutionTicket.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.RandomEvolutionTicket") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Shop.RandomEvolutionTicket") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PointType.SoulStamp:
						soulStamp.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.SoulStamp") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Shop.SoulStamp") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PointType.Karma:
						karma.SetActive(true);
						// From Karma on, the label and the number are separated by a space and
						// followed by the count suffix.
						title = title.Replace("item_value", LocaleString.Find("Common.Karma") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Common.Karma") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PointType.elemIcePoint:
						elemIce.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Common.IceEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Common.IceEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PointType.elemElectricPoint:
						elemElectric.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Common.ElectricEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Common.ElectricEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PointType.elemEarthPoint:
						elemEarth.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Common.EarthEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Common.EarthEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PointType.elemFirePoint:
						elemFire.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Common.FireEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Common.FireEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PointType.PremiumLuckyBoxKey:
						LuckyKey.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.PremiumLuckyBox.Key") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Shop.PremiumLuckyBox.Key") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PointType.SpiritStone:
						spiritstone.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.SoulStone") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Shop.SoulStone") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PointType.DimensionStone:
						Fragment_Dimensionstone.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Common.DimensionStone") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Common.DimensionStone") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					}
					break;
				case AttachedItemJson.E_Type.RuneGacha:
					// The rune gacha index picks one of four icons: the gold rune, the lucky rune,
					// the lottery rune or the generic rune, with the generic rune as the fallback.
					// The name then follows the index-key-then-".0" lookup.
					if (attachItem.index == 401 || attachItem.index == 411 || attachItem.index == 22 || attachItem.index == 18 || attachItem.index == 20 || attachItem.index == 28)
					{
						runeGold.SetActive(true);
					}
					else if (attachItem.index == 7401 || attachItem.index == 7501 || attachItem.index == 7601 || attachItem.index == 7701)
					{
						LuckyRune.SetActive(true);
					}
					else if (attachItem.index == 2001 || attachItem.index == 2002 || attachItem.index == 2003)
					{
						lottery_rune_king.SetActive(true);
					}
					else
					{
						rune.SetActive(true);
					}
					string runeName = string.Empty;
					if (LocaleString.Has("Mail.Gacha.Rune." + attachItem.index))
					{
						runeName = LocaleString.Find("Mail.Gacha.Rune." + attachItem.index);
					}
					else
					{
						runeName = LocaleString.Find("Mail.Gacha.Rune.0");
					}
					title = title.Replace("item_value", runeName);
					message = message.Replace("item_value", runeName) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
					break;
				case AttachedItemJson.E_Type.RuneIndex:
				{
					rune.SetActive(true);
					Record_Rune_Info runeInfo = GameKernel.GameDatabase.FindRecord("Table_Rune_Info", this.attachItem.index) as Record_Rune_Info;
					if (runeInfo != null)
					{
						title = title.Replace("item_value", runeInfo.Name);
						// Here the amount is placed inside the replacement, so it appears where
						// "item_value" sat in the message rather than at the end as in the
						// hero-index case.
						message = message.Replace("item_value", runeInfo.Name + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount"));
					}
					break;
				}
				case AttachedItemJson.E_Type.StaminaPotion:
				{
					stamanaPotion.SetActive(true);
					// For timed items the amount is treated as a number of hours and turned into
					// day/hour text. An amount of 50 becomes "2" plus the day word and "2" plus
					// the hour word.
					string time = this.ConvertPeriod(this.attachItem.amount);
					title = title.Replace("item_value", LocaleString.Find("Shop.Mail.StaminaPotion") + time);
					message = message.Replace("item_value", LocaleString.Find("Shop.Mail.StaminaPotion") + time);
					break;
				}
				case AttachedItemJson.E_Type.ExpPotion:
				{
					expPotion.SetActive(true);
					string time2 = this.ConvertPeriod(this.attachItem.amount);
					title = title.Replace("item_value", LocaleString.Find("Shop.Mail.ExpPotion") + time2);
					message = message.Replace("item_value", LocaleString.Find("Shop.Mail.ExpPotion") + time2);
					break;
				}
				case AttachedItemJson.E_Type.GoldPotion:
				{
					goldPotion.SetActive(true);
					string time3 = this.ConvertPeriod(this.attachItem.amount);
					title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GoldPotion") + time3);
					message = message.Replace("item_value", LocaleString.Find("Shop.Mail.GoldPotion") + time3);
					break;
				}
				case AttachedItemJson.E_Type.DailyGemPotion:
				{
					string time5 = this.ConvertPeriod(this.attachItem.amount);
					// Index 30 selects the first gem-potion icon and wording. Every other index
					// uses the second gem-potion icon and the "GemPotion2" key.
					if (this.attachItem.index == 30)
					{
						gemPotion.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GemPotion") + time5);
						message = message.Replace("item_value", LocaleString.Find("Shop.Mail.GemPotion") + time5);
					}
					else
					{
						gem100Potion.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GemPotion2") + time5);
						message = message.Replace("item_value", LocaleString.Find("Shop.Mail.GemPotion2") + time5);
					}
					break;
				}
				case AttachedItemJson.E_Type.DailyHeroGachaGrade:
				{
					dailyHeroGacha.SetActive(true);
					string time4 = this.ConvertPeriod(this.attachItem.amount);
					title = title.Replace("item_value", LocaleString.Find("Shop.Mail.DailyHeroGacha") + time4);
					message = message.Replace("item_value", LocaleString.Find("Shop.Mail.DailyHeroGacha") + time4);
					break;
				}
				case AttachedItemJson.E_Type.CharacterStatusUp:
					StatusUpPotion.SetActive(true);
					string time6 = this.ConvertPeriod(this.attachItem.amount);
					title = title.Replace("item_value", LocaleString.Find("Shop.Mail.StatusUpPotion"));
					// The message format receives the period text as {0} and (index − 5010) × 10
					// as {1}. An index of 5013 yields 30.
					message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.Mail.StatusUpPotion.Msg"), time6, (this.attachItem.index - 5010) * 10));
					break;
				case AttachedItemJson.E_Type.GrowthPocket:
				{
					// The period text is computed up front, but only the Crystal and BigCrystal
					// sub-types use it. The potion grades insert the raw amount instead.
					string time7 = this.ConvertPeriod(this.attachItem.amount);
					switch ((AttachedItemJson.E_GrowthPocket)this.attachItem.index)
					{
					case AttachedItemJson.E_GrowthPocket.Crystal:
						growthCrystal.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GrowthCrystal"));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.Mail.GrowthCrystal.Msg"), time7));
						break;
					case AttachedItemJson.E_GrowthPocket.Normal:
						growthPotion_Normal.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GrowthNormal"));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.Mail.GrowthNormal.Msg"), this.attachItem.amount));
						break;
					case AttachedItemJson.E_GrowthPocket.Rare:
						growthPotion_Rare.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GrowthRare"));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.Mail.GrowthRare.Msg"), this.attachItem.amount));
						break;
					case AttachedItemJson.E_GrowthPocket.Unique:
						growthPotion_Unique.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GrowthUnique"));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.Mail.GrowthUnique.Msg"), this.attachItem.amount));
						break;
					case AttachedItemJson.E_GrowthPocket.Highest:
						growthPotion_Highest.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GrowthHighest"));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.Mail.GrowthHighest.Msg"), this.attachItem.amount));
						break;
					case AttachedItemJson.E_GrowthPocket.BigCrystal:
						growthCrystal_Big.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.Mail.BigGrowthCrystal"));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.Mail.BigGrowthCrystal.Msg"), time7));
						break;
					}
					break;
				}
				case AttachedItemJson.E_Type.LuckyBox:
					// Lucky boxes are picked by index into seven sub-types. The gold, honor and
					// essence variants have their own icons and combine a currency word with the
					// lucky-box word.
					switch ((AttachedItemJson.E_LuckyBox)attachItem.index)
					{
					case AttachedItemJson.E_LuckyBox.Gold:
						luckyGoldBox.SetActive(true);
						title = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Shop.Gold"), LocaleString.Find("Shop.LuckyBox")));
						message = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Shop.Gold"), LocaleString.Find("Shop.LuckyBox")));
						break;
					case AttachedItemJson.E_LuckyBox.HonorPoint:
						luckyHPBox.SetActive(true);
						title = title.Replace("item_value", string.Format("{0}{1}", LocaleString.Find("Shop.HonorPT"), LocaleString.Find("Shop.LuckyBox")));
						message = title.Replace("item_value", string.Format("{0}{1}", LocaleString.Find("Shop.HonorPT"), LocaleString.Find("Shop.LuckyBox")));
						break;
					case AttachedItemJson.E_LuckyBox.Karma:
						luckyKarma.SetActive(true);
						title = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.Karma"), LocaleString.Find("Shop.LuckyBox")));
						message = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.Karma"), LocaleString.Find("Shop.LuckyBox")));
						break;
					case AttachedItemJson.E_LuckyBox.IceEssence:
						luckyIceEssence.SetActive(true);
						title = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.IceEssence"), LocaleString.Find("Shop.LuckyBox")));
						message = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.IceEssence"), LocaleString.Find("Shop.LuckyBox")));
						break;
					case AttachedItemJson.E_LuckyBox.ElectricEssence:
						luckyElectricEssence.SetActive(true);
						title = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.ElectricEssence"), LocaleString.Find("Shop.LuckyBox")));
						message = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.ElectricEssence"), LocaleString.Find("Shop.LuckyBox")));
						break;
					case AttachedItemJson.E_LuckyBox.EarthEssence:
						luckyEarthEssence.SetActive(true);
						title = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.EarthEssence"), LocaleString.Find("Shop.LuckyBox")));
						message = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.EarthEssence"), LocaleString.Find("Shop.LuckyBox")));
						break;
					case AttachedItemJson.E_LuckyBox.FireEssence:
						luckyFireEssence.SetActive(true);
						title = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.FireEssence"), LocaleString.Find("Shop.LuckyBox")));
						message = title.Replace("item_value", string.Format("{0} {1}", LocaleString.Find("Common.FireEssence"), LocaleString.Find("Shop.LuckyBox")));
						break;
					}
					break;
				case AttachedItemJson.E_Type.Clan:
					// Guild attachments are split by index into guild points and loyalty points.
					// Both use the point suffix like the friendship and honor cases.
					switch ((AttachedItemJson.E_GuildType)attachItem.index)
					{
					case AttachedItemJson.E_GuildType.GuildPoint:
						guildPoint.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.GuildPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
						message = message.Replace("item_value", LocaleString.Find("Shop.GuildPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
						break;
					case AttachedItemJson.E_GuildType.LoyaltyPoint:
						loyaltyPoint.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.LoyaltyPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
						message = message.Replace("item_value", LocaleString.Find("Shop.LoyaltyPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
						break;
					}
					break;
				case AttachedItemJson.E_Type.UserPointReset:
					userLvExtensionReset.SetActive(true);
					title = title.Replace("item_value", LocaleString.Find("Shop.UserLvExtensionResetTicketMail"));
					message = message.Replace("item_value", LocaleString.Find("Shop.UserLvExtensionResetTicketMail"));
					break;
				case AttachedItemJson.E_Type.Nickname:
					nickNameChange.SetActive(true);
					title = title.Replace("item_value", LocaleString.Find("Shop.NickNameChange"));
					message = message.Replace("item_value", LocaleString.Find("Shop.NickNameChange"));
					break;
				case AttachedItemJson.E_Type.PreminumLuckyBox:
					switch ((AttachedItemJson.E_PremiumLuckyBox)attachItem.index)
					{
					case AttachedItemJson.E_PremiumLuckyBox.Normal:
						NormalLuckyBox.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.PremiumLuckyBox.Normal") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Shop.PremiumLuckyBox.Normal") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PremiumLuckyBox.Rare:
						RareLuckyBox.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.PremiumLuckyBox.Rare") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Shop.PremiumLuckyBox.Rare") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					case AttachedItemJson.E_PremiumLuckyBox.Unique:
						UniqueLuckyBox.SetActive(true);
						title = title.Replace("item_value", LocaleString.Find("Shop.PremiumLuckyBox.Unique") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						message = message.Replace("item_value", LocaleString.Find("Shop.PremiumLuckyBox.Unique") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
						break;
					}
					break;
				case AttachedItemJson.E_Type.ItemGachaGrade:
				{
					this.equipItemGrade.SetActive(true);
					string itemName = string.Empty;
					// There is no Has check or ".0" fallback here. The text is whatever
					// LocaleString.Find returns for this exact key.
					itemName = LocaleString.Find("Mail.Gacha.EquipItem." + attachItem.index);
					title = title.Replace("item_value", itemName);
					message = message.Replace("item_value", itemName) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
					break;
				}
				case AttachedItemJson.E_Type.ItemGachaIndex:
				{
					this.equipItemIndex.SetActive(true);
					// Uses the equipment item table by index. If no record matches, the icon still
					// shows and the placeholders stay.
					Record_EquipItem_Info itemInfo = GameKernel.GameDatabase.FindRecord("Table_EquipItem_Info", this.attachItem.index) as Record_EquipItem_Info;
					if (itemInfo != null)
					{
						title = title.Replace("item_value", itemInfo.Name);
						message = message.Replace("item_value", itemInfo.Name) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
					}
					break;
				}
				case AttachedItemJson.E_Type.ItemPackage:
				{
					this.equipItemPackage.SetActive(true);
					string packageName3 = string.Empty;
					packageName3 = LocaleString.Find("Mail.Package.EquipItem." + attachItem.index);
					title = title.Replace("item_value", packageName3);
					// Like the other packages, the message reports a count of 1 whatever the
					// amount field holds.
					message = message.Replace("item_value", packageName3) + " " + 1 + LocaleString.Find("Shop.Mail.ForAmount");
					break;
				}
				case AttachedItemJson.E_Type.EnchantStone:
					switch ((AttachedItemJson.E_EnchantStone)attachItem.index)
					{
					case AttachedItemJson.E_EnchantStone.Weapon:
						EnchantStone_Weapon.SetActive(true);
						// The enchant-stone keys are format strings. The grouped amount is passed
						// as {0} into both title and message.
						title = title.Replace("item_value", string.Format(LocaleString.Find("Shop.EnchantStone.Weapon.Title"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.EnchantStone.Weapon.Title"), attachItem.amount.ToString("#,0")));
						break;
					case AttachedItemJson.E_EnchantStone.Aromr:
						EnchantStone_Armor.SetActive(true);
						title = title.Replace("item_value", string.Format(LocaleString.Find("Shop.EnchantStone.Armor.Title"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.EnchantStone.Armor.Title"), attachItem.amount.ToString("#,0")));
						break;
					case AttachedItemJson.E_EnchantStone.Accessory:
						EnchantStone_Acc.SetActive(true);
						title = title.Replace("item_value", string.Format(LocaleString.Find("Shop.EnchantStone.Acc.Title"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Shop.EnchantStone.Acc.Title"), attachItem.amount.ToString("#,0")));
						break;
					}
					break;
				case AttachedItemJson.E_Type.ItemFragment:
					switch ((AttachedItemJson.E_ItemFragment)attachItem.index)
					{
					case AttachedItemJson.E_ItemFragment.AttackType:
						ItemFragment_Weapon.SetActive(true);
						// Fragment titles use the "Common." keys and messages use the
						// "Lobby.Mail." keys, each formatted with the grouped amount as {0}.
						title = title.Replace("item_value", string.Format(LocaleString.Find("Common.WeaponPiece_AttackType"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Lobby.Mail.WeaponPiece_AttackType"), attachItem.amount.ToString("#,0")));
						break;
					case AttachedItemJson.E_ItemFragment.MagicType:
						ItemFragment_Magicweapon.SetActive(true);
						title = title.Replace("item_value", string.Format(LocaleString.Find("Common.WeaponPiece_MagicType"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Lobby.Mail.WeaponPiece_MagicType"), attachItem.amount.ToString("#,0")));
						break;
					case AttachedItemJson.E_ItemFragment.Armor:
						ItemFragment_Armor.SetActive(true);
						title = title.Replace("item_value", string.Format(LocaleString.Find("Common.BodyPiece"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Lobby.Mail.BodyPiece"), attachItem.amount.ToString("#,0")));
						break;
					case AttachedItemJson.E_ItemFragment.Helmet:
						ItemFragment_Helmet.SetActive(true);
						title = title.Replace("item_value", string.Format(LocaleString.Find("Common.HeadPiece"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Lobby.Mail.HeadPiece"), attachItem.amount.ToString("#,0")));
						break;
					case AttachedItemJson.E_ItemFragment.Boots:
						ItemFragment_Boots.SetActive(true);
						title = title.Replace("item_value", string.Format(LocaleString.Find("Common.ShoesPiece"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Lobby.Mail.ShoesPiece"), attachItem.amount.ToString("#,0")));
						break;
					case AttachedItemJson.E_ItemFragment.Gloves:
						ItemFragment_Gloves.SetActive(true);
						title = title.Replace("item_value", string.Format(LocaleString.Find("Common.GlovesPiece"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Lobby.Mail.GlovesPiece"), attachItem.amount.ToString("#,0")));
						break;
					case AttachedItemJson.E_ItemFragment.Pants:
						ItemFragment_Pants.SetActive(true);
						title = title.Replace("item_value", string.Format(LocaleString.Find("Common.PantsPiece"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Lobby.Mail.PantsPiece"), attachItem.amount.ToString("#,0")));
						break;
					case AttachedItemJson.E_ItemFragment.Cape:
						ItemFragment_Cape.SetActive(true);
						title = title.Replace("item_value", string.Format(LocaleString.Find("Common.CapePiece"), attachItem.amount.ToString("#,0")));
						message = message.Replace("item_value", string.Format(LocaleString.Find("Lobby.Mail.CapePiece"), attachItem.amount.ToString("#,0")));
						break;
					}
					break;
				case AttachedItemJson.E_Type.ItemFragmentPackage:
				{
					Fragment_ItemPackage.SetActive(true);
					string packageName4 = string.Empty;
					packageName4 = LocaleString.Find("Mail.Package.FragmentItem." + attachItem.index);
					title = title.Replace("item_value", packageName4);
					// The message comes from a per-index description format that receives the raw
					// amount. The title uses only the package name.
					message = message.Replace("item_value", string.Format(LocaleString.Find("Mail.Package.FragmentItem.Desc." + attachItem.index), attachItem.amount));
					break;
				}
				}
				// The labels are written only on this path, after a mail and its attachment were
				// both found.
				labelName.text = title;
				labelMessage.text = message;
			}
		}
	}

	/// <summary>
	/// Updates the remaining-time label at most once per activeTime. It works from the mail that
	/// UpdateInfo stored, and writes nothing while that mail is null.
	/// </summary>
	private
	void
	Update()
	{
		// Time.deltaTime accumulates until a second has passed. Resetting to zero instead of
		// subtracting means any overshoot past a second is dropped.
		this.delaTime += Time.deltaTime;
		if (this.delaTime < this.activeTime)
		{
			return;
		}
		// The timer resets before the null check, so a missing mail is rechecked only once per
		// interval rather than every frame.
		this.delaTime = 0f;
		if (this.mail == null)
		{
			return;
		}
		// Remaining time in ticks from now to expiry. After expiry this is negative, and the day,
		// hour and minute parts below then come out negative too.
		long remainTicks = this.mail.expire_time.Ticks - DateTime.Now.Ticks;
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(LocaleString.Find("Common.RemainTime"));
		stringBuilder.Append(" ");
		// Only days, hours and minutes are shown, and seconds are dropped. For example, 1 day 3
		// hours 25 minutes 40 seconds prints as 1, 3 and 25 with the localized unit words.
		stringBuilder.Append(TimeSpan.FromTicks(remainTicks).Days.ToString());
		stringBuilder.Append(LocaleString.Find("Common.Day"));
		stringBuilder.Append(" ");
		stringBuilder.Append(TimeSpan.FromTicks(remainTicks).Hours.ToString());
		stringBuilder.Append(LocaleString.Find("Common.Hour"));
		stringBuilder.Append(" ");
		stringBuilder.Append(TimeSpan.FromTicks(remainTicks).Minutes.ToString());
		stringBuilder.Append(LocaleString.Find("Common.Minute"));
		labelTime.text = stringBuilder.ToString();
	}

	/// <summary>
	/// Claim button handler. It takes a short touch lock and routes the attachment type to a
	/// precheck and a claim coroutine or a selection panel. Most types then run the mailbox quest
	/// update.
	/// </summary>
	private
	void
	OnPress_Button_Get()
	{
		// The 1.5-second lock makes a second press ignored while the lock is held, so one tap
		// starts at most one claim.
		if (!UITouchBlocker.TryLock(1.5f))
		{
			return;
		}
		// Gold, gems and lucky boxes share the point-reward request. The coroutine tells them
		// apart afterwards by type and index.
		switch ((AttachedItemJson.E_Type)attachItem.type)
		{
		case AttachedItemJson.E_Type.Gold:
		case AttachedItemJson.E_Type.Gemstone:
		case AttachedItemJson.E_Type.LuckyBox:
			base.StartCoroutine(Coroutine_UpdateGoldJam());
			break;
		case AttachedItemJson.E_Type.Point:
		{
			PlayCoin playCoin;
			switch ((AttachedItemJson.E_PointType)attachItem.index)
			{
			case AttachedItemJson.E_PointType.Stamina:
				playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
				// Stamina is refused when the current amount plus the attachment reaches
				// int.MaxValue. The refusal is a confirm message with no follow-up, and the
				// handler still falls through to the quest update below.
				if (playCoin.Current + attachItem.amount >= int.MaxValue)
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Mail.MaxStamana"), null);
				}
				else
				{
					base.StartCoroutine(Coroutine_UpdateStamina());
				}
				break;
			case AttachedItemJson.E_PointType.FriendShipPoint:
				// Friendship points are refused only when the total would exceed the cap. With a
				// cap of 1000 and 950 held, an amount of 50 is accepted and 100 is refused.
				if (Player_Info.instance.FriendShip_Point_Max < Player_Info.instance.Friendship_point + attachItem.amount)
				{
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Mail.MaxFriendShopPoint"), null);
				}
				else
				{
					base.StartCoroutine(Coroutine_UpdateGoldJam());
				}
				break;
			case AttachedItemJson.E_PointType.HonorPoint:
			case AttachedItemJson.E_PointType.RandEvolutionTicket:
			case AttachedItemJson.E_PointType.SoulStamp:
			case AttachedItemJson.E_PointType.PremiumLuckyBoxKey:
			case AttachedItemJson.E_PointType.SpiritStone:
				base.StartCoroutine(Coroutine_UpdateGoldJam());
				break;
			case AttachedItemJson.E_PointType.Karma:
			case AttachedItemJson.E_PointType.elemIcePoint:
			case AttachedItemJson.E_PointType.elemElectricPoint:
			case AttachedItemJson.E_PointType.elemEarthPoint:
			case AttachedItemJson.E_PointType.elemFirePoint:
			case AttachedItemJson.E_PointType.DimensionStone:
				base.StartCoroutine(Coroutine_UpdateGoldJam());
				break;
			}
			break;
		}
		case AttachedItemJson.E_Type.HeroGachaGrade:
		case AttachedItemJson.E_Type.HeroGachaIndex:
		{
			// Heroes need a free slot per granted hero. With 48 heroes, 50 slots and an amount of
			// 3, the total of 51 exceeds 50, so the player is offered the inventory-extension shop
			// instead. The return also skips the quest update.
			int slotList2 = Player_Info.instance.HeroList.Count + attachItem.amount;
			if ((long)Player_Info.instance.HeroSlotCount < slotList2)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
				return;
			}
			base.StartCoroutine(Coroutine_UpdateHero(0L));
			break;
		}
		case AttachedItemJson.E_Type.RuneGacha:
		case AttachedItemJson.E_Type.RuneIndex:
			base.StartCoroutine(Coroutine_UpdateRune());
			break;
		case AttachedItemJson.E_Type.HeroPackage:
			// Packages are not claimed here. The selection panel receives the type, the package
			// index and MailIndex so it can make the claim itself.
			PanelRoot.Show<UIPanel_SelectPackage>().ShowCard(AttachedItemJson.E_Type.HeroPackage, attachItem.index, MailIndex);
			break;
		case AttachedItemJson.E_Type.RunePackage:
			PanelRoot.Show<UIPanel_SelectPackage>().ShowCard(AttachedItemJson.E_Type.RunePackage, attachItem.index, MailIndex);
			break;
		case AttachedItemJson.E_Type.StaminaPotion:
		case AttachedItemJson.E_Type.ExpPotion:
		case AttachedItemJson.E_Type.GoldPotion:
			base.StartCoroutine(Coroutine_UpdatePotion());
			break;
		case AttachedItemJson.E_Type.CharacterStatusUp:
			base.StartCoroutine(Coroutine_UpdateStatusUpPotion());
			break;
		case AttachedItemJson.E_Type.GrowthPocket:
			base.StartCoroutine(Coroutine_UpdateGrowthPocket());
			break;
		case AttachedItemJson.E_Type.DailyGemPotion:
		case AttachedItemJson.E_Type.DailyHeroGachaGrade:
			base.StartCoroutine(Coroutine_UpdateDailyGameBuff());
			break;
		case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel:
		{
			// Same slot check as the other hero grants, but a pass starts the max-level hero claim
			// instead.
			int slotList = Player_Info.instance.HeroList.Count + attachItem.amount;
			if ((long)Player_Info.instance.HeroSlotCount < slotList)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
				return;
			}
			base.StartCoroutine(Coroutine_GetHeroMaxLevel(0L));
			break;
		}
		case AttachedItemJson.E_Type.Clan:
			// Guild rewards need guild membership. A player with no guild gets a message and the
			// press ends before the quest update.
			if (!GuildManager.instance.guildBaseInfo.joined_Guild)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Withdrawal.Not2"), null);
				return;
			}
			base.StartCoroutine(Coroutine_UpdateGuildPoint());
			break;
		case AttachedItemJson.E_Type.UserPointReset:
			base.StartCoroutine(Coroutine_UpdateUserLvExtensionReset());
			break;
		case AttachedItemJson.E_Type.Nickname:
			// Rename tickets open the nickname panel in nickname mode. The panel is given
			// MailIndex and the quest-update callback so that it can consume the mail itself.
			PanelRoot.Show<UIPanel_ChangeName>().Mode = UIPanel_ChangeName.eMode.NICK_NAME;
			PanelRoot.Get<UIPanel_ChangeName>().MailIndex = MailIndex;
			PanelRoot.Get<UIPanel_ChangeName>().OnGetItemInMailBoxCallback(QuestManager.instance.GetItem_InMailBox_QuestUpdate);
			break;
		case AttachedItemJson.E_Type.PreminumLuckyBox:
			base.StartCoroutine(Coroutine_UpdatePremiumLuckyBox());
			break;
		case AttachedItemJson.E_Type.ItemGachaGrade:
		case AttachedItemJson.E_Type.ItemGachaIndex:
		{
			// Equipment has two limits. The first check compares against the absolute maximum and
			// only shows it. The second compares against currently unlocked slots and offers an
			// extension. With a maximum of 300, 100 slots, 95 items and an amount of 10, the first
			// check passes and the second finds 5 free slots, fewer than 10, so the extension
			// prompt appears.
			int emptySlotCount = Player_Info.instance.EquipItemSlotCount - Player_Info.instance.EquipItemList.Count;
			if (Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max || Player_Info.instance.EquipItemList.Count + this.attachItem.amount > Player_Info.instance.EquipItemSlotCount_Max)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Shop.Equip.FullInven"), Player_Info.instance.EquipItemSlotCount_Max), null);
				return;
			}
			if (emptySlotCount < attachItem.amount)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Equip.InvenShortage"), ShopManager.instance.OnOpenExtendEquipItemInven);
				return;
			}
			base.StartCoroutine(Coroutine_UpdateEquipItem());
			break;
		}
		case AttachedItemJson.E_Type.ItemPackage:
		{
			// Packages are checked with attachItem.amount against the same two equipment limits
			// before the selection panel opens.
			int emptySlotCount2 = Player_Info.instance.EquipItemSlotCount - Player_Info.instance.EquipItemList.Count;
			if (Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max || Player_Info.instance.EquipItemList.Count + this.attachItem.amount > Player_Info.instance.EquipItemSlotCount_Max)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Shop.Equip.FullInven"), Player_Info.instance.EquipItemSlotCount_Max), null);
				return;
			}
			if (emptySlotCount2 < attachItem.amount)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Equip.InvenShortage"), ShopManager.instance.OnOpenExtendEquipItemInven);
				return;
			}
			PanelRoot.Show<UIPanel_SelectPackage>().ShowCard(AttachedItemJson.E_Type.ItemPackage, attachItem.index, MailIndex);
			break;
		}
		case AttachedItemJson.E_Type.EnchantStone:
			base.StartCoroutine(Coroutine_UpdateEnchantItem());
			break;
		case AttachedItemJson.E_Type.ItemFragment:
			base.StartCoroutine(Coroutine_UpdateItemFragment());
			break;
		case AttachedItemJson.E_Type.ItemFragmentPackage:
			PanelRoot.Show<UIPanel_SelectPackage>().ShowCard(AttachedItemJson.E_Type.ItemFragmentPackage, attachItem.index, MailIndex);
			break;
		}
		// The six raw type values listed here skip the immediate quest update. Every other type
		// runs it as soon as dispatch finishes, without waiting for the claim coroutine to
		// complete. Early returns above skip it as well.
		if (attachItem.type != 8 && attachItem.type != 14 && attachItem.type != 18 && attachItem.type != 23 && attachItem.type != 22 && attachItem.type != 24)
		{
			QuestManager.instance.GetItem_InMailBox_QuestUpdate();
		}
	}

	/// <summary>
	/// Wrapper with no parameters, so the shop's hero-inventory extension can be passed as the
	/// confirm dialog's callback.
	/// </summary>
	private
	void
	OnOpenExtendHeroInven()
	{
		ShopManager.instance.OnOpenExtendHeroInven();
	}

	/// <summary>
	/// Claims through MailManager's point-reward request and then reports the result. The message
	/// depends on the attachment type and, for points and lucky boxes, on the index.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateGoldJam()
	{
		// Waits until the manager's request coroutine finishes, so the success flag and lucky-box
		// amounts read below belong to this claim.
		yield return StartCoroutine(MailManager.instance.Coroutine_GetPointReward(MailIndex));
		// The mail list is refreshed before the success flag is checked, so it updates whether or
		// not the claim succeeded.
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
		string msg = string.Empty;
		// On failure the coroutine stops silently. The manager's flag is the only success signal
		// used here.
		if (!MailManager.instance.bGetPointReward)
		{
			yield break;
		}
		// Only gold also reports its amount to the quest system here.
		switch ((AttachedItemJson.E_Type)attachItem.type)
		{
		case AttachedItemJson.E_Type.Gold:
			msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGold"), attachItem.amount);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
			QuestManager.instance.GetGold_QuestUpdate(attachItem.amount);
			break;
		case AttachedItemJson.E_Type.Gemstone:
			msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGem"), attachItem.amount);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
			break;
		case AttachedItemJson.E_Type.Point:
			// Point indexes are compared as raw numbers from 2 to 13, each picking its own "Take"
			// message. Stamina is not among them because it is claimed by a separate coroutine.
			// Any other index leaves msg empty.
			if (attachItem.index == 2)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeFriendShopPT"), attachItem.amount);
			}
			else if (attachItem.index == 3)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeHonorPT"), attachItem.amount);
			}
			else if (attachItem.index == 4)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeRandomEvolutionTicket"), attachItem.amount);
			}
			else if (attachItem.index == 5)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeSoulStamp"), attachItem.amount);
			}
			else if (attachItem.index == 6)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeKarma"), attachItem.amount);
			}
			else if (attachItem.index == 7)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeIceEssence"), attachItem.amount);
			}
			else if (attachItem.index == 8)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeElectricEssence"), attachItem.amount);
			}
			else if (attachItem.index == 9)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeEarthEssence"), attachItem.amount);
			}
			else if (attachItem.index == 10)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeFireEssence"), attachItem.amount);
			}
			else if (attachItem.index == 11)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeLuckyKey"), attachItem.amount);
			}
			else if (attachItem.index == 12)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.SoulStone"), attachItem.amount);
			}
			else if (attachItem.index == 13)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeItemFragments"), LocaleString.Find("Common.DimensionStone"), attachItem.amount);
			}
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
			break;
		// For lucky boxes the popup shows the amount the manager recorded from the claim, not
		// attachItem.amount. The rolled amount is known only after the request.
		case AttachedItemJson.E_Type.LuckyBox:
			switch ((AttachedItemJson.E_LuckyBox)attachItem.index)
			{
			case AttachedItemJson.E_LuckyBox.Gold:
				PanelRoot.Show<UIPanel_Rooting_Item_Popup>().luckyGold = MailManager.instance.luckyGold;
				break;
			case AttachedItemJson.E_LuckyBox.HonorPoint:
				PanelRoot.Show<UIPanel_Rooting_Item_Popup>().luckyHP = MailManager.instance.luckyHonorPoint;
				break;
			case AttachedItemJson.E_LuckyBox.Karma:
				PanelRoot.Show<UIPanel_Rooting_Item_Popup>().luckyKarma = MailManager.instance.luckyKarma;
				break;
			case AttachedItemJson.E_LuckyBox.IceEssence:
				PanelRoot.Show<UIPanel_Rooting_Item_Popup>().luckyIceEssence = MailManager.instance.luckyIceEssence;
				break;
			case AttachedItemJson.E_LuckyBox.ElectricEssence:
				PanelRoot.Show<UIPanel_Rooting_Item_Popup>().luckyElectricEssence = MailManager.instance.luckyElectricEssence;
				break;
			case AttachedItemJson.E_LuckyBox.EarthEssence:
				PanelRoot.Show<UIPanel_Rooting_Item_Popup>().luckyEarthEssence = MailManager.instance.luckyEarthEssence;
				break;
			case AttachedItemJson.E_LuckyBox.FireEssence:
				PanelRoot.Show<UIPanel_Rooting_Item_Popup>().luckyFireEssence = MailManager.instance.luckyFireEssence;
				break;
			}
			break;
		}
		// Waits one end-of-frame so the panels shown above are set up before the coroutine ends.
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Stamina claim. It uses the play-coin request and its own success flag, and refreshes the
	/// list before checking that flag, as the point-reward path does.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateStamina()
	{
		yield return StartCoroutine(MailManager.instance.Coroutine_GetPlayCoin(MailIndex));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
		string msg = string.Empty;
		if (!MailManager.instance.bGetPlayCoin)
		{
			yield break;
		}
		switch ((AttachedItemJson.E_Type)attachItem.type)
		{
		case AttachedItemJson.E_Type.Point:
			msg = string.Format(LocaleString.Find("Lobby.Mail.TakeStamina"), attachItem.amount);
			break;
		}
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Starts the hero claim through MailManager and returns at once. This coroutine neither waits
	/// for the result nor refreshes the mail list. i_selectSeqNo is passed through unchanged, and
	/// OnPress passes 0.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateHero(long i_selectSeqNo = 0L)
	{
		MailManager.instance.GetHero(MailIndex, i_selectSeqNo);
		yield break;
	}

	/// <summary>
	/// Waits for the max-level hero claim to finish before refreshing the list, so the claimed mail
	/// is gone from the refreshed view.
	/// </summary>
	private
	IEnumerator
	Coroutine_GetHeroMaxLevel(long i_selectSeqNo = 0L)
	{
		yield return StartCoroutine(MailManager.instance.Coroutine_GetMaxLevelHero(MailIndex, i_selectSeqNo));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
	}

	/// <summary>
	/// Rune claim with a fixed second argument of 0. The list is refreshed after the request
	/// completes.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateRune()
	{
		yield return StartCoroutine(MailManager.instance.Coroutine_GetRune(MailIndex, 0));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
	}

	/// <summary>
	/// Before claiming a status-up potion, compares the attachment index with the current shop buff
	/// value. A lower index is refused, a higher one asks for confirmation, and an equal index or
	/// no active buff claims directly.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateStatusUpPotion()
	{
		if (mail == null)
		{
			yield break;
		}
		// Re-parses the attachment from the stored mail into a local that shadows the field. The
		// comparisons below use this fresh copy.
		AttachedItemJson attachItem = JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
		// A buff value of 0 means no comparison is made and the claim proceeds. For example, with
		// a current value of 3, an index of 2 is refused and an index of 4 prompts.
		if ((int)Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp) != 0)
		{
			if (attachItem.index < (int)Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp))
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Mail.CharacterStatusUp.LowUp"), null);
				yield break;
			}
			// The yes/no panel gets Get_StatusUpPotion as its yes action, so the claim happens
			// only if the player confirms.
			if (attachItem.index > (int)Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp))
			{
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Mail.CharacterStatusUp.HighUp"), Get_StatusUpPotion, null, string.Empty, string.Empty);
				yield break;
			}
		}
		Get_StatusUpPotion();
	}

	/// <summary>
	/// Callback entry point for the yes/no panel. It starts the status-potion claim coroutine on
	/// this component.
	/// </summary>
	private
	void
	Get_StatusUpPotion()
	{
		StartCoroutine(Coroutine_GetStatusPotion());
	}

	/// <summary>
	/// Claims the status-up potion, refreshes the list and reports the bonus. It does not check a
	/// success flag before showing the message.
	/// </summary>
	private
	IEnumerator
	Coroutine_GetStatusPotion()
	{
		yield return StartCoroutine(MailManager.instance.Coroutine_GetStatusPotion(MailIndex));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
		string msg = string.Empty;
		// Reads the index from the field, not the local parsed copy. The reported bonus is (index
		// − 5010) × 10, so 5015 gives 50.
		int value = attachItem.index;
		msg = string.Format(LocaleString.Find("Lobby.Mail.TakeStatusUpPotion1"), (value - 5010) * 10);
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Shared claim for stamina, exp and gold potions. After the request and refresh, it formats
	/// the period from amount as hours into the type's "Take" message.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdatePotion()
	{
		yield return StartCoroutine(MailManager.instance.Coroutine_GetPotion(MailIndex));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
		string msg = string.Empty;
		// Each potion type uses its own message key with the same period conversion. An amount of
		// 24 reads as one day with no hour part.
		switch ((AttachedItemJson.E_Type)attachItem.type)
		{
		case AttachedItemJson.E_Type.GoldPotion:
		{
			string time3 = ConvertPeriod(attachItem.amount);
			msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGoldPotion1"), time3);
			break;
		}
		case AttachedItemJson.E_Type.ExpPotion:
		{
			string time2 = ConvertPeriod(attachItem.amount);
			msg = string.Format(LocaleString.Find("Lobby.Mail.TakeExpPotion1"), time2);
			break;
		}
		case AttachedItemJson.E_Type.StaminaPotion:
		{
			string time = ConvertPeriod(attachItem.amount);
			msg = string.Format(LocaleString.Find("Lobby.Mail.TakeStamanaPotion1"), time);
			break;
		}
		case AttachedItemJson.E_Type.CharacterStatusUp:
		{
			int value = attachItem.index;
			msg = string.Format(LocaleString.Find("Lobby.Mail.TakeStatusUpPotion1"), (value - 5010) * 10);
			break;
		}
		}
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Claims daily gem or daily hero-gacha buffs and reports the duration. There is no success
	/// check before the message.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateDailyGameBuff()
	{
		yield return StartCoroutine(MailManager.instance.Coroutine_GetDailyGoodsBuff(MailIndex));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
		string msg = string.Empty;
		switch ((AttachedItemJson.E_Type)attachItem.type)
		{
		case AttachedItemJson.E_Type.DailyGemPotion:
		{
			string time2 = ConvertPeriod(attachItem.amount);
			// Index 30 uses the first daily-gem message and any other index uses the second,
			// matching the icon choice in UpdateInfo.
			if (attachItem.index == 30)
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeDailyGem1"), time2);
			}
			else
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeDailyGem2"), time2);
			}
			break;
		}
		case AttachedItemJson.E_Type.DailyHeroGachaGrade:
		{
			// If the gacha index has a localized name, the message includes it together with the
			// duration. Otherwise a generic message with the duration alone is shown.
			string gachaName = "Mail.Gacha.Hero." + attachItem.index.ToString();
			string time = ConvertPeriod(attachItem.amount);
			if (LocaleString.Has(gachaName))
			{
				gachaName = LocaleString.Find(gachaName);
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeDailyHeroGacha"), gachaName, time);
			}
			else
			{
				msg = string.Format(LocaleString.Find("Lobby.Mail.TakeDailyHeroGacha2"), time);
			}
			break;
		}
		}
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Claims guild or loyalty points. Unlike the point-reward path, a failed claim stops before
	/// the list refresh.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateGuildPoint()
	{
		yield return StartCoroutine(MailManager.instance.Coroutine_GetGuildPoint(MailIndex));
		if (!MailManager.instance.isSuccessGuildPoint)
		{
			yield break;
		}
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
		string msg = string.Empty;
		switch ((AttachedItemJson.E_GuildType)attachItem.index)
		{
		case AttachedItemJson.E_GuildType.GuildPoint:
			// The shown amount comes from the value the manager recorded after the request, not
			// from attachItem.amount.
			msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGuildPT"), MailManager.instance.guildPoint);
			break;
		case AttachedItemJson.E_GuildType.LoyaltyPoint:
			msg = string.Format(LocaleString.Find("Lobby.Mail.TakeLoyaltyPT"), MailManager.instance.loyaltyPoint);
			break;
		}
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg, null);
	}

	/// <summary>
	/// Claims the user-level extension reset ticket and then refreshes the list. No message is
	/// shown here.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateUserLvExtensionReset()
	{
		yield return StartCoroutine(MailManager.instance.Coroutine_P_MAILBOX_USER_LEVEL_POINT_RESET_D(MailIndex));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
	}

	/// <summary>
	/// Maps the premium lucky-box sub-type to the grade number the manager expects: Normal 0, Rare
	/// 1, Unique 2. Any other index sends no request, and the list is not refreshed here.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdatePremiumLuckyBox()
	{
		switch ((AttachedItemJson.E_PremiumLuckyBox)attachItem.index)
		{
		case AttachedItemJson.E_PremiumLuckyBox.Normal:
			yield return base.StartCoroutine(MailManager.instance.Coroutin_P_MAILBOX_PREMIUM_LUCKYBOX_D(MailIndex, 0, false));
			break;
		case AttachedItemJson.E_PremiumLuckyBox.Rare:
			yield return base.StartCoroutine(MailManager.instance.Coroutin_P_MAILBOX_PREMIUM_LUCKYBOX_D(MailIndex, 1, false));
			break;
		case AttachedItemJson.E_PremiumLuckyBox.Unique:
			yield return base.StartCoroutine(MailManager.instance.Coroutin_P_MAILBOX_PREMIUM_LUCKYBOX_D(MailIndex, 2, false));
			break;
		}
	}

	/// <summary>
	/// Claims a growth pocket item through MailManager and refreshes the list once the request has
	/// finished.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateGrowthPocket()
	{
		yield return base.StartCoroutine(MailManager.instance.Coroutine_GetGrowthPocketItem(MailIndex, false));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
	}

	/// <summary>
	/// Claims an equipment item with a selection number of 0. The slot limits were already checked
	/// in the press handler.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateEquipItem()
	{
		yield return base.StartCoroutine(MailManager.instance.Coroutine_GetEquipItem(MailIndex, 0L));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
	}

	/// <summary>
	/// Claims enchant stones and then refreshes the list. The sub-type is read from the mail
	/// itself, not passed in.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateEnchantItem()
	{
		yield return base.StartCoroutine(MailManager.instance.Coroutine_GetEnchantStone(MailIndex, false));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
	}

	/// <summary>
	/// Claims item fragments with a false flag and a selection number of 0, then refreshes the
	/// list.
	/// </summary>
	private
	IEnumerator
	Coroutine_UpdateItemFragment()
	{
		yield return base.StartCoroutine(MailManager.instance.Coroutine_GetItemFragment(MailIndex, false, 0L));
		PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
	}

	/// <summary>
	/// Turns a count of hours into day and hour text with localized unit words. A part that is zero
	/// is omitted, and an input of 0 returns an empty string.
	/// </summary>
	private
	string
	ConvertPeriod(int i_period)
	{
		StringBuilder stringBuilder = new StringBuilder();
		// Integer division and remainder split the hours, so 50 hours gives 2 days and 2 hours,
		// and 23 gives 0 days and 23 hours.
		int day = i_period / 24;
		int hour = i_period % 24;
		// Only positive parts are printed. A negative input produces an empty string, because its
		// quotient is at most 0 and its remainder is negative.
		if (day > 0)
		{
			stringBuilder.Append(day.ToString());
			stringBuilder.Append(LocaleString.Find("Common.Day"));
		}
		// With a whole number of days, as with 48 hours, the hour part is 0 and the text holds
		// only the day count.
		if (hour > 0)
		{
			stringBuilder.Append(hour.ToString());
			stringBuilder.Append(LocaleString.Find("Common.Hour"));
		}
		return stringBuilder.ToString();
	}
}
