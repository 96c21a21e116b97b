/*
 * Shows the hero produced by an evolution, lets the player pick among the evolved candidates, and
 * either confirms that pick with the server or starts a paid retry. UIPanel_Evolution supplies the
 * candidate list, the pending new hero and the retry price. Setting heroInfo redraws stats,
 * skills, the preview avatar and an effect chosen by type and class. Start turns undo off, and
 * Close and OnRandomEvolution turn it back on. UpdateSelectHeroList preselects the last candidate,
 * and the selection coroutine sends choiceNum to the server, creates the resulting hero locally
 * and closes.
 */
using GameKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Evolution_Result_Select_Popup", "Anchor_Center")]
public class UIPanel_Evolution_Result_Select_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_HeroViewStrengthen;
	public UILabel label_Type_Value;
	public UILabel label_Job_Value;
	public UILabel label_Hp_Value;
	public UILabel label_Strength_Value;
	public UILabel label_Defense_Value;
	public UILabel label_MagicStrength_Value;
	public UILabel label_MagicDefense_Value;
	public UILabel label_LeaderSkillName_Value;
	public UILabel label_LeaderSkillDesc_Value;
	public UILabel label_TagSkillName_Value;
	public UILabel label_TagSkillDesc_Value;
	public UILabel MaxLV_Value;
	public UIClassIcon classIcon;
	public UITypeIcon typeIcon;
	public UIJobIcon jobIcon;
	public GameObject JobNType;
	public GameObject FxTrans;
	public GameObject FxPrefab;
	public GameObject FxTrans_2;
	/// <summary>
	/// One entry per skill slot: updateSkill fills slot i from HeroSkillList[i], and
	/// showSpriteSkill reads entries 0 to 3 for its four buttons.
	/// </summary>
	public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();
	/// <summary>
	/// Each effect list is indexed by the class tier from updateFX, 0 to 3, so each needs at least
	/// four prefabs.
	/// </summary>
	public List<GameObject> IceFXPreabs = new List<GameObject>();
	public List<GameObject> FireFXPreabs = new List<GameObject>();
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();
	public List<GameObject> EarthFXPreabs = new List<GameObject>();
	public GameObject Button_ok;
	public GameObject Button_ReEvolution;
	public UILabel Label_Price;
	public GameObject Button_ReEvolution_ByTicket;
	/// <summary>
	/// The effect instance spawned by updateFX; it is destroyed before a new one is made and on
	/// Close or retry, so redraws do not stack effects.
	/// </summary>
	private GameObject Fx_UI;
	public GameObject targetTexture;
	private HeroInfo m_heroInfo;
	/// <summary>
	/// Choice index captured by UpdateSelectHeroList; onExit compares choiceNum against it to
	/// decide whether the server must be told of a changed choice.
	/// </summary>
	private int saveChoiceNum;
	private int choiceNum;
	private bool noMoreRandomEvolution;
	[SerializeField]
	private List<UIItem_Book> evolutionHeroList = new List<UIItem_Book>();
	/// <summary>
	/// Set while a selection request is in flight so a second tap on Select does nothing; cleared
	/// on failure, when no new hero exists, and in Close.
	/// </summary>
	private bool bSelectHero;
	public HeroInfo heroInfo
	{
		get
		{
			return this.m_heroInfo;
		}
		set
		{
			this.m_heroInfo = value;
			this.UpdateHeroInfo();
		}
	}
	public int ChoiceNum
	{
		get
		{
			return this.choiceNum;
		}
		set
		{
			this.choiceNum = value;
		}
	}
	public bool NoMoreRandomEvolution
	{
		get
		{
			return this.noMoreRandomEvolution;
		}
		set
		{
			this.noMoreRandomEvolution = value;
		}
	}
	private void Awake()
	{
		PanelRoot.Register<UIPanel_Evolution_Result_Select_Popup>(this, null);
	}
	private void OnDestroy()
	{
		this.label_LvnName = null;
		this.label_HeroViewStrengthen = null;
		this.label_Type_Value = null;
		this.label_Job_Value = null;
		this.label_Hp_Value = null;
		this.label_Strength_Value = null;
		this.label_Defense_Value = null;
		this.label_MagicStrength_Value = null;
		this.label_MagicDefense_Value = null;
		this.label_LeaderSkillName_Value = null;
		this.label_LeaderSkillDesc_Value = null;
		this.label_TagSkillName_Value = null;
		this.label_TagSkillDesc_Value = null;
		this.MaxLV_Value = null;
		this.classIcon = null;
		this.typeIcon = null;
		this.jobIcon = null;
		this.JobNType = null;
		this.FxTrans = null;
		this.FxPrefab = null;
		this.FxTrans_2 = null;
		this.Button_ok = null;
		this.Button_ReEvolution = null;
		this.Label_Price = null;
		this.Button_ReEvolution_ByTicket = null;
		this.SkillPreviewList = null;
		this.IceFXPreabs = null;
		this.FireFXPreabs = null;
		this.ElectricFXPreabs = null;
		this.EarthFXPreabs = null;
		this.Fx_UI = null;
		this.targetTexture = null;
		this.evolutionHeroList = null;
		this.m_heroInfo = null;
	}
	private void onExit()
	{
		// Skips the server round trip when the chosen index still equals the saved one; for
		// example, saved 2 and current 0 sends choice 0, and the coroutine closes the panel on
		// success.
		if (this.choiceNum == this.saveChoiceNum)
		{
			this.Close();
		}
		else
		{
			base.StartCoroutine(this.Coroutine_P_CHARACTER_EVOLUTION_CHOICE_U());
		}
	}
	private void Start()
	{
		// Undo stays off while this popup is open; Close and OnRandomEvolution are where it is
		// restored.
		UndoRoot.UndoEnable = false;
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
		GameObject gameObject = UnityEngine.Object.Instantiate(this.FxPrefab, this.FxTrans.transform.position, Quaternion.identity) as GameObject;
		gameObject.transform.parent = this.FxTrans.transform;
		AudioManager.instance.PlayOneShot(AudioManager.eSource.ForegroundEffect, "enchant_success_good", true);
	}
	private void UpdateHeroInfo()
	{
		if (this.m_heroInfo == null)
		{
			return;
		}
		// A skill description left open for the previous hero is hidden before the new hero's
		// skills are drawn.
		if (PanelRoot.Contains<UIPanel_SkillDesc_Evolution_Result_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Evolution_Result_Popup>();
		}
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(this.m_heroInfo);
		this.targetTexture.SetActive(true);
		int evolutionRendomPrice = PanelRoot.Get<UIPanel_Evolution>().GetEvolutionRendomPrice(PanelRoot.Get<UIPanel_Evolution>().StartEvolutionClass, PanelRoot.Get<UIPanel_Evolution>().CurrentPhase);
		// A zero price marks retries as exhausted; the flag is never reset here, so once set it
		// holds for later redraws.
		if (evolutionRendomPrice == 0)
		{
			this.noMoreRandomEvolution = true;
		}
		if (this.noMoreRandomEvolution)
		{
			this.Button_ReEvolution.SetActive(false);
			this.Button_ReEvolution_ByTicket.SetActive(false);
			this.Button_ok.transform.localPosition = new Vector3(0f, this.Button_ok.transform.localPosition.y, this.Button_ok.transform.localPosition.z);
		}
		else
		{
			this.Button_ReEvolution.SetActive(true);
			this.Button_ReEvolution_ByTicket.SetActive(true);
			this.Label_Price.text = evolutionRendomPrice.ToString();
		}
		// Icons and stats are drawn, then skills, then the effect; updateFX destroys the previous
		// effect first, so repeated heroInfo assignments leave a single effect.
		this.updateIconAndProperty();
		this.updateSkill();
		this.updateFX();
	}
	private void updateIconAndProperty()
	{
		this.JobNType.SetActive(true);
		this.targetTexture.SetActive(true);
		this.classIcon.SetHeroClass(this.m_heroInfo.recordHeroInfo, 0);
		this.typeIcon.HeroType = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		this.jobIcon.JobType = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
		this.label_Job_Value.text = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
		this.label_LvnName.text = string.Concat(new string[]
		{
			"[ffff00]Lv.",
			this.m_heroInfo.lv.ToString(),
			"[-] ",
			this.m_heroInfo.Name
		});
		this.label_Type_Value.text = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;
		// The enhancement level shows as +N only when above 0 (enchant_lv 3 gives +3) and is blank
		// otherwise.
		if (0 < this.m_heroInfo.enchant_lv)
		{
			this.label_HeroViewStrengthen.text = "+" + this.m_heroInfo.enchant_lv.ToString();
		}
		else
		{
			this.label_HeroViewStrengthen.text = string.Empty;
		}
		this.label_Hp_Value.text = this.m_heroInfo.HpMax.ToString();
		this.label_Strength_Value.text = this.m_heroInfo.AttackPower.ToString();
		this.label_Defense_Value.text = this.m_heroInfo.DefensivePower.ToString();
		this.label_MagicStrength_Value.text = this.m_heroInfo.MagicPower.ToString();
		this.label_MagicDefense_Value.text = this.m_heroInfo.MagicDefensivePower.ToString();
		this.MaxLV_Value.text = "Lv." + this.m_heroInfo.LvMax.ToString();
	}
	private void updateFX()
	{
		if (null != this.Fx_UI)
		{
			UnityEngine.Object.DestroyImmediate(this.Fx_UI);
			this.Fx_UI = null;
		}
		// Class tier picks the effect prefab: _6 gives 1, _7 gives 2, _8 and any class ordered
		// above it give 3, and every other class gives 0.
		int num = 0;
		if (this.m_heroInfo.recordHeroInfo.HeroDescInfo.Class == Character_Info.eClass_Type._6)
		{
			num = 1;
		}
		else if (this.m_heroInfo.recordHeroInfo.HeroDescInfo.Class == Character_Info.eClass_Type._7)
		{
			num = 2;
		}
		else if (this.m_heroInfo.recordHeroInfo.HeroDescInfo.Class >= Character_Info.eClass_Type._8)
		{
			num = 3;
		}
		// Types other than the four listed spawn nothing, leaving Fx_UI null so the parenting step
		// below is skipped.
		switch (this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
		{
		case Hero_Formula_Info.eType.Ice:
			this.Fx_UI = (UnityEngine.Object.Instantiate(this.IceFXPreabs[num], this.FxTrans_2.transform.position, Quaternion.identity) as GameObject);
			break;
		case Hero_Formula_Info.eType.Fire:
			this.Fx_UI = (UnityEngine.Object.Instantiate(this.FireFXPreabs[num], this.FxTrans_2.transform.position, Quaternion.identity) as GameObject);
			break;
		case Hero_Formula_Info.eType.Electric:
			this.Fx_UI = (UnityEngine.Object.Instantiate(this.ElectricFXPreabs[num], this.FxTrans_2.transform.position, Quaternion.identity) as GameObject);
			break;
		case Hero_Formula_Info.eType.Earth:
			this.Fx_UI = (UnityEngine.Object.Instantiate(this.EarthFXPreabs[num], this.FxTrans_2.transform.position, Quaternion.identity) as GameObject);
			break;
		}
		if (this.Fx_UI != null)
		{
			this.Fx_UI.transform.parent = this.FxTrans_2.transform;
		}
	}
	private void updateSkill()
	{
		if (this.m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
		{
			this.label_LeaderSkillName_Value.text = this.m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
			this.label_LeaderSkillDesc_Value.text = this.m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
		}
		else
		{
			this.label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			this.label_LeaderSkillDesc_Value.text = string.Empty;
		}
		// Like the leader skill, a missing tag skill shows the not-owned text and an empty description.
		if (this.m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null)
		{
			this.label_TagSkillName_Value.text = this.m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
			this.label_TagSkillDesc_Value.text = this.m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
		}
		else
		{
			this.label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			this.label_TagSkillDesc_Value.text = string.Empty;
		}
		// Every slot is blanked and hidden first, so slots past the hero's skill count, or for
		// skills without a record, stay empty.
		using (List<SkillPreview>.Enumerator enumerator = this.SkillPreviewList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SkillPreview current = enumerator.Current;
				current.sprite_Skill.spriteName = string.Empty;
				current.sprite_Skill.gameObject.SetActive(false);
				current.sprite_Skill_BG.gameObject.SetActive(false);
				current.SkillName = string.Empty;
				current.SkillDesc = string.Empty;
			}
		}
		// Slot i follows skill i directly, so a missing record leaves a gap rather than shifting
		// later skills up; if a recorded skill's index reaches the slot count, the method returns
		// and the remaining skills are not shown.
		for (int i = 0; i < this.m_heroInfo.recordHeroInfo.HeroSkillList.Length; i++)
		{
			if (this.m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo != null)
			{
				if (this.SkillPreviewList.Count <= i)
				{
					return;
				}
				this.SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);
				this.SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);
				this.SkillPreviewList[i].sprite_Skill.spriteName = this.m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
				// The name text has the form Name(label:mp); a skill needing 30 MP shows its name,
				// then the localized MP label, a colon and 30 in parentheses.
				this.SkillPreviewList[i].SkillName = this.m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + this.m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp.ToString() + ")";
				this.SkillPreviewList[i].SkillDesc = this.m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
			}
		}
	}
	/// <summary>
	/// index is 1-based from the four click handlers and maps to SkillPreviewList[index - 1].
	/// </summary>
	private void showSpriteSkill(int index)
	{
		// Acts as a toggle: tapping the skill whose description is already open hides it, while
		// any other skill fills and shows the popup and records its number; tapping skill 2 twice
		// opens and then closes its description.
		if (PanelRoot.Contains<UIPanel_SkillDesc_Evolution_Result_Popup>() && index == PanelRoot.Show<UIPanel_SkillDesc_Evolution_Result_Popup>().SkillNum)
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Evolution_Result_Popup>();
		}
		else
		{
			UIPanel_SkillDesc_Evolution_Result_Popup skillDescPopup = PanelRoot.Show<UIPanel_SkillDesc_Evolution_Result_Popup>();
			skillDescPopup.label_Name.text = this.SkillPreviewList[index - 1].SkillName;
			skillDescPopup.label_Desc.text = this.SkillPreviewList[index - 1].SkillDesc;
			skillDescPopup.SkillNum = index;
		}
	}
	private void OnClick_Sprite_Skill_1()
	{
		this.showSpriteSkill(1);
	}
	private void OnClick_Sprite_Skill_2()
	{
		this.showSpriteSkill(2);
	}
	private void OnClick_Sprite_Skill_3()
	{
		this.showSpriteSkill(3);
	}
	private void OnClick_Sprite_Skill_4()
	{
		this.showSpriteSkill(4);
	}
	private void OnClick_Button_HeroDetailInfo()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (this.m_heroInfo != null)
		{
			// The detail type is set on the shown panel before the hero is handed over through
			// Get.
			PanelRoot.Show<UIPanel_Detail>().CurrentDetailType = UIPanel_Detail.eDetailType.eHero;
			PanelRoot.Get<UIPanel_Detail>().heroInfo = this.m_heroInfo;
		}
	}
	private void OnClick_Button_Select()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		if (this.bSelectHero)
		{
			return;
		}
		this.bSelectHero = true;
		base.StartCoroutine(this.Coroutine_P_CHARACTER_EVOLUTION_CHOICE_U());
	}
	public IEnumerator Coroutine_P_CHARACTER_EVOLUTION_CHOICE_U()
	{
		// Touch input is off for the whole request; each exit path below turns it back on before
		// returning or closing.
		Player_Info.instance.useTouch(false);
		// Without a pending new hero on UIPanel_Evolution there is nothing to confirm, so only
		// input and the select flag are restored.
		HeroInfo newHero = PanelRoot.Get<UIPanel_Evolution>().NewHeroInfo;
		if (newHero == null)
		{
			Player_Info.instance.useTouch(true);
			this.bSelectHero = false;
		}
		else
		{
			WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
			webFacade.Service.EShdValue = CryptoFacade._header;
			CryptoFacade.serviceMethod<o_character_evolution_choice_u, i_character_evolution_choice_u> method = new CryptoFacade.serviceMethod<o_character_evolution_choice_u, i_character_evolution_choice_u>(webFacade.Service.P_CHARACTER_EVOLUTION_CHOICE_U);
			CryptoFacade.encryptServiceMethod beginMethod = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME);
			CryptoFacade.encryptServiceMethodEnd endMethod = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME);
			i_character_evolution_choice_u input = new i_character_evolution_choice_u();
			input.i_user_no = Player_Info.instance.User_no;
			input.i_char_index = (int)newHero.index;
			input.i_char_no = newHero.char_no;
			// The byte cast keeps only the low 8 bits of choiceNum, so the index must stay within
			// 0 to 255.
			input.i_choice_no = (byte)this.choiceNum;
			CoroutineExention.Coroutine<o_character_evolution_choice_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_evolution_choice_u, i_character_evolution_choice_u, Game>(webFacade, method, beginMethod, endMethod, input);
			// Yielding on the encrypted call's coroutine waits for the server reply before Value
			// is read.
			yield return arEncrypt.coroutine;
			o_character_evolution_choice_u output = arEncrypt.Value;
			// A nonzero o_result is an error: input and the select flag are restored before the
			// shared handler deals with it, and the panel stays open.
			if (output.o_result != 0)
			{
				Player_Info.instance.useTouch(true);
				this.bSelectHero = false;
				yield return RootScript.HandleLogicErrorWebService(output);
			}
			else
			{
				// The server answers with the chosen hero's number and index, and a local record
				// is built from them at level 1.
				CreateHeroDesc desc = new CreateHeroDesc();
				desc.Clear();
				desc.char_no = output.o_char_no;
				desc.char_index = output.o_char_index;
				desc.char_level = 1;
				HeroInfo newHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
				if (newHeroInfo != null)
				{
					newHeroInfo.new_hero = true;
					// Event skill buff, extension status and shop status bonus are copied onto the
					// new record, and the illustration book is updated for its index before CRM is
					// told of the evolution.
					newHeroInfo.event_skill = (SecureInt)Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHeroInfo.index);
					newHeroInfo.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
					newHeroInfo.CharacterStatusUp = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfoValue(BuffInfo.FunctionType.CharacterStatusUp);
					int[] heroIndex = new int[]
					{
						output.o_char_index
					};
					yield return base.StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
					CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Evolution, newHeroInfo);
				}
				// Input is restored even when no local record was created, and the panel closes in
				// either case.
				Player_Info.instance.useTouch(true);
				this.Close();
			}
		}
		yield break;
	}
	private void Close()
	{
		// Teardown order is effect, skill popup, lights, preview avatar and its texture, then the
		// select scene is told evolution ended; undo is re-enabled and quests refreshed before
		// hiding.
		if (null != this.Fx_UI)
		{
			UnityEngine.Object.DestroyImmediate(this.Fx_UI);
			this.Fx_UI = null;
		}
		if (PanelRoot.Contains<UIPanel_SkillDesc_Evolution_Result_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Evolution_Result_Popup>();
		}
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		this.targetTexture.SetActive(false);
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseEvolution();
		this.bSelectHero = false;
		UndoRoot.UndoEnable = true;
		QuestManager.instance.GetHero_QuestUpdate();
		PanelRoot.Hide(this);
	}
	private void OnClick_Button_RetryByGem()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		int evolutionRendomPrice = PanelRoot.Get<UIPanel_Evolution>().GetEvolutionRendomPrice(PanelRoot.Get<UIPanel_Evolution>().StartEvolutionClass, PanelRoot.Get<UIPanel_Evolution>().CurrentPhase);
		// The unsigned gem balance is widened so it compares with the int price without sign
		// trouble; a shortage offers the gem shop instead.
		if ((long)((ulong)Player_Info.instance.Gem) < (long)evolutionRendomPrice)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), new UIPanel_Message_YesNo.on_Callback(this.OnOpenGemShop), null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		string message = string.Format(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomWanning"), evolutionRendomPrice);
		// The payment kind is stored on UIPanel_Evolution so OnRandomEvolution can read it back
		// when the dialog confirms.
		PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem = true;
		PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, evolutionRendomPrice, new UIPanel_Message_YesNo_UseGem.on_Callback(this.OnRandomEvolution), null, string.Empty, string.Empty);
	}
	private void OnClick_Button_RetryByTicket()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}
		// Zero tickets only shows a notice; otherwise the kind is recorded as non-gem and a goods
		// confirmation opens with count 0.
		if (1u > Player_Info.instance.RandomEvolutionTicket)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomTicketNotOwnConfirm"), null);
			return;
		}
		string message = string.Format(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomTicketWanning"), new object[0]);
		PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem = false;
		PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(message, 0, UIPanel_Message_YesNo_UseGoods.Type.eRandomEvolutionTicket, new UIPanel_Message_YesNo_UseGoods.on_Callback(this.OnRandomEvolution), null, string.Empty, string.Empty);
	}
	private void OnRandomEvolution()
	{
		// Clears the same preview state as Close but does not notify the select scene or refresh
		// quests before handing off to the retry.
		if (null != this.Fx_UI)
		{
			UnityEngine.Object.DestroyImmediate(this.Fx_UI);
			this.Fx_UI = null;
		}
		if (PanelRoot.Contains<UIPanel_SkillDesc_Evolution_Result_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Evolution_Result_Popup>();
		}
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		this.targetTexture.SetActive(false);
		// The retry receives the hero on display and the payment kind recorded by whichever retry
		// button opened the dialog.
		PanelRoot.Get<UIPanel_Evolution>().OnEvolution_RETRY(this.m_heroInfo, PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem);
		PanelRoot.Hide(this);
		UndoRoot.UndoEnable = true;
		PanelRoot.Hide(this);
	}
	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
	public void UpdateSelectHeroList()
	{
		// All slots are hidden first, so slots filled by a longer earlier list do not stay
		// visible.
		using (List<UIItem_Book>.Enumerator enumerator = this.evolutionHeroList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UIItem_Book current = enumerator.Current;
				current.gameObject.SetActive(false);
			}
		}
		int num = 0;
		using (List<HeroInfo>.Enumerator enumerator2 = PanelRoot.Get<UIPanel_Evolution>().EvolutionNewHeroList.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				HeroInfo current2 = enumerator2.Current;
				// Candidates beyond the slot count are skipped, and each shown candidate starts
				// unchosen.
				if (num < this.evolutionHeroList.Count)
				{
					this.evolutionHeroList[num].gameObject.SetActive(true);
					current2.choiced = false;
					this.evolutionHeroList[num].herobookInfo = current2;
					this.evolutionHeroList[num].UpdateInfo();
					num++;
				}
			}
		}
		// The last candidate is preselected and saved, so three candidates give choiceNum 2; an
		// empty list gives -1 and the indexer below throws.
		this.choiceNum = PanelRoot.Get<UIPanel_Evolution>().EvolutionNewHeroList.Count - 1;
		this.saveChoiceNum = this.choiceNum;
		this.evolutionHeroList[this.choiceNum].herobookInfo.choiced = true;
		this.evolutionHeroList[this.choiceNum].Update_Item_Selection();
	}
	public void ClearAllChoicedEvolutionNewHeroList()
	{
		using (List<UIItem_Book>.Enumerator enumerator = this.evolutionHeroList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UIItem_Book current = enumerator.Current;
				// Only active slots are touched, and those are the ones UpdateSelectHeroList bound
				// to a candidate.
				if (current.gameObject.activeSelf)
				{
					current.herobookInfo.choiced = false;
					current.Update_Item_Selection();
				}
			}
		}
	}
}
