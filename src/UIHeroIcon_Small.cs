/*
 * Small hero portrait. Setting heroInfo redraws it at once. A null hero or hero record shows
 * sprite "000" and hides the class icon. A click opens the simple hero popup when it is allowed.
 */
using UnityEngine;

public class UIHeroIcon_Small : MonoBehaviour
{
	public UITextureFromAssetBundle sprite_Item;
	public GameObject ClassIcon;
	
	HeroInfo m_heroInfo;
	public HeroInfo heroInfo
	{
		get
		{
			return m_heroInfo;
		}
		set
		{
			m_heroInfo = value;
			UpdateInfo();
		}
	}
	
	public bool ShowHeroPopUp = true;
	
	void OnDestroy()
	{
		sprite_Item = null;
		ClassIcon = null;
		
		m_heroInfo = null;
	}

	void OnButton_Click()
	{
		// Clicks are ignored until the select-character notice has ended, on a null hero, or while
		// the touch lock is taken.
		if (SceneState_SelectChar.instance.isAfterNoticeEnded == false) {
			return;
		}
	
		if (m_heroInfo == null) {
			return;
		}
		
		if (UITouchBlocker.TryLock(0.4f) == false) {
			return;
		}
		
		if (ShowHeroPopUp) {
			PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_heroInfo;
		}
    }
	
	public void UpdateInfo()
	{
		if (m_heroInfo == null || m_heroInfo.recordHeroInfo == null) {
			ClassIcon.SetActive(false);
			sprite_Item.spriteName = "000";
		} else {			
			ClassIcon.SetActive(true);
			UIClassIcon classIconScript = ClassIcon.GetComponent<UIClassIcon>();
			if (classIconScript != null) {
				// The essence step is cast to byte for the class icon.
				classIconScript.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
			}
			
			sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
		}
	}
}
