/*
 * Shows the cards from an equipment draw and, when shop info is present, offers a repeat purchase.
 * Start hides cards without an item, sets the bonus banner and button layout, then opens the
 * remaining cards one by one before a sound and CRMManager's shop popup. The repeat button checks
 * gems, then total capacity, then free slots, before asking UIPanel_Store to run the draw again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab( "Prefabs/UI/Store/Panel_Rooting_EquipItem_Popup", "Anchor_Center" )]
public class UIPanel_Rooting_EquipItem_Popup : MonoBehaviour
{
	public UILabel label_Title;
	public UILabel label_cost;

	public List< UIItem_GachaCard > m_GachaCardList = new List< UIItem_GachaCard >();
	public GameObject UIFx;
	public GameObject Button_ok;
	public GameObject Button_OneMore;

	public UILabel label_Bonus;
	public GameObject Bonus_Back;
	public bool	isBuyShop = false;
	private int oneMore_Cost	= 0;

	private ShopItemInfo shopItemInfo = null;

	public	bool				IsRuneMode				{ get; set; }
	public bool					IsShopMode				{ get; set; }
	/// <summary>
	/// A nonzero cost shows the repeat button with grouped digits, e.g. 12000 gives "12,000"; zero
	/// leaves the button and label untouched. This value is also what OnClick_Button_OneMore
	/// compares against Gem.
	/// </summary>
	public int					OneMore_Cost			{ set 
		{
			oneMore_Cost = value;
			if(oneMore_Cost != 0) 
			{
				Button_OneMore.SetActive(true);
				label_cost.text	= oneMore_Cost.ToString("#,0");
			}
		} }
	public ShopItemInfo			ShopItemInfo			{ get { return shopItemInfo; } set { shopItemInfo = value; } }

	private void Awake()
	{
		PanelRoot.Register( this );
	}

	void Start()
	{
		if(shopItemInfo != null)
		{
			Button_OneMore.SetActive(true);
			// If OneMore_Cost was set before Start, this replaces its text with the ungrouped
			// Price.
			label_cost.text	= shopItemInfo.Price.ToString();
		}
		else
		{
			Button_OneMore.SetActive(false);
			// With no repeat button, OK is moved to x = 0 so it sits alone in the centre.
			Button_ok.transform.localPosition = new Vector3(0, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z);
		}


        // The fifth card decides the bonus banner: it shows only for shop purchases with isBuyShop
        // set and that card's grade at or above Grade.A. The list needs at least five entries.
        if ( m_GachaCardList[4].EquipItemInfo != null && shopItemInfo != null && isBuyShop == true )
		{
            label_Bonus.gameObject.SetActive ((m_GachaCardList[4].EquipItemInfo.recordEquipItemInfo.Grade >= (byte)Grade.A));
            Bonus_Back.SetActive ((m_GachaCardList[4].EquipItemInfo.recordEquipItemInfo.Grade >= (byte)Grade.A));
		}
		else
		{
			label_Bonus.gameObject.SetActive(false);
			Bonus_Back.SetActive(false);
		}


		// Must run before the coroutine, which opens only the cards still active.
		SetCardActive ();

		UIFx.SetActive(true);

		StartCoroutine(Coroutine_CardOpenEvent());
		
	}

	private void OnDestroy()
	{
		label_Title = null;
		label_cost = null;
		m_GachaCardList = null;
		UIFx = null;
		Button_ok = null;
		Button_OneMore = null;
		label_Bonus = null;
		Bonus_Back = null;
		shopItemInfo = null;
		isBuyShop = false;
	}
	public void ClearList()
	{
		for(int i = 0; i < m_GachaCardList.Count; ++i)
		{
			m_GachaCardList[i].heroInfo = null;
			m_GachaCardList[i].runeInfo = null;
			m_GachaCardList[i].EquipItemInfo = null;
		}
	}
	
	public void SetCardActive()
	{
		for (int i = 0; i < m_GachaCardList.Count; ++i)
		{
			if( m_GachaCardList[i].EquipItemInfo == null )
			{
				m_GachaCardList[i].gameObject.SetActive(false);
			}
		}
	}
	private IEnumerator Coroutine_CardOpenEvent()
	{
		foreach( UIItem_GachaCard item in m_GachaCardList )
		{
			if(item.gameObject.activeSelf)
			{
                item.OpenCard(true);
                // Cards open 0.3 seconds apart, so ten active cards take about three seconds
                // before the closing sound.
                yield return new WaitForSeconds(0.3f);
			}
		}

        AudioManager.instance.PlayOneShot(AudioManager.AudioType.SOUND, "enchant_success_good", true);
        CRMManager.instance.ShowPopupShop();
	}

	private void	OnClick_Button_Close()
	{
		PanelRoot.Hide( this );
	}

	private void	OnClick_Button_OneMore()
	{
		if( !UITouchBlocker.TryLock( 0.4f ) )
		{
			return;
		}

		if (shopItemInfo == null)
		{
			return;
		}

		if (Player_Info.instance.Gem < oneMore_Cost)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find( "Shop.GemShortageBuyGem" ), OnOpenGemShop, null, LocaleString.Find( "Common.Yes" ), LocaleString.Find( "Common.No" ) );
			return;
		}

		int oldInvenShortage = Player_Info.instance.EquipItemSlotCount - Player_Info.instance.EquipItemList.Count;
		
		// The inventory counts as full when the list already holds the maximum or the draw would
		// pass it, e.g. 195 items plus 10 against a maximum of 200.
		if(Player_Info.instance.EquipItemList.Count == Player_Info.instance.EquipItemSlotCount_Max ||
			(Player_Info.instance.EquipItemList.Count + shopItemInfo.Quantity) > Player_Info.instance.EquipItemSlotCount_Max)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( string.Format(LocaleString.Find( "Shop.Equip.FullInven" ), Player_Info.instance.EquipItemSlotCount_Max) );
			return;
		}		
		
		// oldInvenShortage is the free slot count: 100 slots holding 95 items leave 5, fewer than
		// a quantity of 10, so the slot-extension prompt opens.
		if (oldInvenShortage < shopItemInfo.Quantity)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "Shop.Equip.InvenShortage" ), OnOpenExtendEquipItemInven );
			return;
		}
		
		PanelRoot.Get<UIPanel_Store>().Gacha_EquipItem_10_OK();
		PanelRoot.Hide( this );
	}

	private void	OnOpenExtendEquipItemInven()
	{
		ShopManager.instance.OnOpenExtendEquipItemInven();
		
		PanelRoot.Hide( this );
	}

	private void	OnOpenGemShop()
	{
		PanelRoot.Get<UIPanel_Store>().OnOpenGemShop();
		
		PanelRoot.Hide( this );
	}
}
