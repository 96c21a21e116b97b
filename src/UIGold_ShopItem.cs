/*
 * Fills one gold shop entry from shopItemInfo. UpdateInfo first blanks every label and icon, then,
 * when info is present, Update_GoldInfo does the work. It picks one gold pile sprite by quantity
 * tier, shows a bonus sticker and the price, and places the gem icon left of the price label. It
 * also fills the localised title and description. OnClick_BuyGold refuses a purchase that would
 * push the player past MAX_GOLD and otherwise hands price and total to the store panel.
 */
using UnityEngine;
using System.Collections.Generic;

using BestHTTP;
using LitJson;

public class UIGold_ShopItem : MonoBehaviour
{
	public ShopItemInfo shopItemInfo{
		get;set;
	}
	
	public UILabel label_Title;
	public UILabel label_Desc;
	/// <summary>
	/// Needs at least six entries, one per quantity tier used in Update_GoldInfo.
	/// </summary>
	public List<GameObject> sprite_GoldList = new List<GameObject>();
	
	
	public GameObject Sticker;
	public UILabel label_Sticker;
	public GameObject gem;
	public UISprite sprite_Gem;
	
	public UILabel label_Gem;
	
	void OnDestroy()
	{
		label_Title = null;
		label_Desc = null;
		sprite_GoldList = null;
		Sticker = null;
		label_Sticker = null;
		
		gem = null;
		sprite_Gem = null;
		label_Gem = null;
		
		shopItemInfo = null;
	}
	
	public void UpdateInfo()
	{
		label_Title.text = string.Empty;
		label_Desc.text = string.Empty;
		
		foreach (var item in sprite_GoldList) {
			item.SetActive(false);
		}
		
		Sticker.SetActive(false);
		gem.SetActive(false);
		
		// With null info, the card stays blank after the reset above.
		if (shopItemInfo == null) return;
		
		Update_GoldInfo();
	}
	
	void Update_GoldInfo()
	{
		// Tiers include their upper bound. For example, 20000 gives index 0, 20001 and 60000 give
		// index 1, 400000 gives index 4, and 400001 gives index 5. Zero or negative quantities use
		// index 0.
		if (shopItemInfo.Quantity <= 20000) {
			sprite_GoldList[0].SetActive(true);
		} else if ((20000 < shopItemInfo.Quantity) && (shopItemInfo.Quantity <= 60000)) {
			sprite_GoldList[1].SetActive(true);
		} else if ((60000 < shopItemInfo.Quantity) && (shopItemInfo.Quantity <= 100000)) {
			sprite_GoldList[2].SetActive(true);
		} else if ((100000 < shopItemInfo.Quantity) && (shopItemInfo.Quantity <= 200000)) {
			sprite_GoldList[3].SetActive(true);
		} else if ((200000 < shopItemInfo.Quantity) && (shopItemInfo.Quantity <= 400000)) {
			sprite_GoldList[4].SetActive(true);
		} else if (400000 < shopItemInfo.Quantity) {
			sprite_GoldList[5].SetActive(true);
		}
		
		if (0 < shopItemInfo.BonusQuantity) {
			Sticker.SetActive(true);
			// "{0:#,0}" groups thousands, so 12500 becomes "12,500" with the current culture's
			// separator, and 0 becomes "0".
			label_Sticker.text = string.Format("{0:#,0}", shopItemInfo.BonusQuantity);
		}
		
		gem.SetActive (true);
		label_Gem.text = string.Format("{0:#,0}", shopItemInfo.Price);
		
		// The gem goes left of the price label: the label x, minus half its scaled width, minus
		// the gem's scale x. For example, 40 - (20*3*0.5 = 30) - 16 = -6.
		float offsetX = label_Gem.transform.localPosition.x - 
			(label_Gem.transform.localScale.x * label_Gem.relativeSize.x * 0.5f) -
			sprite_Gem.transform.localScale.x;
		sprite_Gem.transform.localPosition = new Vector3(offsetX, 
			sprite_Gem.transform.localPosition.y, 
			sprite_Gem.transform.localPosition.z);
		
		string goldAmount_title = string.Format("{0:#,0}", shopItemInfo.Quantity);
		// The title's locale string takes the base quantity as {0}. The description gets base plus
		// bonus.
		label_Title.text = string.Format(LocaleString.Find(shopItemInfo.TitleKey), goldAmount_title);
		
		int totalGold = shopItemInfo.Quantity + shopItemInfo.BonusQuantity;
		string goldAmount_Desc = string.Format("{0:#,0}", totalGold);
		label_Desc.text = string.Format(LocaleString.Find(shopItemInfo.DescKey), goldAmount_Desc);
		
		return;
	}
	
	void OnClick_BuyGold()
	{
		int goldAmount = shopItemInfo.Quantity + shopItemInfo.BonusQuantity;
		
		// Both base and bonus count toward the cap. For example, 990000 + 11000 exceeds a cap of
		// 1000000, which shows the limit message.
		if ((Player_Info.instance.Gold + goldAmount) > Player_Info.MAX_GOLD) {
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.MaxGoldLimit", null);
			return;
		}
		
		PanelRoot.Get<UIPanel_Store>().BuyGold(shopItemInfo.Price, goldAmount);
	}
}
