/// <summary>
/// The lobby's menu popups (UIEventReceiver_SelectCharState.MenuPopup) that sit on the bottom
/// menu's buttons. MenuPopup is indexed by the notice kinds of NoticeManager.ePopup, so each
/// popup takes the number of the notice kind that lights it.
/// </summary>
public class UIPanel_SelectCharState
{
	public enum eMenuPopupCategory
	{
		Quest_3DayInfo = (int)NoticeManager.ePopup.NorneaEvent,
		TeamSetting_Tooltip = (int)NoticeManager.ePopup.TeamSetting,
		Gacha_3DayInfo = (int)NoticeManager.ePopup.LuckyBoxSetting,
		Book_HeroInfo = (int)NoticeManager.ePopup.HeroBook,
		RuneBook_RuneInfo = (int)NoticeManager.ePopup.RuneBook,
		Achieve_BaseInfo = (int)NoticeManager.ePopup.Quest,
		Quest_7DayInfo = (int)NoticeManager.ePopup.NorneaQuest,
	}
}
