/*
 * Keeps a static reference to the live instance, set in Awake and cleared in OnDestroy, and checks
 * through PanelRoot whether a confirm, notice or yes/no message panel is present.
 */
using UnityEngine;

using System;

public class UIMessageBoxPanel : MonoBehaviour
{
#region INSTANCE
	private static UIMessageBoxPanel _instance;
	public static UIMessageBoxPanel instance {  get { return _instance; } }
	
	void Awake ()
	{
		_instance = this;
	}
	
	void OnDestroy ()
	{
		_instance = null;
	}
#endregion

	//--------------gameExitPopup-------
	static void gameExitPopup()
	{
		// Returning early keeps a second exit panel from being shown.
		if (PanelRoot.Contains<UIPanel_GameExit>()){
			return;
		}
		
		PanelRoot.Show<UIPanel_GameExit>();
	}


	public bool IsActivatedMessageBox()
	{
		if (PanelRoot.Contains<UIPanel_Message_Confirm>())
			return true;
		if (PanelRoot.Contains<UIPanel_Message_Notice>())
			return true;
		if (PanelRoot.Contains<UIPanel_Message_YesNo>())
			return true;
		
		return false;
	}
}
