/*
 * Shows a hero won from a draw, with a rendered avatar, class icon and level label, and offers a
 * repeat gem draw. Start turns the lobby preview lights on and spawns the effect. The close,
 * repeat and gem-shop paths turn the lights off, destroy the avatar and hide its texture before
 * hiding the panel. The repeat path checks hero slots before gems.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/Store/Panel_Rooting_Hero_Popup", "Anchor_Center" )]
public class UIPanel_Rooting_Hero_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_cost;

	public UIClassIcon classIcon;
	public GameObject FxTrans;
	public GameObject FxPrefab;
	public GameObject UIFx;
	public GameObject Button_ok;
	public GameObject Button_OneMore;
	public GameObject targetTexture;

	private HeroInfo	m_heroInfo	= null;
	private int oneMore_Cost	= 0;

	private ShopItemInfo shopItemInfo = null;

	/// <summary>
	/// Assigning runs UpdateHeroInfo at once; assigning null changes nothing.
	/// </summary>
	public HeroInfo				heroInfo				{ get { return m_heroInfo; } set
		{
			m_heroInfo	= value;
			UpdateHeroInfo();
		}
	}
	public int					OneMore_Cost			{ set 
		{
			oneMore_Cost = value;
			// The label gets the plain number, with no digit grouping.
			label_cost.text	= oneMore_Cost.ToString();
		}
	}

	public bool					IsUseGem				{ get; set; }
	public ShopItemInfo			ShopItemInfo			{ get { return shopItemInfo; } set { shopItemInfo = value; } }

	private void Awake()
	{
		PanelRoot.Register( this );
		UndoRoot.StackCommand( this, OnClick_Button_Close );
	}

	void Start()
	{
		AudioManager.instance.PlayOneShot (AudioManager.AudioType.SOUND, "enchant_success_good", true);
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);

		UIFx.SetActive(true);

		GameObject obj = Instantiate( FxPrefab, FxTrans.transform.position, Quaternion.identity ) as GameObject;
		obj.transform.parent = FxTrans.transform;

		// Without IsUseGem the repeat button is hidden and OK is centred at x = 0.
		if(!IsUseGem)
		{
			Button_OneMore.SetActive(false);
			Button_ok.transform.localPosition = new Vector3(0, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z);
		}

	}

	private void OnDestroy()
	{
		label_LvnName = null;
		label_cost = null;
		classIcon = null;
		FxTrans = null;
		FxPrefab = null;
		UIFx = null;
		Button_ok = null;
		Button_OneMore = null;
		targetTexture = null;
		m_heroInfo	= null;
		shopItemInfo = null;
	}

	private void UpdateHeroInfo()
	{
		if(m_heroInfo == null)
		{
			return;
		}

		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		targetTexture.SetActive(true);

		// EssenceStemp_Step is narrowed to a byte for the icon.
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		// NGUI colour markup: level 5 renders as a yellow "Lv.5" followed by the name in the
		// default colour.
		label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
	}

	private void	OnClick_Button_Close()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);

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

		// Capacity needed after the draw, e.g. 48 heroes plus 5 gives 53, which is more than 50
		// slots, so the slot-extension prompt opens instead.
		int resultCount = Player_Info.instance.HeroList.Count + shopItemInfo.Quantity;

		if (Player_Info.instance.HeroSlotCount < resultCount)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "Shop.InvenShortage" ), OnOpenExtendHeroInven );
			return;
		}

		// Gem is compared with the value set through OneMore_Cost, not with ShopItemInfo's price.
		if (Player_Info.instance.Gem < oneMore_Cost)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find( "Shop.GemShortageBuyGem" ), OnOpenGemShop, null, LocaleString.Find( "Common.Yes" ), LocaleString.Find( "Common.No" ) );
			return;
		}

		// The preview is torn down before UIPanel_Store starts the new draw.
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);

		PanelRoot.Get<UIPanel_Store>().GachaHero_Gem_OK();

		PanelRoot.Hide( this );
	}

	private void	OnOpenExtendHeroInven()
	{
		ShopManager.instance.OnOpenExtendHeroInven();
		
		PanelRoot.Hide( this );
	}

	private void	OnOpenGemShop()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);
		
		PanelRoot.Get<UIPanel_Store>().OnOpenGemShop();
		
		PanelRoot.Hide( this );
	}
}
