/*
 * Confirmation popup for claiming one entry of a mailed package. ShowMessage sets the message,
 * shows either the material or the equipment preview, and records which kind it showed in
 * packageType. OnClick_Yes reads mail_Index and the selected card's Card_Index from
 * UIPanel_SelectPackage and starts the MailManager claim coroutine that matches packageType. Awake
 * hides both previews so that only the one ShowMessage turns on is visible.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Mail/Panel_PackageItem_Popup", "Anchor_Center")]
public class UIPanel_PackageItem_Popup : MonoBehaviour
{	
	public enum ePackageType
	{
		None,
		Material,
		Equipitem
	}
	
	// -------------------------------------------------------------------------
	// Variables 
	// -------------------------------------------------------------------------
	public UIItem_Material		Item_Material;
	public UIItem_EquipItem		Item_EquipItem;	
	public UILabel				Label_messageTxt;	
	
	/// <summary>
	/// ShowMessage sets this. It stays None when neither item is passed, and then Yes sends no
	/// request.
	/// </summary>
	private ePackageType		packageType = ePackageType.None;
			
	// -------------------------------------------------------------------------
	// Functions
	// -------------------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_PackageItem_Popup>(this);	
		
		UndoRoot.StackPanel<UIPanel_PackageItem_Popup>(this, false);	
		
		Item_Material.transform.gameObject.SetActive(false);
		Item_EquipItem.transform.gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		Label_messageTxt = null;
		Item_EquipItem = null;
		Item_Material = null;
	}
	
	void OnClick_Yes()
	{		
		// The tap is ignored when the touch lock can't be taken. This keeps a quick second tap
		// from starting a second claim.
		if(UITouchBlocker.TryLock(1.5f) == false)
			return;
			
		// Without a selected card there is no card index to claim, so nothing is sent.
		if(null == PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect)
			return;

		long mail_Index = PanelRoot.Get<UIPanel_SelectPackage>().mail_Index;
		// Card_Index is the 1-based position given to the card when the selection list was built.
		int	cardIndex = PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect.Card_Index;
		
		// None falls through to default, so only a type recorded by ShowMessage leads to a
		// request.
		switch(packageType)
		{
		case ePackageType.Material:	
			{
				RootScript.StartRootCoroutine( MailManager.instance.Coroutine_GetFragmentItemPackage(mail_Index, cardIndex) );
			}
			break; 
		case ePackageType.Equipitem:
			{
				RootScript.StartRootCoroutine( MailManager.instance.Coroutine_GetEquipItemPackage(mail_Index, cardIndex) );
			}
			break;
		default:
			break;
		}		
	}
	
	void OnClick_No()
	{
		if(UITouchBlocker.TryLock(0.4f) == false)
			return;
			
		PanelRoot.Hide(this);
	}
		
	/// <summary>
	/// Each button's child named "Label" is looked up by name and its text is set. A missing button
	/// or label is skipped without error.
	/// </summary>
	void setButtonText(string i_strYes, string i_strNo)
	{		
		Transform tr_Yes = gameObject.transform.FindChild("Button_Yes");
		if(tr_Yes)
		{
			Transform tr_label = ((Transform)tr_Yes).transform.FindChild("Label");
			
			if(tr_label)
			{
				tr_label.GetComponent<UILabel>().text = i_strYes;
			}
		}
		
		Transform tr_No = gameObject.transform.FindChild("Button_No");
		if(tr_No)
		{
			Transform tr_label = ((Transform)tr_No).transform.FindChild("Label");
			
			if(tr_label)
			{
				tr_label.GetComponent<UILabel>().text = i_strNo;
			}
		}
	}
	
	public void ShowMessage(string i_Msg, MaterialItemInfo materialItem = null, EquipItemInfo equipItem = null)
	{		
		Label_messageTxt.text = i_Msg;
		
		gameObject.SetActive(true);

		// If both items are passed, the material item is used. The equipment item is used only
		// when the material item is null.
		if(materialItem != null)
		{
			if(Item_Material != null)
			{
				Item_Material.transform.gameObject.SetActive(true);

				Item_Material.itemInfo = materialItem;
				Item_Material.UpdateInfo();

				packageType = ePackageType.Material;
			}
		}
		else if(equipItem != null)
		{
			// If the matching preview widget is unassigned, nothing is shown and packageType keeps
			// its previous value.
			if(Item_EquipItem != null)
			{
				Item_EquipItem.transform.gameObject.SetActive(true);

				Item_EquipItem.equipItemInfo = equipItem;
				Item_EquipItem.UpdateInfo();

				packageType = ePackageType.Equipitem;
			}
		}
		
		// The button captions are reset to the default localized Yes/No on each call.
		setButtonText(LocaleString.Find("Lobby.Button.Yes.Default"), LocaleString.Find("Lobby.Button.No.Default"));
	}	
}
