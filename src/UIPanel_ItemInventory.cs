using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_ItemInventory", "Anchor_Center")]
public class UIPanel_ItemInventory : MonoBehaviour
{
	public GameObject				DragPanel;						// ダイナミックリストを持ってるパネル
	public GameObject				Grid;
    public GameObject               Button_Hero;
    public GameObject               Button_About;
    public GameObject               Own_GemAndGold;
    public UILabel					Label_gem,
									Label_gold;
    public UISprite                 Sprite_gold;

    private UIEventReceiver_SelectCharState  m_SelectCharState = null;
    private List<MaterialItemInfo>  m_ItemInfoList = new List<MaterialItemInfo>();

    private float delaTime = 1f;
    private float activeTime = 0.5f;

	/////////////////////////////////////////////////////////
	private void Awake()
    {
        PanelRoot.Register<UIPanel_ItemInventory>(this);

        m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();

        GetComponent<ShowHidePanel>().onShowBegin = ChangeZposition;
    }

    private void Update()
    {
        if (false == PanelRoot.Contains<UIPanel_EquipItemEnchant>() && false == (UIEventReceiver_SelectCharState.eState.eState_EssenceStemp == m_SelectCharState.CurrentState))
        {
            return;
        }

        delaTime += Time.deltaTime;
        if (delaTime < activeTime)
        {
            return;
        }
        delaTime = 0;

        if (null == Player_Info.instance)
        {
            return;
        }

        if (true == NGUITools.GetActive(Own_GemAndGold))
        {
            string text = "";
            if (UIEventReceiver_SelectCharState.eState.eState_EssenceStemp != m_SelectCharState.CurrentState)
            {
                text = string.Format("{0:n0}", Player_Info.instance.Gem);
                Label_gem.text = text.ToString();
            }

            text = string.Format("{0:n0}", Player_Info.instance.Gold);
            Label_gold.text = text.ToString();
        }
    }

    private void Start()
    {
        if (false == PanelRoot.Contains<UIPanel_EquipItemSetting>())
        {
            if (UIEventReceiver_SelectCharState.eState.eState_EssenceStemp != m_SelectCharState.CurrentState)
            {
                Button_Hero.SetActive(true);
                Button_About.SetActive(false);
            }
            else
            {
                Button_Hero.SetActive(false);
                Button_About.SetActive(true);
                Own_GemAndGold.SetActive(true);
                Own_GemAndGold.transform.FindChild("gold").localPosition = Own_GemAndGold.transform.FindChild("gem").localPosition;
                Own_GemAndGold.transform.FindChild("gem").gameObject.SetActive(false);
                Sprite_gold.transform.localScale = new Vector3(170, Sprite_gold.transform.localScale.y, Sprite_gold.transform.localScale.z);
                Label_gold.transform.localPosition = new Vector3(114, Label_gold.transform.localPosition.y, Label_gold.transform.localPosition.z);
            }
        }
        else
        {
            Own_GemAndGold.SetActive(true);
        }

	    ReFreshItemList();
    }

    private void OnDestroy()
    {
		DragPanel 			= null;
		Grid				= null;
        Button_Hero         = null;
        Button_About        = null;
        Own_GemAndGold      = null;
		Label_gem			= null;
		Label_gold			= null;
        Sprite_gold         = null;

        m_SelectCharState   = null;
        m_ItemInfoList      = null;
    }

    public void ReFreshItemList()
    {
        StartCoroutine(Coroutine_ReFreshItemList());
    }

    IEnumerator Coroutine_ReFreshItemList()
    {
        Player_Info.instance.useTouch(false);

        CreateItemList();
        yield return StartCoroutine(Coroutine_DeleteAllItemList());
        yield return StartCoroutine(Coroutine_AddItemList());

        Player_Info.instance.useTouch(true);
    }

    public void CreateItemList()
    {
        m_ItemInfoList.Clear();

        if (UIEventReceiver_SelectCharState.eState.eState_OpenItemInventory == m_SelectCharState.CurrentState)
        {
            for (int i = 0; i < 4; ++i)
            {
                int essence_count = 0;
                switch ((Record_HeroEssenceStampPriceInfo.eMaterialType)i)
                {
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.ice: essence_count = Player_Info.instance.IceEssence; break;
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.electric: essence_count = Player_Info.instance.ElectricEssence; break;
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.earth: essence_count = Player_Info.instance.EarthEssence; break;
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.fire: essence_count = Player_Info.instance.FireEssence; break;
                    default: essence_count = 0; break;
                }
                
                if (0 >= essence_count) continue;

                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 10001 + i;
                info.Type = MaterialItemInfo.eType.essence;
                info.ItemCount = essence_count;
                info.MaterialType = (Record_HeroEssenceStampPriceInfo.eMaterialType)i;

                AddItem(info);
            }

            if (0 < Player_Info.instance.CrushStamp)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 20001;
                info.Type = MaterialItemInfo.eType.crushStamp;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = Player_Info.instance.CrushStamp;

                AddItem(info);
            }

            if (0 < Player_Info.instance.Karma)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 30001;
                info.Type = MaterialItemInfo.eType.karma;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = Player_Info.instance.Karma;

                AddItem(info);
            }

            if (0 < Player_Info.instance.RandomEvolutionTicket)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 40003;
                info.Type = MaterialItemInfo.eType.randomEvolutionTicket;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = (int)Player_Info.instance.RandomEvolutionTicket;

                AddItem(info);
            }

            if (0 < Player_Info.instance.WeaponStone)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 50001;
                info.Type = MaterialItemInfo.eType.weapon_stone;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = Player_Info.instance.WeaponStone;

                AddItem(info);
            }

            if (0 < Player_Info.instance.ArmorStone)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 60001;
                info.Type = MaterialItemInfo.eType.armor_stone;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = Player_Info.instance.ArmorStone;

                AddItem(info);
            }

            if (0 < Player_Info.instance.AccStone)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 70001;
                info.Type = MaterialItemInfo.eType.acc_stone;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = Player_Info.instance.AccStone;

                AddItem(info);
            }

            if (0 < Player_Info.instance.DimensionStone)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 70001;
                info.Type = MaterialItemInfo.eType.dimensionStone;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = (int)Player_Info.instance.DimensionStone;

                AddItem(info);
            }

            if (0 < Player_Info.instance.EquipitemPieceList.Count)
            {
                foreach(KeyValuePair<sbyte, int> obj in Player_Info.instance.EquipitemPieceList)
                {
                    if (0 >= obj.Value)
                    {
                        continue;
                    }

                    MaterialItemInfo info = new MaterialItemInfo();
                    info.Index = 80001 + obj.Key;
                    info.Type = MaterialItemInfo.eType.equipitem_piece;
                    info.PieceType = (Record_EquipItem_Manufacture_Material.eMaterialType)obj.Key;
                    info.ItemCount = obj.Value;

                    AddItem(info);
                }
            }
        }
        else if (UIEventReceiver_SelectCharState.eState.eState_EssenceStemp == m_SelectCharState.CurrentState)
        {
            for (int i = 0; i < 4; ++i)
            {
                int essence_count = 0;
                switch ((Record_HeroEssenceStampPriceInfo.eMaterialType)i)
                {
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.ice: essence_count = Player_Info.instance.IceEssence; break;
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.electric: essence_count = Player_Info.instance.ElectricEssence; break;
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.earth: essence_count = Player_Info.instance.EarthEssence; break;
                    case Record_HeroEssenceStampPriceInfo.eMaterialType.fire: essence_count = Player_Info.instance.FireEssence; break;
                    default: essence_count = 0; break;
                }

                if (0 >= essence_count) continue;

                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 10001 + i;
                info.Type = MaterialItemInfo.eType.essence;
                info.ItemCount = essence_count;
                info.MaterialType = (Record_HeroEssenceStampPriceInfo.eMaterialType)i;

                AddItem(info);
            }

            if (0 < Player_Info.instance.Karma)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 30001;
                info.Type = MaterialItemInfo.eType.karma;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = Player_Info.instance.Karma;

                AddItem(info);
            }
        }
        else
        {
            if (0 < Player_Info.instance.WeaponStone)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 50001;
                info.Type = MaterialItemInfo.eType.weapon_stone;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = Player_Info.instance.WeaponStone;

                AddItem(info);
            }

            if (0 < Player_Info.instance.ArmorStone)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 60001;
                info.Type = MaterialItemInfo.eType.armor_stone;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = Player_Info.instance.ArmorStone;

                AddItem(info);
            }

            if (0 < Player_Info.instance.AccStone)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 70001;
                info.Type = MaterialItemInfo.eType.acc_stone;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = Player_Info.instance.AccStone;

                AddItem(info);
            }

            if (0 < Player_Info.instance.DimensionStone)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index = 70001;
                info.Type = MaterialItemInfo.eType.dimensionStone;
                info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
                info.ItemCount = (int)Player_Info.instance.DimensionStone;

                AddItem(info);
            }

            if (0 < Player_Info.instance.EquipitemPieceList.Count)
            {
                foreach (KeyValuePair<sbyte, int> obj in Player_Info.instance.EquipitemPieceList)
                {
                    if (0 >= obj.Value)
                    {
                        continue;
                    }

                    MaterialItemInfo info = new MaterialItemInfo();
                    info.Index = 80001 + obj.Key;
                    info.Type = MaterialItemInfo.eType.equipitem_piece;
                    info.PieceType = (Record_EquipItem_Manufacture_Material.eMaterialType)obj.Key;
                    info.ItemCount = obj.Value;

                    AddItem(info);
                }
            }
        }
    }

    private void AddItem(MaterialItemInfo i_Item)
    {
        int itemCount = i_Item.ItemCount;
        if (MaterialItemInfo.ItemStack_Max < i_Item.ItemCount)
        {
            int repeat = itemCount / MaterialItemInfo.ItemStack_Max;
            for (int i = 0; i < repeat; ++i)
            {
                MaterialItemInfo info = new MaterialItemInfo();
                info.Index += i_Item.Index + i;
                info.Type = i_Item.Type;
                info.MaterialType = i_Item.MaterialType;
                info.PieceType = i_Item.PieceType;
                info.ItemCount = MaterialItemInfo.ItemStack_Max;

                m_ItemInfoList.Add(info);

                itemCount -= MaterialItemInfo.ItemStack_Max;
            }
            
            if( 0 < itemCount)
            {
                i_Item.ItemCount = itemCount;

                m_ItemInfoList.Add(i_Item);
            }
        }
        else
        {
            m_ItemInfoList.Add(i_Item);
        }
    }

	public void UpdateItemInventory()
	{
		
	}

	public IEnumerator Coroutine_DeleteAllItemList()
	{
		UIDraggablePanel2	dragPanel = DragPanel.GetComponent<UIDraggablePanel2>();

		dragPanel.RemoveAll();

		yield break;
	}

    public IEnumerator Coroutine_AddItemList()
    {
        UIPanel     panel = NGUITools.FindInParents<UIPanel>(DragPanel);
        bool        oldState = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

		// 여기서 UI Object에 넘겨줄 인벤토리 수치 작성
		CreateItemList();
        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_ItemInfoList.Count, UpdateItem, new WaitForEndOfFrame()));

        while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        Grid.GetComponent<UIGrid>().Reposition();

		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		
		panel.Refresh();

        panel.widgetsAreStatic = oldState;
    }

	private void UpdateItem(UIListItem item, int nIndex)
	{
		UIItem_Material	itemMaterial = item.Target.GetComponent<UIItem_Material>();
		
		if (nIndex >= m_ItemInfoList.Count) return;

		if (null != itemMaterial)
		{
			if (null != itemMaterial.itemInfo)
			{
				if (false == object.ReferenceEquals(itemMaterial.itemInfo, m_ItemInfoList[nIndex]))
				{
					itemMaterial.itemInfo = m_ItemInfoList[nIndex];
					itemMaterial.UpdateInfo();
				}
			}
			else
			{
				itemMaterial.itemInfo = m_ItemInfoList[nIndex];
				itemMaterial.UpdateInfo();
			}
		}
	}

	/*#############################################################
	■■■ Button ■■■
	#############################################################*/
	void OnClick_Select_Hero()
	{
        if (UITouchBlocker.TryLock(0.4f) == false) return;

        if (PanelRoot.Contains<UIPanel_TeamSetting>())
        {
            PanelRoot.Get<UIPanel_TeamSetting>().SetRadioColliderState(true);
        }
        RootScript.Get<UIEventReceiver_SelectCharState>().OnMoveInventory();
	}

	void OnClick_Button_Close_ItemInventory()
	{
        if (UITouchBlocker.TryLock(0.4f) == false) return;
		
        if (!PanelRoot.Get<UIPanel_TeamSetting>().HasMonsterPartyLeader()) return;

        if (false == Player_Info.instance.HasCurrentPartyLeader()
            && UIEventReceiver_SelectCharState.eState.eState_OpenItemInventory == m_SelectCharState.CurrentState)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader");
            return;
        }

        if (PanelRoot.Contains<UIPanel_FinalityStrengthen>())
        {
            RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseFinalityStrengthen();
        }
        else if(PanelRoot.Contains<UIPanel_EquipItemEnchant>())
        {
            RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseEquipItemEnchant();
        }
        else
        {
            RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseTeamSetting();
        }
	}

    public void ChangeZposition()
    {
        if (PanelRoot.Contains<UIPanel_EquipItemSetting>())
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -120);       //장비뽑기 ui Z 값 충돌 방지
        }
    } 
}
