/*
 * Builds two lists of UIPanel components at Start from the level's child panels, then lets other
 * code fade them with SetAlpha_GameUI and SetAlpha_GameActionUI. The first setter also switches
 * the battle buttons on or off by level type. Touch press and drag events that reach this object
 * are passed on to the level's input manager. Start must have run before either setter is called;
 * otherwise the lists are empty and only the button switching happens.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPanel_Level_Main : MonoBehaviour
{
	public UIPanel_Level_Notice levelNoticePanel;
    public UIPanel_Level_Player playerPanel;
	public UIPanel_Level_Skill skillPanel;
	public UIPanel_Level_Battle battlePanel;
	public UIPanel_Level_HeroDeck heroDeckPanel;
	public UIPanel_Level_Raid_FriendHeroDeck heroRaidFriendPanel;
	
	public UIPanel panel_top_right;
	public UIPanel panel_top;
	public UIPanel_Story storylPanel;

	/// <summary>
	/// Holds every panel whose alpha SetAlpha_GameUI controls. heroRaidFriendPanel's panels go into
	/// both this list and listGameActionUIPanel, so either setter fades them.
	/// </summary>
	private List<UIPanel> listGameUIPanel = new List<UIPanel>();
	private List<UIPanel> listGameActionUIPanel = new List<UIPanel>();

	void Start()
	{
		// GetComponentsInChildren without includeInactive skips inactive objects, so panels that
		// are disabled at this point are never collected and keep their alpha. A UIPanel on the
		// root object itself is included.
		listGameUIPanel.AddRange( playerPanel.GetComponentsInChildren<UIPanel>() );
		listGameUIPanel.AddRange( skillPanel.GetComponentsInChildren<UIPanel>() );
		listGameUIPanel.AddRange( battlePanel.GetComponentsInChildren<UIPanel>() );
		listGameUIPanel.AddRange( heroDeckPanel.GetComponentsInChildren<UIPanel>() );
		listGameUIPanel.AddRange( levelNoticePanel.GetComponentsInChildren<UIPanel>() );
		// The two top panels are added directly, so their child panels are not collected.
		listGameUIPanel.Add( panel_top_right );
		listGameUIPanel.Add( panel_top );		
		listGameUIPanel.AddRange( heroRaidFriendPanel.GetComponentsInChildren<UIPanel>() );
		
		listGameActionUIPanel.AddRange ( heroRaidFriendPanel.GetComponentsInChildren<UIPanel>() );
	}

	void OnDestroy()
	{
		levelNoticePanel = null;
		playerPanel = null;
		skillPanel = null;
		battlePanel = null;
		heroDeckPanel = null;
		panel_top_right = null;
		panel_top = null;
		storylPanel = null;
		
		listGameUIPanel = null;
	}

	//* event from eventcollider
	void OnPress(bool i_isPress)
	{
		// Press events with no current touch are dropped. Otherwise the touch ID, the press state
		// and the screen position go to the input manager.
		if ( UICamera.currentTouch == null )
			return;

		SceneState_Level.instance.inputManager.OnTouchFromDevice(UICamera.currentTouchID, i_isPress, UICamera.currentTouch.pos);
	}

	void OnDrag(Vector2 i_vDelta)
	{
		SceneState_Level.instance.inputManager.OnDragFromDevice(UICamera.currentTouchID, i_vDelta);
	}

	// @ event EventCollider_Tutorial
	void OnBoubleClick_MainPanel()
	{
	}
	
	#region Ai Use   
	public void SetAlpha_GameUI(float i_alpha)
	{
		// Only panels that are active right now get the new alpha; inactive ones keep whatever
		// alpha they had.
		foreach(UIPanel l_panel in listGameUIPanel)
		{
			if( l_panel.gameObject.activeSelf )
				l_panel.alpha = i_alpha;
		}
		
		// Level_MonsterArena, Level_GuildBattle and Level_Arena all run the same steps. The player
		// avatar gets a new AvatarController_ArenaUnit, and the auto-battle, auto-skill and muster
		// buttons and the skill panel are hidden. Only the AI auto-battle mark follows the alpha.
		if(null != Level.instance && Level.instance is Level_MonsterArena)
		{
			if( null != AvatarManager.instance.avatarPlayer )
			{
				AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();
			}
			if( null != battlePanel )
			{
				battlePanel.autoBattleButton.SetActiveCheckBoxButton( false );
				battlePanel.autoBattleButton.gameObject.SetActive(false);
				battlePanel.autoSkillButton.gameObject.SetActive(false);
				if (null != battlePanel.musterButton) {
					battlePanel.musterButton.gameObject.SetActive(false);
				}
				// Example: alpha 0.3 clears the AI auto-battle mark, and alpha 1 or more shows it.
				if (i_alpha < 1.0f) {
					battlePanel.aiAutoBattleButton.ShowMark( false );
				}
				else {
					battlePanel.aiAutoBattleButton.ShowMark( true );
				}
				
				skillPanel.gameObject.SetActive(false);
			}
		} 
		else if(null != Level.instance && Level.instance is Level_GuildBattle)
		{
			if( null != AvatarManager.instance.avatarPlayer )
			{
				AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();
			}
			if( null != battlePanel )
			{
				battlePanel.autoBattleButton.SetActiveCheckBoxButton( false );
				battlePanel.autoBattleButton.gameObject.SetActive(false);
				battlePanel.autoSkillButton.gameObject.SetActive(false);
				if (null != battlePanel.musterButton) {
					battlePanel.musterButton.gameObject.SetActive(false);
				}
				if (i_alpha < 1.0f) {
					battlePanel.aiAutoBattleButton.ShowMark( false );
				}
				else {
					battlePanel.aiAutoBattleButton.ShowMark( true );
				}
				
				skillPanel.gameObject.SetActive(false);
			}
		} 
		else if(null != Level.instance && Level.instance is Level_Arena)
		{
			if( null != AvatarManager.instance.avatarPlayer )
			{
				AvatarManager.instance.avatarPlayer.avatarController = new AvatarController_ArenaUnit();
			}
			if( null != battlePanel )
			{
				battlePanel.autoBattleButton.SetActiveCheckBoxButton( false );
				battlePanel.autoBattleButton.gameObject.SetActive(false);
				battlePanel.autoSkillButton.gameObject.SetActive(false);
				if (null != battlePanel.musterButton) {
					battlePanel.musterButton.gameObject.SetActive(false);
				}
				if (i_alpha < 1.0f) {
					battlePanel.aiAutoBattleButton.ShowMark( false );
				}
				else {
					battlePanel.aiAutoBattleButton.ShowMark( true );
				}
				
				skillPanel.gameObject.SetActive(false);
			}
		}
		else {			
			// Other levels hide the AI auto-battle button. Below full alpha, the auto marks are
			// cleared and the muster button is hidden. At full alpha, the marks are restored from
			// GameOption.autoBattle and GameOption.autoSkill, and the muster button is left as it
			// is.
			if( null != battlePanel )
			{
				if ( null != battlePanel.aiAutoBattleButton )
					battlePanel.aiAutoBattleButton.gameObject.SetActive(false);
				
				if (i_alpha < 1.0f) {
					battlePanel.autoBattleButton.ShowMark( false );
					battlePanel.autoSkillButton.ShowMark( false );
					if (null != battlePanel.musterButton) {
						battlePanel.musterButton.ShowMark( false );
						battlePanel.musterButton.gameObject.SetActive(false);
					}
				}
				else {
					battlePanel.autoBattleButton.ShowMark( GameOption.autoBattle );
					battlePanel.autoSkillButton.ShowMark( GameOption.autoSkill );
				}
			}
		}
	}

	public void SetAlpha_GameActionUI(float i_alpha)
	{
		// Fades only the panels collected under heroRaidFriendPanel at Start and leaves every
		// other panel untouched.
		foreach(UIPanel l_panel in listGameActionUIPanel)
		{
			if( l_panel.gameObject.activeSelf )
				l_panel.alpha = i_alpha;
		}
	}
	#endregion


}
