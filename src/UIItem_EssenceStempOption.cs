/*
 * Shows one essence-stamp option in a list so the player can choose which option to apply.
 * UpdateInfo looks up the option in Table_Hero_EssenceStamp_Info to fill the name and the min/max
 * description, and shows a highlight when the option is learned. It disables the select button
 * behind a border when the row is selected or the stored value has reached the table maximum.
 * OnClick_Select, inside a touch block, writes the option into the strengthen panel's setting view
 * and asks that view to refresh its material info and its option list.
 */
using UnityEngine;
using GameDB;
using GameEnum;

public class UIItem_EssenceStempOption : cUIScrollListBase
{
	public GameObject sprite_bg;
	public GameObject Button_Select;
	public UILabel    Label_SelectOption;
	public UILabel    Label_SelectContents;
	public GameObject sprite_selectBG;
	public GameObject sprite_selectBorder;

	private EssenceStempOptionInfo m_itemInfo = null;
	public EssenceStempOptionInfo itemInfo { 
		get { return m_itemInfo; }
		set { m_itemInfo = value; } 
	}
	
	private bool m_IsSelect = false;
	public bool IsSelect { 
		get { return m_IsSelect; }
		set { m_IsSelect = value; } 
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		sprite_bg = null;
		Button_Select = null;
		Label_SelectOption = null;
		Label_SelectContents = null;
		sprite_selectBG = null;;
		sprite_selectBorder = null;;
		m_itemInfo = null;
	}
	
	
	/// <summary>
	/// When no record matches m_itemInfo.Option, this returns without touching any widget, so the
	/// row keeps its previous texts.
	/// </summary>
	public void UpdateInfo(){
		Record_HeroEssenceStempInfo heroStempInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info", m_itemInfo.Option) as Record_HeroEssenceStempInfo;
		if(null == heroStempInfo)
			return ;
		
		Label_SelectOption.text = LocaleString.Find(heroStempInfo.NameKey);
		// The localized description is a format string that receives the minimum rate as {0} and
		// the maximum as {1}.
		Label_SelectContents.text = string.Format(LocaleString.Find(heroStempInfo.DescKey),heroStempInfo.ValueRate_Min,heroStempInfo.ValueRate_Max);
		Button_Select.SetActive(true);
		
		if(m_itemInfo.bLearn)
		{
			sprite_selectBG.SetActive(true);	
		}
		else
		{
			sprite_selectBG.SetActive(false);	
		}
		
		bool full = false;
		// An option counts as full once its value reaches the maximum; with ValueRate_Max 10, an
		// OptionValue of 10 or more is full.
		if(heroStempInfo.ValueRate_Max <= m_itemInfo.OptionValue)
		{
			full = true;
		}
		
		// A selected row and a full row look the same: border shown and button disabled, so
		// neither can be picked again from here.
		if(m_IsSelect || full )	// 선택된것
		{			
			sprite_selectBorder.SetActive(true);	
			Button_Select.GetComponent<UIButton>().isEnabled = false;
		}
		else 
		{
			sprite_selectBorder.SetActive(false);	
			Button_Select.GetComponent<UIButton>().isEnabled = true;
		}
	}
	
	void OnClick_Select()
	{
		Player_Info.instance.useTouch(false);
		
		PanelRoot.Show<UIPanel_SyncLoading>();	//터치블럭	
		
		
		UIPanel_FinalityStrengthen finalStrengthenPanel = PanelRoot.Get<UIPanel_FinalityStrengthen>();
		if( null == finalStrengthenPanel)
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();	//터치블럭
			Player_Info.instance.useTouch(true);	//노터치 풀기
			
			return;
		}
		
		// Bails out with the touch block removed when the setting view object has no
		// FinalityStrengthen_Setting component.
		FinalityStrengthen_Setting settingView = finalStrengthenPanel.View_Setting.GetComponent<FinalityStrengthen_Setting>();
		if(null == settingView)
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();	//터치블럭
			Player_Info.instance.useTouch(true);	//노터치 풀기
			
			return;
		}
		
		// If the record lookup fails, the full check is skipped and the selection goes ahead.
		Record_HeroEssenceStempInfo heroStempInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info", m_itemInfo.Option) as Record_HeroEssenceStempInfo;
		// A full option is refused here too, though the buttons are disabled. This path hides the
		// loading panel before returning.
		if(null != heroStempInfo && heroStempInfo.ValueRate_Max <= m_itemInfo.OptionValue)
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();	//터치블럭
			Player_Info.instance.useTouch(true);	//노터치 풀기
			return;
		}
		
		// SelectOption is set before both refresh calls so they see the new choice.
		settingView.SelectOption = m_itemInfo.Option;
		settingView.RefreshMaterilaIInfo();
		settingView.RefreshEssenceStempOptionList();
		
		PanelRoot.Hide<UIPanel_SyncLoading>();	//터치블럭	
		Player_Info.instance.useTouch(true);	//노터치 풀기
	}
}
