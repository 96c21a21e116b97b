/*
 * Lists the player's items that can be consumed to manufacture the chosen result item, together
 * with the player's piece, honor and gold totals. Setting equipItemInfo picks the piece type and
 * icon, then starts a coroutine that copies the player's items. It keeps only unlocked, fully
 * enchanted items one grade below the result whose index plus 1000000 equals the result's, sorts
 * them, and rebuilds a drag list that fills its rows through UpdateItem. Touch is disabled and a
 * loading panel shown during the rebuild.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/EquipItemSetting/Panel_EquipItemManufactureInventory", "Anchor_Center")]
public class UIPanel_EquipItemManufactureInventory : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;
	public UILabel Own_Value;
	public UILabel Own_Piece;
	public UILabel Own_Honor;
	public UILabel Own_Gold;
	public UILabel material_info;
	public UISprite sprite_Piece;
	
	/// <summary>
	/// Set only by SetManufacturePiece and used for the owned-piece count. It keeps its previous
	/// value for a weapon with neither power effect and for the five types listed last.
	/// </summary>
	Record_EquipItem_Manufacture_Material.eMaterialType pieceType;
	
	EquipItemInfo m_equipItemInfo;
	/// <summary>
	/// The piece type is set before the refresh because the refresh reads it.
	/// </summary>
	public EquipItemInfo equipItemInfo
	{
		get { return m_equipItemInfo; }
		set
		{
			m_equipItemInfo = value;
			SetManufacturePiece();
			ReFreshEquipItemList_Sort();
		}
	}
	
	/// <summary>
	/// Filtered and sorted items backing the drag list; each refresh replaces it with a new list.
	/// </summary>
	List<EquipItemInfo> m_EquipItemInfoList = new List<EquipItemInfo>();
	
	void Awake()
	{                                                                                         
        PanelRoot.Register< UIPanel_EquipItemManufactureInventory>(this);
	}
	
	/// <summary>
	/// Ignored while the touch lock cannot be taken. It closes the manufacture screen only if the
	/// manufacture panel is registered.
	/// </summary>
	void OnCloseEquipItemManufactureInventory()
	{
		if( !UITouchBlocker.TryLock(0.4f) )
			return;
		
		if( PanelRoot.Contains<UIPanel_EquipItemManufacture>() )
			RootScript.Get< UIEventReceiver_SelectCharState>().OnCloseEquipItemManufacture();
	}
	
	void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		Own_Value = null;
		m_EquipItemInfoList = null;
		Own_Piece = null;
		Own_Honor = null;
		Own_Gold = null;
		sprite_Piece = null;
		material_info = null;
	}
	
	/// <summary>
	/// Also called by the manufacture panel after a successful manufacture.
	/// </summary>
	public void ReFreshEquipItemList_Sort()
	{
		ClearAllChoicedEquipItemList();
		StartCoroutine ( Coroutine_ReFreshEquipItemList() );
	}
	
	/// <summary>
	/// Unmarks every listed item as chosen and asks each active row to redraw its chosen check. It
	/// returns early when the list or the grid has no entries.
	/// </summary>
	public void ClearAllChoicedEquipItemList()
	{
		if(m_EquipItemInfoList.Count <= 0 )
			return ;
		
		foreach(EquipItemInfo equipItem in m_EquipItemInfoList)
		{
			if(equipItem.isChoiced)
				equipItem.isChoiced = false;
		}

		int childCount = Grid.transform.childCount;
		if(childCount <= 0)
			return;
		
		for(int i = 0;i < childCount;++i)
		{
			Transform child = Grid.transform.GetChild(i);
			
			if(child == null)
				continue;
			
			GameObject childGo = child.gameObject;
			if(childGo == null)
				continue;
			
			if(childGo.activeSelf == false)
				continue;
			
			UIItem_EquipItem mUIItem_EquipItem = childGo.GetComponent< UIItem_EquipItem>();
			if(null != mUIItem_EquipItem)
			{
				mUIItem_EquipItem.Update_Item_ChoicedCheck();
			}			
		}
	}
	
	/// <summary>
	/// Runs in order: copy items, filter and sort, drop locked items, update counts, clear choices,
	/// delete the old rows, add the new rows. Own_Value shows kept items over all items, for
	/// example 3/40.
	/// </summary>
	IEnumerator Coroutine_ReFreshEquipItemList()
	{
		Player_Info.instance.useTouch(false);
		
		PanelRoot.Show< UIPanel_SyncLoading>();
		
		m_EquipItemInfoList.Clear();
		
		m_EquipItemInfoList = new List<EquipItemInfo>(Player_Info.instance.EquipItemList.Values);
		
		yield return StartCoroutine ( Coroutine_Sort() );
		
		//-- 장착아이템 제거
		for(int i = 0;i < m_EquipItemInfoList.Count; )
		{
			if(m_EquipItemInfoList[i].isLocked)
				m_EquipItemInfoList.RemoveAt(i);
			else ++i;
		}
		Own_Value.text = m_EquipItemInfoList.Count.ToString() + "/" + Player_Info.instance.EquipItemList.Count.ToString();
		
		// With no piece entries at all, the count shows 0 without a lookup.
		if(0 < Player_Info.instance.EquipitemPieceList.Count)
			Own_Piece.text = string.Format("{0:n0}", Player_Info.instance.GetEquipitemPieceList((sbyte)pieceType));
		else Own_Piece.text = "0";
		
		//-- 명예점수
		Own_Honor.text = string.Format("{0:n0}", Player_Info.instance.Honor_point);

		Own_Gold.text = string.Format("{0:n0}", Player_Info.instance.Gold);
		
		ClearAllChoicedEquipItemList();
		
		//-- Item 리스트 삭제
		yield return StartCoroutine ( Coroutine_DeleteAllEquipItemList() );
		
		//-- Item 리스트 추가
		yield return StartCoroutine ( Coroutine_AddEquipItemList() );
		
		PanelRoot.Hide< UIPanel_SyncLoading>();
		
		Player_Info.instance.useTouch(true);
	}

	/// <summary>
	/// Removes items in place and advances the index only when an item is kept. An item stays when
	/// its enchant level equals its record's maximum, the result's grade is its grade plus one, and
	/// the result's record index equals its index plus 1000000. Example: a result with record index
	/// 1000050 keeps an item whose index is 50.
	/// </summary>
	IEnumerator Coroutine_Sort()
	{
		for(int i = 0;i < m_EquipItemInfoList.Count; )
		{
			if(m_EquipItemInfoList[i].recordEquipItemInfo.EnchantLvMax != m_EquipItemInfoList[i].enchant_lv ||
				m_equipItemInfo.recordEquipItemInfo.Grade != m_EquipItemInfoList[i].recordEquipItemInfo.Grade + 1 ||
				m_equipItemInfo.recordEquipItemInfo.Index != (int)m_EquipItemInfoList[i].recordEquipItemInfo.Index + 1000000 )
			{
				m_EquipItemInfoList.RemoveAt(i);
			}
			else ++i;
		}
		// The work runs synchronously; the coroutine form only lets the caller yield on it.
		m_EquipItemInfoList.Sort(new EquipItemComparer_Default());
		yield break;
	}
	
	IEnumerator Coroutine_DeleteAllEquipItemList()
	{
		DragPanel.GetComponent< UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	
	/// <summary>
	/// Turns off the panel's widgetsAreStatic so the new rows update, then waits until the drag
	/// list reports InitComplete. After that it repositions the grid, resets the scroll, refreshes
	/// the panel and restores the saved flag.
	/// </summary>
	IEnumerator Coroutine_AddEquipItemList()
	{
		UIPanel panel = NGUITools.FindInParents< UIPanel>(DragPanel);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		
		panel.widgetsAreStatic = false;
		
		yield return StartCoroutine(DragPanel.GetComponent< UIDraggablePanel2>().Coroutine_Init( m_EquipItemInfoList.Count, UpdateItem, new WaitForEndOfFrame() ) );
		
		while(!DragPanel.GetComponent< UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}

		Grid.GetComponent< UIGrid>().Reposition();
		DragPanel.GetComponent< UIDraggablePanel2>().ResetPosition();

		panel.Refresh();
		
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	/// <summary>
	/// Binds list entry index to a row and redraws it only when needed. That is when the row is
	/// empty, holds a different item number, the item is in buy or manufacture mode, or the item is
	/// now in empty mode while the row's copy is not. Indices past the list end are ignored.
	/// </summary>
	void UpdateItem(UIListItem item, int index)
	{
		if(index >= m_EquipItemInfoList.Count )
			return ;
		
		UIItem_EquipItem mUIItem_EquipItem = item.Target.GetComponent< UIItem_EquipItem>();
		
		if(null != mUIItem_EquipItem)
		{
			if (mUIItem_EquipItem.equipItemInfo != null)
			{
				if (mUIItem_EquipItem.equipItemInfo.item_no != m_EquipItemInfoList[index].item_no)
				{
					mUIItem_EquipItem.equipItemInfo = m_EquipItemInfoList[index];
					mUIItem_EquipItem.UpdateInfo();
				}
				else
				{
					if (m_EquipItemInfoList[index].invenMode == EquipItemInfo.E_InventoryMode.eBuy ||
						m_EquipItemInfoList[index].invenMode == EquipItemInfo.E_InventoryMode.eManufacture)
					{
						mUIItem_EquipItem.equipItemInfo = m_EquipItemInfoList[index];
						mUIItem_EquipItem.UpdateInfo();
					}
					else if (m_EquipItemInfoList[index].invenMode == EquipItemInfo.E_InventoryMode.eEmpty &&
						mUIItem_EquipItem.equipItemInfo.invenMode != m_EquipItemInfoList[index].invenMode)
					{
						mUIItem_EquipItem.equipItemInfo = m_EquipItemInfoList[index];
						mUIItem_EquipItem.UpdateInfo();
					}
				}
			}
			else
			{
				mUIItem_EquipItem.equipItemInfo = m_EquipItemInfoList[index];
				mUIItem_EquipItem.UpdateInfo();
			}
		}

	}
	
	/// <summary>
	/// Looks up the material record by the result index minus 1000000 and writes its name into the
	/// material caption. It then picks the piece type and icon by item type. For weapons the loop
	/// visits every effect, so the last attack or magic power effect in the list decides.
	/// </summary>
	void SetManufacturePiece()
	{
		int equipitem_index = (int)(m_equipItemInfo.Index - 1000000);
		Record_EquipItem_Info _recordEquipItemInfo = GameKernel.GameDatabase.FindRecord("Table_EquipItem_Info", equipitem_index) as Record_EquipItem_Info;
		
		material_info.text = string.Format(LocaleString.Find("Lobby.EquipItemManufacture.MaterialItem.Name"), _recordEquipItemInfo.Name);
		
		switch(_recordEquipItemInfo.Type)
		{
		case Record_EquipItem_Info.eType.Weapon :
			for(int i= 0; i < _recordEquipItemInfo.EquipItemList.Length; ++i)
			{
				if(_recordEquipItemInfo.EquipItemList[i].ValueName == Formula.eValue.attackpower_add)
				{
					pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_attack;
					sprite_Piece.spriteName = "item_fragment_weapon";
				}
				else if(_recordEquipItemInfo.EquipItemList[i].ValueName == Formula.eValue.magicpower_add)
				{
					pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.weapon_piece_magic;
					sprite_Piece.spriteName = "item_fragment_magicweapon";
				}
			}
			break;
		case Record_EquipItem_Info.eType.Head :
			pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.head_piece;
			sprite_Piece.spriteName = "item_fragment_helmet";
			break;
		case Record_EquipItem_Info.eType.Body :
			pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.body_piece;
			sprite_Piece.spriteName = "item_fragment_armor";
			break;
		case Record_EquipItem_Info.eType.Shoes :
			pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.shoes_piece;
			sprite_Piece.spriteName = "item_fragment_boots";
			break;
		case Record_EquipItem_Info.eType.Gloves :
			pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.gloves_piece;
			sprite_Piece.spriteName = "item_fragment_gloves";
			break;
		case Record_EquipItem_Info.eType.Pants :
			pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.pants_piece;
			sprite_Piece.spriteName = "item_fragment_pants";
			break;
		case Record_EquipItem_Info.eType.Cape :
			pieceType = Record_EquipItem_Manufacture_Material.eMaterialType.cape_piece;
			sprite_Piece.spriteName = "item_fragment_cape";
			break;
		case Record_EquipItem_Info.eType.SubWeapon :
		case Record_EquipItem_Info.eType.Ring :
		case Record_EquipItem_Info.eType.Bangle :
		case Record_EquipItem_Info.eType.Earring :
		case Record_EquipItem_Info.eType.Necklace :
			break;
		}
	}
}
