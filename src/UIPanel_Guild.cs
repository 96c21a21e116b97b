/*
 * Guild screen with two radio tabs, joining a guild and founding one, each backed by its own child
 * object. Start checks the radio that matches the stored tab state. A checked radio's handler
 * activates the matching object through showTab and initializes the matching component. Founding
 * is refused with a message while the guild base info shows a submitted application; the join
 * radio is then checked instead.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild", "Anchor_Center")]
public class UIPanel_Guild : MonoBehaviour
{
    public enum eTabState
    {
        eGuildJoin,
        eGuildFoundation,
    }
    
	public UICheckbox Radio_Guild_Join;
	public UICheckbox Radio_Guild_Foundation;
	
	public GameObject Guild_Join;
	public GameObject Guild_Foundation;
	
	/// <summary>
	/// Starts as eGuildJoin, the enum's first value, so the join radio is checked unless
	/// CurrentTabState is set before Start.
	/// </summary>
	eTabState m_CurrentTabState;
	public eTabState CurrentTabState { get{ return m_CurrentTabState;} set{ m_CurrentTabState = value;} }
	
	void Awake()
	{
        PanelRoot.Register<UIPanel_Guild>(this);
        UndoRoot.StackCommand(this, onExit);
	}
	
	void OnDestroy()
	{
		Radio_Guild_Join = null;
		Radio_Guild_Foundation = null;
		
		Guild_Join = null;
		Guild_Foundation = null;
		
	}
	
	void onExit()
	{
		PanelRoot.Hide(this);
	}
	
	void Start () 
	{
		UpdateTabState();
	}
	
	void showTab(eTabState tabState)
	{
		// Both objects are set on every call, so exactly one tab's content is left active.
		Guild_Join.SetActive(tabState == eTabState.eGuildJoin);
		Guild_Foundation.SetActive(tabState == eTabState.eGuildFoundation);
		
		m_CurrentTabState = tabState;
	}
	
	void UpdateTabState()
	{
		switch(m_CurrentTabState)
		{
		    case eTabState.eGuildJoin:
			{
				Radio_Guild_Join.isChecked = true;
			}
			break;
			
			case eTabState.eGuildFoundation:
			{
				Radio_Guild_Foundation.isChecked = true;
			}
			break;
		}
	}
	
	void OnClick_Radio_Guild_Join(bool isActive)
	{
		if(!isActive)
			return;
		
		showTab(eTabState.eGuildJoin);
        GetComponent<UIGuild_Join>().initialize();
	}
	
	void OnClick_Radio_Guild_Foundation(bool isActive)
	{
        if (!isActive)
            return;

        if (GuildManager.instance.guildBaseInfo != null && GuildManager.instance.guildBaseInfo.submmitted_Guild)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Foundation.Error"), null);
            Radio_Guild_Join.isChecked = true;
            return;
        }
        
        showTab(eTabState.eGuildFoundation);
        GetComponent<UIGuild_Foundation>().initialize();
        
	}
	
	void OnClick_Button_Close()
	{
        PanelRoot.Hide(this);
	}
	
}
