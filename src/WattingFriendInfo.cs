/*
 * Holds a waiting friend's identity, level, public data and hero, and Clear drops the hero
 * reference.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;
using LitJson;

[System.Serializable]
public class WattingFriendInfo
{
	public long ID;
	public string NickName;
	public int Lv;
	public string Public_Data;

	public HeroInfo m_HeroInfo;

	public void Clear()
	{
		ID = 0;
		NickName = string.Empty;
		Public_Data = string.Empty;
		Lv = 0;
		m_HeroInfo = null;
	}	
}
