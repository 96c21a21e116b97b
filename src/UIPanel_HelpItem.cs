/*
 * One help entry. OnClick passes m_HelpType to the parent's OnClick_Item, and SetActiveItem picks
 * one background sprite when the given type matches this entry and another otherwise.
 */
using UnityEngine;

public class UIPanel_HelpItem : MonoBehaviour
{
	public UIPanel_Help m_Parent;
	public UIPanel_Help.eHelpType m_HelpType;
	public UISprite m_Background;

	void OnDestroy()
	{
		m_Parent = null;
		m_Background = null;
	}

	public void OnClick()
	{
		m_Parent.OnClick_Item(m_HelpType);
	}

	public void SetActiveItem(UIPanel_Help.eHelpType type)
	{
		if(m_HelpType == type)
			m_Background.spriteName = "s2_btn_default_r";
		else
			m_Background.spriteName = "s2_btn_default_g";
	}
}
