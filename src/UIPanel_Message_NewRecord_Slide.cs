/*
 * Shows a new-record notice; its only setup is the RankPoint setter, which writes the point value
 * and a localized unit to the label.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_NewRecord_Slide", "Anchor_TopLeft")]
public class UIPanel_Message_NewRecord_Slide : MonoBehaviour
{
	// 랭킹포인트 표기
	public UILabel			m_Label_RankPoint = null;

	//=-------------------------------------------------------------------------
	protected void Awake()
	{
		PanelRoot.Register<UIPanel_Message_NewRecord_Slide>(this);
	}

	public int RankPoint
	{
		set
		{
			// {0:n0} adds group separators and no decimals, e.g. 1234567 as 1,234,567 under an
			// en-US culture.
			m_Label_RankPoint.text = string.Format("{0:n0} {1}", value, LocaleString.Find("Arena.point"));
		}
	}
}
