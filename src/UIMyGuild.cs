/*
 * Holds the widgets of one guild buff button with its index and BuffInfo; UIMyGuild is an empty
 * component.
 */
using UnityEngine;
using System;
using TABLE;

/// <summary>
/// Serializable so the buff, icon and level references can be set in the inspector.
/// </summary>
[System.Serializable]
public class Guild_Buff_ButtonInfo
{
	private int index;
	
	private BuffInfo m_buffinfo;
	
	public GameObject buff;
	public UISprite icon;
	public UILabel Lv;
	
	public int Index
	{
		get{return index;}
		set{index = value;}
	}
	
	public BuffInfo buffinfo
	{
		get
		{
			return m_buffinfo;
		}
		set
		{
			m_buffinfo = value;
		}
	}
}

public class UIMyGuild : MonoBehaviour {

}
