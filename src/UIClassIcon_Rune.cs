/*
 * Shows a rune's class as up to seven star sprites arranged in an arc. RuneClassMax only stores
 * the count. Setting RuneClass stores the lit count and calls Update_ClassIcon, which positions
 * the first RuneClassMax stars from a fixed table, shows only those and dims the rest. Refresh
 * resets the class to 1 and redraws. RuneClassMax must therefore be set before RuneClass or
 * Refresh for the layout to use it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClassIcon_Rune : MonoBehaviour 
{
	void OnDestroy()
	{
		StarList = null;
	}

	public List<GameObject> StarList = new List<GameObject>();

	private int runeClassMax = 4;
	/// <summary>
	/// Number of lit stars; stars at lower indices are drawn white.
	/// </summary>
	private int runeClass = 1;	// 1이상 보여줌..	

	public int RuneClassMax
	{
		get
		{
			return runeClassMax;
		}

		// Does not redraw; the new count takes effect on the next RuneClass set or Refresh.
		set
		{
			runeClassMax = value;
		}
	}

	public int RuneClass
	{
		get
		{
			return runeClass;
		}
		
		set
		{
			runeClass = value;
			Update_ClassIcon();
		}
	}

	private void Update_ClassIcon()
	{
		// Each case places the stars symmetrically about x 0, with outer stars higher so the row
		// curves upward; x and y are set and the existing z is kept. A count outside 1 to 7 leaves
		// positions as they were. StarList needs at least as many entries as the case uses.
		switch (runeClassMax)
		{
		case 1:
			StarList[0].transform.localPosition	= new Vector3(0.0f , 0.0f, StarList[0].transform.localPosition.z);
			break;
		case 2:
			StarList[0].transform.localPosition	= new Vector3(-8.0f , 1.4f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition	= new Vector3(8.0f , 1.4f, StarList[1].transform.localPosition.z);			
			break;
		case 3:
			StarList[0].transform.localPosition	= new Vector3(-14.0f , 5.0f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition	= new Vector3(0.0f , 0.0f, StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition	= new Vector3(14.0f , 5.0f, StarList[2].transform.localPosition.z);
			break;
		case 4:
			StarList[0].transform.localPosition	= new Vector3(-20.0f , 9.0f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition	= new Vector3(-8.0f , 1.4f, StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition	= new Vector3(8.0f , 1.4f, StarList[2].transform.localPosition.z);
			StarList[3].transform.localPosition	= new Vector3(20.0f , 9.0f, StarList[3].transform.localPosition.z);
			break;
		case 5:
			StarList[0].transform.localPosition	= new Vector3(-24.0f , 17.0f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition	= new Vector3(-14.0f , 5.0f, StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition	= new Vector3(0.0f , 0.0f, StarList[2].transform.localPosition.z);
			StarList[3].transform.localPosition	= new Vector3(14.0f , 5.0f, StarList[3].transform.localPosition.z);
			StarList[4].transform.localPosition	= new Vector3(24.0f , 17.0f, StarList[4].transform.localPosition.z);
			break;
		case 6:
			StarList[0].transform.localPosition	= new Vector3(-26.0f , 23.0f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition	= new Vector3(-20.0f , 9.0f, StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition	= new Vector3(-8.0f , 1.4f, StarList[2].transform.localPosition.z);
			StarList[3].transform.localPosition	= new Vector3(8.0f , 1.4f, StarList[3].transform.localPosition.z);
			StarList[4].transform.localPosition	= new Vector3(20.0f , 9.0f, StarList[4].transform.localPosition.z);
			StarList[5].transform.localPosition	= new Vector3(26.0f , 23.0f, StarList[5].transform.localPosition.z);
			break;
		case 7:
			StarList[0].transform.localPosition	= new Vector3(-28.0f , 30.0f, StarList[0].transform.localPosition.z);
			StarList[1].transform.localPosition	= new Vector3(-24.0f , 17.0f, StarList[1].transform.localPosition.z);
			StarList[2].transform.localPosition	= new Vector3(-14.0f , 5.0f, StarList[2].transform.localPosition.z);
			StarList[3].transform.localPosition	= new Vector3(0.0f , 0.0f, StarList[3].transform.localPosition.z);
			StarList[4].transform.localPosition	= new Vector3(14.0f , 5.0f, StarList[4].transform.localPosition.z);
			StarList[5].transform.localPosition	= new Vector3(24.0f , 17.0f, StarList[5].transform.localPosition.z);
			StarList[6].transform.localPosition	= new Vector3(28.0f , 30.0f, StarList[6].transform.localPosition.z);
			break;
		}

		// Stars beyond the maximum are hidden and the rest shown; e.g. max 3 in a list of 7 shows
		// indices 0 to 2.
		for(int i = 0; i < StarList.Count; ++i)
		{
			if(i < runeClassMax)
			{				
				StarList[i].SetActive(true);
			}
			else
			{
				StarList[i].SetActive(false);
			}
		}

		// Lit stars are white and all others dark grey, hidden ones included; e.g. class 2 of max
		// 4 lights stars 0 and 1.
		for(int i = 0; i < StarList.Count; ++i)
		{
			if(i < runeClass)
			{					
				StarList[i].GetComponent<UISprite>().color = Color.white;
			}
			else
			{
				StarList[i].GetComponent<UISprite>().color = new Color (0.3f, 0.3f, 0.3f);;		
			}
		}
	}
	
	/// <summary>
	/// Resets to a single lit star without changing the maximum.
	/// </summary>
	public void Refresh()
	{
		runeClass = 1;
		Update_ClassIcon();
	}
}
