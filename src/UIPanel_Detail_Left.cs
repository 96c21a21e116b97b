/*
 * Side panel that shows a hero's status values and can be folded in or out. Setting heroInfo does
 * not refresh anything. Rows are rebuilt only through ReFreshDetailList, and only while the Out
 * object is active. The rebuild clears the draggable panel and then refills it via UpdateItem, as
 * UIPanel_Detail does.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIPanel_Detail_Left : MonoBehaviour
{	
	//-------------------------------------------------------------------
	
	//State
	HeroInfo m_heroInfo = null;
	public HeroInfo heroInfo
	{
		get { return m_heroInfo; }
		set { m_heroInfo = value; }
	}

	/// <summary>
	/// The panel counts as open when the Out object is active.
	/// </summary>
	public bool IsOpen
	{
		get { return Out.activeSelf; }
	}
	
	List<Formula_Status.StatusValueDesc> m_DetailInfoList = new List<Formula_Status.StatusValueDesc>();
	
	//--------------------------------------------------------------------------
	//Ref GameObject
	public GameObject Out;
	public GameObject Button_Detail_Out;
	
	public GameObject DragPanel;
	public GameObject Grid;

	void OnDestroy()
	{
		Out = null;
		Button_Detail_Out = null;
		DragPanel = null;
		Grid = null;

		m_DetailInfoList = null;
		m_heroInfo = null;
	}

	//---------------------------------------------------------------------------
	
	IEnumerator Coroutine_ReFreshDetailList()
	{
		if( m_heroInfo == null )
		{
			yield break;
		}
		
		m_DetailInfoList.Clear();
		var dic = m_heroInfo.formula.currentStatus.Build_StatusValueDesc();
		m_DetailInfoList = new List<Formula_Status.StatusValueDesc>(dic.Values);
		
		yield return StartCoroutine(Coroutine_DeleteAllDetailList());
		yield return StartCoroutine(Coroutine_AddDetailList());
	}
	
	void OnClick_In()
	{
		if(!UITouchBlocker.TryLock(0.4f))
			return;
		
		AudioManager.instance.PlayOneShot(AudioManager.EAudioType.EFFECT_2D_GUI, "btn_push_1");
		Out.SetActive(false);
		Button_Detail_Out.SetActive(true);
	}
	
	void OnClick_Out()
	{
		if(!UITouchBlocker.TryLock(0.4f))
			return;
		
		AudioManager.instance.PlayOneShot(AudioManager.EAudioType.EFFECT_2D_GUI, "btn_push_1");
		// Out is activated before ReFreshDetailList is called, so that the IsOpen check inside it
		// passes.
		Button_Detail_Out.SetActive(false);
		Out.SetActive(true);
		
		ReFreshDetailList();
	}
	
	//Item
	void UpdateItem(UIListItem item, int index)
	{		
		UIItem_Detail keeper = item.Target.GetComponent<UIItem_Detail>();
		if( null != keeper)
		{
			// Row callback. An index beyond the list count is ignored.
			if (index >= m_DetailInfoList.Count) return; 
			keeper.UpdateDetainInfo(m_DetailInfoList[index].valueName, m_DetailInfoList[index].valueString,m_DetailInfoList[index].color);
		}
	}
	
	IEnumerator Coroutine_AddDetailList()
	{		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		bool ws = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_DetailInfoList.Count, UpdateItem, new WaitForEndOfFrame()));		
		// Waits frame by frame for the draggable panel to finish initialising before repositioning
		// the grid and restoring widgetsAreStatic.
		while( false == DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}
		Grid.GetComponent<UIGrid>().Reposition();
		
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = ws;
	}
	
	IEnumerator Coroutine_DeleteAllDetailList()
	{
		
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	
	/// <summary>
	/// When the panel is folded in, this does nothing, so the rows can go stale until OnClick_Out
	/// refreshes them.
	/// </summary>
	public void ReFreshDetailList()
	{
		if (IsOpen)
		{
			StartCoroutine(Coroutine_ReFreshDetailList());
		}
	}

	/// <summary>
	/// Folds the panel in without the touch lock or sound that OnClick_In uses.
	/// </summary>
	public void OnIn()
	{
		if (IsOpen)
		{
			Out.SetActive(false);
			Button_Detail_Out.SetActive(true);
		}
	}
}
