/*
 * Shows the choices in a mailed package as cards and lets the player pick one. ShowCard stores the
 * mail index, looks up the package of the given type through MailManager, clears the grid and
 * builds one card per entry from Prefab. It then starts a coroutine that flips the cards open one
 * at a time and enables their colliders. OnSelectedItem stores the picked card in CurrentSelect.
 * The claim popups read that card along with mail_Index, and the other cards are greyed out. Each
 * list builder turns widgetsAreStatic off while children are added and restores it afterwards.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Mail/Panel_SelectPackage", "Anchor_Center")]
public class UIPanel_SelectPackage : MonoBehaviour
{
	// -------------------------------------------------------------------------
	// Variables 
	// -------------------------------------------------------------------------
	public GameObject Grid;
	public GameObject Prefab;
	public UIPanel Panel;	
    /// <summary>
    /// OnSelectedItem sets this. The item and rune claim popups send nothing while it is null.
    /// </summary>
    public UIItem_PackageSelectCard CurrentSelect;
	/// <summary>
	/// The mail whose package is on screen. ShowCard sets it, and the claim popups pass it to
	/// MailManager.
	/// </summary>
	public long mail_Index;
	
	/// <summary>
	/// ShowCard refreshes only the field for the type it is showing. The other fields keep whatever
	/// they held before.
	/// </summary>
	private Package_HeroGroup			heroPackage;
	private Package_RuneGroup			runePackage;
	private Package_EquipItemGroup		equipItemPackage;
	private Package_FragmentItemGroup	fragmentItemPackage;
	
	// -------------------------------------------------------------------------
	// Functions
	// -------------------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_SelectPackage>(this);
		UndoRoot.StackPanel<UIPanel_SelectPackage>(this);
	}
	
	// ==================================================================
	
	void OnDestroy()
	{
		Grid	= null;
		Prefab	= null;
		Panel	= null;
        CurrentSelect = null;
		heroPackage	= null;
		runePackage	= null;
		equipItemPackage = null;
		fragmentItemPackage = null;
	}	
	
	// ==================================================================
	
	public void AddHeroList()
	{		
		// The panel's setting is saved, then cleared while new card widgets are added, and
		// restored after layout.
		bool p = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
			
		// Cards are numbered from 1 in package order. A package with three entries gets cards 1, 2
		// and 3, and the claim popups send this number back.
		int cardIndex = 1;
		
		foreach(Package_HeroInfo infoData in heroPackage.PackageInfo)
		{
			GameObject go = NGUITools.AddChild(Grid, Prefab);				
			// NGUITools.AddChild places the instance under Grid. The prefab's local rotation is
			// copied onto it.
			go.transform.localRotation = Prefab.transform.localRotation;
				
			UIItem_PackageSelectCard card =  go.GetComponent<UIItem_PackageSelectCard>();
	
			HeroInfo heroInfoData = Player_Info.instance.CreateHero_ByIndex(infoData.HeroIndex , 1, 0, 0, 0, 0, 0); 

			card.HeroInfo = heroInfoData;
			card.Card_Index = cardIndex;
				
			++cardIndex;

			go.SetActive(true);
	    }		
		
		// Layout runs once after all cards exist: the scroll view is reset, the grid repositions
		// its children and the panel is refreshed.
		Panel.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();
		Panel.Refresh();
				
		Panel.widgetsAreStatic = p;
	}
	
	// ==================================================================
	
	public void AddRuneList()
	{
		bool p = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
		
		int cardIndex = 1;
		
		foreach(Package_RuneInfo infoData in runePackage.PackageInfo)
		{
			GameObject go = NGUITools.AddChild(Grid, Prefab);				
			go.transform.localRotation = Prefab.transform.localRotation;
				
			UIItem_PackageSelectCard card =  go.GetComponent<UIItem_PackageSelectCard>();
			
			 // The "as" cast gives null when the found record is not a rune record, and the card
			 // then gets a rune with a null record.
			 Record_Rune_Info _RecordRuneInfo = GameKernel.GameDatabase.FindRecord("Table_Rune_Info",infoData.RuneIndex) as Record_Rune_Info;

			RuneInfo runeInfoData = null;			
			runeInfoData = new RuneInfo();
			runeInfoData.Clear();

 			runeInfoData.recordRuneInfo	= _RecordRuneInfo;
			// Each card shows a single rune, so the count is fixed at 1.
			runeInfoData.count = (GameKernel.SecureInt)1;				

			card.runeInfo = runeInfoData;
			card.Card_Index = cardIndex;
				
			++cardIndex;

			go.SetActive(true);
	    }		
		
		Panel.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();
		Panel.Refresh();
				
		Panel.widgetsAreStatic = p;
	}
	
	// ==================================================================
	
	public void AddEquipItemList()
	{
		bool p = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
		
		int cardIndex = 1;
		
		foreach(Package_EquipItemInfo infoData in equipItemPackage.PackageInfo)
		{
			GameObject go = NGUITools.AddChild(Grid, Prefab);				
			go.transform.localRotation = Prefab.transform.localRotation;
				
			UIItem_PackageSelectCard card =  go.GetComponent<UIItem_PackageSelectCard>();
			
			// As with runes, a record of the wrong type becomes null through the "as" cast.
			Record_EquipItem_Info recordEquipItemInfo = GameKernel.GameDatabase.FindRecord("Table_EquipItem_Info",infoData.ItemIndex) as Record_EquipItem_Info;

			EquipItemInfo EquipItemInfoData = new EquipItemInfo();
			EquipItemInfoData.Clear();
		
 			EquipItemInfoData.recordEquipItemInfo	= recordEquipItemInfo;

			card.EquipItemInfo = EquipItemInfoData;
			card.Card_Index = cardIndex;
				
			++cardIndex;

			go.SetActive(true);
	    }		
		
		Panel.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();
		Panel.Refresh();
				
		Panel.widgetsAreStatic = p;
	}
	
	// ==================================================================
	
	public void AddFragmentItemList()
	{
		bool p = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
		
		int cardIndex = 1;
		
		foreach(Package_FragmentItemInfo infoData in fragmentItemPackage.PackageInfo)
		{
			GameObject go = NGUITools.AddChild(Grid, Prefab);				
			go.transform.localRotation = Prefab.transform.localRotation;
				
			UIItem_PackageSelectCard card =  go.GetComponent<UIItem_PackageSelectCard>();

			MaterialItemInfo	itemInfo = null;			
			itemInfo= new MaterialItemInfo();
			itemInfo.Type = MaterialItemInfo.eType.equipitem_piece;				
			// The shard index is converted through int into the material-type enum that identifies
			// the piece.
			itemInfo.PieceType = (Record_EquipItem_Manufacture_Material.eMaterialType)(int)infoData.ItemShardIndex;
			// Fragment cards carry a count of 0; only the piece type identifies the choice.
			itemInfo.ItemCount = (GameKernel.SecureInt)0;			

			card.MaterialItemInfo = itemInfo;
			card.Card_Index = cardIndex;
				
			++cardIndex;

			go.SetActive(true);
	    }		
		
		Panel.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();
		Panel.Refresh();
				
		Panel.widgetsAreStatic = p;
	}	
	
	// ==================================================================
	
	public void DeleteAllList()
	{
		// With an empty grid the method returns before widgetsAreStatic is touched.
		int count = Grid.transform.childCount;
			
		if(count <= 0)
			return;
					
		bool p = Panel.widgetsAreStatic;
		Panel.widgetsAreStatic = false;
				
		// Children are destroyed from last to first. DestroyImmediate removes each one at once,
		// and this order keeps the indices of children not yet visited unchanged.
		for(int i=count-1; i>=0; --i)
		{								
			Transform trElement = Grid.transform.GetChild(i);
			if(null==trElement)
				continue;
				
			GameObject goElement = trElement.gameObject;
			if(null==goElement)
				continue;
								
			NGUITools.DestroyImmediate(goElement);
		}
		
		// Anything still under Grid is unparented, so the next build starts from an empty grid.
		Grid.transform.DetachChildren();
						
		Panel.widgetsAreStatic = p;
	}

    /// <summary>
    /// The old cards stay when the package lookup returns null or the type has no branch here. The
    /// open-card coroutine still runs in every case.
    /// </summary>
    public void ShowCard(AttachedItemJson.E_Type i_Type, long i_PakegeIndex, long i_MailIndex)
    {
        mail_Index = i_MailIndex;

        switch (i_Type)
        {
            case AttachedItemJson.E_Type.ItemPackage:		
        	{
        		equipItemPackage = MailManager.instance.FindEquipItemPackage(i_PakegeIndex);
        			
        		if(equipItemPackage != null)
        		{				
        			DeleteAllList();
        			AddEquipItemList();
        		}				
        	}		
        	break;	
            // Loose fragments have no selection list, so the grid is left as it is.
            case AttachedItemJson.E_Type.ItemFragment:		
            break;    
            case AttachedItemJson.E_Type.ItemFragmentPackage:	
        	{
        		// The lookup uses the mail's package index.
        		fragmentItemPackage = MailManager.instance.FindFragmentItemPackage(i_PakegeIndex);
        
        		if(fragmentItemPackage != null)
        		{				
        			DeleteAllList();
        			AddFragmentItemList();
        		}
        				
        	}		
		    break;	
            case AttachedItemJson.E_Type.HeroPackage:
        	{
        		heroPackage	= MailManager.instance.FindHeroPackage(i_PakegeIndex);
        			
        		if(heroPackage !=null)
        		{	
        			DeleteAllList();
        			AddHeroList();
        		}
					
        	}
            break;
            case AttachedItemJson.E_Type.RunePackage:
        	{
        		runePackage	= MailManager.instance.FindRunePackage(i_PakegeIndex);		
        			
        		if(runePackage !=null)
        		{	
        			DeleteAllList();
        			AddRuneList();
        		}
        				
        	}		
		    break;
        }
		
		// The coroutine is started even when no list was built, so it opens whatever cards are
		// already in the grid.
		StartCoroutine(Coroutine_ShowCard());
	}
	
	// ==================================================================
		
	void OnClick_Button_Close()
	{	
		if(UITouchBlocker.TryLock(0.4f) == false)
			return;
		       
		PanelRoot.Hide<UIPanel_SelectPackage>();		
	}
	
	// ==================================================================
		
	System.Collections.IEnumerator Coroutine_ShowCard()
	{
		// The first card opens after 1 second, then 0.15 s passes between cards. With four cards,
		// the last opens at 1.45 s and the colliders are enabled at 1.6 s, after the final wait.
		yield return new WaitForSeconds(1.0f);		
		int count = Grid.transform.childCount;
			
		// With no cards the coroutine ends here and enables no colliders.
		if(count <= 0)
			yield break;
		
		for(int i=0; i<count; ++i)
		{								
			Transform trElement = Grid.transform.GetChild(i);
			if(null==trElement)
				continue;
				
			GameObject goElement = trElement.gameObject;
			if(null==goElement)
				continue;
						
			UIItem_PackageSelectCard Card =  goElement.GetComponent<UIItem_PackageSelectCard>();
			Card.OpenCard(true);
			
			yield return new WaitForSeconds(0.15f);
		}
		
		// Colliders are switched on only after the last card has been opened.
		EnableCollider();
	}
	
	// ==================================================================

	public	void	OnSelectedItem(UIItem_PackageSelectCard selected)
	{
	    // The claim popups later read this card's Card_Index.
	    CurrentSelect = selected;

		// Every card's collider is enabled, so the player can change the choice by picking another
		// card.
		EnableCollider();
		
		int count = Grid.transform.childCount;
		for(int i=0; i<count; ++i)
		{
		    UIItem_PackageSelectCard Card = Grid.transform.GetChild(i).GetComponent<UIItem_PackageSelectCard>();
		    
		    if (null == Card)
		    	continue;
		    
		    
		    // Every card is restyled on each selection. Picking a new card highlights it and greys
		    // out all the others, including the card picked before.
		    if(Card == selected)
		    	Card.ShowSelected();
		    else
		    	Card.ShowGray();		    	
		}
	}
	
	// ==================================================================	
	
	public void	EnableCollider()
	{
		int count = Grid.transform.childCount;
		for(int i=0; i<count; ++i)
		{								
			Transform trElement = Grid.transform.GetChild(i);
			if(null==trElement)
				continue;
				
			GameObject goElement = trElement.gameObject;
			if(null==goElement)
				continue;
			
			// Each card instance is expected to carry a BoxCollider, because its enabled flag is
			// set without a null check.
			BoxCollider coll = goElement.GetComponent<BoxCollider>();
		    coll.enabled = true;
		}
	}
}
