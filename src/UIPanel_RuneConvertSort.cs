/*
 * Narrows the player's rune collection by a chosen rune type and class and fills the convert
 * panel's compose or sell slots with the result. Every selection goes through the CurrentSortType
 * or CurrentSortClass setter. A changed value calls UpdateInfo, which relabels the selectors and
 * then runs ReFreshRuneList. That refresh copies Player_Info's runes into RuneInfoList and filters
 * them by open class, type, lock state and chosen class. It then hands them one at a time to
 * UIRune_Compose or UIRune_Sell until the slots fill. Which path runs depends on the convert
 * panel's tab, which is read from PanelRoot each time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using GameKernel;

public class UIPanel_RuneConvertSort : MonoBehaviour
{
	/// <summary>
	/// Type filter choices. eNone applies no type filter in SortRuneTypeList, so only locked runes
	/// are dropped.
	/// </summary>
	public enum eSortType
	{
		eNone,
		eNormal,
		eGold,
		eLucky,
		eKing,
		eKingGold,
		eLuckyGold,		
	}

	/// <summary>
	/// Class choices whose integer value is the class number itself, from eClassFirst at 1 to
	/// eClassSeventh at 7. eClassNone (0) means no class is chosen, and it stops ReFreshRuneList
	/// before any filtering.
	/// </summary>
	public enum eSortClass
	{
		eClassNone,
		eClassFirst,
		eClassSecond,
		eClassThird,
		eClassFourth,
		eClassFifth,
		eClassSixth,
		eClassSeventh,
	}

	public UILabel Label_TypeSelect;
	public UILabel Label_ClassSelect;
	public GameObject Type_DropDown;
	public GameObject Class_DropDown;

	private eSortClass m_currentSortClass = eSortClass.eClassNone;
	private eSortType m_currentSortType = eSortType.eNone;
	
	/// <summary>
	/// Total stack count of the runes left after filtering, summed by the Sort...TabRuneList
	/// methods. Only the compose path reads it, and ReFreshRuneList sets it back to 0 at the end,
	/// so it holds a value only during one refresh.
	/// </summary>
	private int playerRuneCount = 0;

	/// <summary>
	/// Class selector entry labels in class order; StartClassDropDown numbers them from 1 by
	/// position.
	/// </summary>
	public List<UILabel> Label_ClassList = new List<UILabel>();

	/// <summary>
	/// Working copy of the player's runes, rebuilt on each refresh and narrowed in place by the
	/// filter steps.
	/// </summary>
	private List<RuneInfo> RuneInfoList = new List<RuneInfo>();

	public eSortClass CurrentSortClass
	{
		get { return m_currentSortClass; }
		// Choosing the class already shown only closes both dropdowns. A new class is stored and
		// triggers a full relabel and refill through UpdateInfo.
		private set 
		{
			if(m_currentSortClass != value)
			{
				m_currentSortClass = value;
				UpdateInfo();
			}
			else
			{
				Class_DropDown.SetActive(false);
				Type_DropDown.SetActive(false);
			}
		}
	}

	public eSortType CurrentSortType
	{
		get { return m_currentSortType; }
		// Same pattern as CurrentSortClass: a repeated choice closes the dropdowns, and a new one
		// relabels and refills.
		private set 
		{ 
			if(m_currentSortType != value)
			{
				m_currentSortType = value;
				UpdateInfo();
			}
			else
			{
				Class_DropDown.SetActive(false);
				Type_DropDown.SetActive(false);
			}
		}
	}

    private void Start()
    {
		// Labels are set from the initial none state before the class entries are numbered. With
		// no class chosen the refresh stops early, so no slots fill on start.
		UpdateInfo();
		StartClassDropDown();
    }
    private void OnDestroy()
    {
        this.Label_TypeSelect = null;
        this.Label_ClassSelect = null;
        this.Type_DropDown = null;
        this.Class_DropDown = null;
        this.Label_ClassList = null;
		this.RuneInfoList = null;
    
    }
	/// <summary>
	/// Writes the backing fields directly rather than through the setters, so the clear happens
	/// even when the values are already none. It then relabels and renumbers for the current tab.
	/// </summary>
	public void Reset()
	{
		playerRuneCount = 0;
		m_currentSortType = eSortType.eNone;
		m_currentSortClass = eSortClass.eClassNone;
		UpdateInfo();
		StartClassDropDown();
	}

	private void StartClassDropDown()
	{
		// One localized template with a {0} placeholder serves every entry; for example, the third
		// label gets "3" substituted.
		string DesIng = LocaleString.Find("Common.Class.Number");
		
		if(PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eCompose)
		{
			for(int i = 0; i<Label_ClassList.Count; i++)
			{
				int iNum = i+1;
				Label_ClassList[i].text = DesIng.Replace("{0}", iNum.ToString());
			}
		}
		else if(PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eSell)
		{
			for(int i = 0; i<Label_ClassList.Count; i++)
			{
				int iNum = i+1;
				// On the sell tab each entry gets a fixed suffix after the number, matching the
				// selected-class label in UpdateInfo, because selling takes runes of that class
				// and below.
				Label_ClassList[i].text = DesIng.Replace("{0}", iNum.ToString()) + "이하";
			}
		}
	}

    private void UpdateInfo()
	{
        Type_DropDown.SetActive(false);
        Class_DropDown.SetActive(false);

		switch (m_currentSortType)
		{
			case eSortType.eNone:
				Label_TypeSelect.text = LocaleString.Find("Lobby.Rune.Type");
				break;
			case eSortType.eNormal:
				Label_TypeSelect.text = LocaleString.Find("Common.NormalRune");
				break;
			case eSortType.eGold:
				Label_TypeSelect.text = LocaleString.Find("Common.GoldRune");
				break;
			case eSortType.eLucky:
				Label_TypeSelect.text = LocaleString.Find("Common.LuckyNormalRune");
				break;
			case eSortType.eKing:
				Label_TypeSelect.text = LocaleString.Find("Common.KingNormalRune");
				break;
			case eSortType.eKingGold:
				Label_TypeSelect.text = LocaleString.Find("Common.KingGoldRune");
				break;
			case eSortType.eLuckyGold:
				Label_TypeSelect.text = LocaleString.Find("Common.LuckyGoldRune");
				break;
		}

		switch (m_currentSortClass)
		{
			case eSortClass.eClassNone:
				Label_ClassSelect.text = LocaleString.Find("Lobby.Rune.Class");
				break;
			case eSortClass.eClassFirst:
			case eSortClass.eClassSecond:
			case eSortClass.eClassThird:
			case eSortClass.eClassFourth:
			case eSortClass.eClassFifth:
			case eSortClass.eClassSixth:
			case eSortClass.eClassSeventh:
				// The enum value is the class number, so eClassFourth shows as 4.
				int iNum =(int)m_currentSortClass;
				Label_ClassSelect.text = LocaleString.Find("Common.Class.Number");
				if(PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eCompose)
				{
					Label_ClassSelect.text = Label_ClassSelect.text.Replace("{0}", iNum.ToString());
				}
				else if(PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eSell)
				{
					Label_ClassSelect.text = Label_ClassSelect.text.Replace("{0}", iNum.ToString()) + "이하";
				}
				break;
		}

		ReFreshRuneList();
	}

	private void ReFreshRuneList()
	{
		// Without a chosen class nothing is filtered or inserted, so choosing a type alone never
		// fills slots.
		if((int)m_currentSortClass == (int)eSortClass.eClassNone)
			return;

		RuneInfoList.Clear();
		RuneInfoList = new List<RuneInfo>(Player_Info.instance.RuneList.Values);

		// Class threshold read from the console values. Compose keeps only classes strictly below
		// it, while sell also keeps the class equal to it. For example, with 5, compose keeps
		// classes 1 to 4 and sell keeps 1 to 5.
		int iOpenClass = (int)global::ConsoleValue.Find("RuneClassOpen");

		if(PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eCompose)
		{
			for(int i = 0; i<RuneInfoList.Count; )
			{
				if((int)RuneInfoList[i].recordRuneInfo.Class >= iOpenClass)
					RuneInfoList.RemoveAt(i);
				else
					i++;
			}

			// Type and lock filtering runs before the class filter, and the class filter also
			// totals playerRuneCount. Both must run in this order before the insert step reads
			// that total.
			SortRuneTypeList();
			SortComposeTabRuneList();

			ComposeTabInsertRunes();
		}
		else if(PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eSell)
		{
			for(int i = 0; i<RuneInfoList.Count; )
			{
				if((int)RuneInfoList[i].recordRuneInfo.Class > iOpenClass)
					RuneInfoList.RemoveAt(i);
				else
					i++;
			}
			
			SortRuneTypeList();
			SortSellTabRuneList();
			
			SellTabInsertRunes();
		}

		playerRuneCount = 0;
	}

	/// <summary>
	/// Filters rather than orders: each case removes non-matching entries in place and advances the
	/// index only when an entry is kept.
	/// </summary>
	private void SortRuneTypeList()
	{
		switch (this.m_currentSortType)
		{
			// Normal keeps runes that are neither gold nor king; lucky non-gold runes stay in.
			case eSortType.eNormal:
				for(int i=0; i<RuneInfoList.Count;)
				{
					if(RuneInfoList[i].recordRuneInfo.Type == Record_Rune_Info.eType.gold)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					
					if(RuneInfoList[i].recordRuneInfo.IsKing == true)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					
					i++;
				}
				break;
			case eSortType.eGold:
				for(int i=0; i<RuneInfoList.Count;)
				{
					if(RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					
					if(RuneInfoList[i].recordRuneInfo.IsKing == true)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					
					i++;
				}
				break;
			// Lucky keeps non-gold lucky runes, including ones that are also king.
			case eSortType.eLucky:
				for(int i=0; i<RuneInfoList.Count;)
				{
					if(RuneInfoList[i].recordRuneInfo.Type == Record_Rune_Info.eType.gold)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					if(RuneInfoList[i].recordRuneInfo.IsLucky == false)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					
					i++;
				}
				break;
			// King keeps non-gold king runes that are not lucky; king runes that are also lucky
			// are kept only by the lucky filters.
			case eSortType.eKing:
				for(int i=0; i<RuneInfoList.Count;)
				{
					if(RuneInfoList[i].recordRuneInfo.Type == Record_Rune_Info.eType.gold)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					if(RuneInfoList[i].recordRuneInfo.IsKing == false)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					if(RuneInfoList[i].recordRuneInfo.IsKing == true && RuneInfoList[i].recordRuneInfo.IsLucky == true)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					
					i++;
				}
				break;
			// King gold mirrors the king case for gold runes.
			case eSortType.eKingGold:
				for(int i=0; i<RuneInfoList.Count;)
				{
					if(RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					if(RuneInfoList[i].recordRuneInfo.IsKing == false)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					if(RuneInfoList[i].recordRuneInfo.IsKing == true && RuneInfoList[i].recordRuneInfo.IsLucky == true)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					
					i++;
				}
				break;
			// Lucky gold keeps gold lucky runes whether or not they are king.
			case eSortType.eLuckyGold:
				for(int i=0; i<RuneInfoList.Count;)
				{
					if(RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					if(RuneInfoList[i].recordRuneInfo.IsLucky == false)
					{
						RuneInfoList.RemoveAt(i);
						continue;
					}
					
					i++;
				}
				break;
		}
		
		// Locked runes are removed for every type, eNone included.
		for(int i=0; i<RuneInfoList.Count;)
		{
			if(RuneInfoList[i].locked == true)
				RuneInfoList.RemoveAt(i);
			else
				i++;
		}
	}

	/// <summary>
	/// Keeps only runes whose class equals the chosen class, then totals their stack counts; for
	/// example, stacks with counts 3 and 2 add 5 to playerRuneCount.
	/// </summary>
	private void SortComposeTabRuneList()
	{
		for(int i=0; i<RuneInfoList.Count;)
		{
			if((int)m_currentSortClass != (int)RuneInfoList[i].recordRuneInfo.Class)
			{
				RuneInfoList.RemoveAt(i);
				continue;
			}
			
			i++;
		}

		for(int i=0; i<RuneInfoList.Count; i++)
		{
			playerRuneCount += (int)RuneInfoList[i].count;
		}
	}

	/// <summary>
	/// Keeps runes at or below the chosen class, so choosing 3 keeps classes 1, 2 and 3, then
	/// totals their counts as the compose version does.
	/// </summary>
	private void SortSellTabRuneList()
	{
		for(int i=0; i<RuneInfoList.Count;)
		{
			if((int)m_currentSortClass < (int)RuneInfoList[i].recordRuneInfo.Class)
			{
				RuneInfoList.RemoveAt(i);
				continue;
			}
			
			i++;
		}
		
		for(int i=0; i<RuneInfoList.Count; i++)
		{
			playerRuneCount += (int)RuneInfoList[i].count;
		}
	}

	/// <summary>
	/// Fills every compose slot or none. If the summed stack counts are below the slot count, it
	/// shows a shortage message, refreshes the inventory and inserts nothing.
	/// </summary>
	private void ComposeTabInsertRunes()
	{
		UIRune_Compose scriptCompose = PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Compose>();

		scriptCompose.Clear();
		
		int iBandSize = scriptCompose.RuneSlotCount;

		if(iBandSize > playerRuneCount)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.lackRune"));
			if(PanelRoot.Contains<UIPanel_RuneConvertInventory>())
				PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList();
			return;
		}

		// iCount counts filled slots and nArrayNum points at the current stack. A stack is reused
		// until its choicedCount reaches its count, then the next stack is taken. With 3 slots and
		// stacks of counts 2 and 5, the first stack fills two slots and the second fills one.
		int iCount = 0;
		int nArrayNum = 0;
		
		while (iCount < iBandSize)
		{
			// The first slot goes through FirstInsertRune, which marks the rune chosen and raises
			// choicedCount itself.
			if(scriptCompose.IsAllEmpty() == true)
			{
				scriptCompose.FirstInsertRune(RuneInfoList[nArrayNum]);
				RuneInfoList[nArrayNum].newRune = false;
				++iCount;
			}
			else
			{
				if(scriptCompose.AutoInsertRune(RuneInfoList[nArrayNum]) == true)
				{
					RuneInfoList[nArrayNum].choiced = true;
					RuneInfoList[nArrayNum].choicedCount ++;
					RuneInfoList[nArrayNum].newRune = false;
					++iCount;
				}
				else
				{
					// A refused insert ends the loop and leaves the remaining slots empty.
					break;
				}
			}

			if(RuneInfoList[nArrayNum].choicedCount >= RuneInfoList[nArrayNum].count)
			{
				++nArrayNum;
				
				if(nArrayNum >= RuneInfoList.Count)
					break;
			}
		}

		// The inventory redraw and the sound happen only when the inventory panel is present.
		if(PanelRoot.Contains<UIPanel_RuneConvertInventory>())
			PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList_Sort();

		if(PanelRoot.Contains<UIPanel_RuneConvertInventory>())
		{
			AudioManager.instance.PlayOneShot(AudioManager.eBundleTable.Sounds_UI, "heroSelect01");
		}
	}

	/// <summary>
	/// Unlike compose, sell needs only one eligible stack. It fills as many slots as the stacks
	/// allow and stops early when the list runs out or an insert is refused.
	/// </summary>
	private void SellTabInsertRunes()
	{
		UIRune_Sell scriptRuneSell = PanelRoot.Get<UIPanel_RuneConvert>().gameObject.GetComponent<UIRune_Sell>();

		// Slots are reset before the empty check, so an empty result still leaves the sell slots
		// cleared.
		scriptRuneSell.Reset();

		if(RuneInfoList.Count <= 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.sell.lackRune"));
			return;
		}
		
		int iBandSize = scriptRuneSell.RuneSlotCount;

		int iCount = 0;
		int nArrayNum = 0;
		
		while (iCount < iBandSize)
		{
			if(scriptRuneSell.AutoInsertRune(RuneInfoList[nArrayNum]) == true)
			{
				RuneInfoList[nArrayNum].choiced = true;
				RuneInfoList[nArrayNum].choicedCount ++;
				RuneInfoList[nArrayNum].newRune = false;
				++iCount;
			}
			else
			{
				break;
			}
			
			if(RuneInfoList[nArrayNum].choicedCount >= RuneInfoList[nArrayNum].count)
			{
				++nArrayNum;
				
				if(nArrayNum >= RuneInfoList.Count)
					break;
			}
		}
		
		if(PanelRoot.Contains<UIPanel_RuneConvertInventory>())
			PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList_Sort();

		if(PanelRoot.Contains<UIPanel_RuneConvertInventory>())
		{
			AudioManager.instance.PlayOneShot(AudioManager.eBundleTable.Sounds_UI, "heroSelect01");
		}
	}

	/// <summary>
	/// Relabels and refills for the current selection, then reports whether both a type and a class
	/// are chosen. If either is still none, it returns false, but only after the refresh has run.
	/// </summary>
	public bool ContinueSelectionCheck()
	{
		UpdateInfo();
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList_Sort();

		if(m_currentSortType == eSortType.eNone)
			return false;
		if(m_currentSortClass == eSortClass.eClassNone)
			return false;
		return true;
	}

	private void OnClick_NormalRune()
	{
		CurrentSortType = eSortType.eNormal;
	}

	private void OnClick_GoldRune()
	{
		CurrentSortType = eSortType.eGold;
	}

	private void OnClick_LuckyRune()
	{
		CurrentSortType = eSortType.eLucky;
	}

	private void OnClick_LuckyGoldRune()
	{
		CurrentSortType = eSortType.eLuckyGold;
	}

	private void OnClick_KingRune()
	{
		CurrentSortType = eSortType.eKing;
	}

	private void OnClick_KingGoldRune()
	{
		CurrentSortType = eSortType.eKingGold;
	}

	private void OnClick_First()
	{
		CurrentSortClass = eSortClass.eClassFirst;
	}

	private void OnClick_Second()
	{
		CurrentSortClass = eSortClass.eClassSecond;
	}

	private void OnClick_Third()
	{
		CurrentSortClass = eSortClass.eClassThird;
	}

	private void OnClick_Fourth()
	{
		CurrentSortClass = eSortClass.eClassFourth;
	}

	private void OnClick_Fifth()
	{
		CurrentSortClass = eSortClass.eClassFifth;
	}

	private void OnClick_Sixth()
	{
		CurrentSortClass = eSortClass.eClassSixth;
	}

	private void OnClick_Seventh()
	{
		CurrentSortClass = eSortClass.eClassSeventh;
	}
}
