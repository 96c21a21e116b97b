using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Strengthen (enchant) screen: the target hero and the material heroes picked from the material
/// inventory. A material can be added while there is a free slot and the target's enchant level,
/// counting one level per material, stays under HeroInfo.Enchant_LvMax. Tapping the material
/// slots gives every material back.
/// </summary>
[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Strengthen", "Anchor_Center")]
public class UIPanel_Strengthen : MonoBehaviour
{
	public enum eResult
	{
		eSuccess,
		eGreatSuccess,
		eUltraGreatSuccess,
	}

	public const int MaterialSlotCount = 5;

	HeroInfo m_TargetHeroInfo;
	List<HeroInfo> m_MaterialHeroList = new List<HeroInfo>();

	public HeroInfo TargetHeroInfo
	{
		get { return m_TargetHeroInfo; }
		set
		{
			m_TargetHeroInfo = value;
			m_TargetHeroInfo.targeted = true;
		}
	}

	void Awake()
	{
		PanelRoot.Register<UIPanel_Strengthen>(this);
		UndoRoot.StackCommand(this, onExit, false);
	}

	void onExit()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseStrengthen();
	}

	public bool IsEnchantLvMax()
	{
		return m_TargetHeroInfo.enchant_lv >= HeroInfo.Enchant_LvMax;
	}

	public bool IsEnableInsertMaterial()
	{
		return m_MaterialHeroList.Count < MaterialSlotCount;
	}

	/// <summary>
	/// Whether the materials already picked bring the target to the highest enchant level.
	/// </summary>
	public bool IsExpectationEnchantLvMax()
	{
		return m_TargetHeroInfo.enchant_lv + m_MaterialHeroList.Count >= HeroInfo.Enchant_LvMax;
	}

	public bool InsertMaterialHero(HeroInfo i_heroInfo)
	{
		if (m_MaterialHeroList.Contains(i_heroInfo) || IsEnableInsertMaterial() == false)
			return false;
		m_MaterialHeroList.Add(i_heroInfo);
		return true;
	}

	public bool RemoveMaterialHero(HeroInfo i_heroInfo)
	{
		return m_MaterialHeroList.Remove(i_heroInfo);
	}

	public void OnClick_MaterialSlot()
	{
		foreach (HeroInfo heroInfo in m_MaterialHeroList)
		{
			heroInfo.selected = false;
			heroInfo.choiced = false;
		}
		m_MaterialHeroList.Clear();
		PanelRoot.Get<UIPanel_MaterialInventory>().UpdateStateHeroList();
	}
}
