/*
 * Shows the rune slots of a visited friend's hero and opens a detail popup for a filled slot.
 * Setting targetHeroInfo unlocks the first slots, with the count taken from the visited account
 * level in ClacUnLockCount. It then fills each unlocked slot with the hero's rune at that slot's
 * index, or marks the slot empty.
 */
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitRuneInfo", "Anchor_Center")]
public class UIPanel_VisitRuneInfo : MonoBehaviour
{
	[SerializeField]
	private UITextureFromAssetBundle m_Bg;
	
	public List<UIItem_RuneSlot> m_RuneSlotInfoList = new List<UIItem_RuneSlot>();
	
	private HeroInfo m_targetHeroInfo;
	private RuneInfo m_targetRuneInfo;


	public HeroInfo targetHeroInfo
	{
		get { return m_targetHeroInfo; }
		set
		{
			// Assigning a hero redraws the slots at once. A null hero leaves the slots as they
			// are.
			m_targetHeroInfo = value;
			// 배경지, 각 슬롯 업데이트
			UpdateRuneSlotInfo();
		}
	}

	public RuneInfo targetRuneInfo
	{
		get { return m_targetRuneInfo; }
		set
		{
			m_targetRuneInfo = value;
		}
	}


	void Awake()
	{
		PanelRoot.Register<UIPanel_VisitRuneInfo>(this);
		UndoRoot.StackPanel<UIPanel_VisitRuneInfo>(this, false);
		
		m_Bg.spriteName = "rune_under";
	}

	private void OnDestroy()
	{
		m_Bg = null;
		m_targetHeroInfo = null;
	}

	private void UpdateRuneSlotInfo()
	{
		if(null == m_targetHeroInfo)
		{
			return;
		}

		int unlockCount = ClacUnLockCount();
		// The first unlockCount slots in list order are unlocked. Slots after them are not touched
		// here, so they keep their current IsLock.
		foreach (UIItem_RuneSlot item in m_RuneSlotInfoList)
		{
			if (unlockCount > 0)
			{
				item.IsLock = false;
				item.UpdateInfo();
				--unlockCount;
			}
			else if (unlockCount == 0)
			{
				break;
			}
		}
		foreach(UIItem_RuneSlot item in m_RuneSlotInfoList)
		{
			if(false == item.IsLock)
			{
				// 룬을 가지고 있으면
				RuneInfo tempRuneInfo = m_targetHeroInfo.FindRuneInfo(item.index);
				if(null != tempRuneInfo)
				{
					item.IsEmpty = false;
					item.runeInfo = tempRuneInfo;
				}
				else
				{
					// 룬이 없을 경우
					item.IsEmpty = true;
				}

				item.UpdateInfo();
			}
		}

	}

	/// <summary>
	/// 방문한 계정 레벨에 따라 열린 룬 슬롯 수를 구한다.
	/// </summary>
	/// <returns></returns>
	private int ClacUnLockCount()
	{
		if(1 == VisitFriendManager.instance.VisitUserInfo.AccountLV)
		{
			return 1;
		}
		else if (30 <= VisitFriendManager.instance.VisitUserInfo.AccountLV)
		{
			return 12;
		}
		else if (24 < VisitFriendManager.instance.VisitUserInfo.AccountLV)
		{
			return 11;
		}
		else
		{
			// Levels 2 to 24 use lv/3 + 1 + lv/10 with integer division: level 12 gives 4+1+1 = 6,
			// and level 24 gives 8+1+2 = 11. Level 1 is fixed at 1, levels 25 to 29 at 11, and
			// level 30 and above at 12.
			int accountLV = VisitFriendManager.instance.VisitUserInfo.AccountLV;
			int unlockCount = accountLV / 3 + 1;
			unlockCount += accountLV / 10;
			return unlockCount;
		}
	}

	private void OnClick_Button_RuneDetailInfo()
	{
		if(null != m_targetHeroInfo)
		{
			// 스탯 박스 표시
			PanelRoot.Show<UIPanel_Detail>().CurrentDetailType = UIPanel_Detail.eDetailType.eRune;
			PanelRoot.Get<UIPanel_Detail>().heroInfo = m_targetHeroInfo;
		}
	}

	public void OnClick_RuneSlot(int i_iSlotIndex, RuneInfo i_runeInfo)
	{
		// 확인창을 연다.
		if (null == i_runeInfo)
		{
			// An empty slot passes a null rune, so no popup opens.
			return;
		}
		UIPanel_VisitRuneInfo_Popup tempVisitRuneInfoPopup = PanelRoot.Show<UIPanel_VisitRuneInfo_Popup>();
		// The popup redraws itself through its runeInfo setter.
		tempVisitRuneInfoPopup.runeInfo = i_runeInfo;
	}

	void OnClick_Exit()
	{
		PanelRoot.Hide<UIPanel_VisitRuneInfo>();
	}
}
