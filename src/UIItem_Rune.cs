/*
 * Shows one rune in the rune inventory list and handles choosing it for equipping on the rune
 * setting panel. UpdateInfo fills in the name, description, count and class requirement, drawing
 * gold runes in the large layout and other types in the small one. The equip button checks the
 * target hero's class and free slots through the setting panel, then marks the rune chosen and
 * puts that panel into select mode; cancel clears the choice. The chosen and new flags live on the
 * RuneInfo, so the panels and this row read the same state.
 */
using UnityEngine;

public class UIItem_Rune : cUIScrollListBase 
{
	public GameObject rune;
	public GameObject rune_big;
	public UITextureFromAssetBundle sprite_Rune;
	public UITextureFromAssetBundle sprite_BigRune;
	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;
	public UILabel label_Name;
	public UILabel label_Desc;
	public UILabel label_Count;
	public UILabel label_WearLimit;
	public GameObject sprite_Frame;
	public GameObject sprite_Select;
	public GameObject button_Equip;
	public GameObject button_Cancel;
	public GameObject sprite_new;

	/// <summary>
	/// Null means an empty row: UpdateInfo clears it, and the click and refresh handlers do
	/// nothing.
	/// </summary>
	private RuneInfo m_runeInfo = null;
	public RuneInfo runeInfo 
	{ 
		get{return m_runeInfo;} 
		set{m_runeInfo = value; } 
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		rune = null;
		rune_big = null;
		sprite_Rune = null;
		sprite_BigRune = null;
		runeClass = null;
		runeClass_big = null;
		label_Name = null;
		label_Desc = null;
		label_Count = null;
		label_WearLimit = null;
		sprite_Frame = null;
		sprite_Select = null;
		button_Equip = null;
		button_Cancel = null;
		sprite_new = null;
		m_runeInfo = null;
	}

	public void UpdateInfo()
	{
		if(null == m_runeInfo)
		{
			sprite_Rune.gameObject.SetActive(false);	
			sprite_BigRune.gameObject.SetActive(false);

			label_Name.text = string.Empty;
			label_Count.text = string.Empty;
			label_Desc.text = string.Empty;

			button_Cancel.SetActive(false);
			sprite_Select.SetActive(false);
			sprite_new.SetActive(false);

			return;
		}

		label_Name.text = m_runeInfo.Name;
		label_Desc.text = m_runeInfo.recordRuneInfo.desc;
		label_Count.text = "x" + m_runeInfo.count.ToString(); 
		// WearLimit is a format string that receives the rune's class.
		label_WearLimit.text = string.Format(LocaleString.Find("Lobby.rune.WearLimit"),m_runeInfo.recordRuneInfo.Class);

		if(null != PanelRoot.Get<UIPanel_RuneSetting>().targetHeroInfo)
		{
			// Red when the target hero's class is lower than the rune's, green otherwise; with no
			// target hero the color stays as it was.
			if(PanelRoot.Get<UIPanel_RuneSetting>().targetHeroInfo.Class < (int)m_runeInfo.recordRuneInfo.Class)
			{
				label_WearLimit.color = Color.red;
			}
			else
			{
				label_WearLimit.color = Color.green;
			}
		}

		// Gold runes use the big rune object and class icon, other types the small ones; only one
		// of the two stays active.
		if(Record_Rune_Info.eType.gold == m_runeInfo.recordRuneInfo.Type)
		{
			if(rune.activeSelf)
			{
				rune.SetActive(false);
			}

			sprite_BigRune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

			runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;

			if(!rune_big.activeSelf)
			{
				rune_big.SetActive(true);
			}
		}
		else
		{
			if(rune_big.activeSelf)
			{
				rune_big.SetActive(false);
			}

			sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

			runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;

			if(!rune.activeSelf)
			{
				rune.SetActive(true);
			}
		}

		Update_Item_ChoicedCheck();
		Update_Item_New();
	}

	void OnClick_Equip()
	{
		if(null == m_runeInfo)
			return;
		
		if(false == UITouchBlocker.TryLock(0.4f))
			return;

		if(PanelRoot.Contains<UIPanel_RuneSetting>())
		{
			PanelRoot.Get<UIPanel_RuneSetting>().OnIn();
		}

		// A hero whose class is below the rune's can't wear it; the touch lock is released here so
		// the next tap isn't blocked.
		if(null != PanelRoot.Get<UIPanel_RuneSetting>().targetHeroInfo)
		{
			if(PanelRoot.Get<UIPanel_RuneSetting>().targetHeroInfo.Class < (int)m_runeInfo.recordRuneInfo.Class)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.NotWear");
				UITouchBlocker.Unlock();
				return;		
			}
		}

		// Any earlier choice is cleared before checking slots, so at most one rune is chosen after
		// this click.
		PanelRoot.Get<UIPanel_RuneSetting>().SetSelectMode(false);
		PanelRoot.Get<UIPanel_RuneInventory>().ClearAllChoicedRuneList();

		bool bEquipEnable = PanelRoot.Get<UIPanel_RuneSetting>().IsEquipEnable(m_runeInfo);

		// When no slot is free for the rune's type, a type-specific message replaces the generic
		// one; unknown types keep the generic text.
		if(false == bEquipEnable)
		{
			string sMessage = LocaleString.Find("Lobby.Rune.ShortageSlot");

			switch(m_runeInfo.recordRuneInfo.Type)
			{
			case Record_Rune_Info.eType.red :
				sMessage = LocaleString.Find("Lobby.Rune.ShortageSlot.red");
				break;

			case Record_Rune_Info.eType.green :
				sMessage = LocaleString.Find("Lobby.Rune.ShortageSlot.green");
				break;

			case Record_Rune_Info.eType.blue :
				sMessage = LocaleString.Find("Lobby.Rune.ShortageSlot.blue");
				break;
					
			case Record_Rune_Info.eType.gold :
				sMessage = LocaleString.Find("Lobby.Rune.ShortageSlot.gold");
				break;
			default:
				break;

			}

			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(sMessage);

			// 교체 불가 메시지
			return ;
		}

		// Choosing a rune also clears its new flag, and the two refreshes show the selected frame
		// and hide the new badge at once.
		m_runeInfo.choiced = true;
		m_runeInfo.newRune = false;

		Update_Item_ChoicedCheck();
		Update_Item_New();

		PanelRoot.Show<UIPanel_RuneSetting>().targetRuneInfo = m_runeInfo;

		PanelRoot.Get<UIPanel_RuneSetting>().SetSelectMode(true);
	}

	/// <summary>
	/// Clears every chosen rune in the inventory and takes the setting panel out of select mode.
	/// </summary>
	void OnClick_Cancel()
	{
		if (null == m_runeInfo)
			return;
		
		if(false == UITouchBlocker.TryLock(0.4f))
			return;


		if(PanelRoot.Contains<UIPanel_RuneSetting>())
		{
			PanelRoot.Get<UIPanel_RuneSetting>().OnIn();
		}


		PanelRoot.Get<UIPanel_RuneInventory>().ClearAllChoicedRuneList();
		PanelRoot.Get<UIPanel_RuneSetting>().SetSelectMode(false);
	}

	public void Update_Item_New()
	{
		if (null == m_runeInfo)
		{
			return;
		}

		if(true == m_runeInfo.newRune)
		{
			if(!sprite_new.activeSelf)
			{
				sprite_new.SetActive(true);
			}
		}
		else
		{
			if(sprite_new.activeSelf)
			{
				sprite_new.SetActive(false);
			}
		}
	}

	public void Update_Item_ChoicedCheck()
	{
		if (null == m_runeInfo)
			return;

		// Chosen rows show the selection sprite and cancel button; unchosen rows show the frame
		// and equip button.
		if(true == m_runeInfo.choiced)
		{
			sprite_Frame.SetActive(false);
			button_Equip.SetActive(false);
			sprite_Select.SetActive(true);
			button_Cancel.SetActive(true);
		}
		else
		{
			button_Cancel.SetActive(false);
			sprite_Select.SetActive(false);
			button_Equip.SetActive(true);
			sprite_Frame.SetActive(true);
		}
	}
}
