/*
 * Holds the growth pocket list's class filter and level order, and drives the two dropdowns used
 * to choose them. Each choice goes through a private setter. A new value is stored, and UpdateInfo
 * closes both dropdowns, relabels the two selector buttons and asks UIPanel_GrowthPocket to clear
 * its hero choice and rebuild its list. Choosing the current value only closes the dropdowns.
 * Start labels the selectors and the class entries once.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPanel_GrowthPocketSort : MonoBehaviour
{
	public enum eSortLowUpper
	{
		eLow,
		eUpper,
	}
	public enum eSortClass
	{
		/// <summary>
		/// eClassAll must stay 0: the growth pocket treats class index 0 as no filter and compares
		/// every other value directly with a hero's Class.
		/// </summary>
		eClassAll = 0,
		eClassFirst = 1,
		eClassSecond = 2,
		eClassThird = 3,
		eClassFourth = 4,
		eClassFifth = 5,
		eClassSixth = 6,
        eClassSeventh = 7,
	}

	#region Variables
	/// <summary>
	/// Both start at their zero values, eClassAll and eLow, until a dropdown entry is clicked.
	/// </summary>
	eSortClass m_currentSortClass;
    eSortLowUpper m_currentSortLowUpper;
	#endregion

	#region Properties
	public eSortClass CurrentSortClass
	{
		get { return m_currentSortClass; }
		private set
		{
			// Re-selecting the current value skips the list rebuild and just closes both
			// dropdowns.
			if (m_currentSortClass != value)
			{
				m_currentSortClass = value;
				UpdateInfo();
			}
			else
			{
				Class_DropDown.SetActive(false);
				LowUpper_DropDown.SetActive(false);
			}
		}
	}
    public eSortLowUpper CurrentSortLowUpper
    {
        get { return m_currentSortLowUpper; }
        private set
        {
            if (m_currentSortLowUpper != value)
            {
                m_currentSortLowUpper = value;
                UpdateInfo();
            }
            else
            {
				Class_DropDown.SetActive(false);
				LowUpper_DropDown.SetActive(false);
            }
        }
    }
    #endregion	
    
    public UILabel Label_LowUpperSelect = null;
    public UILabel Label_ClassSelect = null;
    public GameObject LowUpper_DropDown = null;
	public GameObject Class_DropDown = null;

	public List<UILabel> Label_ClassList = new List<UILabel>();

	void Start()
	{
		UpdateInfo();
		ClassLabelResetting();
	}

	void OnDestroy()
	{
		this.Label_LowUpperSelect = null;
        this.Label_ClassSelect = null;
        this.LowUpper_DropDown = null;
        this.Class_DropDown = null;

		this.Label_ClassList = null;
	}

    void UpdateInfo()
    {
		Class_DropDown.SetActive(false);
		LowUpper_DropDown.SetActive(false);

        switch(m_currentSortLowUpper){
		case eSortLowUpper.eLow:
			Label_LowUpperSelect.text = LocaleString.Find("Common.Level.Low");
			break;
		case eSortLowUpper.eUpper:
			Label_LowUpperSelect.text = LocaleString.Find("Common.Level.Upper");
			break;
		}
        
        switch(m_currentSortClass)
        {
		case eSortClass.eClassAll:
			Label_ClassSelect.text = LocaleString.Find("Common.All");
			break;
		default:
		{
			// Other classes show the localized Common.Class.Number text with {0} replaced by the
			// enum value; for example, eClassThird gives 3.
			int index = (int)m_currentSortClass;
			Label_ClassSelect.text = LocaleString.Find("Common.Class.Number");
			Label_ClassSelect.text = Label_ClassSelect.text.Replace("{0}", index.ToString());
		}
        	break;
        }

		// UIPanel_GrowthPocket reads both values while it rebuilds, so its list is refreshed here
		// after every change and also once from Start.
		PanelRoot.Get<UIPanel_GrowthPocket>().ClearAllChoicedHeroList();
		PanelRoot.Get<UIPanel_GrowthPocket>().ReFreshHeroList();
	}


	//-----------------------------------------------
	// LowUpperSelect Button Area Callback
	//-----------------------------------------------
	void OnClick_LowUpperSelect()
	{
		if(false == UITouchBlocker.TryLock(0.4f))
            return;

		// Clicking while the other dropdown is open only closes that one; a second click is needed
		// to open this one.
		if(Class_DropDown.activeSelf)
		{
			Class_DropDown.SetActive(false);
		}
		else
		{
			if(LowUpper_DropDown.activeSelf)
				LowUpper_DropDown.SetActive(false);
			else
				LowUpper_DropDown.SetActive(true);
		}
	}
	void OnClick_Low()
	{
		CurrentSortLowUpper = eSortLowUpper.eLow;
	}
	void OnClick_Upper()
	{
		CurrentSortLowUpper = eSortLowUpper.eUpper;
	}


	//-----------------------------------------------
	// ClassSelect Button area Callback
	//-----------------------------------------------
	void OnClick_ClassSelect()
	{
		if(false == UITouchBlocker.TryLock(0.4f))
            return;

		// Mirrors OnClick_LowUpperSelect: an open level dropdown is closed first, and only a later
		// click toggles the class dropdown.
		if(LowUpper_DropDown.activeSelf)
		{
			LowUpper_DropDown.SetActive(false);
		}
		else
		{
			if(Class_DropDown.activeSelf)
				Class_DropDown.SetActive(false);
			else
				Class_DropDown.SetActive(true);
		}
	}

	void ClassLabelResetting()
	{
		string strClassIndex = LocaleString.Find("Common.Class.Number");
		// Entry 0 gets the All label and entry n gets class number n, so the order of
		// Label_ClassList must match the eSortClass values.
		Label_ClassList[0].text = LocaleString.Find("Common.All");		
		for(int index = 1; index < Label_ClassList.Count; ++index)
		{
			Label_ClassList[index].text = strClassIndex.Replace("{0}", index.ToString());
		}
	}
	void OnClick_All()
	{
		CurrentSortClass = eSortClass.eClassAll;
	}
	void OnClick_First()
	{
		CurrentSortClass = eSortClass.eClassFirst;
	}
	void OnClick_Second()
	{
		CurrentSortClass = eSortClass.eClassSecond;
	}
	void OnClick_Third()
	{
		CurrentSortClass = eSortClass.eClassThird;
	}
	void OnClick_Fourth()
	{
		CurrentSortClass = eSortClass.eClassFourth;
	}
	void OnClick_Fifth()
	{
		CurrentSortClass = eSortClass.eClassFifth;
	}
	void OnClick_Sixth()
	{
		CurrentSortClass = eSortClass.eClassSixth;
	}
    void OnClick_Seventh()
    {
        CurrentSortClass = eSortClass.eClassSeventh;
    }
}
