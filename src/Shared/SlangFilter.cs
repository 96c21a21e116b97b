using System;
using System.Collections.Generic;

/// <summary>
/// Words players may not write (Table_Slang), matched without regard to case: IsFiltered tells
/// whether a text holds one, ReplaceFiltered masks each one with a character per letter.
/// </summary>
public class SlangFilter
{
	static SlangFilter _instance = null;
	public static SlangFilter instance
	{
		get
		{
			if (_instance == null)
				_instance = new SlangFilter();
			return _instance;
		}
	}

	List<string> m_words = new List<string>();

	public void Initialize()
	{
		m_words.Clear();
		GameKernel.TableBase table = GameKernel.GameDatabase.FindTable("Table_Slang");
		if (table == null)
			return;
		for (int i = 0; i < table.Values.Count; i++)
		{
			Record_Slang record = table.Values[i] as Record_Slang;
			if (record != null && string.IsNullOrEmpty(record.text) == false)
				m_words.Add(record.text);
		}
	}

	public bool IsFiltered(string i_text)
	{
		foreach (string word in m_words)
		{
			if (i_text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
				return true;
		}
		return false;
	}

	public string ReplaceFiltered(string i_text, char i_mask)
	{
		foreach (string word in m_words)
		{
			int at = 0;
			while ((at = i_text.IndexOf(word, at, StringComparison.OrdinalIgnoreCase)) >= 0)
			{
				i_text = i_text.Substring(0, at) + new string(i_mask, word.Length) + i_text.Substring(at + word.Length);
				at += word.Length;
			}
		}
		return i_text;
	}
}
