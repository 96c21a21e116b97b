/*
 * Draws one selectable guild emblem choice on the foundation screen. An IconIndex of 0 hides the
 * icon. A click clears the selection across the front or back icon set through UIGuild_Foundation,
 * marks this one selected and reports its index. IsBackIcon decides which set and which callbacks
 * are used.
 */
using UnityEngine;

public class UIItem_GuildMark : MonoBehaviour {

	public UITextureFromAssetBundle GuildIcon;
	public GameObject sprite_Select;
	
	public bool IsBackIcon = false;
	
	private int iconIndex = 0;
	
	private bool isSelected = false;
	
	public int IconIndex
	{
		get{return iconIndex;}
		set{iconIndex = value;}
	}
	
	public bool IsSelected
	{
		get{return isSelected;}
		set{isSelected = value;}
	}
	
	private void OnDestroy()
	{
		GuildIcon = null;
		sprite_Select = null;
	}
	
	public void UpdateInfo()
	{
		// Index 0 means no emblem: the icon is hidden and the selection frame is left untouched.
		if(iconIndex == 0)
		{
			GuildIcon.gameObject.SetActive(false);
			return;
		}
		else
		{
			if(GuildIcon.gameObject.activeSelf == false)
			{
				GuildIcon.gameObject.SetActive(true);	
			}
		}
		
		// The sprite name is the index as decimal text, e.g. index 12 uses sprite "12".
		GuildIcon.spriteName = IconIndex.ToString();	

		UpdateSelectState();
	}
	
	/// <summary>
	/// Only calls SetActive when the frame's state differs from isSelected.
	/// </summary>
	public void UpdateSelectState()
	{
		if(isSelected)
		{
			if(sprite_Select.activeSelf == false)
			{
				sprite_Select.SetActive(true);	
			}
		}
		else
		{	
			if(sprite_Select.activeSelf == true)
			{
				sprite_Select.SetActive(false);	
			}
		}
	}
	
	void OnClick_GuildMark()
	{
		
		if(IsBackIcon == false)
		{
			// Clearing all icons first leaves only this one selected after isSelected is set.
			PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Foundation>().ClearAllGuildIconSelect();
			isSelected = true;
		
			UpdateSelectState();
			PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Foundation>().OnSelectGuildIcon(iconIndex);
		}
		else
		{
			PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Foundation>().ClearAllGuildIconBackSelect();
			isSelected = true;
		
			UpdateSelectState();
			PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Foundation>().OnSelectGuildIconBack(iconIndex);
		}
	}
}
