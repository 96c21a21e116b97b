/*
 * Party slot hero icon with hide flags and an IsEmpty switch that forces it blank. Setting
 * heroInfo redraws it. A click is routed by the select-character state. In team setting, it goes
 * to the team setting panel unless the inventory is in sell, extraction or crush mode. In total
 * battle team setting, the slot goes to that panel before the optional detail popup.
 */
using UnityEngine;

public class UIHero_Icon_Sub : MonoBehaviour
{
	/// <summary>
	/// Passed to the team setting panel and cast to Player_Info.ePartySlot for total battle.
	/// </summary>
	public int slotIndex;
	
	public UITextureFromAssetBundle sprite_Item;
	public UITextureFromAssetBundle sprite_BG;
	
	public GameObject TypeIcon;
	public GameObject ClassIcon;
	
	public UILabel label_LV;
	public UILabel label_add;
	
	public bool hideLV = false;
	public bool hideAdd = false;
	public bool hideClass = false;
	
	public bool ShowDetail = false;
	
	
	/// <summary>
	/// Setting IsEmpty does not redraw. Call UpdateInfo or set heroInfo afterwards.
	/// </summary>
	bool isEmpty = false;
	public bool IsEmpty
	{
		get
		{
			return isEmpty;
		}
		set
		{
			isEmpty = value;
		}
	}
	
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
		sprite_BG = null;
		TypeIcon = null;
		ClassIcon = null;
		
		label_LV = null;
		label_add = null;
		
	}
	
	public void UpdateInfo()
	{
		// The empty case does not touch the background sprite.
		if (m_heroInfo == null || isEmpty) {
			ClassIcon.SetActive(false);
			sprite_Item.spriteName = "000";
			TypeIcon.SetActive(false);
			label_LV.text = string.Empty;
			label_add.text = string.Empty;
		} else {
			// hideClass only hides the icon; SetHeroClass below still runs.
			if (hideClass) {
				ClassIcon.SetActive(false);
			} else {
				ClassIcon.SetActive(true);
			}
			TypeIcon.SetActive(true);
			
			TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
			ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
			
			sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			
			if (hideLV) {
				label_LV.text = string.Empty;
			} else {
				label_LV.text = "Lv." + m_heroInfo.lv.ToString();
				if (m_heroInfo.transcend_Step > 0) {
					label_LV.color = Player_Info.color_pupple;
				} else {
					label_LV.color = Player_Info.color_yellow;
				}
			}
			
			// hideAdd matters only when the enchant level is above 0.
			if (0 < m_heroInfo.enchant_lv) {
				if (hideAdd) {
					label_add.text = string.Empty;
				} else {
					label_add.text = "+" + m_heroInfo.enchant_lv.ToString();
				}
			} else {
				label_add.text = string.Empty;
			}
		}
	}
	
	void OnClickItem()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) {
			return;
		}
		
		if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState 
			== UIEventReceiver_SelectCharState.eState.eState_TeamSetting) 
		{
			// 강화 및 판매 모드일때 클릭이 되는 문제 수정.
			if (!PanelRoot.Get<UIPanel_Inventory>().SellMode
			&&	!PanelRoot.Get<UIPanel_Inventory>().ExtractionMode
			&&	!PanelRoot.Get<UIPanel_Inventory>().HeroCrushMode
			)
				PanelRoot.Get<UIPanel_TeamSetting>().OnClickSlot(m_heroInfo, slotIndex);
			
			// The team setting branch always returns here, so the detail popup never opens in that
			// state.
			return;
		} else if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState 
			== UIEventReceiver_SelectCharState.eState.eState_TotalBattleTeamSetting)
		{
			// This branch does not return, so the popup below can still open when ShowDetail is
			// set.
			if(PanelRoot.Contains<UIPanel_TotalBattleTeamSetting>())
				PanelRoot.Get<UIPanel_TotalBattleTeamSetting>().OnClick_PartySlot((Player_Info.ePartySlot)this.slotIndex);
		} 

		if (m_heroInfo == null)
			return;
		
		// Level 0 heroes get no detail popup.
		if(m_heroInfo.lv == 0)
			return;
		
		if (ShowDetail) {
			PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_heroInfo;
		}
    }
}
