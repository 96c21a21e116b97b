/*
 * Keeps a rune list and rebuilds a virtualised scroll list for it through UIDraggablePanel2. A
 * refresh blocks touch and shows a loading panel, then waits one frame. It sorts the list by the
 * rune book panel's class ordering, clears the rows and re-initialises the panel with the count
 * and UpdateItem. Finally it updates the count label and unblocks. UpdateItem binds a reused row
 * to the rune at a given index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGrid_RuneList : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;
	
	public UICheckbox CheckBox;
	public GameObject NewSticker;
	public UILabel label_Count;
	
	List<RuneInfo> m_RuneInfoList = new List<RuneInfo>();
	/// <summary>
	/// Returns the live list. Callers change it and then call ReFreshRuneList.
	/// </summary>
	public List<RuneInfo> RuneInfoList
	{
		get
		{
			return m_RuneInfoList;
		}
	}
	
	void OnEnable()
	{
		// An empty list is not rebuilt on enable.
		if (m_RuneInfoList.Count != 0) {
			ReFreshRuneList();
		}
	}
	
	void OnDestroy()
	{
		DragPanel = null;
		Grid = null;
		
		CheckBox = null;
		NewSticker = null;
		label_Count = null;
		
		
		m_RuneInfoList = null;
	}
	
	public IEnumerator Coroutine_ReFreshRuneList()
	{
		Player_Info.instance.useTouch(false);
		PanelRoot.Show<UIPanel_SyncLoading>();
		yield return new WaitForEndOfFrame();
		
		// Any other enum value leaves the current order unchanged.
		switch (PanelRoot.Get<UIPanel_RuneBook>().CurrentLowUpper) {
			case UIPanel_RuneBook.eSortClassLowUpper.eClassLow:
				m_RuneInfoList.Sort(new RuneInfoComparer_Class());
				break;
			case UIPanel_RuneBook.eSortClassLowUpper.eClassUpper:
				m_RuneInfoList.Sort(new RuneInfoComparer_Class_Upper());
				break;
			case UIPanel_RuneBook.eSortClassLowUpper.eClassSame:
				m_RuneInfoList.Sort(new RuneInfoComparer_Class_Same());
				break;
		}
		// Clearing finishes before adding, so the panel is empty before it is rebuilt.
		yield return StartCoroutine( Coroutine_DeleteAllRuneList() );
		yield return StartCoroutine( Coroutine_AddRuneList() );
		
		label_Count.text = m_RuneInfoList.Count.ToString();
		
		PanelRoot.Hide<UIPanel_SyncLoading>();
		Player_Info.instance.useTouch(true);
	}
	
    void UpdateItem(UIListItem item, int index)
    {
		// A row whose index is past the list keeps whatever it already shows.
		if (index >= m_RuneInfoList.Count) {
			return;
		}
		
		UIitem_RuneInfo rune = item.Target.GetComponent<UIitem_RuneInfo>();
		if (rune != null) {
			if (rune.runeInfo != null)
			{
				// A row is rebound only when the rune Index differs. A changed rune with the same
				// Index is not redrawn.
				if (rune.runeInfo.Index != m_RuneInfoList[index].Index) {
					rune.runeInfo = m_RuneInfoList[index];
					rune.UpdateInfo();
				}
			} 
			else
			{
				rune.runeInfo = m_RuneInfoList[index];
				rune.UpdateInfo();
			}
		}
	}
	
	IEnumerator Coroutine_AddRuneList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		// Passes the count and UpdateItem callback, then polls InitComplete once per frame end
		// until the panel is ready.
		yield return StartCoroutine( DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_RuneInfoList.Count, UpdateItem, new WaitForEndOfFrame()) );
		
		while ( DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false ) {
			yield return new WaitForEndOfFrame();
		}
		
		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_DeleteAllRuneList()
	{
		// Clears through the UIDraggablePanel2 on the DragPanel's panel object.
		UIPanel panel = DragPanel.GetComponent<UIPanel>();

		panel.GetComponent<UIDraggablePanel2>().RemoveAll();

		yield break;
	}
	
	public void ReFreshRuneList()
	{
		StartCoroutine( Coroutine_ReFreshRuneList() );
	}
}
