/*
 * Shows a single reward from the store: a rune, an amount of one of several lucky currencies, an
 * equipment item or a material. Each public property setter stores its value and at once refreshes
 * the matching visuals, so the caller picks the reward kind by which property it sets. Setters
 * only switch their own sprite or item view on and never hide the others. Awake registers the
 * panel, hands its close handler to UndoRoot and hooks the show event; Start plays a sound and
 * spawns the effect. Closing runs the optional callback before hiding.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/Store/Panel_Rooting_Item_Popup" , "Anchor_Center" )]
public class UIPanel_Rooting_Item_Popup : MonoBehaviour
{
	/// <summary>
	/// A parameterless callback stored by SetCallBackMethod and run by OnClick_Button_Close before
	/// the panel hides.
	/// </summary>
	public delegate void on_Callback();
	private on_Callback	_onCloseCallBack;
	
	public UILabel		label_Name;				// 룬이름
	public UILabel		label_EquipDesc;		// 템옵션ㅋ
	public GameObject	FxTrans;
	public GameObject	FxPrefab;
	public GameObject	UIFx;					// UI링크
	
	// 룬
	public UITextureFromAssetBundle sprite_Rune;	
	public UITextureFromAssetBundle sprite_RuneBig;	

	public GameObject				rune;
	public GameObject				rune_big;
	public UIClassIcon_Rune			runeClass;
	public UIClassIcon_Rune			runeClass_big;
	
	public GameObject  		luckyGoldSprite;		// 행운의 골드
	public GameObject  		luckyHPSprite;			// 행운의 명예
	public GameObject  		luckyKarmaSprite;		// 행운의 업
	public GameObject		luckyIceEssenceSprite;			// 행운의 얼음 정수
	public GameObject		luckyElectricEssenceSprite;		// 행운의 번개 정수
	public GameObject		luckyEarthEssenceSprite;	  	// 행운의 대지 정수
	public GameObject		luckyFireEssenceSprite;		  	// 행운의 불꽃 정수
	
	public UILabel			success;	// ui 레이블 (성공)
	public UILabel			legendEquipItem_success;	// ui 레이블 (전설 장비 성공)
	
	public GameObject  		EquipItem;						// 장비아이템 UIItem_EquipItem 프리팹 보이기
	public UIItem_EquipItem item_EquipItem;					// 장비 아이템 컴포넌트 	
	
	public GameObject  		MaterialItem;						// 재료아이템 UIItem_Material 프리팹 보이기
	public UIItem_Material  item_Material;					// 재료 아이템 컴포넌트 	
	
	public GameObject backImage_back1;

	private RuneInfo			m_runeInfo;
	private long				m_luckyGold;
	private int					m_luckyHP;
	private int					m_luckyKarma;
	private int					m_luckyIceEssence;
	private int					m_luckyElectricEssence;
	private int					m_luckyEarthEssence;
	private int					m_luckyFireEssence;
	private EquipItemInfo		m_EquipItemInfo;
	private MaterialItemInfo	m_MaterialItemInfo;

	/// <summary>
	/// Setting a rune refreshes the rune display; a null value leaves whatever was shown before.
	/// </summary>
	public RuneInfo runeInfo
	{
		get{ return m_runeInfo; }
		set
		{
			m_runeInfo = value;
			UpdateItemInfo();
		}
	}
	
	/// <summary>
	/// luckyGold is a long while the other lucky amounts are int; each setter turns on its own
	/// sprite and rewrites both labels.
	/// </summary>
	public long	luckyGold
	{
		get{ return m_luckyGold; }
		set
		{
			m_luckyGold = value;
			UpdateLuckyGoldInfo();
		}
	}	
	
	public int luckyHP
	{
		get{ return m_luckyHP; }
		set
		{
			m_luckyHP = value;
			UpdateLuckyHPInfo();
		}
	}		
	
	public int luckyKarma
	{
		get{ return m_luckyKarma; }
		set
		{
			m_luckyKarma = value;
			UpdateLuckyKarmaInfo();
		}
	}			
	
	public int luckyIceEssence
	{
		get { return m_luckyIceEssence; }
		set
		{
			m_luckyIceEssence = value;
			UpdateLuckyIceEssenceInfo();
		}
	}	

	public int luckyElectricEssence
	{
		get { return m_luckyElectricEssence; }
		set
		{
			m_luckyElectricEssence = value;
			UpdateLuckyElectricEssenceInfo();
		}
	}	

	public int luckyEarthEssence
	{
		get { return m_luckyEarthEssence; }
		set
		{
			m_luckyEarthEssence = value;
			UpdateLuckyEarthEssenceInfo();
		}
	}	

	public int luckyFireEssence
	{
		get { return m_luckyFireEssence; }
		set
		{
			m_luckyFireEssence = value;
			UpdateLuckyFireEssenceInfo();
		}
	}	
	
	/// <summary>
	/// A null equipment or material value is stored but skips the refresh, so earlier visuals stay
	/// in place.
	/// </summary>
	public EquipItemInfo EquipItemInfo
	{
		get{ return m_EquipItemInfo; }
		set
		{ 
			m_EquipItemInfo = value;
			
			UpdateEquipItemInfo();
		}
	}

	public MaterialItemInfo MaterialItemInfo
	{
		get{ return m_MaterialItemInfo; }
		set
		{ 
			m_MaterialItemInfo = value;
			
			UpdateMaterialItemInfo();
		}
	}
	
	void Awake()
	{
		PanelRoot.Register< UIPanel_Rooting_Item_Popup >( this );

		UndoRoot.StackCommand( this, OnClick_Button_Close );
		
		// Requires a ShowHidePanel component on the same GameObject.
		gameObject.GetComponent<ShowHidePanel>().onShowBegin = ChangeZposition;
	}
	
	/// <summary>
	/// When the equipment manufacture panel is open, moves this popup to z = -200 and swaps the
	/// normal success label and back image for the legend-equipment success label; otherwise it
	/// leaves the prefab state.
	/// </summary>
	public void ChangeZposition()
	{
		if( PanelRoot.Contains< UIPanel_EquipItemManufacture >() == true )
		{
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -200);
			backImage_back1.SetActive(false);
			success.gameObject.SetActive(false);
			legendEquipItem_success.gameObject.SetActive(true);
			
		}
	}
	
	// Use this for initialization
	void Start()
	{
		// The same manufacture-panel check chooses between the great and good success sounds,
		// keeping them in step with the label swap in ChangeZposition.
		if( PanelRoot.Contains< UIPanel_EquipItemManufacture >() == true )
		{
			AudioManager.instance.PlayOneShot( 2, @"enchant_success_great" );
		}
		else
		{
			AudioManager.instance.PlayOneShot( 2, @"enchant_success_good" );
		}


		UIFx.SetActive( true );
	
		// Spawns a new copy of FxPrefab at FxTrans's world position and parents it to FxTrans, so
		// it is destroyed along with the panel.
		GameObject effect	= UnityEngine.Object.Instantiate( FxPrefab, FxTrans.transform.position, Quaternion.identity ) as GameObject;
		effect.transform.parent	= FxTrans.transform;
	}
	
	void OnDestroy()
	{
		label_Name			= null;
		label_EquipDesc		= null;
		FxTrans				= null;
		FxPrefab			= null;
		UIFx				= null;
		
		sprite_Rune				= null;
		sprite_RuneBig				= null;
		rune				= null;
		rune_big			= null;
		runeClass			= null;
		runeClass_big		= null;
				
		luckyGoldSprite		= null;
		luckyHPSprite		= null;
		luckyKarmaSprite	= null;
		luckyIceEssenceSprite 		= null;
		luckyElectricEssenceSprite	= null;
		luckyEarthEssenceSprite		= null;
		luckyFireEssenceSprite		= null;

		EquipItem			= null;
		item_EquipItem		= null;
		
		m_runeInfo			= null;
		m_EquipItemInfo		= null;
		_onCloseCallBack		= null;
	}
	
	/// <summary>
	/// Replaces any earlier callback; only one is kept.
	/// </summary>
	public void SetCallBackMethod( on_Callback onCloseCallBack)
	{
		_onCloseCallBack = onCloseCallBack;
	}
		
	/// <summary>
	/// Example: m_luckyGold 1500 gives "1,500 " followed by the localized gold word under a
	/// comma-grouping culture, and the description label is cleared.
	/// </summary>
	void UpdateLuckyGoldInfo()
	{
		luckyGoldSprite.SetActive( true );
		label_EquipDesc.text		= string.Empty;
		label_Name.text				= string.Format( "{0:#,0} {1}", m_luckyGold, LocaleString.Find("Shop.Gold") );
	}

	void UpdateLuckyHPInfo()
	{
		luckyHPSprite.SetActive( true );
		label_EquipDesc.text		= string.Empty;
		label_Name.text				= string.Format( "{0:#,0} {1}", m_luckyHP, LocaleString.Find("Shop.HonorPT") );
	}

	void UpdateLuckyKarmaInfo()
	{
		luckyKarmaSprite.SetActive( true );
		label_EquipDesc.text		= string.Empty;
		label_Name.text				= string.Format( "{0:#,0} {1}", m_luckyKarma, LocaleString.Find("Common.Karma") );
	}

	void UpdateLuckyIceEssenceInfo()
	{
		luckyIceEssenceSprite.SetActive( true );
		label_EquipDesc.text		= string.Empty;
		label_Name.text				= string.Format( "{0:#,0} {1}", m_luckyIceEssence, LocaleString.Find("Common.IceEssence") );
	}		

	void UpdateLuckyElectricEssenceInfo()
	{
		luckyElectricEssenceSprite.SetActive( true );
		label_EquipDesc.text		= string.Empty;
		label_Name.text				= string.Format( "{0:#,0} {1}", m_luckyElectricEssence, LocaleString.Find("Common.ElectricEssence") );
	}		

	void UpdateLuckyEarthEssenceInfo()
	{
		luckyEarthEssenceSprite.SetActive( true );
		label_EquipDesc.text		= string.Empty;
		label_Name.text				= string.Format( "{0:#,0} {1}", m_luckyEarthEssence, LocaleString.Find("Common.EarthEssence") );
	}		

	void UpdateLuckyFireEssenceInfo()
	{
		luckyFireEssenceSprite.SetActive( true );
		label_EquipDesc.text		= string.Empty;
		label_Name.text				= string.Format( "{0:#,0} {1}", m_luckyFireEssence, LocaleString.Find("Common.FireEssence") );
	}			
	
	/// <summary>
	/// Fills the equipment item view in view-only mode, shows it, clears the name and puts the
	/// item's full description in the description label.
	/// </summary>
	void UpdateEquipItemInfo()
	{
		if( m_EquipItemInfo == null )
		{
			return;
		}
		
		item_EquipItem.equipItemInfo		= m_EquipItemInfo;
		item_EquipItem.ViewOnly				= true;
		item_EquipItem.UpdateInfo();
		EquipItem.SetActive(true);
		label_Name.text 					= string.Empty;
	
		label_EquipDesc.text 				= m_EquipItemInfo.Desc( EquipItemInfo.E_DescType.eAll );
	}
	
	void UpdateMaterialItemInfo()
	{
		if( m_MaterialItemInfo == null )
		{
			return;
		}
		
		item_Material.itemInfo				= m_MaterialItemInfo;
		item_Material.UpdateInfo();
		MaterialItem.SetActive(true);
		label_Name.text 					= string.Empty;
		label_EquipDesc.text 				= string.Empty;
	}	
	
	void UpdateItemInfo()
	{
		if( m_runeInfo == null )
		{
			return;
		}
		
		label_EquipDesc.text = string.Empty;
		
		// Gold-type runes use the big rune view and all other types the small one; each view is
		// toggled only when its state differs, and the hidden view keeps its old sprite and class
		// values.
		if( m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold )
		{
			if( rune.activeSelf == true )
			{
				rune.SetActive( false );
			}
			
			sprite_RuneBig.spriteName			= m_runeInfo.recordRuneInfo.SpriteName;
			runeClass_big.RuneClassMax			= (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass				= (int)runeInfo.recordRuneInfo.Class;
			
			if( rune_big.activeSelf == false )
			{
				rune_big.SetActive( true );
			}

		}
		else
		{
			if( rune_big.activeSelf == true )
			{
				rune_big.SetActive( false );
			}
			
			sprite_Rune.spriteName				= m_runeInfo.recordRuneInfo.SpriteName;
			runeClass.RuneClassMax				= (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass					= (int)runeInfo.recordRuneInfo.Class;
			
			if( rune.activeSelf == false )
			{
				rune.SetActive( true );
			}

		}

		// Puts the name on the first line and the rune's description on the second, wrapped in an
		// NGUI color tag that [-] closes.
		label_Name.text = string.Format( "{0}\n[00FD92]{1}[-]", m_runeInfo.Name, m_runeInfo.recordRuneInfo.desc );
	}
	
	void OnClick_Button_Close()
	{
		if( _onCloseCallBack != null)
		{
			_onCloseCallBack();
		}
		
		PanelRoot.Hide( this );
	}
}
