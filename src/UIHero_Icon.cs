/*
 * Hero icon showing sprite, frame, type and class icons, level, enchant level and an optional
 * event marker. Setting heroInfo redraws it. A null hero blanks the icon. A click opens the simple
 * hero popup, except for level 0 heroes or while the network arena panel is ready.
 */
using UnityEngine;

public class UIHero_Icon : MonoBehaviour
{
	public UITextureFromAssetBundle sprite_Item;
	public UITextureFromAssetBundle sprite_Frame;
	public GameObject TypeIcon;
	public GameObject ClassIcon;
	
	public UILabel label_LV;
	public UILabel label_add;
	
	/// <summary>
	/// Blanks the level text only; the label colour is left as it was.
	/// </summary>
	public bool hideLV = false;
	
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
	
	void OnDestroy()
	{
		sprite_Item = null;
		sprite_Frame = null;
		TypeIcon = null;
		ClassIcon = null;
		
		label_LV = null;
		label_add = null;
		

		sprite_event = null;
		
		m_heroInfo = null;
	}
	
	public void UpdateInfo()
	{
		// The frame sprite is not reset here, so it keeps the last hero's frame.
		if (m_heroInfo == null) {
			ClassIcon.SetActive(false);
			sprite_Item.spriteName = "000";
			TypeIcon.SetActive(false);
			label_LV.text = string.Empty;
			label_add.text = string.Empty;
			
			if (sprite_event != null) {
				sprite_event.SetActive(false);
			}
		} else {
			// A non-null hero must have recordHeroInfo set, since no check is made here.
			ClassIcon.SetActive(true);
			TypeIcon.SetActive(true);
			
			TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
			ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
			
			sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			sprite_Frame.spriteName  = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
			
			if (hideLV) {
				label_LV.text = string.Empty;
			}
			else
			{
				label_LV.text = "Lv." + m_heroInfo.lv.ToString();
				// Purple once transcended (step > 0), yellow otherwise.
				if (m_heroInfo.transcend_Step > 0) {
					label_LV.color = Player_Info.color_pupple;
				} else {
					label_LV.color = Player_Info.color_yellow;
				}
			}
			
			// For example, enchant 3 shows "+3", and 0 shows an empty label.
			if (0 < m_heroInfo.enchant_lv) {
				label_add.text = "+" + m_heroInfo.enchant_lv.ToString();
			} else {
				label_add.text = string.Empty;
			}
			
			Update_Item_EventState();
		}
	}
	
	private void Update_Item_EventState()
	{
		if (m_heroInfo == null)
			return;
		
		if(null == sprite_event)
			return;
		
		if(EventSkillType.None != m_heroInfo.event_skill)
		{
			sprite_event.SetActive(true);
		}
		else
		{
			sprite_event.SetActive(false);
		}
	}
	
	/// <summary>
	/// Optional. When null, no event marker is shown.
	/// </summary>
	public GameObject sprite_event;
	
	void OnClickItem()
	{
		// The lock is taken before the null and level checks, so a click on an empty icon also
		// starts the 0.4 s block.
		if (UITouchBlocker.TryLock(0.4f) == false) {
			return;
		}

		if(m_heroInfo == null)
			return;
		
		if(m_heroInfo.lv == 0)
			return;
		
		if (PanelRoot.Contains<UIPanel_BattleArenaNet>() && PanelRoot.Get<UIPanel_BattleArenaNet>().IsReady)
			return;
		
		PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_heroInfo;
		
    }
}
