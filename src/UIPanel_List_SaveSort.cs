/*
 * Keeps inventory sort settings. For heroes, each setter writes the value to PlayerPrefs under the
 * key prefix given to the constructor plus a fixed suffix, and Clear reloads both values. The rune
 * settings are plain fields that Clear resets to fixed defaults.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

using ExitGames.Client.Photon.LoadBalancing;

public class SaveSort_HeroInven
{
	private UIPanel_InvenSort.eSortLowUpper	m_LowUpper;
	public UIPanel_InvenSort.eSortLowUpper LowUpper 
	{
		set
		{ 
			m_LowUpper = value;
			PlayerPrefs.SetInt(m_PlayerPrefKey + "_LowerUpper", (int)m_LowUpper); 
		}

		get
		{ 
			return m_LowUpper;
		}
	}


	private UIPanel_InvenSort.eSortType m_Type;
	public UIPanel_InvenSort.eSortType Type
	{
		set
		{
			m_Type = value;
			PlayerPrefs.SetInt(m_PlayerPrefKey + "_SortType", (int)m_Type);
		}
		
		get
		{
			return m_Type;
		}
	}


	private string m_PlayerPrefKey = string.Empty;
	/// <summary>
	/// The constructor loads nothing, so both values stay at their enum defaults until Clear runs.
	/// </summary>
	public SaveSort_HeroInven(string PlayerPrefString)
	{
		m_PlayerPrefKey = PlayerPrefString;
	}

	/// <summary>
	/// Clear reloads the saved values rather than resetting them, and uses 0 for keys never saved.
	/// It assigns the backing fields so nothing is written back.
	/// </summary>
	public void Clear()
	{
		m_LowUpper 		= (UIPanel_InvenSort.eSortLowUpper) 	PlayerPrefs.GetInt(m_PlayerPrefKey + "_LowerUpper" , 0);
		m_Type 			= (UIPanel_InvenSort.eSortType) 		PlayerPrefs.GetInt(m_PlayerPrefKey + "_SortType" , 0);
	}
}

public class SaveSort_RuneInven
{
	public UIPanel_RuneInvenSort.eSortClassLowUpper LowUpper;

	public UIPanel_RuneInvenSort.eSortType Type;

	public void Clear()
	{
		LowUpper = UIPanel_RuneInvenSort.eSortClassLowUpper.eClassLow;
		Type = UIPanel_RuneInvenSort.eSortType.eAll;
	}
}
