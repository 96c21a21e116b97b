/*
 * Displays a hero record's name and description. Assigning heroInfo redraws the panel, and null is
 * ignored. Closing goes through UIPanel_HeroBook_Preview.Synopsis_Close rather than hiding this
 * panel directly, and is guarded by a 0.4-second touch lock.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/HeroBook/Panel_HeroSynopsis", "Anchor_Center")]
public class UIPanel_HeroSynopsis : MonoBehaviour 
{
	public UILabel label_Name;
	public UILabel label_Desc;
	
	private HeroInfo m_heroInfo = null;
	public HeroInfo heroInfo
	{
		get
		{
			return m_heroInfo;
		}
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}
	
	void Awake()
	{
		PanelRoot.Register(this);
	}

	void OnDestroy()
	{
		label_Name = null;
		label_Desc = null;	
		
		m_heroInfo = null;
	}

	private void UpdateHeroInfo()
	{
		if (m_heroInfo == null)
		{
			return;
		}

		label_Name.text = m_heroInfo.recordHeroInfo.Name;
		label_Desc.text = m_heroInfo.recordHeroInfo.Desc;
	}
	
	void OnClick_Button_Synopsis_Close()
	{
		if (false == UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		PanelRoot.Get<UIPanel_HeroBook_Preview>().Synopsis_Close();
	}
}
