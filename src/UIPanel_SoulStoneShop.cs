/*
 * Shows the player's soul-stone balance and, each time the panel finishes showing, hides
 * Panel_Frame and clears the shop grid before the add step runs. The refresh runs the delete
 * coroutine to completion before the add coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SoulStoneShop", "Anchor_Center")]
public class UIPanel_SoulStoneShop : MonoBehaviour
{
	public UILabel label_SoulStone;
	public GameObject DragPanel;
	public GameObject Grid;
	public GameObject Panel_Frame;
	public GameObject SoulStoneShopItem_Prefab;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_SoulStoneShop>(this);
		GetComponent<ShowHidePanel>().onShowFinished = onStart;
		
		UndoRoot.StackCommand(this, onExit, false);
	}

	private void Update()
	{
		// Reformatted every frame with group separators, so spends made elsewhere show at once.
		label_SoulStone.text = Player_Info.instance.SoulStone.ToString("#,0");
	}

	void OnDestroy()
	{
		label_SoulStone = null;
		DragPanel = null;
		Grid = null;	
		Panel_Frame = null;
		SoulStoneShopItem_Prefab = null;
	}

	private void onStart()
	{
		StartCoroutine(Coroutine_RefreshSoulStoneShopList());
	}
	
	private void onExit()
	{
		PanelRoot.Hide(this);
	}

	IEnumerator Coroutine_RefreshSoulStoneShopList()
	{
		Panel_Frame.SetActive(false);

		yield return StartCoroutine(Coroutine_DeleteAllSoulStoneShopList());

		yield return StartCoroutine(Coroutine_AddSoulStoneShopList());
		
		yield break;
	}
	
	IEnumerator Coroutine_AddSoulStoneShopList()
	{
		yield break;
	}

	IEnumerator Coroutine_DeleteAllSoulStoneShopList()
	{
		var childCount = Grid.transform.childCount;
		// An empty grid returns early without touching the panel's static-widget setting.
		if (childCount <= 0)
			yield break;

		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		// Children are destroyed from last to first so GetChild indexes stay valid as the grid
		// shrinks; DetachChildren then unparents anything left.
		for (int i=childCount - 1; i>=0; i--)
		{
			var childTransform = Grid.transform.GetChild(i);
			if (childTransform == null) continue;
			var child = childTransform.gameObject;
			if (child == null) continue;
			NGUITools.DestroyImmediate(child);
		}
		
		Grid.transform.DetachChildren();
		
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	private void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
}
