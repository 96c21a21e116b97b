/*
 * Shows either a random lobby tip or a quest-complete notice, with buttons that can jump to a
 * related screen. ShowAdvice picks a type at random, from fewer kinds below level 6, and shows the
 * single OK button for the plain tip or the yes/no pair otherwise; ShowQuest selects the quest
 * type. UpdateInfo fills the labels for the chosen type, and Yes runs GoState to open the matching
 * screen. Both buttons clear StartLevel_Info.showAdvice and hide the panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_Advice", "Anchor_Bottom")]
public class UIPanel_Advice : MonoBehaviour {
	
	public			UILabel		Label_messageTxt;			//
	public			UILabel		Label_BtnTxt;	             //
	public 			GameObject 	Buttons;
	public 			GameObject 	Button_OK;
	/// <summary>
	/// Nothing here resets it, so a panel instance accepts only its first Yes or No click.
	/// </summary>
	private 		bool 		blockClick = false;
	/// <summary>
	/// Exclusive upper bound below level 6: Random.Range(0,3) yields 0, 1 or 2, so only eAdvice,
	/// eGachaHero and eTeamSetting can appear.
	/// </summary>
	private int lv5_rangeMAx = 3;
	/// <summary>
	/// Exclusive upper bound from level 6: values 0 to 4, covering each enum member below eMax.
	/// </summary>
	private int rangeMAx = 5;
	private eTypeAdvice currentType = eTypeAdvice.eRuneSetting;
	
	void OnDestroy ()
	{
		Label_messageTxt = null;
		Label_BtnTxt = null;
		Buttons = null;
		Button_OK = null;
	}

	public void ShowQuest()
	{
		currentType = eTypeAdvice.eQuestComplete;
		Buttons.SetActive(true);
		
		
		UpdateInfo();
	}
	
	public void ShowAdvice()
	{
		int eType = 0;
		if(Player_Info.instance.Lv < 6)
		{
			eType = Random.Range(0,lv5_rangeMAx);
		}
		else
		{
			eType = Random.Range(0,rangeMAx);
		}	
		
		
		if(eType == 0)
		{
			Button_OK.SetActive(true);
		}
		else
		{
			Buttons.SetActive(true);
		}
		
		// The int is cast straight to the enum, so both bounds must stay aligned with the member
		// values.
		currentType = (eTypeAdvice)eType;
		
		UpdateInfo();
	}
	
	private enum eTypeAdvice
	{
		eAdvice = 0,
		eGachaHero = 1,    
		eTeamSetting = 2, 
		eGachaRune = 3, 
		eRuneSetting = 4, 
		
		// caution : adcie type is 5 not allowed, because random number need max number
		eMax = 5,
		/// <summary>
		/// Reached only through ShowQuest, never by the random pick.
		/// </summary>
		eQuestComplete = 6,
	}
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_Advice>(this);
		UndoRoot.StackPanel<UIPanel_Advice>(this, false);
	}
	
	void OnClick_Yes()
	{
		if (blockClick)
			return ; 	
		blockClick=true;

		
		GoState ();
		StartLevel_Info.showAdvice = false;
		PanelRoot.Hide (this);
	}
	
	void OnClick_No()
	{
		if (blockClick)
			return ; 	
		blockClick=true;
		
		StartLevel_Info.showAdvice = false;
		PanelRoot.Hide (this);
	}
	
	void UpdateInfo ()
	{
		switch(currentType)
		{
		// This case sets only the message; Label_BtnTxt keeps whatever text it had.
		case eTypeAdvice.eAdvice:
			Label_messageTxt.text = LocaleString.Find("Lobby.Advice.Advice.Message");
			break;
		case eTypeAdvice.eGachaHero:
			this.Label_BtnTxt.text = LocaleString.Find("Lobby.Advice.GachaHero");
			this.Label_messageTxt.text = LocaleString.Find("Lobby.Advice.GachaHero.Message");
			break;
		case eTypeAdvice.eTeamSetting:
			this.Label_BtnTxt.text = LocaleString.Find("Lobby.Advice.TeamSetting");
			this.Label_messageTxt.text = LocaleString.Find("Lobby.Advice.TeamSetting.Message");
			break;
		case eTypeAdvice.eGachaRune:
			this.Label_BtnTxt.text = LocaleString.Find("Lobby.Advice.GachaRune");
			this.Label_messageTxt.text = LocaleString.Find("Lobby.Advice.GachaRune.Message");
			break;
		case eTypeAdvice.eRuneSetting:
			this.Label_BtnTxt.text = LocaleString.Find("Lobby.Advice.RuneSetting");
			this.Label_messageTxt.text = LocaleString.Find("Lobby.Advice.RuneSetting.Message");
			break;		
		case eTypeAdvice.eQuestComplete:
			// The No button's label is found by child names Button_No and Label under Buttons, so
			// renaming either breaks this lookup.
			Buttons.transform.FindChild("Button_No").FindChild("Label").GetComponent<UILabel>().text = LocaleString.Find("Common.Close");
			this.Label_BtnTxt.text = LocaleString.Find("Common.OK");
			this.Label_messageTxt.text = LocaleString.Find("Lobby.QuestCompleteNoticeHasCheckBtn");
			break;
		}
	}
	
	void GoState ()
	{
		// eAdvice has no case, so Yes on the plain tip only clears the flag and hides the panel.
		switch(currentType)
		{
		case eTypeAdvice.eGachaHero:
			PanelRoot.Show<UIPanel_Store>().hero_Gacha_Tab_stand = true;
			break;
		case eTypeAdvice.eTeamSetting:
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting ();
			break;
		case eTypeAdvice.eGachaRune:
			PanelRoot.Show<UIPanel_Store>().CurrentTabState = UIPanel_Store.eTabState.eRune;
			break;
		case eTypeAdvice.eRuneSetting:
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenRuneConvert();
			break;	
		case eTypeAdvice.eQuestComplete:
			// Without a party leader, a confirm message is shown instead of the quest screen and
			// QuestCompleteNotice is cleared.
			if(Player_Info.instance.HasCurrentPartyLeader() == false)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader");
				QuestManager.instance.QuestCompleteNotice = false;
				break;
			}
			
			RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenQuest();		
			break;
		}
	}
}
