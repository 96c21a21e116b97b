/*
 * Shows one rune's name, description and icon in a popup and offers either equipping it or
 * releasing it from a slot for a gold cost. Setting runeInfo redraws at once using the current
 * IsReleaseMode, so the mode and ReleaseSlot need to be set before the rune. Release looks up its
 * price by class and type in the rune cost table and asks for yes or no. On yes, it checks the
 * player's gold before handing the slot to UIPanel_RuneSetting.
 */
using UnityEngine;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/RuneSetting/Panel_RuneInfo_Popup", "Anchor_Center")]
public class UIPanel_RuneInfo_Popup : MonoBehaviour
{
	public UILabel Label_Name;
	public UILabel Label_Stat;

	public UILabel Label_Price;
	public UILabel Label_Price_Value;

	public GameObject rune;
	public GameObject rune_big;

	public UITextureFromAssetBundle sprite_Rune;
	public UITextureFromAssetBundle sprite_RuneBig;

	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;

	public GameObject ReleasePrice;
	public GameObject Button_Equip;
	public GameObject Button_Release;

	/// <summary>
	/// Slot index passed to UIPanel_RuneSetting.OnReleaseRuneSlot when a release is confirmed.
	/// </summary>
	private int releaseSlot = 0;

	public int ReleaseSlot
	{
		get { return releaseSlot; }
		set { releaseSlot = value; }
	}

	private bool isReleaseMode = false;

	public bool IsReleaseMode
	{
		get { return isReleaseMode; }
		set { isReleaseMode = value; }
	}

	private RuneInfo m_runeInfo;

	public RuneInfo runeInfo
	{
		get { return m_runeInfo; }
		set 
		{ 
			m_runeInfo = value;
			UpdateRuneInfo();
		}
	}

	void Awake()
	{
		// Registers with PanelRoot so other panels can reach it by type, and places it on the undo
		// stack.
		PanelRoot.Register<UIPanel_RuneInfo_Popup>(this);
		UndoRoot.StackPanel<UIPanel_RuneInfo_Popup>(this, false);
	}

    private void OnDestroy()
    {
        this.Label_Name = null;
        this.Label_Stat = null;

        this.Label_Price = null;
        this.Label_Price_Value = null;

        this.rune = null;
        this.rune_big = null;

        this.sprite_Rune = null;
        this.sprite_RuneBig = null;

        this.runeClass = null;
        this.runeClass_big = null;

        this.ReleasePrice = null;
        this.Button_Equip = null;
        this.Button_Release = null;

        this.m_runeInfo = null;
    
    }

	void UpdateRuneInfo()
	{
		if(m_runeInfo == null)
			return;

		// Gold runes use the large icon set and all others use the small one; the unused set is
		// hidden so only one shows.
		if(m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
		{
			if(rune.activeSelf == true)
				rune.SetActive(false);
			
			sprite_RuneBig.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;

			if(rune_big.activeSelf == false)
				rune_big.SetActive(true);
		}
		else
		{
			if(rune_big.activeSelf == true)
				rune_big.SetActive(false);
			
			sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;
			
			if(rune.activeSelf == false)
				rune.SetActive(true);
		}

		Label_Name.text = m_runeInfo.recordRuneInfo.Name;
		Label_Stat.text = m_runeInfo.recordRuneInfo.desc;

		if(isReleaseMode)
		{
			if(Button_Equip.activeSelf == true)
				Button_Equip.SetActive(false);
			
			if(Button_Release.activeSelf == false)
				Button_Release.SetActive(true);
			
			// The price uses thousands grouping; for example, 12500 formats as 12,500 with the
			// current culture's separator.
			Label_Price_Value.text = string.Format("{0:#,0}", GetCost((m_runeInfo.recordRuneInfo.Type), (int)m_runeInfo.recordRuneInfo.Class));
			if(ReleasePrice.activeSelf == false)
			{
				ReleasePrice.SetActive(true);
			}
		}
		else
		{
			if(ReleasePrice.activeSelf == true)
				ReleasePrice.SetActive(false);
			
			if(Button_Release.activeSelf == true)
				Button_Release.SetActive(false);
			
			if(Button_Equip.activeSelf == false)
				Button_Equip.SetActive(true);
		}
	}

	/// <summary>
	/// Finds the cost record by class, then the first sub-entry whose type matches. A missing
	/// record or no matching type gives 0.
	/// </summary>
	private int GetCost(Record_Rune_Info.eType i_type, int i_class)
	{
		Record_Rune_Cost_Info theCostData = GameDatabase.FindRecord("Table_Rune_Cost_Info", i_class) as Record_Rune_Cost_Info;

		if(theCostData != null)
		{
			foreach(Rune_Cost_SubInfo subData in theCostData.RuneCostSubInfoList)
			{
				if(i_type == subData.Type)
				{
					return (int)subData.Release;
				}
			}
		}

		return 0;
	}

	private void OnClick_Exit()
	{
		PanelRoot.Hide(this);
	}

	private void OnClick_Equip()
	{
		// Without a free slot the popup closes after the shortage message. Otherwise the rune
		// becomes UIPanel_RuneSetting's target and that panel enters select mode.
		bool isEquip = PanelRoot.Get<UIPanel_RuneSetting>().IsEquipEnable(m_runeInfo);

		if(isEquip == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.ShortageSlot");
			PanelRoot.Hide(this);
			return;
		}

		PanelRoot.Get<UIPanel_RuneSetting>().targetRuneInfo = m_runeInfo;
		PanelRoot.Get<UIPanel_RuneSetting>().SetSelectMode(true);
		PanelRoot.Hide(this);
	}

	private void OnClick_Release()
	{
		int iCost = GetCost(m_runeInfo.recordRuneInfo.Type, (int)m_runeInfo.recordRuneInfo.Class);
		string costString = string.Format("{0:#,0}", iCost);

		string messageString = string.Format(LocaleString.Find("Lobby.Rune.Release"), costString, m_runeInfo.Name);

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(messageString, onRelease, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
	}

	private void onRelease()
	{
		// The cost is read again here rather than kept from OnClick_Release. The popup closes
		// whether or not the gold is enough.
		int iCost = GetCost(m_runeInfo.recordRuneInfo.Type, (int)m_runeInfo.recordRuneInfo.Class);
		
		if(Player_Info.instance.Gold < iCost)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.GoldShortageBuyGoldShop"));
			PanelRoot.Hide(this);
			return;
		}
		
		PanelRoot.Get<UIPanel_RuneSetting>().OnReleaseRuneSlot(releaseSlot);
		PanelRoot.Hide(this);
	}

	private void OnClick_Sell()
	{

	}

	private void OnClick_Synthesis()
	{

	}
}
