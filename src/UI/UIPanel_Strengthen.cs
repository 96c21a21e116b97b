using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Strengthen (enchant) screen: the target hero and the material heroes picked from the material
/// inventory. A material can be added while there is a free slot and the target's enchant level,
/// counting one level per material, stays under HeroInfo.Enchant_LvMax. Tapping the material
/// slots gives every material back. Its strengthen button sends the target and its materials to
/// the server, which uses the materials up and answers the target's enchant level and exp, the
/// gold left and how well it went; the event panel shows the latter and the result popup the
/// target before and after.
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

	public void OnClick_Button_Strengthen()
	{
		if (m_MaterialHeroList.Count == 0 || !UITouchBlocker.TryLock())
			return;
		StartCoroutine(Coroutine_P_CHARACTER_ENCHANT_UD());
	}

	IEnumerator Coroutine_P_CHARACTER_ENCHANT_UD()
	{
		Player_Info.instance.useTouch(false);
		HeroInfo target = m_TargetHeroInfo;
		long[] materials = m_MaterialHeroList.ConvertAll(hero => hero.char_no).ToArray();

		var webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var call = CryptoFacade.EncryptCallServiceEx<o_character_enchant_ud, i_character_enchant_ud, Game>(
			webFacade,
			webFacade.Service.P_CHARACTER_ENCHANT_UD,
			webFacade.Service.BeginSP_CALL_RAW_GAME,
			webFacade.Service.EndSP_CALL_RAW_GAME,
			new i_character_enchant_ud
			{
				i_user_no = Player_Info.instance.User_no,
				i_dest_char_no = target.char_no,
				i_dest_char_index = (int)target.index,
				i_enchant_level_s = (byte)(int)target.enchant_lv,
				i_enchant_exp_s = target.enchant_exp,
				i_src_char_list = materials
			});
		yield return call.coroutine;

		o_character_enchant_ud output = call.Value;
		if (output.o_result != 0)
		{
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		// The result popup shows the target before and after: the before values are read first.
		UIPanel_Strengthen_Result_Popup popup = PanelRoot.Show<UIPanel_Strengthen_Result_Popup>();
		popup.beforeInfo_Strengthen = target.enchant_lv;
		popup.beforeInfo_Hp = target.HpMax;
		popup.beforeInfo_Strength = target.AttackPower;
		popup.beforeInfo_Defense = target.DefensivePower;
		popup.beforeInfo_MagicStrength = target.MagicPower;
		popup.beforeInfo_MagicDefense = target.MagicDefensivePower;

		Player_Info.instance.Gold = output.o_current_money;
		target.enchant_lv = output.o_enchant_level_e;
		target.enchant_exp = output.o_enchant_exp_e;
		target.CreateFormula();
		foreach (long material in materials)
			Player_Info.instance.RemoveHeroList(material);
		m_MaterialHeroList.Clear();

		PanelRoot.Show<UIPanel_StrengthenEvent>().Result = (eResult)output.o_enchant_result;
		popup.OnClickCallBack = () => PanelRoot.Get<UIPanel_MaterialInventory>().ReFreshHeroList();
		popup.heroInfo = target;
		Player_Info.instance.useTouch(true);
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
