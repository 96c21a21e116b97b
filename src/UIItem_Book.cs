/*
 * Hero book cell that shows one HeroInfo as a portrait with type, class, selection, event-skill
 * and new markers. UpdateInfo fills the images, then the Update_Item_* methods refresh tint and
 * markers. A click acts according to which panel is open (evolution result select, event hero,
 * soul stone result select, or the hero book). In each case it clears the other choices and marks
 * this hero chosen. The chosen flag lives on the HeroInfo itself, which is why the panels clear it
 * on other entries before this cell sets it.
 */
using UnityEngine;
using GameDataDesc;
using GameKernel;

public class UIItem_Book : cUIScrollListBase
{
	public UITextureFromAssetBundle sprite_Item;			// 이미지
	public UITextureFromAssetBundle sprite_Frame;			// 이미지
	public GameObject TypeIcon;			// 타입아이콘
	public GameObject ClassIcon;	// 클래스아이콘
	public GameObject sprite_Select;
	public GameObject sprite_event;
	public GameObject sprite_newMark;
	/// <summary>
	/// Copied from NewUpdateHero in UpdateInfo and read by Update_Item_NewMark.
	/// </summary>
	public bool isNewHero;

	[SerializeField]
	private int index;
	[SerializeField]
	private Color inactivePortrait = Color.gray;

	private HeroInfo m_herobookInfo;
	public HeroInfo herobookInfo { get { return m_herobookInfo; } set { m_herobookInfo = value; } }


	public override void OnDestroy()
	{
		base.OnDestroy();

		sprite_Item = null;
		sprite_Frame = null;
		TypeIcon = null;
		ClassIcon = null;
		sprite_Select = null;
		sprite_event = null;
		sprite_newMark = null;

		m_herobookInfo = null;
	}

	public void UpdateInfo()
	{
		// A null hero turns the cell into an empty placeholder: sprite "000" and all markers
		// hidden.
		if (m_herobookInfo == null)
		{
			ClassIcon.SetActive(false);
			sprite_Item.spriteName = "000";
			TypeIcon.SetActive(false);
			sprite_Select.SetActive(false);
			sprite_event.SetActive(false);
			sprite_newMark.SetActive(false);
			isNewHero = false;

			return;
		}

		TypeIcon.GetComponent<UITypeIcon>().HeroType= m_herobookInfo.recordHeroInfo.HeroFormulaInfo.Type;
		ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_herobookInfo.recordHeroInfo, 0);
		sprite_Frame.spriteName = m_herobookInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
		sprite_Item.spriteName = m_herobookInfo.recordHeroInfo.HeroDescInfo.SpriteName;
		isNewHero = m_herobookInfo.NewUpdateHero;

		// Ownership tint first, then the selection, event and new markers.
		Update_Item_Own();
		Update_Item_Selection();
		Update_Item_EventState();
		Update_Item_NewMark();
	}

	void OnClickItem()
	{
		if (UITouchBlocker.TryLock(0.4f) == false)
			return;

		if (m_herobookInfo == null)
			return;

		// 이미 선택 되어 있는 상태
		if (m_herobookInfo.choiced == true)
		{
			// Tapping an already chosen hero only unlocks, and reopens the simple info popup when
			// the event hero panel is open.
			UITouchBlocker.Unlock();

			if (PanelRoot.Contains<UIPanel_EventHero>())
				PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_herobookInfo;

			return;
		}

		if(m_herobookInfo != null)
		{
			// Panels are checked in this order, so only the first one open handles the click.
			if (PanelRoot.Contains<UIPanel_Evolution_Result_Select_Popup>())
			{
				PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().ClearAllChoicedEvolutionNewHeroList();

				PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().ChoiceNum = index;
				PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().heroInfo = m_herobookInfo;
			}
			else if (PanelRoot.Contains<UIPanel_EventHero>())
			{
				PanelRoot.Get<UIPanel_EventHero>().ClearAllChoicedHeroList();

				PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_herobookInfo;
			}
			else if (PanelRoot.Contains<UIPanel_SoulStone_Result_Select_Popup>())
			{
				PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>().ClearAllChoicedEvolutionNewHeroList();

				PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>().ChoiceNum = index;
				PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>().heroInfo = m_herobookInfo;
			}
			else
			{
				PanelRoot.Get<UIPanel_HeroBook>().ClearAllChoicedHeroBookList();
				// The default case clears the hero book choices and swaps the displayed model to
				// this hero.
				RootScript.Get<UIEventReceiver_SelectCharState>().ChangeRenderTargetModel(m_herobookInfo);
			}
			
			// Set after the panel cleared the other choices, so only this cell shows the selection
			// mark.
			m_herobookInfo.choiced = true;
			Update_Item_Selection();
		}

		UITouchBlocker.Unlock();
	}

	/// <summary>
	/// Selects without a touch lock or panel check, swapping the model through
	/// SceneState_SelectChar.
	/// </summary>
	public void OnSelect()
	{
		if (m_herobookInfo == null)
			return;

		if (m_herobookInfo != null)
		{
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().ChangeRenderTargetModel(m_herobookInfo);
			m_herobookInfo.choiced = true;
			Update_Item_Selection();
		}
	}

	// 이벤트 스킬을 장착중인지 아닌지
	public void Update_Item_EventState()
	{
		if (m_herobookInfo == null)
			return;

		if (null == sprite_event)
			return;

		// Any non-zero event_skill shows the event marker.
		if (m_herobookInfo.event_skill != 0)
			sprite_event.SetActive(true);
		else
			sprite_event.SetActive(false);
	}

	/// <summary>
	/// Shows or hides the selection mark to match the hero's choiced flag.
	/// </summary>
	public void Update_Item_Selection()
	{
		if (m_herobookInfo == null)
			return;

		if (m_herobookInfo.choiced == true)
			sprite_Select.SetActive(true);
		else
			sprite_Select.SetActive(false);
	}

	public void Update_Item_Own()
	{
		// In the three popup panels every portrait is white whatever its ownership. This method
		// relies on m_herobookInfo being set, as UpdateInfo ensures before calling it.
		if (PanelRoot.Contains<UIPanel_Evolution_Result_Select_Popup>())
			sprite_Item.color = Color.white;
		else if (PanelRoot.Contains<UIPanel_EventHero>())
			sprite_Item.color = Color.white;
		else if (PanelRoot.Contains<UIPanel_SoulStone_Result_Select_Popup>())
			sprite_Item.color = Color.white;
		else if (m_herobookInfo.owned == true)
			sprite_Item.color = Color.white;
		else
			sprite_Item.color = inactivePortrait;
	}
	public void Update_Item_NewMark()
	{
		// The new mark is updated only while the hero book panel is open; otherwise it keeps its
		// state.
		if (PanelRoot.Contains<UIPanel_HeroBook>())
			sprite_newMark.SetActive(isNewHero);
	}
}
