/*
 * Shows one event-dungeon stage as a list row and starts entry into it. UpdateInfo fills name,
 * description and stamina cost. It also sets a reward text found by a key built from the stage
 * index, and an icon taken from Table_Stage_Appear_Info. Tapping Enter asks for confirmation when
 * the player has no supporters. OnEnterGame then opens the buff-shop/friends panel with a battle
 * state that depends on the select-character screen's back state, and passes the stage index to
 * that panel.
 */
using UnityEngine;
using GameDB;
using GameEnum;
using System.Text;

public class UIItem_EventDungeon : cUIScrollListBase
{
	public UILabel Label_Title;
	public UILabel Label_Desc;
	public UILabel Label_Reward;
	public UILabel Label_Stamana;
	public GameObject Button_Enter;
	
	public UITextureFromAssetBundle Sprite_Icon;
		
	private Stage_Info m_stageInfo = null;
	public Stage_Info StageInfo { 
		get { return m_stageInfo; }
		set{ m_stageInfo = value; } 
	}
	
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		Label_Title = null;
		Label_Desc = null;
		Label_Reward = null;
		Label_Stamana = null;
		Button_Enter = null;
		Sprite_Icon = null; 
		m_stageInfo = null;
	}
	
	/// <summary>
	/// Reward text and icon are reset first, so a reused row with a null stage or an unknown appear
	/// record shows neither from an earlier stage.
	/// </summary>
	public void UpdateInfo()
	{
		Label_Reward.text = string.Empty;
		Sprite_Icon.gameObject.SetActive(false);
		
		if(m_stageInfo == null) return;
		
		Label_Title.text = m_stageInfo.Name;
		Label_Desc.text = m_stageInfo.Desc;
		// Stamina is shown as a cost, so UseStamina 5 displays "-5".
		Label_Stamana.text = "-" + m_stageInfo.UseStamina.ToString();
		
		// Builds the key "Emart.<index>.RewardDesc"; stage index 12 gives "Emart.12.RewardDesc".
		StringBuilder sb = new StringBuilder();
		sb.Append("Emart.");
		sb.Append((int)m_stageInfo.Index);
		sb.Append(".RewardDesc");
		Label_Reward.text = LocaleString.Find(sb.ToString());
		
		StageAppearInfo stage = (StageAppearInfo)GameKernel.GameDatabase.FindRecord("Table_Stage_Appear_Info", 	m_stageInfo.StageAppearInfoIndex);
		// Without an appear record the icon stays hidden from the reset above.
		if(stage == null)	return;
		
		Sprite_Icon.gameObject.SetActive(true);
		Sprite_Icon.spriteName = stage.IconSpriteName;
	}
	
	
	void OnClick_Enter()
	{
		if(m_stageInfo == null) return;
		
		if(UITouchBlocker.TryLock(0.4f) == false)	return;
		
		// With zero supporters the player must confirm: Yes calls OnEnterGame and No does nothing.
		if(0 == Player_Info.instance.GetSupportersCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), OnEnterGame, null,
				LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			
			return ;
		}
		
		OnEnterGame();
	}
	
	public void OnEnterGame()
	{
		// Each of the five event back states opens the panel with the matching battle state; in
		// any other state this method neither shows the panel nor sets a state.
		switch(SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentBackState)
		{
		case UIEventReceiver_SelectCharState.eBackState.eState_EventWeaponDungeon:
			PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventWeaponDungeon;
			break;
		case UIEventReceiver_SelectCharState.eBackState.eState_EventArmorDungeon:
			PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventArmorDungeon;
			break;
		case UIEventReceiver_SelectCharState.eBackState.eState_EventAccDungeon:
			PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventAccDungeon;
			break;
		case UIEventReceiver_SelectCharState.eBackState.eState_EventHeroDungeon:
			PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventHeroDungeon;
			break;
		case UIEventReceiver_SelectCharState.eBackState.eState_EventElectroDungeon:
			PanelRoot.Show<UIPanel_BuffShopNFriends>().CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_EventElectroDungeon;
			break;
		default:
			break;
		}
		
		
		// The panel is fetched again so the stage index is set on it in every case, after the
		// switch.
		PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = (int)m_stageInfo.Index;
	}
}
