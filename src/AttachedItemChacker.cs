/*
 * Shows a single mail attachment as one icon plus one localized text line. ShowReward first hides
 * every icon and clears the label through Init. It then parses the JSON string into an
 * AttachedItemJson and switches on its type; for point and clan rewards it also switches on the
 * index as a subtype. It activates the matching icon and writes the built text to label_Contents.
 * Potion-style rewards turn their amount into a day/hour text through ConvertPeriod, and any
 * exception while parsing or formatting is only logged.
 */
using System;
using System.Text;
using LitJson;
using UnityEngine;
using GameKernel;

public class AttachedItemChacker : MonoBehaviour 
{
	public GameObject gold;
	public GameObject gem;
	public GameObject hero;
	public GameObject key;
	public GameObject rune;
	public GameObject stamanaPotion;
	public GameObject expPotion;
	public GameObject goldPotion;
	public GameObject gemPotion;
	public GameObject dailyHeroGacha;
	public GameObject randomEvolution;
	
	public GameObject guildPt;
	public GameObject loyaltyPt;
	
	public GameObject friendShopPt;
	public GameObject honorPt;

	public UILabel		label_Contents;

	/// <summary>
	/// Drops all fifteen icon references and the label reference when the component is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		gold		= null;
		gem			= null;
		hero		= null;
		key			= null;
		rune		= null;
		friendShopPt = null;
		honorPt		= null;
		stamanaPotion	= null;
		expPotion		= null;
		goldPotion		= null;
		gemPotion		= null;
		dailyHeroGacha	= null;
		guildPt			= null;
		loyaltyPt		= null;
		randomEvolution	= null;
		label_Contents	= null;
	}

	/// <summary>
	/// Resets the view to its blank state, so an icon from an earlier reward never stays visible.
	/// Every field must be assigned in the inspector, because this runs before ShowReward's try
	/// block and a null reference here is not caught.
	/// </summary>
	private void Init()
	{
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
		dailyHeroGacha.SetActive(false);
		guildPt.SetActive(false);
		loyaltyPt.SetActive(false);
		randomEvolution.SetActive(false);
		
		label_Contents.text = string.Empty;
	}

	public void ShowReward(string i_StrAttachedItme)
	{
		Init();
		
		// A null or empty attachment string returns after Init, so every icon stays hidden and the
		// label stays blank.
		if(string.IsNullOrEmpty(i_StrAttachedItme)) return;
		
		try
		{
			string strNameAndAmount = string.Empty;
			// Malformed JSON makes LitJson throw, and the catch below only logs it.
			AttachedItemJson attachedItemJson = JsonMapper.ToObject<AttachedItemJson>(i_StrAttachedItme);
			
			// type is cast to E_Type. A value that matches no case leaves strNameAndAmount empty,
			// so the label is blanked and no icon is shown.
			switch((AttachedItemJson.E_Type)attachedItemJson.type)
			{
			case AttachedItemJson.E_Type.Gold: 
				
				// The amount comes first and is grouped by the "#,0" format with the current
				// culture's separator, e.g. 12345 becomes "12,345", followed by the localized gold
				// word.
				strNameAndAmount = attachedItemJson.amount.ToString("#,0") + LocaleString.Find("Shop.Gold");
				
				gold.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.Gemstone: 
				
				strNameAndAmount = attachedItemJson.amount.ToString("#,0") + LocaleString.Find("Shop.Gem");
												
				gem.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.HeroGachaGrade: 
				
				string strHeroGradeName = string.Empty;
				
				// The key is built from the index, e.g. index 3 gives "Mail.Gacha.Hero.3", and the
				// ".0" entry is used when that key is absent. Hero packages, rune packages and
				// rune gacha repeat this fallback. Here the amount is appended without digit
				// grouping.
				if(LocaleString.Has("Mail.Gacha.Hero." + attachedItemJson.index))
				{
					strHeroGradeName =LocaleString.Find("Mail.Gacha.Hero." + (attachedItemJson.index));
				}
				else
				{
					strHeroGradeName = LocaleString.Find("Mail.Gacha.Hero.0");
				}
				
				strNameAndAmount = strHeroGradeName + " " + attachedItemJson.amount + LocaleString.Find("Shop.Mail.ForAmount");
				
				hero.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel: 
				
				strNameAndAmount = LocaleString.Find("Shop.MaxLevelRandomHeroGacha") + " " + attachedItemJson.amount + LocaleString.Find("Shop.Mail.ForAmount");
				
				hero.SetActive(true);
				
				break;
				
			case AttachedItemJson.E_Type.HeroGachaIndex: 
				
				// Looks up the hero row by index. If no row is found the text stays empty, but the
				// hero icon is still shown.
				Record_Hero_Info heroInfo = GameDatabase.FindRecord("Table_Hero_Info", attachedItemJson.index) as Record_Hero_Info;
				
				
				if(heroInfo != null)
				{
					strNameAndAmount = heroInfo.Name + " " + attachedItemJson.amount + LocaleString.Find("Shop.Mail.ForAmount");
				}
				
				hero.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.HeroPackage:
				
				string strPackageHeroGradeName = string.Empty;
				
				if(LocaleString.Has("Mail.Package.Hero." + attachedItemJson.index))
				{
					strPackageHeroGradeName =LocaleString.Find("Mail.Package.Hero." + (attachedItemJson.index));
				}
				else
				{
					strPackageHeroGradeName = LocaleString.Find("Mail.Package.Hero.0");
				}
				
				strNameAndAmount = strPackageHeroGradeName + " " + attachedItemJson.amount + LocaleString.Find("Shop.Mail.ForAmount");
				
				hero.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.RunePackage:
				
				string strPackageRuneGradeName = string.Empty;
				
				if(LocaleString.Has("Mail.Package.Rune." + attachedItemJson.index))
				{
					strPackageRuneGradeName = LocaleString.Find("Mail.Package.Rune." + (attachedItemJson.index));
				}
				else
				{
					strPackageRuneGradeName = LocaleString.Find("Mail.Package.Rune.0");
				}
				
				strNameAndAmount = strPackageRuneGradeName + " " + attachedItemJson.amount + LocaleString.Find("Shop.Mail.ForAmount");
				
				rune.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.Point:
			{
				// For Point rewards the index holds a point subtype, not a record index. An index
				// matching none of the four subtypes leaves both the text and the icons blank.
				// Stamina is shown with the key icon.
				switch((AttachedItemJson.E_PointType)attachedItemJson.index)
				{
				case AttachedItemJson.E_PointType.Stamina: 
					
					strNameAndAmount = attachedItemJson.amount.ToString("#,0") + LocaleString.Find("Shop.Stamina");
					
					key.SetActive(true);
					
					break;
					
				case AttachedItemJson.E_PointType.FriendShipPoint: 
					
					strNameAndAmount = LocaleString.Find("Shop.FriendShipPT") + attachedItemJson.amount.ToString("#,0")+ LocaleString.Find("Shop.Mail.ForPoint");
					
					friendShopPt.SetActive(true);
					
					break;
					
				case AttachedItemJson.E_PointType.HonorPoint: 
					
					strNameAndAmount = LocaleString.Find("Shop.HonorPT") + attachedItemJson.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint");
					
					honorPt.SetActive(true);
					
					break;
				case AttachedItemJson.E_PointType.RandEvolutionTicket: 
					
					strNameAndAmount = LocaleString.Find("Shop.RandomEvolutionTicket") + attachedItemJson.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount");
					
					randomEvolution.SetActive(true);
					
					break;
				}
			}
			break;
			case AttachedItemJson.E_Type.RuneGacha: 
				
				string strRuneGradeName = string.Empty;
				
				if(LocaleString.Has("Mail.Gacha.Rune." + attachedItemJson.index))
				{
					strRuneGradeName = LocaleString.Find("Mail.Gacha.Rune." + (attachedItemJson.index));
				}
				else
				{
					strRuneGradeName = LocaleString.Find("Mail.Gacha.Rune.0");
				}
				
				strNameAndAmount = strRuneGradeName + " " + attachedItemJson.amount + LocaleString.Find("Shop.Mail.ForAmount");
				
				rune.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.RuneIndex:
				
				Record_Rune_Info runeInfo = GameDatabase.FindRecord("Table_Rune_Info", attachedItemJson.index) as Record_Rune_Info;
				
				if(runeInfo != null)
				{
					// The rune record holds a localization key, so its name goes through
					// LocaleString, whereas the hero record's Name is used directly.
					strNameAndAmount = LocaleString.Find(runeInfo.NameKey) + " " + attachedItemJson.amount + LocaleString.Find("Shop.Mail.ForAmount");
				}
				
				rune.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.StaminaPotion: 
				
				// The amount is treated as a count of hours and cast to int; ConvertPeriod turns
				// it into the day/hour suffix.
				string strStamina = ConvertPeriod((int)attachedItemJson.amount);
				
				strNameAndAmount = LocaleString.Find("Shop.Mail.StaminaPotion") + strStamina;
				
				stamanaPotion.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.ExpPotion: 
				
				string strExp = ConvertPeriod((int)attachedItemJson.amount);
				
				strNameAndAmount = LocaleString.Find("Shop.Mail.ExpPotion") + strExp;
				
				expPotion.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.GoldPotion: 
				
				string strGold = ConvertPeriod((int)attachedItemJson.amount);
				
				strNameAndAmount = LocaleString.Find("Shop.Mail.GoldPotion") + strGold;
				
				goldPotion.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.DailyGemPotion: 
				
				string strGem = ConvertPeriod((int)attachedItemJson.amount);
				
				strNameAndAmount = LocaleString.Find("Shop.Mail.GemPotion") + strGem;
				
				gemPotion.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.DailyHeroGachaGrade: 
				
				string strDailyHeroGacha = ConvertPeriod((int)attachedItemJson.amount);
				
				strNameAndAmount = LocaleString.Find("Shop.Mail.DailyHeroGacha") + strDailyHeroGacha;
				
				dailyHeroGacha.SetActive(true);
				
				break;
			case AttachedItemJson.E_Type.Clan:
			{
				// As with Point, the index selects a clan subtype. Guild and loyalty points follow
				// the point layout: name, grouped amount, then the point suffix.
				switch((AttachedItemJson.E_GuildType)attachedItemJson.index)
				{
				case AttachedItemJson.E_GuildType.GuildPoint:
					
					strNameAndAmount = LocaleString.Find("Shop.GuildPT") + attachedItemJson.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint");
					
					guildPt.SetActive(true);
					
					break;
				case AttachedItemJson.E_GuildType.LoyaltyPoint:
					
					strNameAndAmount = LocaleString.Find("Shop.LoyaltyPT") + attachedItemJson.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint");
					
					loyaltyPt.SetActive(true);
					
					break;
				}
			}
			break;
			}
			// Reached only when nothing above threw; otherwise the label keeps the empty text set
			// by Init.
			label_Contents.text = strNameAndAmount;
		}
		catch(Exception e)
		{
			// Errors are logged and not rethrown, so a caller cannot tell a failed parse from an
			// empty reward.
			Debug.Log(e.Message);
		}		
	}
	
	/// <summary>
	/// Splits an hour count into whole days and leftover hours and appends each part only when it
	/// is above zero. For example, 50 gives day 2 and hour 2, so "2"+Day+"2"+Hour; 24 gives only
	/// the day part. 0 or any negative input returns an empty string, because neither part is
	/// positive.
	/// </summary>
	private string ConvertPeriod(int i_period)
	{
		StringBuilder periodTextBuilder = new StringBuilder();
		
		int day = i_period / 24;
		int hour = i_period % 24;
		
		if(day > 0)
		{
			periodTextBuilder.Append(day.ToString());
			periodTextBuilder.Append(LocaleString.Find("Common.Day"));
		}
		
		if(hour > 0) 
		{
			periodTextBuilder.Append(hour.ToString());
			periodTextBuilder.Append(LocaleString.Find("Common.Hour"));
		}
		
		return periodTextBuilder.ToString();
	}
}
