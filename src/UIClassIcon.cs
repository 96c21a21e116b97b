/*
 * Draws a hero's class as a row of star sprites. SetHeroClass stores the class, the maximum and,
 * in one overload, an essence step, then Update_ClassIcon lays out and tints StarList. Stars below
 * the class are lit, with a color set by the essence step. The other stars are shown as off stars
 * up to the maximum when showMax is set, and hidden otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClassIcon : MonoBehaviour 
{
	void OnDestroy()
	{
		StarList = null;
	}

	public List<GameObject> StarList = new List<GameObject>();

	/// <summary>
	/// Spacing between star centers, used only when center aligned.
	/// </summary>
	[SerializeField] private float starWidth = 30.0f;
	
	[SerializeField] private string spriteStarON = "character_frame_star_on";
	[SerializeField] private string spriteStarOFF = "character_frame_star_off";
	[SerializeField] private Color maskColorStarOFF = new Color (1,1,1,1);

	public bool center_align = true;
	public bool showMax = true;

	private int heroClassMax = 6;
	private int heroClass = 1;

	/// <summary>
	/// Every two essence steps recolor one lit star; 14 and 28 end the two phases.
	/// </summary>
	private byte m_heroEssenceStempStep	= 0;

	public int HeroClassMax
	{
		get
		{
			return heroClassMax;
		}
	}

	public int HeroClass
	{
		get
		{
			return heroClass;
		}
	}

	public byte HeroEssenceStempStep
	{
		get
		{
			return m_heroEssenceStempStep;
		}

		set
		{
			m_heroEssenceStempStep = value;
		}
	}
	
	public void SetHeroClass(int newClass, int newClassMax)
	{
		heroClass = newClass;
		heroClassMax = newClassMax;
		Update_ClassIcon();
	}

	enum EssenceStempStep
	{
		FirstStepEnd		= 14,
		SecondStepEnd		= 28
	}

	public void SetHeroClass(Record_Hero_Info recordHeroInfo, byte i_StempStep = 0)
	{
		m_heroEssenceStempStep = i_StempStep;
		this.SetHeroClass(recordHeroInfo.HeroDescInfo.Class, recordHeroInfo.ClassMax);
	}


	private void Update_ClassIcon()
	{
		if(center_align)
		{ //가운대정렬일때
			// Centers the row on x 0; e.g. max 6 with width 30 gives startX -75, placing the stars
			// at -75, -45 and so on up to 75.
			float startX = -1.0f * starWidth * (heroClassMax - 1) * 0.5f;
			for(int i = 0; i < heroClassMax; ++i)
			{
				GameObject star_obj = StarList[i];
				Vector3 star_pos = star_obj.transform.localPosition;
				star_obj.transform.localPosition = new Vector3(startX + i * starWidth, star_pos.y, star_pos.z);
			}
		}

		int nTemp = 0;
		for(int i = 0; i < StarList.Count; ++i)
		{
			GameObject star_obj = StarList[i];
			if(i < heroClass)
			{ //성급보다 작을때 밝게			 
				UISprite component = star_obj.GetComponent<UISprite>();
				
				component.spriteName = spriteStarON;
				// Number of recolored stars is half the step, rounded down; e.g. step 5 gives 2.
				nTemp = Mathf.FloorToInt(m_heroEssenceStempStep * 0.5f);

				// In the first phase the first nTemp lit stars are red and the rest yellow; e.g.
				// step 5 makes stars 0 and 1 red.
				if (m_heroEssenceStempStep <= (int)EssenceStempStep.FirstStepEnd)
				{
					if(nTemp > i)
						component.color = Color.red;
					else
					component.color = Player_Info.instance.ClassIcon_Yellow_Color;
				}
				else if(m_heroEssenceStempStep <= (int)EssenceStempStep.SecondStepEnd)
				{
					// Star i turns purple once nTemp exceeds i + 7; e.g. step 18 gives nTemp 9, so
					// stars 0 and 1 are purple and the rest red. Steps above 28 leave the color as
					// it was.
					if(nTemp > (i + 7) )
						component.color = Player_Info.instance.ClassIcon_Purple_Color;
					else
						component.color = Color.red;
				}
				star_obj.SetActive(true);
			}
			else
			{
				if(showMax == false)
					star_obj.SetActive(false); //성급 넘어가는 건 보이지 않음.
				else
				{
					if( i < heroClassMax)
					{
						UISprite component = star_obj.GetComponent<UISprite>();
						//성급 오프 리소스 교체 및 회색 처리
						component.spriteName = spriteStarOFF;
						component.color = maskColorStarOFF;
						star_obj.SetActive(true);
					}
					else
						star_obj.SetActive(false); //성급 넘어가는 건 보이지 않음.
				}
			}
		}
	}

	public void Refresh()
	{
	}
}
