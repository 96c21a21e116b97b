/*
 * Shows one equipment item's icon, name and full description when EquipItemInfo is assigned. On
 * Get it fires an optional callback and then asks the mail manager to claim the package card
 * currently selected in UIPanel_SelectPackage.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Mail/Panel_EquipItemPackageInfo_Popup", "Anchor_Center")]
public class UIPanel_EquipItemPackageInfo_Popup : MonoBehaviour
{
	public delegate void on_Callback();
	on_Callback	_onGetInMailBoxCallBack = null;

    public UIItem_EquipItem equipItem;
    public UILabel label_itemName;
    public UILabel label_itemDesc;

	EquipItemInfo m_EquipItemInfo;
	public EquipItemInfo EquipItemInfo
    {
		get { return m_EquipItemInfo; }
		set 
        { 
            // Assigning redraws the panel at once, but a null value returns early and leaves the
            // previous icon and labels on screen.
            m_EquipItemInfo = value;
			UpdateEquipItemInfo();
        }
    }

	void Awake()
	{
		PanelRoot.Register<UIPanel_EquipItemPackageInfo_Popup>(this);
		UndoRoot.StackPanel<UIPanel_EquipItemPackageInfo_Popup>(this, false);
	}

    void OnDestroy()
    {
		_onGetInMailBoxCallBack = null;

		equipItem = null;
		label_itemName = null;
		label_itemDesc = null;

		m_EquipItemInfo = null;
    }

	void UpdateEquipItemInfo()
    {
		if(m_EquipItemInfo == null)
			return;

		equipItem.equipItemInfo = m_EquipItemInfo;
		equipItem.UpdateInfo();

		label_itemName.text = m_EquipItemInfo.Name;
		label_itemDesc.text = m_EquipItemInfo.Desc(EquipItemInfo.E_DescType.eAll);
    }

    void OnClick_Exit()
    {
        PanelRoot.Hide(this);
    }

    void OnClick_Get()
	{
		// If TryLock fails, the tap is dropped, so repeated taps within 0.4 seconds do nothing.
		if(UITouchBlocker.TryLock(0.4f) == false)
            return;

		// Without a selected card, nothing happens and the callback is not fired; otherwise the
		// callback runs before the claim coroutine starts.
		if(null == PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect)
			return;

		//아이템 받는 이벤트 설정시 보낼 이벤트
		if(_onGetInMailBoxCallBack != null)
			_onGetInMailBoxCallBack ();

		long mail_Index = PanelRoot.Get<UIPanel_SelectPackage>().mail_Index;
		// The selected card's Card_Index is sent together with the mail index to identify which
		// package entry to claim.
		int iCount = PanelRoot.Get<UIPanel_SelectPackage>().CurrentSelect.Card_Index;

		RootScript.StartRootCoroutine(MailManager.instance.Coroutine_GetEquipItemPackage(mail_Index , iCount));
	}

	public void OnGetItemInMailBoxCallback(on_Callback onGetInMailBoxCallBack = null)
	{
		_onGetInMailBoxCallBack = onGetInMailBoxCallBack;
	}
}
