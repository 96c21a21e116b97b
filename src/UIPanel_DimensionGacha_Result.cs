/*
 * Shows up to five gacha materials. Once the show transition finishes, each slot's TweenRotation
 * is played in turn, 0.2 seconds apart. The last effect is activated together with the last slot.
 * SetMaterial fills the slots and can be called before the show transition ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/Store/Panel_DimensionGacha_Result", "Anchor_Center")]
public class UIPanel_DimensionGacha_Result : MonoBehaviour
{	
	[SerializeField]
	GameObject	fxBackEffect = null;

	[SerializeField]
	GameObject	fxLastEffect = null;

	[SerializeField]
	UIItem_Material[]	MaterialList = new UIItem_Material[5];

	void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackCommand(this, OnClose);
		// The flip sequence waits for the show animation to end instead of starting in Start.
		GetComponent<UIShowHidePanelAlphaScale>().onShowFinished = onEffect;
	}

	void Start()
	{
		fxBackEffect.SetActive(true);
	}

	void OnClose()
	{
		PanelRoot.Hide(this);		
	}
	void Update()
	{
	}

	void onEffect()
	{
		StartCoroutine(Coroutine_OnEffect());
	}

	IEnumerator Coroutine_OnEffect()
	{
		for( int i=0;i<MaterialList.Length;i++)
		{
			// The last effect is switched on at the same time as the final slot starts turning.
			if (i == MaterialList.Length - 1)
			{
				//마지막것
				fxLastEffect.SetActive(true);
			}
			MaterialList[i].GetComponent<TweenRotation>().enabled = true;
			MaterialList[i].GetComponent<TweenRotation>().Play(true);
			yield return new WaitForSeconds(0.2f);
		}
	}

	void OnDestroy()
	{
		MaterialList = null;
	}

	/// <summary>
	/// ItemList must have at least as many entries as MaterialList. A null entry leaves its slot
	/// unchanged.
	/// </summary>
	public void SetMaterial(MaterialItemInfo[] ItemList)
	{
		for( int i=0;i<MaterialList.Length;i++)
		{
			if (ItemList[i] != null)
			{
				MaterialList[i].itemInfo = ItemList[i];
				MaterialList[i].UpdateInfo();
			}
		}
		Refresh_UpdateItemList();
	}
	
	public void Refresh_UpdateItemList()
	{
	}


	//##################################################
	//############### Button handling ##################	
	//##################################################

	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}

	public void showLastFx()
	{
		fxLastEffect.SetActive(true);
	}
}
