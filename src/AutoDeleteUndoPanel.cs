/*
 * Destroying this object removes the stored panel type from the undo stack, unless UnlinkPanel
 * cleared it beforehand.
 */
using UnityEngine;
using System;

public class AutoDeleteUndoPanel : MonoBehaviour
{
	private Type panelType;

	public void SetPanel(Type type, MonoBehaviour script)
	{
		panelType = type;
	}

	public void UnlinkPanel()
	{
		this.panelType = null;
	}

	void OnDestroy()
	{
		if (this.panelType == null)
			return;
		UndoRoot.RemovePanelFromStack(this.panelType);
	}
}
