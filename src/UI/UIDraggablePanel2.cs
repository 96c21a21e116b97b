using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scroll list made from one item template: Coroutine_Init makes one item per entry under
/// ItemRoot and lets the caller fill each through the ChangeIndexDelegate; InitComplete turns
/// true once every item is filled.
/// </summary>
public class UIDraggablePanel2 : UIDraggablePanel
{
	public delegate void ChangeIndexDelegate(UIListItem item, int index);

	public GameObject TemplatePrefab;
	public Transform ItemRoot;

	List<UIListItem> m_Items = new List<UIListItem>();
	bool m_InitComplete = false;

	public bool InitComplete { get { return m_InitComplete; } }

	/// <summary>
	/// Replaces the items with count new ones; wait is yielded once after every item is filled.
	/// </summary>
	public IEnumerator Coroutine_Init(int count, ChangeIndexDelegate onChangeIndex, YieldInstruction wait)
	{
		m_InitComplete = false;
		RemoveAll();

		UIListItem prev = null;
		for (int index = 0; index < count; index++)
		{
			GameObject go = (GameObject)Instantiate(TemplatePrefab);
			go.transform.parent = ItemRoot;
			go.transform.localScale = TemplatePrefab.transform.localScale;
			go.SetActive(true);

			UIListItem item = new UIListItem();
			item.Target = go;
			item.Prev = prev;
			if (prev != null)
				prev.Next = item;
			prev = item;

			item.SetIndex(index);
			if (onChangeIndex != null)
				onChangeIndex(item, index);
			m_Items.Add(item);
		}

		if (wait != null)
			yield return wait;
		m_InitComplete = true;
	}

	public void RemoveAll()
	{
		foreach (UIListItem item in m_Items)
		{
			if (item.Target != null)
				Destroy(item.Target);
		}
		m_Items.Clear();
	}

	public int GetItemCount()
	{
		return m_Items.Count;
	}

	public UIListItem GetItem(int index)
	{
		if (index < 0 || index >= m_Items.Count)
			return null;
		return m_Items[index];
	}
}
