/*
 * Mileage shop panel. Start loads mileage shop data, rebuilds the reward list, fills the current
 * and total mileage labels, shifts each sprite left of its label and shows the remaining time.
 * Update refreshes that countdown once per second. When the countdown reaches zero, Update starts
 * a reload through resetTime and reFreshCheckTime, and timeCheck keeps the reset text shown until
 * the reload finishes.
 */
using System;
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Mileage/Panel_Mileage", "Anchor_Center")]
public class UIPanel_Mileage : MonoBehaviour {

	public UIDraggablePanel DraggablePanel_MileageReward;
	public GameObject Grid_MileageReward;
	public GameObject Prefab_MileageReward;
	
	public GameObject Sprite_Mileage;
	public UILabel Label_Mileage;
	public UILabel Label_RemainTime;
	public GameObject Sprite_TotalMileage;
	public UILabel Label_TotalMileage;
	
	private float SpriteMileag_x;
	/// <summary>
	/// Starts at 2 so the first Update passes the one-second throttle immediately.
	/// </summary>
	float deltaTime = 2f;
	
	bool timeCheck = false;
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_Mileage>(this, null);
		// Closing through the undo stack calls OnClick_Button_Close, which hides the panel.
		UndoRoot.StackCommand(this, OnClick_Button_Close, false);
	}
	
	IEnumerator Start()
	{
		timeCheck = false;
		
		yield return StartCoroutine(Player_Info.instance.Coroutine_ReadEventMileageShop());
		
		yield return StartCoroutine(Coroutine_Refresh_MileageReward());

		Label_Mileage.text = Player_Info.instance.UserMileage.ToString();
		Label_TotalMileage.text = Player_Info.instance.TotalMileage.ToString();
		SpriteMileag_x = 615f;
		// Shifts the sprite left from x 615 by the label's width (relativeSize.x times scale): a
		// relative width of 3 at scale 20 gives x 555.
		Sprite_Mileage.transform.localPosition = new Vector3(SpriteMileag_x -  Label_Mileage.relativeSize.x * Label_Mileage.transform.localScale.x, Sprite_Mileage.transform.localPosition.y, Sprite_Mileage.transform.localPosition.z);
		Sprite_TotalMileage.transform.localPosition = new Vector3(70f - Label_TotalMileage.relativeSize.x * Label_TotalMileage.transform.localScale.x,0, 0);

		TimeSpan remainSpan = Player_Info.instance.MileageRemainTime - Player_Info.instance._serverDateTime.GetServerDateTime();
		// The localized format takes days, hours, minutes and seconds as arguments 0 to 3.
		Label_RemainTime.text = string.Format(LocaleString.Find("Shop.MileageShop.RemainTime"),remainSpan.Days,remainSpan.Hours,remainSpan.Minutes,remainSpan.Seconds);
	}
	
	void Update()
	{
		deltaTime += Time.deltaTime;
		
		// The throttle accumulates scaled time, so it does not advance while Time.timeScale is 0.
		if(1f > deltaTime)
		{
			return;
		}
		if(!Player_Info.instance.MileageUpdateTime)
		{
			deltaTime = 0f;
			Label_RemainTime.text = LocaleString.Find("Lobby.Mileage.ResetTime");
			return;
		}
		
		TimeSpan remainSpan = Player_Info.instance.MileageRemainTime - Player_Info.instance._serverDateTime.GetServerDateTime();
		
		if(!timeCheck)
		{
			// At zero or less the reload starts once; timeCheck stays true until reFreshCheckTime
			// ends, so later ticks show the reset text instead of a negative countdown.
			if(0 >= remainSpan.TotalSeconds)
			{
				resetTime();
				deltaTime = 0;
				return;
			}
			Label_RemainTime.text = string.Format(LocaleString.Find("Shop.MileageShop.RemainTime"),remainSpan.Days,remainSpan.Hours,remainSpan.Minutes,remainSpan.Seconds);
		}
		else
		{
			Label_RemainTime.text = LocaleString.Find("Lobby.Mileage.ResetTime");
		}
		
		deltaTime = 0f;
	}
	
	void OnDestroy()
	{
		DraggablePanel_MileageReward = null;
		Grid_MileageReward = null;
		Prefab_MileageReward = null;

		Sprite_Mileage = null;
		Label_Mileage = null;
		Label_RemainTime = null;
		Sprite_TotalMileage = null;
		Label_TotalMileage = null;
	}
	
	void resetTime()
	{
		timeCheck = true;
		
		StartCoroutine(reFreshCheckTime());
	}
	
	IEnumerator reFreshCheckTime()
	{
		yield return StartCoroutine(Player_Info.instance.Coroutine_ReadEventMileageShop());
		
		timeCheck = false;
		
		// Only the mileage text is refreshed here; sprite positions are recomputed by
		// RefreshMileage.
		Label_Mileage.text = Player_Info.instance.UserMileage.ToString();
	}
	
	public void RefreshMileage()
	{
		Label_Mileage.text = Player_Info.instance.UserMileage.ToString();
		// Relies on SpriteMileag_x, which Start sets to 615 after its coroutines finish; before
		// that it is 0.
		Sprite_Mileage.transform.localPosition = new Vector3(SpriteMileag_x -  Label_Mileage.relativeSize.x * Label_Mileage.transform.localScale.x, Sprite_Mileage.transform.localPosition.y, Sprite_Mileage.transform.localPosition.z);
		
		Label_TotalMileage.text = Player_Info.instance.TotalMileage.ToString();
		Sprite_TotalMileage.transform.localPosition = new Vector3(70f - Label_TotalMileage.relativeSize.x * Label_TotalMileage.transform.localScale.x,0, 0);
	}
	
	public void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}

	public IEnumerator Coroutine_Refresh_MileageReward()
	{
		yield return StartCoroutine(Coroutine_DeleteAllTabList());
		
		// With MileageUpdateTime false, the list stays empty after the old entries are removed.
		if(!Player_Info.instance.MileageUpdateTime)
			yield break;
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DraggablePanel_MileageReward.gameObject);
		// The panel's widgetsAreStatic flag is cleared while children are added and restored after
		// Refresh.
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject itemInfo = null;

		// An empty MileageItemInfoList is filled first; then each entry gets one prefab child,
		// which receives its info and an UpdateInfo call.
		if(ShopManager.instance.MileageItemInfoList.Count == 0)
		{
			yield return StartCoroutine(ShopManager.instance.Coroutine_CreateMileageList());
		}
		for(int i = 0; i < ShopManager.instance.MileageItemInfoList.Count; ++i)
		{
			itemInfo = NGUITools.AddChild(Grid_MileageReward, Prefab_MileageReward);
			itemInfo.GetComponent<UIEvent_Mileage_ShopItem>().shopItemInfo = ShopManager.instance.MileageItemInfoList[i];
			itemInfo.GetComponent<UIEvent_Mileage_ShopItem>().UpdateInfo ();
		}

		DraggablePanel_MileageReward.ResetPosition();
		Grid_MileageReward.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	private IEnumerator Coroutine_DeleteAllTabList()
	{
		int childCount = Grid_MileageReward.transform.childCount;
		if(childCount <= 0)
			yield break;
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DraggablePanel_MileageReward.gameObject);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		// Walks from the last child down because DestroyImmediate removes each child at once,
		// which would shift later indices in a forward loop.
		for(int i = childCount - 1; i >= 0 ; --i)
		{
			Transform childTransform = Grid_MileageReward.transform.GetChild(i);
			if(childTransform == null)
				continue;
			GameObject child = childTransform.gameObject;
			if(child == null)
				continue;
			
			NGUITools.DestroyImmediate(child);
		}
		Grid_MileageReward.transform.DetachChildren();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
}
