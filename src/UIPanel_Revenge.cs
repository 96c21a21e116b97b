/*
 * Lists arena battle records in a recycling draggable panel. A refresh clears the panel, then
 * initializes it with the record count and UpdateItem as the per-row fill callback. It waits for
 * initialization to finish and then lays the grid out again.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Arena/Panel_Revenge", "Anchor_Center")]
public class UIPanel_Revenge : MonoBehaviour
{
	public GameObject Grid;
	public GameObject DragPanel;

	void Awake()
	{
		PanelRoot.Register(this);
		UndoRoot.StackPanel<UIPanel_Revenge>(this);
	}

	void OnDestroy()
	{
		Grid = null;
		DragPanel = null;
	}

	/// <summary>
	/// Callers must run this through StartCoroutine; removal finishes before any rows are added.
	/// </summary>
	public IEnumerator Coroutine_ReFreshList() 
	{
		yield return StartCoroutine(Coroutine_DeleteAllList());
		yield return StartCoroutine(Coroutine_AddList());
	}

	void UpdateItem(UIListItem item, int index)
	{	
		// Rows past the end of BattleRecordList are left as they are.
		if(index >= ArenaManager.instance.BattleRecordList.Count)
		{
			return;
		}

		UIItem_Revenge revenge_panel = item.Target.GetComponent<UIItem_Revenge>();

		if(null != revenge_panel)
		{
			revenge_panel.BattleRecordInfo = ArenaManager.instance.BattleRecordList[index];
			revenge_panel.Update_RevengeInfo();
		}
	}

	

	IEnumerator Coroutine_AddList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		// widgetsAreStatic is switched off during the rebuild and restored from this saved value
		// at the end.
		bool widgetsAreStatic = panel.widgetsAreStatic;

		panel.widgetsAreStatic = false;

		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().
									Coroutine_Init(ArenaManager.instance.BattleRecordList.Count,
									new UIDraggablePanel2.ChangeIndexDelegate(this.UpdateItem),
									new WaitForEndOfFrame()));

		while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete) yield return new WaitForEndOfFrame();

		{
			Grid.GetComponent<UIGrid>().Reposition();
			DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
		}

		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	IEnumerator Coroutine_DeleteAllList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}

	private void	OnClick_Exit()
	{
		if( !UITouchBlocker.TryLock( 0.4f ) )
		{
			return;
		}
		
		PanelRoot.Hide( this );
	}
}
