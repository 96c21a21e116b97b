using System.Collections;
using UnityEngine;

/// <summary>
/// Fills a screen's recycling list (a UIDraggablePanel2 over a UIGrid) with rows rows, each filled
/// by updateItem, then lays the grid out and scrolls back to the top. The NGUI panel is made
/// dynamic while rows change and gets its setting back at the end.
/// </summary>
public static class ScreenListFill
{
	public static IEnumerator Coroutine_Fill(MonoBehaviour owner, GameObject dragPanel, GameObject grid, int rows, UIDraggablePanel2.ChangeIndexDelegate updateItem)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(dragPanel);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		UIDraggablePanel2 draggablePanel = dragPanel.GetComponent<UIDraggablePanel2>();
		draggablePanel.RemoveAll();
		yield return owner.StartCoroutine(draggablePanel.Coroutine_Init(rows, updateItem, new WaitForEndOfFrame()));
		while (draggablePanel.InitComplete == false)
			yield return new WaitForEndOfFrame();

		grid.GetComponent<UIGrid>().Reposition();
		draggablePanel.ResetPosition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
}
