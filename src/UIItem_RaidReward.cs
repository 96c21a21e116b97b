/*
 * List row that shows one reward description text in its label.
 */
using UnityEngine;

public class UIItem_RaidReward : cUIScrollListBase 
{
	public UILabel Label_Desc = null;

	public void UpdateDetainInfo(string i_desc)
	{
		Label_Desc.text = i_desc;
	}

}
