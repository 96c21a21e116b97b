/*
 * Wraps a rune record with selection flags and counts, and Clear resets them.
 */
using System;
using GameKernel;

public class RuneInfo
{
	public Record_Rune_Info recordRuneInfo; 

	public bool choiced;
	public bool targeted;
	public bool newRune;
	public bool locked;

	public SecureInt count = 0;
	public SecureInt choicedCount = 0;

	public void Clear()
	{
		recordRuneInfo = null;
		count = 0;
		choiced = false;
		targeted = false;
		newRune = false;
		locked = false;
		choicedCount = 0;
	}

	/// <summary>
	/// Index and Name read through recordRuneInfo, so after Clear, when the record is null, they
	/// throw.
	/// </summary>
	public int Index
	{
		get
		{
			return recordRuneInfo.Index;
		}
	}

	public string Name
	{
		get
		{
			return recordRuneInfo.Name;
		}
	}
}
