/*
 * Scroll-list entry that shows a name and a description, with an overload that also sets the
 * description color.
 */
using UnityEngine;

public class UIItem_Detail : cUIScrollListBase
{
	public UILabel Label_Name;
	public UILabel Label_Desc;
	
	public override void OnDestroy()
	{
		base.OnDestroy();

		Label_Name = null;
		Label_Desc = null;
	}

	public void UpdateDetainInfo(string i_name, string i_desc, Color i_color)
	{
		Label_Name.text = i_name;
		Label_Desc.text = i_desc;
		Label_Desc.color = i_color;
	}

	/// <summary>
	/// Leaves the description color as it was, so a color set by an earlier call to the other
	/// overload stays.
	/// </summary>
	public void UpdateDetainInfo(string i_name, string i_desc)
	{
		Label_Name.text = i_name;
		Label_Desc.text = i_desc;
	}
}
