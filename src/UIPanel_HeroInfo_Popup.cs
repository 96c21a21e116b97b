/*
 * Shows one hero's level, stats, skills, icons and element effect, and routes the popup's buttons
 * to party, enhancement, evolution, transcendence, sale, crush, lock and paid level-up flows.
 * Assigning heroInfo stores the hero and calls UpdateHeroInfo, which refreshes party buttons, then
 * icons and stats, then skills, in that order. The element effect is spawned separately once the
 * show animation finishes, and it is destroyed when hiding begins or on close. Most button
 * handlers first take UITouchBlocker.TryLock, then either show a message or pass the hero to the
 * team-setting panel or the select-character scene receiver and close. Server actions (crush,
 * extraction, random level-up, lock) run as coroutines that update the shared Player_Info state
 * and other panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_HeroInfo_Popup", "Anchor_Center")]
public class UIPanel_HeroInfo_Popup : MonoBehaviour 
{
	/// <summary>
	/// Filled with "Lv.&lt;lv&gt; &lt;name&gt;". The level part is wrapped in one of two color
	/// tags, chosen by whether transcend_Step is above zero.
	/// </summary>
	public UILabel label_LvnName = null;
	/// <summary>
	/// Shows "+N" when enchant_lv is above zero; otherwise it is set to an empty string.
	/// </summary>
	public UILabel label_Strengthen = null;

	public UILabel label_Type_Value = null;
	public UILabel label_Job_Value = null;

	public UILabel label_Hp_Value = null;
	public UILabel label_Strength_Value = null;
	public UILabel label_Defense_Value = null;
	public UILabel label_MagicStrength_Value = null;
	public UILabel label_MagicDefense_Value = null;

	/// <summary>
	/// The preview slots are filled by the same index as HeroSkillList. showSpriteSkill takes a
	/// 1-based index, so OnClick_Sprite_Skill_1 to _4 read entries 0 to 3, and the list needs at
	/// least four entries.
	/// </summary>
	public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();
	public UILabel label_LeaderSkillName_Value = null;
	public UILabel label_LeaderSkillDesc_Value = null;
	public UILabel label_TagSkillName_Value = null;
	public UILabel label_TagSkillDesc_Value = null;

	public UILabel MaxLV_Value = null;
	public UILabel NextLv_Exp_Value = null; /// < LV MAX가 아니면, 다음 레벨까지 필요한 경험치를 표시합니다.
	/// <summary>
	/// Rewritten every frame in Update from Player_Info.instance.CrushStamp, with an "x" prefix.
	/// </summary>
	public UILabel Label_CrushStampCount = null;

	/// <summary>
	/// Set to exp divided by needExp. It is 1 at max level and 0 when needExp is 0.
	/// </summary>
	public UISlider Progress_Exp = null;
		
	public UIClassIcon classIcon = null;
	public UITypeIcon typeIcon = null;
	public UIJobIcon jobIcon = null;

	/// <summary>
	/// Activated in updateIconAndProperty. It is hidden again after a sale and in Refresh.
	/// </summary>
	public GameObject JobNType;	// jobNTypeIcon GameObject

	// status UP 이벤트 일때 표시
	public GameObject sprite_event;

	public GameObject Button_PartyExit = null;
	public GameObject Button_PartyAllExit = null;
	public GameObject Button_PartyEnter = null;
	public GameObject Button_PartyMove = null;
	public GameObject Button_Evolution = null;
	public GameObject Button_FinalityStrenthen = null;
	public UIButton Button_Sell = null;
	public UIButton Button_HeroCrush = null;
	public GameObject Button_RandomLvUp = null;
	public GameObject Button_Transcend = null;

	public GameObject Sprite_Lock_On = null;
	public GameObject Sprite_Lock_Off = null;

	/// <summary>
	/// Active while a hero is displayed. OnClick_Button_Close and Refresh deactivate it.
	/// </summary>
	public GameObject targetTexture = null;
	/// <summary>
	/// Its world position is where the element effect is spawned, and it becomes the effect's
	/// parent.
	/// </summary>
	public GameObject FxTrans = null;
	/// <summary>
	/// The single live effect instance. updateFX, onHideBegin and OnClick_Button_Close each destroy
	/// it before anything else, so repeated shows replace the effect instead of adding another.
	/// </summary>
	private GameObject Fx_UI = null;
	/// <summary>
	/// updateFX indexes each element list by a tier from 0 to 3, so each list must hold four
	/// prefabs in tier order.
	/// </summary>
	public List<GameObject> IceFXPreabs = new List<GameObject>();
	public List<GameObject> FireFXPreabs = new List<GameObject>();
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();
	public List<GameObject> EarthFXPreabs = new List<GameObject>();

	/// <summary>
	/// One label slot per party that contains the hero. If the hero is in more parties than there
	/// are slots, the extra parties are not shown.
	/// </summary>
	public List<GameObject> UsedPartyList = new List<GameObject>();

	private HeroInfo m_heroInfo = null;
	/// <summary>
	/// The setter stores the hero and immediately runs UpdateHeroInfo with a render-target change.
	/// The code that writes m_heroInfo directly (Sell, Refresh, the random level-up path) bypasses
	/// this refresh.
	/// </summary>
	public HeroInfo heroInfo {
		get { return m_heroInfo; }
		set {
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}

	/// <summary>
	/// Registers the panel with PanelRoot. It pushes Close as this panel's undo action and hooks
	/// the ShowHidePanel callbacks, so the effect exists only between the end of showing and the
	/// start of hiding.
	/// </summary>
	void Awake()
	{
		PanelRoot.Register(this);

		UndoRoot.StackCommand(this, OnClick_Button_Close);

		GetComponent<ShowHidePanel>().onShowFinished = this.onShowFinished;
		GetComponent<ShowHidePanel>().onHideBegin = this.onHideBegin;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Label_CrushStampCount.text = "x" + Player_Info.instance.CrushStamp.ToString();
	}

	/// <summary>
	/// Only drops references to inspector objects, lists and the current hero. Nothing is destroyed
	/// here, so Fx_UI is removed only by the hide, close and updateFX paths.
	/// </summary>
	void OnDestroy()
	{
		label_LvnName = null;
		label_Strengthen = null;

		label_Type_Value = null;

		label_Job_Value = null;
		
		label_Hp_Value = null;
		label_Strength_Value = null;
		label_Defense_Value = null;
		label_MagicStrength_Value = null;
		label_MagicDefense_Value = null;

		label_LeaderSkillName_Value = null;
		label_LeaderSkillDesc_Value = null;
		label_TagSkillName_Value = null;
		label_TagSkillDesc_Value = null;

		MaxLV_Value = null;
		NextLv_Exp_Value = null;
		Label_CrushStampCount = null;
		Progress_Exp = null;

		classIcon = null;
		typeIcon = null;
		jobIcon = null;

		JobNType = null;
		sprite_event = null;
		Button_PartyExit = null;
		Button_PartyAllExit = null;
		Button_PartyEnter = null;
		Button_PartyMove = null;
		Button_Evolution = null;
		Button_FinalityStrenthen = null;
		Button_Sell = null;
		Button_HeroCrush = null;
		Button_RandomLvUp = null;
		Button_Transcend = null;

		Sprite_Lock_On = null;
		Sprite_Lock_Off = null;

		SkillPreviewList = null;
		targetTexture = null;
		FxTrans = null;
		IceFXPreabs = null;
		FireFXPreabs = null;
		ElectricFXPreabs = null;
		EarthFXPreabs = null;

		UsedPartyList = null;

		Fx_UI = null;
		m_heroInfo = null;
	}

	private void onShowFinished()
	{
		updateFX();
	}

	/// <summary>
	/// Destroys the effect at the start of the hide animation, so it does not stay on screen while
	/// the panel animates out.
	/// </summary>
	private void onHideBegin()
	{
		if (null != Fx_UI)
		{
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}
	}

	/// <summary>
	/// Returns true only when all of these hold: a TranscendenceConfiguration record exists for the
	/// hero's ExpInfoIndex, Class is at least 6, enchant_lv is at least 5, lv has reached LvMax,
	/// and transcend_Step is still below 5. Example: Class 6, enchant 5, lv equal to LvMax and step
	/// 4 gives true; with step 5 it gives false.
	/// </summary>
	public bool IsEnableTranscend()
	{
		if (m_heroInfo == null) {
			return false;
		}

		// The record is used only as an existence check; none of its fields are read.
		var record = (Record_Hero_Transcend_Info)GameKernel.GameDatabase.FindRecord("TranscendenceConfiguration", m_heroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex);
		if (record == null) {
			return false;
		}
		if (m_heroInfo.Class < 6) {
			return false;
		}
		// This compares against LvMax, not Total_LvMax, so it only needs the level cap from before
		// transcendence.
		if (m_heroInfo.enchant_lv.Value < 5 || m_heroInfo.LvMax > m_heroInfo.lv.Value) {
			return false;
		}
		var lastestIndex = 5;
		if (lastestIndex <= m_heroInfo.transcend_Step.Value) {
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// True for any hero whose Class is 6 or more, and false when no hero is set.
	/// </summary>
	public bool IsEnableFinalityStrenthen() {
		if (m_heroInfo == null) {
			return false;
		}
		if (m_heroInfo.Class < 6) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// True while Class is below the record's ClassMax.
	/// </summary>
	public bool IsEnableEvolution() {
		if (m_heroInfo == null) {
			return false;
		}
		if (m_heroInfo.recordHeroInfo.ClassMax <= m_heroInfo.Class) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Hides all four party buttons, then rebuilds the state. It lists the hero's party names and
	/// swaps Random Level Up for Transcend. It sets the Evolution and Finality enable states, then
	/// the lock state. Last, unless the hero is PiKun, it shows Enter, or Exit and Move, according
	/// to the team-setting mode.
	/// </summary>
	void updatePartyButtons()
	{
		Button_PartyExit.SetActive(false);
		Button_PartyAllExit.SetActive(false);
		Button_PartyEnter.SetActive(false);
		Button_PartyMove.SetActive(false);

		// Each returned value minus one is cast to ePartyGroup. For example, the values [1, 3]
		// label slot 0 with group 0's name and slot 1 with group 2's name.
		int[] usedPartyIndex = Player_Info.instance.FindUsedParty(heroInfo);
		
		// 사용하지 않는 버튼 비활성화
		for (int i = 0; i < UsedPartyList.Count; i++)
		{
			UsedPartyList[i].SetActive (false);		
		}		

		for (int i=0; i<usedPartyIndex.Length; i++)
		{
			if (UsedPartyList.Count <= i) {
				break;
			}

			UsedPartyList[i].SetActive (true);
			UsedPartyList[i].GetComponentInChildren<UILabel>().text = Player_Info.instance.GetCurrentPartyName((Player_Info.ePartyGroup)(usedPartyIndex[i]-1));
		}

		// Exactly one of the Random Level Up and Transcend buttons is active after this step.
		var isTranscend = IsEnableTranscend();
		if (isTranscend) {
			Button_RandomLvUp.SetActive(false);
			Button_Transcend.SetActive(true);
		}
		else {
			Button_RandomLvUp.SetActive(true);
			Button_Transcend.SetActive(false);
		}

		if (IsEnableEvolution()) {
			Button_Evolution.GetComponent<UIButton>().isEnabled = true;
		}
		else {
			Button_Evolution.GetComponent<UIButton>().isEnabled = false;		
		}

		if (IsEnableFinalityStrenthen()) {
			Button_FinalityStrenthen.GetComponent<UIButton>().isEnabled = true;
		}
		else {
			Button_FinalityStrenthen.GetComponent<UIButton>().isEnabled = false;		
		}

		// This block sets the final Evolution enable state in both branches, so it replaces the
		// IsEnableEvolution result set just above. OnClick_Button_Evolution handles the case of a
		// hero already at ClassMax by showing a message.
		if(m_heroInfo.IsCharDeleteLock)
		{
			Sprite_Lock_On.SetActive(true);
			Sprite_Lock_Off.SetActive(false);

			Button_Sell.isEnabled = false;
			Button_HeroCrush.isEnabled = false;
			Button_Evolution.GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			Sprite_Lock_On.SetActive(false);
			Sprite_Lock_Off.SetActive(true);

			Button_Sell.isEnabled = true;	
			Button_HeroCrush.isEnabled = true;
			Button_Evolution.GetComponent<UIButton>().isEnabled = true;
		}

		// Pikun인 경우 파티 관련 버튼 전부 없앰
		if(m_heroInfo.IsTranscendPiKun)
		{			
			// The four party buttons stay hidden from the reset at the top of the method.
			return;
		}

		// When no UIPanel_TeamSetting panel exists, party mode stays false, and the
		// IsCurrentParty/IsCurrentLeader checks are used.
		bool bPartyMode = false;
		var teamSetting = PanelRoot.Get<UIPanel_TeamSetting>();
		if (null != teamSetting) {
			bPartyMode = teamSetting.CheckModeParty();
		}
		
		if (bPartyMode)
		{
			if (!Player_Info.instance.IsCurrentModeParty(m_heroInfo))
			{
				Button_PartyEnter.SetActive(true);
			}
			else
			{
				// 리더면 내리기 못함
				if (Player_Info.instance.IsCurrentModeLeader(m_heroInfo))
				{
					// A leader gets Move but no Exit. A non-leader member gets both.
					Button_PartyExit.SetActive(false);
				}
				else
				{
					Button_PartyExit.SetActive(true);
				}
				Button_PartyMove.SetActive(true);
			}
		}
		else
		{
			if (!Player_Info.instance.IsCurrentParty(m_heroInfo))
			{
				Button_PartyEnter.SetActive(true);
			}
			else
			{
				// 리더면 내리기 못함
				if (Player_Info.instance.IsCurrentLeader(m_heroInfo))
				{
					Button_PartyExit.SetActive(false);
				}
				else
				{
					Button_PartyExit.SetActive(true);
				}
				Button_PartyMove.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Fills icons, name, type, job and the five stat labels. It colors the stat labels for events
	/// or essence bonuses, then sets the experience text and progress bar.
	/// </summary>
	void updateIconAndProperty()
	{
		JobNType.SetActive(true);
		targetTexture.SetActive(true);

		// The essence stamp step is narrowed to a byte before it is passed to the class icon.
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;

		label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;

		if (0 < m_heroInfo.transcend_Step) {
			label_LvnName.text = "[B470FF]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
		}
		else {
			label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
		}
		label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;

		// An enchant level of 0 leaves the label empty instead of showing "+0".
		if (0 < m_heroInfo.enchant_lv)
		{
			label_Strengthen.text = "+" + m_heroInfo.enchant_lv.ToString();
		}
		else
		{
			label_Strengthen.text = string.Empty;
		}
		
		label_Hp_Value.text = m_heroInfo.HpMax.ToString();
		label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString(); 

		// Lv.XX 최대레벨 = 영웅진화에 의해서 정해진 값
		MaxLV_Value.text = "Lv." + m_heroInfo.Total_LvMax.ToString(); 
		
		// 초월에 의해서 최대레벨이 증가되었으면 초월 이펙트 색을 띄울 것
		if (0 < m_heroInfo.transcend_Step)
		{
			// The max-level label uses the second color only when transcend_Step is above zero.
			MaxLV_Value.color = Player_Info.color_pupple;
		}
		else
			MaxLV_Value.color = Player_Info.color_yellow;
		
		// 이벤트 기간이면 Status UP 중입니다 메세지 표시
		if (0 != m_heroInfo.event_skill)
		{
			// While event_skill is nonzero, all five stat labels get the event color and the event
			// sprite is shown. The essence-rate coloring below is skipped in that case.
			label_Hp_Value.color = Player_Info.color_pupple;
			label_Strength_Value.color = Player_Info.color_pupple;
			label_Defense_Value.color = Player_Info.color_pupple;
			label_MagicStrength_Value.color = Player_Info.color_pupple;
			label_MagicDefense_Value.color = Player_Info.color_pupple;
			
			if (null != sprite_event)
			{
				sprite_event.SetActive(true);
			}				
		}
		else
	   {		
			// 영웅 이벤트
			// hero.CharacterStatusUp == true => 이벤트 기간.
			if ( 0 != m_heroInfo.CharacterStatusUp) {
				// No branch here resets a label to a base color. A label keeps the color it last
				// had when none of the conditions apply.
				label_Hp_Value.color = Player_Info.color_orange;
				label_Strength_Value.color = Player_Info.color_orange;
				label_Defense_Value.color = Player_Info.color_orange;
				label_MagicStrength_Value.color = Player_Info.color_orange;
				label_MagicDefense_Value.color = Player_Info.color_orange;
			}
			
			// 각성 이벤트
			float hpPlusRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.HpMax);
			float strengthPlusRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.AttackPower);
			float defensePlusRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.DefensivePower);
			float magicPlusRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicPower);
			float magicDefPlusRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicDefensivePower);
			
			if (0.0f < hpPlusRate)
				label_Hp_Value.color = Color.red;	
			if (0.0f < strengthPlusRate)
				label_Strength_Value.color = Color.red;
			if (0.0f < defensePlusRate)
				label_Defense_Value.color = Color.red;
			if (0.0f < magicPlusRate)
				label_MagicStrength_Value.color = Color.red;
			if (0.0f < magicDefPlusRate)
				label_MagicDefense_Value.color = Color.red;
			
			if (null != sprite_event)
			{
				sprite_event.SetActive(false);
			}
		}

		// 만약 hero.lv 이랑 hero.Total_LvMax 이 같다면 max 레벨임 으로 처리
		if (m_heroInfo.lv == m_heroInfo.Total_LvMax)
		{
			// A level above Total_LvMax does not match this equality and falls through to the
			// experience branch.
			NextLv_Exp_Value.text = LocaleString.Find("Common.LvMaxComplete");
			Progress_Exp.sliderValue = 1f;
		}
		else
		{ /// < 다음 레벨까지 필요한 경험치 
			int needExp = 0;
			// needExp comes back through the out parameter for the current level and the hero's
			// ExpInfoIndex. It starts at 0 so a value is always defined.
			Player_Info.instance.GetLevelUpExp((int)m_heroInfo.lv, m_heroInfo.ExpInfoIndex, out needExp); // 레벨이 증가할때 계산해줌
			NextLv_Exp_Value.text = m_heroInfo.exp.ToString() + "/" + needExp.ToString() + " EXP";

			// This guard avoids dividing by zero. Example: exp 150 and needExp 600 give the text
			// "150/600 EXP" and a slider value of 0.25.
			if (needExp == 0)
			{
				Progress_Exp.sliderValue = 0f;
			} else {
				float MaxExp = needExp;
				float CurrExp = m_heroInfo.exp;

				Progress_Exp.sliderValue = CurrExp / MaxExp;
			}
		}
	}

	/// <summary>
	/// Destroys any previous effect first. It picks a tier from the record's class (4 gives 1, 5
	/// gives 2, 6 or more gives 3, anything else gives 0), then instantiates that tier's prefab
	/// from the list for the hero's element. Example: a class 5 Fire hero spawns FireFXPreabs[2].
	/// </summary>
	void updateFX()
	{
		// 만약 Fx_UI 가 있다면 이펙트를 지우고
		if (null != Fx_UI)
		{
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		int i = 0;

		if ((int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 4)
			i = 1;
		else if ((int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 5)
			i = 2;
		else if (6 <= (int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
			i = 3;
		
		// An element type outside these four cases leaves Fx_UI null, so no effect is spawned or
		// parented.
		switch (m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
		{
		case Hero_Formula_Info.eType.Ice:	
			Fx_UI = Instantiate(IceFXPreabs[i], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
		case Hero_Formula_Info.eType.Fire:
			Fx_UI = Instantiate(FireFXPreabs[i], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
		case Hero_Formula_Info.eType.Electric:
			Fx_UI = Instantiate(ElectricFXPreabs[i], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
		case Hero_Formula_Info.eType.Earth:
			Fx_UI = Instantiate(EarthFXPreabs[i], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
		}		
		
		if (Fx_UI != null)
		{
			// The effect is created at FxTrans's world position first and then parented under
			// FxTrans, so it moves with that anchor.
			Fx_UI.transform.parent = FxTrans.transform;
		}
	}

	/// <summary>
	/// Sets the leader and tag skill text, using a localized "none" text when a record is missing.
	/// It clears every preview slot, then fills the slots that have a skill record.
	/// </summary>
	void updateSkill()
	{
		// 리더 스킬
		if (m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
		{
			label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
			label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
		}
		else
		{
			label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			label_LeaderSkillDesc_Value.text = string.Empty;
		}

		// 태그 스킬
		if (m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null)
		{
			label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
			label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
		}
		else
		{
			label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			label_TagSkillDesc_Value.text = string.Empty;
		}

		// 스킬
		// 스킬 리스트 중 스킬이 없는건 스프라이트, 그리드를 비활성화 시켜 이를 표현한다
		foreach (SkillPreview skillPreview in SkillPreviewList)
		{
			skillPreview.sprite_Skill.spriteName = string.Empty;
			skillPreview.sprite_Skill.gameObject.SetActive(false);
			skillPreview.sprite_Skill_BG.gameObject.SetActive(false);
			skillPreview.SkillName = string.Empty;
			skillPreview.SkillDesc = string.Empty;
		}

		// Each skill keeps its own slot index. A null record leaves that slot hidden, and later
		// skills still go to their own index. The loop stops once i reaches the number of preview
		// slots.
		for (int i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; i++ )
		{
			if (m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo != null)
			{
				if (SkillPreviewList.Count <= i) {
					break;
				}

				SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);	
				SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);	
				SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
				// The name line reads "Name(<RequireMp label>:<mp>)", for example "Slash(MP:12)",
				// when the localized label is "MP".
				SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp.ToString() + ")";
				SkillPreviewList[i].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
			}
		}
	}

	/// <summary>
	/// The skill description popup is hidden even when no hero is set. A null hero then returns
	/// without clearing any labels. Passing false keeps the avatar that is already rendered; the
	/// random level-up path does this after refreshing stats.
	/// </summary>
	public void UpdateHeroInfo(bool i_bChangeRenderTarget = true)
	{
		if (PanelRoot.Contains<UIPanel_SkillDesc_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
		}
		
		// 인벤토리에서 영웅 선택 해제 시 null 처리.
		if (m_heroInfo == null) {
			return;
		}
		if (i_bChangeRenderTarget) {
			// The avatar change happens before the three update steps, which all read m_heroInfo
			// and assume it is non-null.
			SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		}
		
		updatePartyButtons();	// null 이면 여기서 문제 생김
		updateIconAndProperty();	// 아이콘 처리		
		updateSkill();		// 스킬 처리		
	}

	/// <summary>
	/// Calls CreateFormula on the current hero and changes no labels. It needs m_heroInfo to be
	/// set.
	/// </summary>
	public void RefreshHeroAvatar() 
	{
		// 아바타영웅의 이펙트를 리플래쉬 한다.
		m_heroInfo.CreateFormula();
	}

	/// <summary>
	/// Tears down in this order: effect, render-target avatar, target texture, skill popup, then
	/// this panel. m_heroInfo is kept, so coroutines that are still running can still read it.
	/// </summary>
	public void OnClick_Button_Close()
	{
		// 나의 이펙트를 지우고
		if (null != Fx_UI)
		{
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);
		
		if (PanelRoot.Contains<UIPanel_SkillDesc_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
		}

		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Uses 1-based slot numbers. Tapping the slot that the open description popup already shows
	/// closes it. Any other tap fills the popup from SkillPreviewList[index - 1] and records the
	/// index. Example: the popup shows 2 and you tap 3; it is refilled with slot 2's text and
	/// SkillNum becomes 3.
	/// </summary>
	void showSpriteSkill(int index)
	{
		if (PanelRoot.Contains<UIPanel_SkillDesc_Popup>())
		{
			if (index == PanelRoot.Show<UIPanel_SkillDesc_Popup>().SkillNum)
			{
				PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
				return;
			}
		}

		UIPanel_SkillDesc_Popup popup = PanelRoot.Show<UIPanel_SkillDesc_Popup>();
		popup.label_Name.text = SkillPreviewList[index-1].SkillName;
		popup.label_Desc.text = SkillPreviewList[index-1].SkillDesc;
		popup.SkillNum = index;
		// Each time the popup opens, a click handler is added that closes it.
		UIGenericEventHandler.AddHandler(
			UIGenericEventHandler.eEventType.Click,
			popup.OnClick_Button_Close
		);
	}

	void OnClick_Sprite_Skill_1()
	{
		showSpriteSkill(1);
	}

	void OnClick_Sprite_Skill_2()
	{
		showSpriteSkill(2);
	}

	void OnClick_Sprite_Skill_3()
	{
		showSpriteSkill(3);
	}

	void OnClick_Sprite_Skill_4()
	{
		showSpriteSkill(4);
	}

	/// <summary>
	/// Hands the hero to the team-setting panel for selection and then closes. Without that panel
	/// it only closes.
	/// </summary>
	void OnClick_Button_PartyMove()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		if (!PanelRoot.Contains<UIPanel_TeamSetting>())
		{
			OnClick_Button_Close();
			return;
		}
		PanelRoot.Get<UIPanel_TeamSetting>().SelectHero(m_heroInfo);
		OnClick_Button_Close();
	}

	/// <summary>
	/// A PiKun hero returns here after the touch lock is taken, and the popup stays open.
	/// </summary>
	void OnClick_Button_PartyEnter()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		if (!PanelRoot.Contains<UIPanel_TeamSetting>())
		{
			OnClick_Button_Close();
			return;
		}
		// piKun 영웅이면 진입안함        
		if (m_heroInfo.IsTranscendPiKun)
		{
			return;
		}

		PanelRoot.Get<UIPanel_TeamSetting>().SelectHero(m_heroInfo);
		OnClick_Button_Close();
	}

	/// <summary>
	/// Selects the hero first, so OnExitParty acts on it, then closes.
	/// </summary>
	void OnClick_Button_PartyExit()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		if (!PanelRoot.Contains<UIPanel_TeamSetting>())
		{
			OnClick_Button_Close();
			return;
		}
		PanelRoot.Get<UIPanel_TeamSetting>().SelectHero(m_heroInfo);
		PanelRoot.Get<UIPanel_TeamSetting>().OnExitParty();
		OnClick_Button_Close();
	}

	// 강화에 필요한 경험치 테이블에서 강화에 필요한 경험치를 출력함
	int GetEnchantLevelUpExp(int i_EnchantExpInfoIndex, int i_currentEnchant)
	{
		// 강화에 필요한 경험치 테이블
		var record = (Record_Hero_EnchantExp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Enchant_Exp_Info", i_EnchantExpInfoIndex);
		// A missing record and a record that reports 0 both return 0. Every caller treats 0 as "no
		// further enhancement".
		if (record != null)
		{
			return record.GetEnchantLevelUpExp(i_currentEnchant);
		}
		return 0;
	}

	/// <summary>
	/// Opens rune setting while this popup stays open. Only the skill description popup is hidden
	/// first.
	/// </summary>
	void OnClick_Button_RuneSetting()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		if (PanelRoot.Contains<UIPanel_SkillDesc_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
		}

		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenRuneSetting(m_heroInfo);
	}

	/// <summary>
	/// Stops with a message when enhancement is exhausted or when no material hero exists for this
	/// char_no. Otherwise it opens the strengthen flow and closes.
	/// </summary>
	void OnClick_Button_Strengthen()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		// 강화포인트 테이블을 돌리고 남은 강화포인트
		// 테이블 번호를 출력 -> 0이 나온다면 더 이상 강화 불가능 -> gui창을 띄우지 않고, 종료하면됨 
		var leftParam = GetEnchantLevelUpExp((int)m_heroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, (int)m_heroInfo.enchant_lv);
		//leftParam == 0 다음강화 불가능.
		if (leftParam == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NoMoreStrengthen");
			return;
		}

		// 강화
		if (Player_Info.instance.HasStrengthenMaterialHero(m_heroInfo.char_no) == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.CannotStrengthenNoMaterial");
			return;
		}
		else
		{
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenStrengthen(m_heroInfo);
			OnClick_Button_Close();
		}
	}

	/// <summary>
	/// Apart from the touch lock, the only gate is the button's enabled state, which comes from
	/// IsEnableFinalityStrenthen.
	/// </summary>
	void OnClick_Button_FinalityStrengthen()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenFinalityStrengthen(m_heroInfo);
		OnClick_Button_Close();
	}

	// 영웅 진화
	void OnClick_Button_Evolution()
	{
		// Checks run in order, and the first failure stops with a message. The order is: class
		// already at ClassMax, then level/transcend/enchant requirements, then party membership,
		// then evolution material.
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		// 영웅의 클래스가 최대인지 부터 확인
		if (m_heroInfo.Class == m_heroInfo.recordHeroInfo.ClassMax)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NoMoreEvolution");
			return;
		}
		// The 7-class path needs transcend_Step exactly 5, lv at least Total_LvMax, and
		// enchantment exhausted. All three failures show the same message. Example: step 5, lv 60
		// with Total_LvMax 60, and a 0 enchant result pass on to the party check.
		if (m_heroInfo.IsCan7ClassEvolution)
		{
			var lastLvMax = 5;
			if(m_heroInfo.transcend_Step != lastLvMax)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.TryEvolution7ClassWithMaxEnchantAndTranscend");
				return;
			}
			if(m_heroInfo.lv < m_heroInfo.Total_LvMax)
			{ 
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.TryEvolution7ClassWithMaxEnchantAndTranscend");
				return; 
			}
			var leftParam = GetEnchantLevelUpExp((int)m_heroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, (int)m_heroInfo.enchant_lv);
			if(leftParam != 0)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.TryEvolution7ClassWithMaxEnchantAndTranscend");
				return; 
			}
		}
		// 만약 강화가 끝났는데도 남은 강화수치가 있다면 ( 재료하락  or 장수)
		// 진화 불가능
		// leftParam 이 0아 아니라면 강화를 안했거나, 현재 강화 수치가 해당 영웅의 최대 강화수치가 아님을 나타냄
		// 만약 강화를 돌렸는데 계속 남는다면, 해당 영웅의 장수가 부족한 것.
		// 장수 + 강화 둘다 해야만 진화 실행.
		else
		{
			// Other heroes need lv at least the base LvMax from the record, not Total_LvMax, plus
			// exhausted enchantment.
			if (m_heroInfo.lv < m_heroInfo.recordHeroInfo.LvMax)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.TryEvolutionWithMaxLevel");
				return;
			}
			var leftParam = GetEnchantLevelUpExp((int)m_heroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, (int)m_heroInfo.enchant_lv);		
			if(leftParam != 0)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.TryEvolutionWithMaxLevel");
				return; 
			}
		}

		// Party membership is checked after the level and enchant checks, so those messages take
		// priority.
		if (true == m_heroInfo.used)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.CannotTryEvolutionInParty");
			return;
		}
		if (Player_Info.instance.HasEvolutionMaterialHero(m_heroInfo.Class, (int)m_heroInfo.enchant_lv, m_heroInfo.char_no) == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.CannotEvolutionNoMaterial");
			return;
		}
		else
		{      
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenEvolution(m_heroInfo);
			OnClick_Button_Close();
		}
	}
	
	// 영웅 초월
	// 이미 초월을 진행했는데 자격조건을 충족하지 못하면 승급진화 Gui은 보이지 않함
	void OnClick_Button_Transcend()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		// With no transcend material, only Class 6 or 7 heroes see a message. Other classes return
		// without feedback, and the popup stays open.
		if (Player_Info.instance.HasTranscendMaterialHero(m_heroInfo.Class, (int)m_heroInfo.recordHeroInfo.Index, m_heroInfo.char_no, m_heroInfo.Type) == false)
		{
			//초월하기에 앞서 강화와 레벨이 충족이 되었는지 사전 팝업 확인 작업
			//6,7성 이상의능력치 많큼 만들어 둠.
			if(m_heroInfo.Class == 6 || m_heroInfo.Class == 7)
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.CannotTranscendNoMaterial");

			return;
		}
		else
		{      
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenTranscend(m_heroInfo);
			OnClick_Button_Close();
		}
	}

	/// <summary>
	/// Heroes in a party cannot be sold. Close runs first and removes the effect and avatar. The
	/// sell popup then gets the hero before m_heroInfo is cleared. The panel's labels are not
	/// refreshed.
	/// </summary>
	void OnClick_Button_Sell()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		if (true == m_heroInfo.used)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.CannotSellHeroInParty");
			return;
		}

		OnClick_Button_Close();
		PanelRoot.Show<UIPanel_HeroSell_Popup>().heroInfo = m_heroInfo;
		m_heroInfo = null;

		JobNType.SetActive(false);
	}

	void OnClick_Button_EquipItemSetting()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		if (PanelRoot.Contains<UIPanel_SkillDesc_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
		}

		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenEquipItemSetting(m_heroInfo);
	}
	
	/// <summary>
	/// Asks for confirmation, then OnExtraction starts the server coroutine.
	/// </summary>
	void OnExtractionOk()
	{
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(
			LocaleString.Find("Lobby.TeamSetting.DoSoulExtraction")
			, OnExtraction);
	}

	void OnExtraction()
	{
		StartCoroutine(Coroutine_Extraction());
	}

	/// <summary>
	/// Sends a single-element extraction request and waits for the server coroutine. An errorCode
	/// of 0 removes the hero from Player_Info and the inventory and closes the popup. Any other
	/// code leaves everything unchanged.
	/// </summary>
	public IEnumerator Coroutine_Extraction() {
		List<extraction_elem> extractionList = new List<extraction_elem>() {
			new extraction_elem() {
				char_no = m_heroInfo.char_no,
				char_index = (int)m_heroInfo.index,
				char_grade = (byte)m_heroInfo.Class
			}
		};

		yield return StartCoroutine(Player_Info.instance.Coroutine_P_CHARACTER_SOUL_STONE_E(extractionList));
		if (Player_Info.instance.errorCode == 0) {
			// m_heroInfo can become null while the request is pending, for example through Sell or
			// Refresh. In that case the local removal is skipped.
			if (m_heroInfo == null) {
				yield break;
			}
			m_heroInfo.selected = false;
			m_heroInfo.choiced = false;
			Player_Info.instance.RemoveHeroList(m_heroInfo.char_no);
			PanelRoot.Get<UIPanel_Inventory>().RemovedHero(m_heroInfo);
			OnClick_Button_Close();
		}
	}

	/// <summary>
	/// Checks run in order: party membership, at least one crush stamp, runes or equipment, then
	/// Class above 4. Only the first warning that applies is shown. Every path reaches
	/// OnHeroCrushOk, which asks a final yes/no before the crush runs.
	/// </summary>
	void OnClick_Button_HeroCrush()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		// 파티중이라면 숙원 불쇼 불가능
		if (true == m_heroInfo.used)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.CannotCrushHeroInParty");
			return;
		}

		// 숙원 석판 갯수 체크
		if (Player_Info.instance.CrushStamp < 1)
		{
			// The literal 1 fills the placeholder for the required stamp count.
			string ShortageCrushStampMessage = string.Format(LocaleString.Find("Lobby.TeamSetting.ShortageCrushStamp"), 1);
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(ShortageCrushStampMessage);
			return;
		}

		// 장수 아이템 갯수 체크
		if ((0 < m_heroInfo.RuneCount()) || (0 < m_heroInfo.EquipItemCount()))
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Crush.RuneMaterialHero"),
				OnHeroCrushOk, null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));
			return;
		}

		// 3성 이상 재료인지 체크
		if (m_heroInfo.Class > 4)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Crush.3StarMaterialHero"),
				OnHeroCrushOk, null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));
			return;
		}
		
		OnHeroCrushOk();
	}

	void OnHeroCrushOk()
	{
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(
			LocaleString.Find("Lobby.TeamSetting.DoCrush")
			, OnHeroCrush, null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));
	}

	void OnHeroCrush()
	{
		StartCoroutine(Coroutine_HeroCrush());
	}

	/// <summary>
	/// Same flow as extraction, but it calls the ultimate-crush service, and the list element
	/// carries no grade.
	/// </summary>
	public IEnumerator Coroutine_HeroCrush() {
		List<ultimate_crush_elem> crushList = new List<ultimate_crush_elem>()
		{
			new ultimate_crush_elem()
			{
				char_no = m_heroInfo.char_no, char_index = (int)m_heroInfo.index
			}
		};

		yield return StartCoroutine(Player_Info.instance.Coroutine_P_CHARACTER_ULTIMATE_C(crushList));
		if (Player_Info.instance.errorCode == 0) {
			if (m_heroInfo == null) {
				yield break;
			}
			m_heroInfo.selected = false;
			m_heroInfo.choiced = false;
			Player_Info.instance.RemoveHeroList(m_heroInfo.char_no);
			PanelRoot.Get<UIPanel_Inventory>().RemovedHero(m_heroInfo);
			OnClick_Button_Close();
		}
	}

	/// <summary>
	/// The detail type is set before heroInfo, presumably so the detail panel already knows its
	/// mode when the hero is assigned.
	/// </summary>
	void OnClick_Button_HeroDetailInfo()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		if (m_heroInfo != null)
		{
			var detail = PanelRoot.Show<UIPanel_Detail>();
			detail.CurrentDetailType = UIPanel_Detail.eDetailType.eHero;
			detail.heroInfo = m_heroInfo;
		}
	}

	/// <summary>
	/// A tween finish callback. It clears the panel without destroying the avatar, then hides.
	/// </summary>
	void OnFinished_NoDestroyRenderTarget(UITweener tween)
	{
		Refresh(false);

		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Clears the hero and resets icons, the target texture, the Exit buttons, the skill popup, the
	/// name/type/three stat labels and the skill previews. Other labels and the effect are left as
	/// they are until the next update or hide.
	/// </summary>
	void Refresh(bool i_DestroyRenderTarget=true)
	{
		if (i_DestroyRenderTarget)
		{
			SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		}
		m_heroInfo = null;

		JobNType.SetActive(false);
        classIcon.Refresh();
        typeIcon.Refresh();
        jobIcon.Refresh();
        
        targetTexture.SetActive(false);
        
		Button_PartyExit.SetActive(false);
		Button_PartyAllExit.SetActive(false);
		
		PanelRoot.Hide<UIPanel_SkillDesc_Popup>();

		label_LvnName.text = string.Empty;
		label_Type_Value.text = string.Empty;
		label_Hp_Value.text = string.Empty;
		label_Strength_Value.text = string.Empty;
		label_Defense_Value.text = string.Empty;
		
		foreach (SkillPreview skillPreview in SkillPreviewList)
		{
			skillPreview.sprite_Skill.spriteName = string.Empty;
			skillPreview.sprite_Skill.gameObject.SetActive(false);
			skillPreview.sprite_Skill_BG.gameObject.SetActive(false);
			skillPreview.SkillName = string.Empty;
			skillPreview.SkillDesc = string.Empty;
		}
	}

	/// <summary>
	/// Looks up the price table by class and returns the price of the first entry whose Level is at
	/// least lv. It returns 0 when no record or no entry matches. Example: entries (10, 100) and
	/// (30, 300) give 300 for lv 12 and 0 for lv 40.
	/// </summary>
	int GetRandomLvUpPrice(int i_class, int i_lv)
	{
		const string PriceInfoKey = "Table_Hero_Random_LvUp_Price_Info";

		int price = 0;
		var priceInfo = GameKernel.GameDatabase.FindRecord(PriceInfoKey, i_class)
							as Record_Hero_Random_LvUp_Price_Info;
		if (null == priceInfo)
		{
			return price;
		}
		foreach (var priceInfoElem in priceInfo.PriceList)
		{
			if (i_lv <= priceInfoElem.Level)
			{
				price = (int)priceInfoElem.Price;
				break;
			}
		}

		return price;
	}

	/// <summary>
	/// Blocks max-level heroes and heroes of Class 7 or more at level 50 or above. It returns
	/// without a message when the price is 0. Otherwise it asks for gem confirmation with the
	/// price.
	/// </summary>
	void OnClick_Button_RandomLvUp()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}

		// 만렙
		if (m_heroInfo.lv >= m_heroInfo.Total_LvMax)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				LocaleString.Find("Lobby.TeamSetting.RandomLvUp.MaxLv"));
			return;
		}
		
		// 7성 영웅인 경우, 50Lv에 첫 80프로를 쌓았을 경우 초월해야 하는 메세지 표시하고 나머지 20% 경험치와 레벨업 시키지 않게 함
		if(m_heroInfo.Class >= 7 && m_heroInfo.lv >= 50)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
				LocaleString.Find("Lobby.TeamSetting.RandomLvUp.MaxLv.50Limit"));
			return;
		}

		// 레벨 업
		int price = GetRandomLvUpPrice(m_heroInfo.Class, (int)m_heroInfo.lv);
		if (0 == price)
		{
			return;
		}
	
		string message = string.Format(LocaleString.Find("Lobby.RandomLvUp.msg"), price);
		PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, price, OnRandomLvUp);
	}

	/// <summary>
	/// Recomputes the price at confirm time from the current class and level. When gems fall short,
	/// it offers the gem shop instead of starting the request.
	/// </summary>
	void OnRandomLvUp()
	{
		int price = GetRandomLvUpPrice(m_heroInfo.Class, (int)m_heroInfo.lv);
		// 보유 잼 체크
		if (Player_Info.instance.Gem < (ulong)price)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null,
                LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

		// 영웅 강제 레벨 상승	
		StartCoroutine(Coroutine_P_CHARACTER_RANDOM_LEVELEXP_U());
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	/// <summary>
	/// Sends the hero's current level, exp and transcend step to the random level-up service. A
	/// nonzero o_result goes to the root error handler and ends the coroutine. On success it saves
	/// the old stats, applies the new level and exp, and refreshes panels, the result popup and
	/// quests.
	/// </summary>
	IEnumerator Coroutine_P_CHARACTER_RANDOM_LEVELEXP_U()
	{
		var webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		var arEncrypt = CryptoFacade.EncryptCallServiceEx(
			webFacade,
			webFacade.Service.P_CHARACTER_RANDOM_LEVELEXP_U,
			webFacade.Service.BeginSP_CALL_RAW_GAME,
			webFacade.Service.EndSP_CALL_RAW_GAME,
			new i_character_random_levelexp_u()
			{
				i_user_no = Player_Info.instance.User_no,
				i_char_no = m_heroInfo.char_no,
				i_char_index = (int)m_heroInfo.index,
				i_char_level_s = (int)m_heroInfo.lv,
				i_char_exp_s = (int)m_heroInfo.exp,
				i_enchant_level2 = (byte)m_heroInfo.transcend_Step,
			}
		);

		// The encrypted call runs as its own coroutine; the result is read only after it
		// completes.
		yield return arEncrypt.coroutine;

		var output = arEncrypt.Value;
		if (0 != output.o_result) { // error
			yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
		}

		// 변경 전 정보를 백업
		int before_Lv = m_heroInfo.lv;
		int before_Hp = m_heroInfo.HpMax;
		int before_Strength = m_heroInfo.AttackPower;
		int before_Defense = m_heroInfo.DefensivePower;
		int before_MagicStrength = m_heroInfo.MagicPower;
		int before_MagicDefense = m_heroInfo.MagicDefensivePower;

		// 웹서버갱신
		if (m_heroInfo.char_no == output.o_char_no)
		{
			// The new values are applied only when the response's character number matches the
			// displayed hero.
			Player_Info.instance.Gem = (uint)output.o_remain_gemstone;
			m_heroInfo.lv = output.o_char_level_e;
			m_heroInfo.exp = output.o_char_exp_e;
			m_heroInfo.CreateFormula();
			// CreateFormula runs after lv and exp change and before the refresh. Passing false
			// keeps the current avatar instead of rebuilding it.
			UpdateHeroInfo(false);
		}

		// 파티 갱신
		if (PanelRoot.Contains<UIPanel_TeamSetting>())
			PanelRoot.Get<UIPanel_TeamSetting>().UpdatePartySlotInfo(true);

		// 인벤토리 갱신
		PanelRoot.Get<UIPanel_Inventory>().UpdateHeroItem(m_heroInfo.char_no);

		// 화면 효과처리(flash)
		StartCoroutine(SceneState_SelectChar.instance.Coroutine_WhiteFadein());

		// 상승 결과 팝업창 갱신
		var resultPopup = PanelRoot.Show<UIPanel_RandomLvUp_Result_Popup>();
		resultPopup.beforeInfo_Lv = before_Lv;
		resultPopup.beforeInfo_Hp = before_Hp;
		resultPopup.beforeInfo_Strength = before_Strength;
		resultPopup.beforeInfo_Defense = before_Defense;
		resultPopup.beforeInfo_MagicStrength = before_MagicStrength;
		resultPopup.beforeInfo_MagicDefense = before_MagicDefense;
		// Closing the result popup calls OnFinishedRandomLevelUp.
		resultPopup.OnClickCallBack = this.OnFinishedRandomLevelUp;
		resultPopup.heroInfo = m_heroInfo;
		
		//퀘스트 체크
		bool iquestCheck = false;
		QuestInfo[] questListLv = null;
		// Class 1 to 7 selects the matching lv_achieve quest type. Other classes log an error.
		switch (m_heroInfo.Class)
		{
		    case 1: questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_1); break;
		    case 2: questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_2); break;
		    case 3: questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_3); break;
		    case 4: questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_4); break;
		    case 5: questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_5); break;
		    case 6: questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_6); break;
		    case 7: questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_7); break;
		    default: Debug.LogError( "Invalid hero class.");break;
		}
	    foreach (var quest in questListLv)
	    {
	    	foreach (var task in quest.TaskList)
	        {
	    		//목표 레벨보다 작을경우
	        	if(output.o_char_level_e < task.Target)
	        		continue;
	        	//초월부터는 퀘스트 체크 하지 않음.
	        	if(0 < heroInfo.transcend_Step)
	        		continue;
	        	//목표보다 크다면 
	        	int[] arg = new int[2]{task.Target,1};
	        	switch (m_heroInfo.Class)
	        	{
	        	    case 1: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_1, arg); break;
	        	    case 2: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_2, arg); break;
	        	    case 3: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_3, arg); break;
	        	    case 4: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_4, arg); break;
	        	    case 5: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_5, arg); break;
	        	    case 6: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_6, arg); break;
	        	    case 7: QuestManager.instance.UpdateQuestProgress(Quest_Task.eType.lv_achieve_7, arg); break;
	        	}
	        	iquestCheck = true;
	        }
	    }
		// The flush runs only when at least one task was reported.
		if (iquestCheck)
		{
			yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
		}
	}
	
	// 영웅 레벨상승 결과 팝업을 닫으면 초월 안내를 띄움
	void OnFinishedRandomLevelUp()
	{
		StoryManager.instance.ShowTranscendPopup(m_heroInfo);
	}

	// 영웅 잠금
	void OnClick_Button_HeroLock()
	{
		// The lock request is started, and the local flag and buttons flip in the same call. The
		// coroutine's result is not read here. The button states match the lock branch in
		// updatePartyButtons.
		StartCoroutine(coroutine_HeroUserLock());

		if(m_heroInfo.IsCharDeleteLock)
		{    
			m_heroInfo.SetCharDeleteLock(false);
			Sprite_Lock_On.SetActive(false);
			Sprite_Lock_Off.SetActive(true);

			Button_Sell.isEnabled = true;	
			Button_HeroCrush.isEnabled = true;
			Button_Evolution.GetComponent<UIButton>().isEnabled = true;
		}
		else
		{
			m_heroInfo.SetCharDeleteLock(true);
			Sprite_Lock_On.SetActive(true);
			Sprite_Lock_Off.SetActive(false);

			Button_Sell.isEnabled = false;
			Button_HeroCrush.isEnabled = false;
			Button_Evolution.GetComponent<UIButton>().isEnabled = false;
		}
	}

	// 영웅 잠금
	IEnumerator coroutine_HeroUserLock()
	{
		// Waits on the prohibit-selling service call for this hero's char_no.
		yield return StartCoroutine(Player_Info.instance.Coroutine_P_CHARACTER_PROHIBIT_SELLING(m_heroInfo.char_no));
	}
}
