/*
 * Offers two buff items behind a yes/no confirmation. Each button records its item in
 * m_iSelectItem and opens UIPanel_Message_YesNo with the same locale message, filled with 5 or 10.
 * Answering yes shows the sync loading panel and checks the stored selection.
 */
using UnityEngine;


public class UIPanel_Siege_BuffShop : MonoBehaviour
{
	public enum eItem
	{
		eItem_None,
		eItem_1,
		eItem_2,
	}

	public UIButton							m_Button_1;
    public UIButton							m_Button_2;

	/// <summary>
	/// Set by each item button; OnYes compares it with eItem_1.
	/// </summary>
	eItem									m_iSelectItem		= eItem.eItem_None;

	void OnDestroy()
	{
		m_Button_1 = null;
        m_Button_2 = null;
	}

	public void UpdateBuffItem()
	{
	}
		
	public void OnClick_Item_1()
	{
        m_iSelectItem 			= eItem.eItem_1;

		string tStrMessage = string.Format(LocaleString.Find("Lobby.Guild.BuffItemShop.BuyMessage"), 5 );

		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( tStrMessage, OnYes, OnNo, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No") );
	}

	public void OnClick_Item_2()
	{
        string tStrMessage = string.Format(LocaleString.Find("Lobby.Guild.BuffItemShop.BuyMessage"), 10);

        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(tStrMessage, OnYes, OnNo, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));

        m_iSelectItem = eItem.eItem_2;
	}

	void OnYes()
	{
        PanelRoot.Show<UIPanel_SyncLoading>();

		if( m_iSelectItem == eItem.eItem_1 )
        {
        }
	}

	void OnNo()
	{
	}
}
