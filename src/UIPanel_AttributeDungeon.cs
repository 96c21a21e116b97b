/*
 * Shows the attribute dungeon's party before entry. When ShowHidePanel begins showing, it fills
 * the main party icons and supporter icons from Player_Info's current party group. Leaving by the
 * undo command or the exit button closes through UIEventReceiver_SelectCharState. It then re-shows
 * either the shortcut and menu panels or the competition popup, depending on IsShortcutPopupOpen.
 * The team setting handlers set IsAttributeDungeonOpen before the close and the team setting open.
 * The selected stage index goes back to 0 on Awake, on show and on exit.
 */
using UnityEngine;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/AttributeDungeon/Panel_AttributeDungeon", "Anchor_Center")]
public class UIPanel_AttributeDungeon : MonoBehaviour
{
    /// <summary>
    /// One icon per main party slot; the list position is cast to Player_Info.ePartySlot.
    /// </summary>
    public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();	
	/// <summary>
	/// Placeholder shown when party slot 1 is empty; PartySlotEmpty2 does the same for slot 2. Slot
	/// 0 has no placeholder.
	/// </summary>
	public GameObject	PartySlotEmpty1;
	public GameObject	PartySlotEmpty2;


	public List<UIHero_Icon_Sub> m_SupportersInfoList = new List<UIHero_Icon_Sub>();

	private int selectedStageIndex =0;
	public int SelectedStageIndex
	{
		get { return selectedStageIndex; }
		set{ selectedStageIndex = value; }
	}

	private void Awake()
    {
        PanelRoot.Register(this);
        UndoRoot.StackCommand(this, onExit);
		GetComponent<ShowHidePanel>().onShowBegin = startUpdateInfo;
		selectedStageIndex = 0; // 맵에서 다중 선택해서 들어올 수 있기에 초기화 중간에 한다.

   }
	
	private void OnDestroy()
	{
		m_PartySlotInfoList = null;
		PartySlotEmpty1 = null;
		PartySlotEmpty2 = null;
		m_SupportersInfoList = null;
	}

	/// <summary>
	/// Registered as the undo command, so a back action runs the same close steps as OnClick_Exit,
	/// without the touch lock.
	/// </summary>
	private void onExit()
	{
		selectedStageIndex = 0;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseAttributeDungeon();

		if(RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen)
		{
			PanelRoot.Show<UIPanel_ShortcutEvents>();
			PanelRoot.Show<UIPanel_TopMenu>();
			PanelRoot.Show<UIPanel_LevelDifficulty>();
			PanelRoot.Show<UIPanel_BottomMenu>();
		}
		else
		{
			PanelRoot.Show<UIPanel_CompetitionMode_Popup>();			
		}
	}


	private void startUpdateInfo()
	{
		UpdateInfo();
	}

	private void UpdateInfo()
	{
		// Reset on every show, so a stage chosen before a previous close does not carry over.
		selectedStageIndex = 0;

        for (int i = 0; i < m_PartySlotInfoList.Count; i++)
        {
            // FindParty returning null means the slot is empty; that slot's icon is deactivated
            // and, for slots 1 and 2, its placeholder is shown.
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
				if( i == 1)
				{
					PartySlotEmpty1.SetActive(false);
				}
				else if( i == 2)
				{
					PartySlotEmpty2.SetActive(false);
				}
			}
			else
			{
                m_PartySlotInfoList[i].gameObject.SetActive(false);
				
				if( i == 1)
				{
					PartySlotEmpty1.SetActive(true);
				}
				else if( i == 2)
				{
					PartySlotEmpty2.SetActive(true);
				}
			}
        }

		UpdateSupportersInfo();
	}
	public void UpdateSupportersInfo()
	{
		for(int i = 0; i < m_SupportersInfoList.Count; i++)
		{
			// Supporter slots follow eSupporters_1 in the enum; for example, list entry 2 maps to
			// eSupporters_1 + 2.
			Player_Info.ePartySlot emDPS = (Player_Info.ePartySlot)(Player_Info.ePartySlot.eSupporters_1 + i);

			// Returns rather than skips, so list entries past the last enum slot keep whatever
			// they showed before.
			if(emDPS >= Player_Info.ePartySlot.eMax)
				return;

			if(Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup,  emDPS ) !=  null)
			{
				// IsEmpty and heroInfo are always set together, so an empty icon never keeps an
				// old hero.
				m_SupportersInfoList[i].IsEmpty = false;
				m_SupportersInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, emDPS);
			}
			else
			{
				m_SupportersInfoList[i].IsEmpty = true;
				m_SupportersInfoList[i].heroInfo = null;
			}
		}
	}

	private void OnClick_Exit()
    {
        if (UITouchBlocker.TryLock(0.4f) == false)
            return;

		selectedStageIndex = 0;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseAttributeDungeon();

		if(RootScript.Get<UIEventReceiver_SelectCharState>().IsShortcutPopupOpen)
		{
			PanelRoot.Show<UIPanel_ShortcutEvents>();
			PanelRoot.Show<UIPanel_TopMenu>();
			PanelRoot.Show<UIPanel_LevelDifficulty>();
			PanelRoot.Show<UIPanel_BottomMenu>();
		}
		else
		{
			PanelRoot.Show<UIPanel_CompetitionMode_Popup>();			
		}
	}

	public void OnClick_TeamSetting()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		// The flag is raised before the close and team-setting calls, so the receiver sees it
		// while it switches panels.
		RootScript.Get<UIEventReceiver_SelectCharState>().IsAttributeDungeonOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseAttributeDungeon();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();

    }
	
	/// <summary>
	/// Same steps as OnClick_TeamSetting without the touch lock, for callers that are not button
	/// presses.
	/// </summary>
	public void OnMove_TeamSetting()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().IsAttributeDungeonOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseAttributeDungeon();
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
		
	}

}
