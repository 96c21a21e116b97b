/*
 * Shows the heroes or runes just won as a row of cards and offers follow-up actions. Start chooses
 * the title and buttons from IsRuneMode, IsShopMode and whether the store panel is open, hides
 * cards lacking data for the mode, then flips the rest in a coroutine. The repeat-draw handlers
 * check hero slots and currency before handing the draw to the store panel. Crush and extraction
 * ask for confirmation first, send every card's hero to the server coroutine and drop those heroes
 * locally only when errorCode is 0.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab( "Prefabs/UI/Store/Panel_Rooting_Heroes_Popup" , "Anchor_Center" )]
public class UIPanel_Rooting_Heroes_Popup : MonoBehaviour
{
	// 라벨
	public UILabel		label_Title;			// 보상캐릭터 모아보기
	public UILabel		label_cost;				// 10053
	public UILabel		label_gold_cost;		// 10053
	public UILabel		label_stampCount;		// x1
	public UILabel		label_Bonus;			// 다시 뽑기 내용 

	public GameObject	UIFx;					// UI이펙트
	public GameObject	Button_ok;				// 확인하기	
	public GameObject	Button_OneMore;			// 1회 더 뽑기

	public GameObject	Button_OneMoreGold;		// 골드로 더 뽑기

	public GameObject	Buttons;							// 버튼 부모
	public GameObject	Bonus;							// 보너스

	public List< UIItem_GachaCard >	m_GachaCardList	= new List< UIItem_GachaCard >();	// 영웅 오픈 카드 리스트

	private int m_oneMore_Cost;								// 1회 더 뽑기 보석
	/// <summary>
	/// Write-only: a nonzero cost turns on the gem repeat button and the bonus block and shows the
	/// price grouped, e.g. 12000 as "12,000" under a comma-grouping culture; zero changes nothing.
	/// </summary>
	public	int	OneMore_Cost
	{
		set
		{
			m_oneMore_Cost	= value;
			if ( m_oneMore_Cost != 0 )
			{
				Button_OneMore.SetActive( true );
				Bonus.SetActive( true );
				label_Bonus.text = LocaleString.Find("Shop.GetHerose.Bonus");
				label_cost.text = m_oneMore_Cost.ToString( "#,0" );						// 보석 가격 표시	
			}
		}
	}
	
	
	private int m_oneMore_Cost_Gold;								// 더 뽑기 골드
	/// <summary>
	/// Same as OneMore_Cost but for gold; both setters write label_Bonus, so if both are nonzero
	/// the last one set decides the text.
	/// </summary>
	public	int	OneMore_Cost_Gold
	{
		set
		{
			m_oneMore_Cost_Gold	= value;
			if ( m_oneMore_Cost_Gold != 0 )
			{
				Button_OneMoreGold.SetActive( true );
				Bonus.SetActive( true );
				label_Bonus.text = LocaleString.Find("Shop.Get3Herose.Bonus");
				label_gold_cost.text = m_oneMore_Cost_Gold.ToString( "#,0" );						// 골드 가격 표시	
			}
		}
	}

	private ShopItemInfo 	m_shopItemInfo;
	public	ShopItemInfo	ShopItemInfo
	{
		get{ return m_shopItemInfo; }
		set{ m_shopItemInfo = value; }
	}

	/// <summary>
	/// Both flags are read only in Start, so they and the card data must be set before Start runs.
	/// </summary>
	public bool IsRuneMode { get; set; }
	
	public bool IsShopMode { get; set; }
	


#region mono
	void Awake()
    {
		PanelRoot.Register< UIPanel_Rooting_Heroes_Popup >( this );
    }
	
	// Use this for initialization
	void Start ()
	{
		// Rune results hide the button group; hero results show it with the stamp count only while
		// the store panel is open, and otherwise it keeps its prefab state.
		if( IsRuneMode )
		{
			label_Title.text = LocaleString.Find("Shop.GetRunes");
			Buttons.SetActive( false );
		}
		else
		{
			label_Title.text = LocaleString.Find("Shop.GetHerose");
			
			if ( PanelRoot.Contains< UIPanel_Store >() == true )
			{
				Buttons.SetActive( true );
				label_stampCount.text = "x" + Player_Info.instance.CrushStamp.ToString();
			}
		}

		// Outside shop mode both repeat buttons are forced off even if a cost setter enabled them,
		// and the OK button moves to x = 0.
		if( IsShopMode == false )
		{
			Button_OneMore.SetActive( false );
			Button_OneMoreGold.SetActive( false );
			
			Button_ok.transform.localPosition = new Vector3(0f, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z);
		}
		
		// Must come before the coroutine, which opens only cards that are still active.
		SetCardActive();
		
		UIFx.SetActive( true );
		
		StartCoroutine( Coroutine_CardOpenEvent() );
	}
	
	void OnDestroy()
	{
		label_Title				= null;
		label_cost				= null;
		label_gold_cost			= null;
		label_stampCount		= null;
		label_Bonus				= null;
		
		m_GachaCardList 		= null;
		
		UIFx 					= null;
		Button_ok 				= null;
		Button_OneMore 			= null;	
		Button_OneMoreGold		= null;
		Buttons 				= null;
		Bonus					= null;
		m_shopItemInfo			= null;
	}
#endregion


	public void ClearList()
	{
		for ( int i = 0; i < m_GachaCardList.Count; ++i )
		{
			m_GachaCardList[i].heroInfo = null;
			m_GachaCardList[i].runeInfo = null;
		}
	}
	
	/// <summary>
	/// Only deactivates: a card goes off when its runeInfo (rune mode) or heroInfo (otherwise) is
	/// null, and it is never turned back on here.
	/// </summary>
	public void SetCardActive()
	{
		for( int i=0; i<m_GachaCardList.Count; ++i )
		{
			if( IsRuneMode )
			{
				if ( m_GachaCardList[i].runeInfo == null )
				{
					m_GachaCardList[i].gameObject.SetActive( false );
				}
			}
			else
			{
				if ( m_GachaCardList[i].heroInfo == null )
				{
					m_GachaCardList[i].gameObject.SetActive( false );
				}
			}
		}
	}
    
#region event
	/// <summary>
	/// With three active cards the openings fall at 0, 0.3 and 0.6 s, and the sound plays at 0.9 s
	/// before the shop popup is requested.
	/// </summary>
	IEnumerator Coroutine_CardOpenEvent()
	{
		foreach ( UIItem_GachaCard item in m_GachaCardList )
		{
			if ( item.gameObject.activeSelf == true )
			{
				item.OpenCard(true);
				yield return new WaitForSeconds( 0.3f );
			}
		}
		
		AudioManager.instance.PlayOneShot( 2, @"enchant_success_good" );

		CRMManager.instance.ShowPopupShop();
	}
	
	void OnClick_Button_Close()
	{
		PanelRoot.Hide( this );
	}
	
#region event1
	void OnClick_Button_OneMore()
	{
		if( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}	
	
		if( m_shopItemInfo == null )
		{
			return;
		}
		
		// 영웅 보석 뽑기 
		
		int well = Player_Info.instance.HeroList.Count + m_shopItemInfo.Quantity;
		// With 48 heroes and a Quantity of 3, well is 51; a slot count of 50 is below it, so the
		// shortage message offers the inventory extension and nothing is bought.
		if( Player_Info.instance.HeroSlotCount < well )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				LocaleString.Find("Shop.InvenShortage"),
				OnOpenExtendHeroInven	);
			
			return;
		}		
				
		// When gems fall short of the repeat cost, Yes opens the gem shop and No does nothing; the
		// gold handler below repeats both checks against gold.
		if( Player_Info.instance.Gem < m_oneMore_Cost )
		{
			PanelRoot.Show< UIPanel_Message_YesNo >().ShowMessage
			(
				LocaleString.Find("Shop.GemShortageBuyGem"),
				OnOpenGemShop,
				null,
				LocaleString.Find("Common.Yes"),
				LocaleString.Find("Common.No")
			);			
			
			return;
		}
			
		// Needs the store panel to be open, since it performs the draw; this popup then closes.
		PanelRoot.Get< UIPanel_Store > ().GachaHero_Gem_10_OK();
		
		PanelRoot.Hide( this );
		
	}

	
	void OnClick_Button_OneMoreGold()
	{
		if( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}	
	
		if( m_shopItemInfo == null )
		{
			return;
		}
		
		// 영웅 골드 뽑기 
		
		int well = Player_Info.instance.HeroList.Count + m_shopItemInfo.Quantity;
		if( Player_Info.instance.HeroSlotCount < well )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				LocaleString.Find("Shop.InvenShortage"),
				OnOpenExtendHeroInven	);
			
			return;
		}						
				
		if( Player_Info.instance.Gold < m_oneMore_Cost_Gold )
		{
			PanelRoot.Show< UIPanel_Message_YesNo >().ShowMessage
			(
				LocaleString.Find("Shop.GoldShortageBuyOpenGoldShop"),
				OnOpenGoldShop,
				null,
				LocaleString.Find("Common.Yes"),
				LocaleString.Find("Common.No")
			);			
			
			return;
		}
			
		PanelRoot.Get< UIPanel_Store > ().GachaHero_Gem_10_OK();
		
		PanelRoot.Hide( this );
		
	}
	
	
#endregion


	/// <summary>
	/// Message-box callbacks: each one forwards to the shop and hides this popup.
	/// </summary>
	void OnOpenExtendHeroInven()
	{
		ShopManager.instance.OnOpenExtendHeroInven();
	
		PanelRoot.Hide( this );
	}
	
	void OnOpenGemShop()
	{
		PanelRoot.Get< UIPanel_Store >().OnOpenGemShop();
		
		PanelRoot.Hide( this );
	}
	
	void OnOpenGoldShop()
	{
		PanelRoot.Get< UIPanel_Store >().OnOpenGoldShop();
		
		PanelRoot.Hide( this );
	}


	void OnClick_HeroAllCrush()
	{
		if( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}
	
		// Needs one stamp per listed card, hidden ones included: 10 cards and 7 stamps give a
		// shortage of 3 in the message, and no crush happens.
		if ( Player_Info.instance.CrushStamp < m_GachaCardList.Count )
		{
			int shortage = m_GachaCardList.Count - Player_Info.instance.CrushStamp;
			string shortStampMessage = string.Format( LocaleString.Find("Lobby.TeamSetting.ShortageCrushStamp"), shortage );
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage
			(
				shortStampMessage,
				null
			);	
			
			return;
		}
	
		HeroCrushOK();
	}

	void HeroCrushOK()
	{
		// Choosing Crush starts Coroutine_HeroAllCrush through OnHeroCrush.
		string doCrushMani	= string.Format( LocaleString.Find("Lobby.TeamSetting.DoCrushMani"), m_GachaCardList.Count );
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage
		( 
			doCrushMani,  
			OnHeroCrush, 
			null,
			LocaleString.Find("Common.Crush"), 
			LocaleString.Find("Common.No") 
		);
	}
	
	void OnHeroCrush()
	{
		StartCoroutine( Coroutine_HeroAllCrush() );
	}
	
	/// <summary>
	/// Touch is off for the whole request and back on afterwards whatever the result, and the panel
	/// hides either way.
	/// </summary>
	public IEnumerator Coroutine_HeroAllCrush()
	{
		Player_Info.instance.useTouch( false );
		
		List<ultimate_crush_elem> crushList = new List<ultimate_crush_elem>();
		
		foreach ( UIItem_GachaCard item in m_GachaCardList )
		{
			crushList.Add( new ultimate_crush_elem() { char_no = item.heroInfo.char_no, char_index = (int)item.heroInfo.index } );
		}
		
		yield return StartCoroutine( Player_Info.instance.Coroutine_P_CHARACTER_ULTIMATE_C( crushList ) );
		
		// Heroes leave the local list only when the request ends with errorCode 0; extraction
		// below follows the same rule.
		if ( Player_Info.instance.errorCode == 0 )
		{
			foreach ( UIItem_GachaCard item in m_GachaCardList )
			{
				Player_Info.instance.RemoveHeroList(item.heroInfo.char_no);
			}
		
		}
		
		Player_Info.instance.useTouch( true );
		
		PanelRoot.Hide( this );
		yield break;
	}
	
	
	void OnClick_AllExtraction()
	{
		if( UITouchBlocker.TryLock( 0.4f ) == false )
		{
			return;
		}
	
		// Unlike crushing, extraction checks no stamps and passes empty button labels.
		string doMani	= string.Format( LocaleString.Find("Lobby.TeamSetting.DoSoulExtractionMani"), m_GachaCardList.Count );
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage
		( 
			doMani,  
			OnExtraction, 
			null,
			string.Empty, 
			string.Empty 
		);
	}
	
	void OnExtraction()
	{
		StartCoroutine( Coroutine_Extraction() );
	}
	
	public IEnumerator Coroutine_Extraction()
	{
		Player_Info.instance.useTouch( false );
		
		List<extraction_elem> extractionList = new List<extraction_elem>();
		
		foreach ( UIItem_GachaCard item in m_GachaCardList )
		{
			// Also sends the hero's Class, cast to a byte, as the grade.
			extractionList.Add( new extraction_elem() { char_no = item.heroInfo.char_no, char_index = (int)item.heroInfo.index, char_grade = (byte)item.heroInfo.Class } ); 
		}
		
		yield return StartCoroutine( Player_Info.instance.Coroutine_P_CHARACTER_SOUL_STONE_E( extractionList ) );
		
		if ( Player_Info.instance.errorCode == 0 )
		{
			foreach ( UIItem_GachaCard item in m_GachaCardList )
			{
				Player_Info.instance.RemoveHeroList(item.heroInfo.char_no);
			}			
		}
		
		Player_Info.instance.useTouch( true );
		
		PanelRoot.Hide( this );
		yield break;
	}

#endregion
}
