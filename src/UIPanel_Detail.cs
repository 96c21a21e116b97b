/*
 * Lists the detail values of a hero in a scrollable panel, as hero status, rune values or
 * equipment values. Assigning heroInfo starts Coroutine_ReFreshDetailList. That coroutine picks
 * one of the three lists by CurrentDetailType, sets the title, clears the draggable panel and
 * rebuilds it. UIDraggablePanel2 calls UpdateItem for each row index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Panel_Detail", "Anchor_Center")]
public class UIPanel_Detail : MonoBehaviour {
	public enum eDetailType
	{
		eNone,
		eHero,
		eRune,
		eEquipItem,
	};
	
	//-------------------------------------------------------------------
	
	//State
	eDetailType currentDetailType = eDetailType.eNone;
	/// <summary>
	/// Must be set before heroInfo is assigned. The refresh coroutine reads it in its switch, and
	/// that switch runs before the coroutine's first yield.
	/// </summary>
	public eDetailType CurrentDetailType
	{
		get { return currentDetailType; }
		set { currentDetailType = value; }
	}
	
	HeroInfo m_heroInfo = null;
	List<Formula_Status.StatusValueDesc> m_DetailInfoList = new List<Formula_Status.StatusValueDesc>();
	List<Formula_Value.ValueDesc> m_DetailRuneInfoList = new List<Formula_Value.ValueDesc>();
	List<Formula_Value.ValueDesc> m_DetailEquipmentInfoList = new List<Formula_Value.ValueDesc>();
	
	public HeroInfo heroInfo
	{
		get { return m_heroInfo; }
		set 
		{ 
			// Any assignment, even the same hero, triggers a full rebuild. Assigning null stops
			// the refresh without clearing the rows already shown.
			m_heroInfo = value;
			startRefreshDetailList();
		}
	}
	
	//--------------------------------------------------------------------------
	//Ref GameObject
	public UILabel	Label_title;
	public GameObject DragPanel;
	public GameObject Grid;
	
	void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackPanel(this);
	}

	void OnDestroy()
	{
		Label_title = null;
		DragPanel = null;
		Grid = null;

		m_DetailInfoList = null;
		m_DetailRuneInfoList = null;
		m_DetailEquipmentInfoList = null;
		
		m_heroInfo = null;
	}

	//---------------------------------------------------------------------------
	
	void startRefreshDetailList()
	{
		StartCoroutine(Coroutine_ReFreshDetailList());
	}
	
	IEnumerator Coroutine_ReFreshDetailList()
	{
		if( m_heroInfo == null )
		{
			yield break;
		}
		
		m_DetailInfoList.Clear();
		m_DetailRuneInfoList.Clear(); 
		m_DetailEquipmentInfoList.Clear();
		
		// With eNone no list is filled and the title is not changed.
		switch(currentDetailType)
		{
		case eDetailType.eHero:
			Label_title.text = LocaleString.Find("Common.HeroDetail");
			var dic = m_heroInfo.formula.currentStatus.Build_StatusValueDesc();
			m_DetailInfoList = new List<Formula_Status.StatusValueDesc>(dic.Values);
			break;
		case eDetailType.eRune:
			Label_title.text = LocaleString.Find("Common.RuneDetail");
			var dicValue = m_heroInfo.formula.currentStatus.formulaValueRune.Build_ValueDesc();
			m_DetailRuneInfoList = new List<Formula_Value.ValueDesc>(dicValue.Values);
			break;
		case eDetailType.eEquipItem:
			Label_title.text = LocaleString.Find("Common.EquipItemDetail");
			var dicEquipValue = m_heroInfo.formula.currentStatus.formulaValueEquipment.Build_ValueDesc();
			m_DetailEquipmentInfoList = new List<Formula_Value.ValueDesc>(dicEquipValue.Values);
			break;
		}
		
		// Runs in sequence: the old rows are removed before the new rows are created for the
		// selected list.
		yield return StartCoroutine(Coroutine_DeleteAllDetailList());
		yield return StartCoroutine(Coroutine_AddDetailList());
	}

	void OnClick_Confirm()
	{
		PanelRoot.Hide(this);
	}

	//Item
	void UpdateItem(UIListItem item, int index)
	{		
		// Row callback. An index beyond the active list is ignored. Only hero status rows pass a
		// colour to UpdateDetainInfo.
		UIItem_Detail keeper = item.Target.GetComponent<UIItem_Detail>();
		if( null != keeper)
		{
			switch(currentDetailType)
			{
			case eDetailType.eHero:
				if (index >= m_DetailInfoList.Count) return;
				keeper.UpdateDetainInfo(m_DetailInfoList[index].valueName, m_DetailInfoList[index].valueString,m_DetailInfoList[index].color);				
				break;
			case eDetailType.eRune:
				if (index >= m_DetailRuneInfoList.Count) return;
				keeper.UpdateDetainInfo(m_DetailRuneInfoList[index].valueName, m_DetailRuneInfoList[index].valueString);				
				break;
			case eDetailType.eEquipItem:
				if (index >= m_DetailEquipmentInfoList.Count) return;
				keeper.UpdateDetainInfo(m_DetailEquipmentInfoList[index].valueName, m_DetailEquipmentInfoList[index].valueString);				
				break;			
			}
		}
	}
	
	IEnumerator Coroutine_AddDetailList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		// widgetsAreStatic is turned off during the rebuild and restored to its saved value at the
		// end.
		bool ws = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		switch(currentDetailType)
		{
		case eDetailType.eHero:	
			yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_DetailInfoList.Count, UpdateItem, new WaitForEndOfFrame()));
			break;
		case eDetailType.eRune:
			yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_DetailRuneInfoList.Count, UpdateItem, new WaitForEndOfFrame()));
			break;
		case eDetailType.eEquipItem:
			yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_DetailEquipmentInfoList.Count, UpdateItem, new WaitForEndOfFrame()));
			break;			
		}
		
		// Polls once per frame until the draggable panel reports that it is initialised. Only then
		// is the grid repositioned and the scroll position reset.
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
		
		// Removes the rows synchronously. The yield break only lets the caller wait on it as a
		// coroutine.
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
	
	/// <summary>
	/// Reruns the full refresh for the current detail type and hero, whatever that type is.
	/// </summary>
	public void ReFreshRuneList()
	{
		StartCoroutine(Coroutine_ReFreshDetailList());
	}
}
