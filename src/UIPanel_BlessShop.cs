/*
 * Lists bless shop packages in a grid and sends purchases to Google billing through ShopManager.
 * When the panel starts to show, it checks for unconfirmed Google purchases and rebuilds the list:
 * existing rows are destroyed, package data is loaded if empty, then one prefab row per package is
 * added and given its remaining time by position. Any unconfirmed purchase is reported once the
 * user closes the confirm message.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;


[UIPanelPrefab("Prefabs/UI/Store/Panel_BlessShop", "Anchor_Center")]
public class UIPanel_BlessShop : MonoBehaviour {

	public UIDraggablePanel	Shop_Bless_DragPanel;
	public GameObject		Shop_Bless_Grid;
	public GameObject		Shop_Bless_Prefab;

	private PackageItemInfo m_PremiumItemInfo;

	public System.DateTime testdate = System.DateTime.Now;
	public System.DateTime remainTimeNow = System.DateTime.Now;

	// Awake.
	void Awake() {
		PanelRoot.Register<UIPanel_BlessShop>(this);
		// Registers OnClick_Button_Close with UndoRoot for this panel.
		UndoRoot.StackCommand(this, OnClick_Button_Close);	
		// Both the purchase check and the list rebuild start when showing begins, not when it
		// finishes.
		GetComponent<ShowHidePanel>().onShowBegin = begineStore;
	}

	// 인스턴스 해제.
	void OnDestroy() {
		Shop_Bless_DragPanel = null;
		Shop_Bless_Grid = null;
		Shop_Bless_Prefab = null;

		m_PremiumItemInfo = null;
	}

	void begineStore() {

		// 구글 결재 시스템에 문제가 있던 것은 없는지?(BillingInitializeFailed 응답을 받고 재결재 하지 않은 것이 있다면 구매 확정.)
		StartCoroutine(CheckPurchasedItem());

		StartCoroutine(Coroutine_Refresh_BlessList());
	}
	#region 코루틴, 블레스 리스트 갱신.
	public void Refresh_BlessList() {
		StartCoroutine(Coroutine_Refresh_BlessList());
	}

	IEnumerator Coroutine_Refresh_BlessList() {
		yield return StartCoroutine(Coroutine_DeleteAllBlessList());

		// Package data is created only when BlessInfoList is empty; otherwise the cached list is
		// reused.
		if (0 == ShopManager.instance.BlessInfoList.Count)
		{
			yield return StartCoroutine(ShopManager.instance.Coroutine_CreateGemInfoList());
		}

		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Bless_DragPanel.gameObject);		
		bool widgetsAreStatic = panel.widgetsAreStatic;		
		panel.widgetsAreStatic = false;				

		GameObject itemInfo = null;
		int Count = 0;
		foreach (PackageItemInfo item in  ShopManager.instance.BlessInfoList)
		{
			itemInfo = NGUITools.AddChild(Shop_Bless_Grid,Shop_Bless_Prefab);
			itemInfo.GetComponent<UIBless_ShopItem>().packageItemInfo = item;
			// Count pairs the nth package with the nth remaining-time entry, so that array needs
			// at least as many entries as BlessInfoList.
			itemInfo.GetComponent<UIBless_ShopItem>().remainTime = Player_Info.instance.UserBlessShopRemainTimeExample[Count];
			itemInfo.GetComponent<UIBless_ShopItem>().UpdateInfo();
			Count++;
		}
		
		Shop_Bless_DragPanel.ResetPosition();
		Shop_Bless_Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();		
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllBlessList() {
		int childCount = Shop_Bless_Grid.transform.childCount;
		if (childCount <= 0) 	yield break;				
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Shop_Bless_DragPanel.gameObject);		
		bool widgetsAreStatic = panel.widgetsAreStatic;		
		panel.widgetsAreStatic = false;

		// Walking from the last child down keeps the lower indices valid while children are
		// destroyed immediately.
		for (int i = childCount - 1; i >= 0; --i) {
			Transform childTransform = Shop_Bless_Grid.transform.GetChild(i);
			if (null == childTransform)	continue;
			
			GameObject child = childTransform.gameObject;
			if (null == child) {
				continue;
			}

			NGUITools.DestroyImmediate(child);
		}		
		// DetachChildren unparents anything still under the grid, leaving it with no children.
		Shop_Bless_Grid.transform.DetachChildren();
		
		panel.widgetsAreStatic = widgetsAreStatic;
		yield break;
	}
	#endregion

	IEnumerator CheckPurchasedItem() {		
		// 게스트 상태로 로그인시 불확정 복원 상태 체크시 실제로는 게스트 및 로그아웃(찌꺼기로 저장된 불확정 복원이 발견된다.)
		if (GameOption.isGuestLogin)
		{
			// Guest logins only get a warning message; the pending-purchase check below still
			// runs.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.State.GuestLoginWanning"));
		}

		GooglePurchaseTemplate[] purchased = MarketService.instance.googlePlay.CheckRemainInAppPurchased();
		// When pending purchases exist, a confirm message is shown and closing it calls
		// OnPurchasedItemConsumeOk.
		if(purchased.Length > 0){
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Shop.PurchasedRemain");
			PanelRoot.Get<UIPanel_Message_Confirm>().gameObject.GetComponent<UIShowHidePanelAlphaScale>().onHideFinished = OnPurchasedItemConsumeOk;			
		}
		yield break;
	}

	void OnPurchasedItemConsumeOk() {

		// 구글 스토어에 결재 확정되지 않은 것이 있는지 검사하여 보냄.
		// PSR-C109(강제 결재를 빙 자료 생신 문제로 수행 하지 않음에 따라 불환정 전표가 지속적으로 남게 됨, 결재 테이블에 추가함.)
		GooglePurchaseTemplate[]  _temp = MarketService.instance.googlePlay.CheckRemainInAppPurchased();

		// The list is read again after the message closes, and only its first pending purchase is
		// sent to the purchase record call, with an empty last argument.
		if(_temp.Length>0)
			StartCoroutine(ShopManager.instance.OnPurchasedRecord_Google(_temp[0].SKU, _temp[0].developerPayload,_temp[0].orderId, _temp[0].purchaseData, _temp[0].signature, string.Empty));			
	}

	public void BuyBless(string i_storeProductId, int i_quantity, int i_bonusQuantity, int i_price,string i_shopType) {
		// Only the product id and shop type are passed to Buy_Google; a tap within the lock window
		// is dropped.
		if (false == UITouchBlocker.TryLock(0.4f)) return;
		ShopManager.instance.Buy_Google(i_storeProductId,i_shopType);
	}

	// 버튼, 닫기.
	void OnClick_Button_Close() {
		PanelRoot.Hide<UIPanel_BlessShop>();
	}

	public void BuyBless(PackageItemInfo packageItemInfo)
	{
		m_PremiumItemInfo = packageItemInfo;

		// Only packages with cash_type "C" are bought through Google; other types do nothing here.
		if(m_PremiumItemInfo.cash_type == "C" )
		{
			ShopManager.instance.Buy_Google(m_PremiumItemInfo.product_id, m_PremiumItemInfo.shop_type);
		}				
	}
	
	void Premium_OK()
	{
	}
	
	
	void OnClick_SubscriptionRetraction()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;
		// Opens the subscription URL from SystemValue, guarded by the same touch lock.
		Application.OpenURL(SystemValue.subscriptionRetraction_url);
	}

}
