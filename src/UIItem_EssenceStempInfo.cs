/*
 * Shows one essence-stamp slot as a scroll-list row and opens the strengthen panel's setting view
 * for it. SetItemInfo fills the step, option and value labels. It also picks which buttons and
 * backgrounds are visible from the slot's bLearn, bLock and bStempPossible flags.
 * SetItemInfo_Visit fills the same labels but only ever hides the execute button. Both click
 * handlers block touch and show the sync-loading panel, give UIPanel_FinalityStrengthen this row's
 * slot record, call ShowView_Setting, and then remove the block; the early return when the panel
 * is absent removes it too.
 */
using UnityEngine;
using GameDB;
using GameEnum;

public class UIItem_EssenceStempInfo : cUIScrollListBase
{
	public GameObject sprite_bg;
	public GameObject Button_Execute;
	public GameObject Button_Change;
	public UILabel    Label_ExecuteStep;
	public UILabel    Label_ExecuteOption;
	public UILabel    Label_ExecuteValue;
	public GameObject sprite_bg_Lock;
	
	/// <summary>
	/// The slot record from the last SetItemInfo or SetItemInfo_Visit call; the click handlers hand
	/// this same reference to the strengthen panel.
	/// </summary>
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
		Button_Execute = null;
		Button_Change = null;
		Label_ExecuteStep = null;
		Label_ExecuteOption = null;
		Label_ExecuteValue = null;
		sprite_bg_Lock = null;
		m_itemInfo = null;
	}
	
	/// <summary>
	/// The slot must be non-null and its Step must hold a value, because every branch reads
	/// Step.Value. A learned slot shows option and value with only Change visible. A locked slot
	/// shows the add-slot text on the lock background with no buttons. An open slot shows blank
	/// option and value with Execute visible.
	/// </summary>
	public void SetItemInfo(EssenceStempOptionInfo i_itemInfo){
		m_itemInfo = i_itemInfo;
		
		if(m_itemInfo.bLearn)	// 마인드셋 적용 유무
		{
			// For a learned slot with Step 3 and OptionValue 5, the step label is "3" followed by
			// the localized step suffix, and the value label below becomes "+5%".
			Label_ExecuteStep.text = string.Empty + m_itemInfo.Step.Value.ToString() + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
			// The localization key ends with the enum name of Option, so each option value needs
			// its own entry under Lobby.FinalStrengthen.Option.
			Label_ExecuteOption.text = LocaleString.Find("Lobby.FinalStrengthen.Option." + m_itemInfo.Option.ToString());
			Label_ExecuteValue.text = "+" + m_itemInfo.OptionValue + "%";
			Button_Execute.SetActive(false);
			Button_Change.SetActive(true);
			
			sprite_bg.SetActive(true);
			sprite_bg_Lock.SetActive(false);
		}
		else
		{
			Label_ExecuteStep.text = string.Empty + m_itemInfo.Step.Value.ToString() + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
			Label_ExecuteValue.text = string.Empty;
			if(m_itemInfo.bLock)
			{
				Label_ExecuteOption.text = LocaleString.Find("Lobby.FinalStrengthen.confirm.Class7_AddSlot");
				sprite_bg.SetActive(false);
				sprite_bg_Lock.SetActive(true);
				Button_Execute.SetActive(false);
				Button_Change.SetActive(false);
				// Execute is hidden and also disabled, so a later branch that only re-activates it
				// still starts out disabled.
				Button_Execute.GetComponent<UIButton>().isEnabled = false;
			}
			else
			{
				Label_ExecuteOption.text = string.Empty;
				sprite_bg.SetActive(true);
				sprite_bg_Lock.SetActive(false);
				Button_Change.SetActive(false);
				Button_Execute.SetActive(true);
				// Execute is visible on every open slot but can be tapped only when bStempPossible
				// is true.
				Button_Execute.GetComponent<UIButton>().isEnabled = m_itemInfo.bStempPossible;
			}
		}
	}
	
	/// <summary>
	/// Same labels as SetItemInfo, but Execute is always hidden and Change, both backgrounds and
	/// the lock state keep whatever SetItemInfo last set.
	/// </summary>
	public void SetItemInfo_Visit(EssenceStempOptionInfo i_itemInfo){
		m_itemInfo = i_itemInfo;
		
		if(m_itemInfo.bLearn)	// 마인드셋 적용 유무
		{
			Label_ExecuteStep.text = string.Empty + m_itemInfo.Step.Value.ToString() + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
			Label_ExecuteOption.text = LocaleString.Find("Lobby.FinalStrengthen.Option." + m_itemInfo.Option.ToString());
			Label_ExecuteValue.text = "+" + m_itemInfo.OptionValue + "%";
			Button_Execute.SetActive(false);
		}
		else
		{
			Label_ExecuteStep.text = string.Empty + m_itemInfo.Step.Value.ToString() + LocaleString.Find("Lobby.FinalStrengthen.confirm.Label_Step");
			Label_ExecuteOption.text = string.Empty;
			Label_ExecuteValue.text = string.Empty;
			Button_Execute.SetActive(false);
		}
	}
	
	
	void OnClick_Execute()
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
		
		// Clear runs on the record the panel currently holds, before that reference is replaced
		// with this row's record and the setting view is redrawn.
		finalStrengthenPanel.EssenceStempInfo.Clear();
		finalStrengthenPanel.EssenceStempInfo = m_itemInfo;	
		finalStrengthenPanel.ShowView_Setting();
		
		PanelRoot.Hide<UIPanel_SyncLoading>();	//터치블럭	
		Player_Info.instance.useTouch(true);	//노터치 풀기
	}
	
	/// <summary>
	/// Runs exactly the same steps as OnClick_Execute; both buttons open the setting view for this
	/// slot.
	/// </summary>
	void OnClick_Change()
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
		
		finalStrengthenPanel.EssenceStempInfo.Clear();
		finalStrengthenPanel.EssenceStempInfo = m_itemInfo;	
		finalStrengthenPanel.ShowView_Setting();
		
		PanelRoot.Hide<UIPanel_SyncLoading>();	//터치블럭	
		Player_Info.instance.useTouch(true);	//노터치 풀기
	}
}
