/*
 * Each instance shows one entry of a guild giant boss drop reward list. Assigning ShopReward
 * stores the reward and calls UpdateInfo. UpdateInfo switches on the one preset icon object whose
 * name matches the reward's Icon string, and it shows the localized item name.
 */
using UnityEngine;

public class UIItem_GuildGiantBossDropReward : cUIScrollListBase
{
	[SerializeField]
	UILabel m_Label_ItemName;

	[SerializeField]
	GameObject m_Icon_4HeroLottery;
	[SerializeField]
	GameObject m_Icon_5GoldRuneLottery;
	[SerializeField]
	GameObject m_Icon_5GoldRuneSelect;
	[SerializeField]
	GameObject m_Icon_5HeroLottery;
	[SerializeField]
	GameObject m_Icon_6HeroSelect;
	[SerializeField]
	GameObject m_Icon_6RuneSelect;
	[SerializeField]
	GameObject m_Icon_6GoldRuneSelect;
	[SerializeField]
	GameObject m_Icon_6HeroLottery;
	[SerializeField]
	GameObject m_Icon_6RuneLotterry;
	[SerializeField]
	GameObject m_Icon_GoldRuneLottery;


	/// <summary>
	/// The reward this row displays; UpdateInfo reads its Icon and ItemName.
	/// </summary>
	GuildGiantBossDropReward m_ShopReward;

	public GuildGiantBossDropReward ShopReward
	{
		get{ return m_ShopReward; }
		set 
		{ 
			m_ShopReward = value;
			UpdateInfo();
		}
	}


	public override void OnDestroy()
	{
		base.OnDestroy();

		m_Label_ItemName = null;
		m_Icon_4HeroLottery = null;
		m_Icon_5GoldRuneLottery = null;
		m_Icon_5GoldRuneSelect = null;
		m_Icon_5HeroLottery = null;
		m_Icon_6HeroSelect = null;
		m_Icon_6RuneSelect = null;
		m_Icon_6GoldRuneSelect = null;
		m_Icon_6HeroLottery = null;
		m_Icon_6RuneLotterry = null;
		m_Icon_GoldRuneLottery = null;
		m_ShopReward = null;
	}

	public void UpdateInfo()
	{
		// Each icon object is set on or off by an exact, case-sensitive string match. At most one
		// is on at a time, and an Icon value that matches none of them leaves every icon hidden.
		m_Icon_4HeroLottery.SetActive(m_ShopReward.Icon.Equals("Icon_4HeroLottery"));
		m_Icon_5GoldRuneLottery.SetActive(m_ShopReward.Icon.Equals("Icon_5GoldRuneLottery"));
		m_Icon_5GoldRuneSelect.SetActive(m_ShopReward.Icon.Equals("Icon_5GoldRuneSelect"));
		m_Icon_5HeroLottery.SetActive(m_ShopReward.Icon.Equals("Icon_5HeroLottery"));
		m_Icon_6HeroSelect.SetActive(m_ShopReward.Icon.Equals("Icon_6HeroSelect"));
		m_Icon_6RuneSelect.SetActive(m_ShopReward.Icon.Equals("Icon_6RuneSelect"));
		m_Icon_6GoldRuneSelect.SetActive(m_ShopReward.Icon.Equals("Icon_6GoldRuneSelect"));
		m_Icon_6HeroLottery.SetActive(m_ShopReward.Icon.Equals("Icon_6HeroLottery"));
		m_Icon_6RuneLotterry.SetActive(m_ShopReward.Icon.Equals("Icon_6RuneLottery"));
		m_Icon_GoldRuneLottery.SetActive(m_ShopReward.Icon.Equals("Icon_GoldRuneLottery"));

		// ItemName is a locale key and is not shown as raw text.
		m_Label_ItemName.text = LocaleString.Find(m_ShopReward.ItemName);
	}
}
