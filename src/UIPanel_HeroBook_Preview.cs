/*
 * Shows one hero's details: assigning heroInfo fills the labels and icons, up to
 * SkillPreviewList.Count skill slots, and one effect chosen by type and class under FxTrans. Start
 * runs Refresh, which blanks the view and sets m_heroInfo to null, so a hero assigned before Start
 * is dropped. Clicking a skill slot opens UIPanel_SkillDesc with that slot's stored text, or
 * closes it if the same slot is already shown. The synopsis button swaps the book panel for
 * UIPanel_HeroSynopsis, and Synopsis_Close swaps back, handing the book the receiver's last
 * selected hero. The exit command stacked in Awake closes either the synopsis or the book,
 * depending on which one PanelRoot holds.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One skill slot: SkillName and SkillDesc hold the text that clickSpriteSkill copies into the
/// description panel.
/// </summary>
[System.Serializable]
public class SkillPreview
{
	public string SkillName;
	public string SkillDesc;

	public UITextureFromAssetBundle sprite_Skill;
	public UITextureFromAssetBundle sprite_Skill_BG;
}

[UIPanelPrefab( "Prefabs/UI/HeroBook/Panel_HeroBook_Preview", "Anchor_Center" )]
public class UIPanel_HeroBook_Preview : MonoBehaviour 
{
	public UILabel label_LvnName;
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
	public UIClassIcon classIcon;
	public UITypeIcon typeIcon;
	public UIJobIcon jobIcon;

	public GameObject JobNType;
	public GameObject button_Synopsis;
	public GameObject sprite_event;

	/// <summary>
	/// Slot i shows HeroSkillList[i]; the click handlers address slots one-based.
	/// </summary>
	public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();

	/// <summary>
	/// Set true when the synopsis opens and false when it closes; this class only exposes it and
	/// never reads it.
	/// </summary>
	private bool isSynopsisMode = false;

	public bool IsSynopsisMode
	{
		get { return isSynopsisMode; }
		set { isSynopsisMode = value; }
	}

	private HeroInfo m_heroInfo = null;

	/// <summary>
	/// Assigning redraws the view at once. Assigning null stores null, but UpdateHeroInfo returns
	/// early, so the old display stays on screen.
	/// </summary>
	public HeroInfo heroInfo
	{
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}

		get
		{
			return m_heroInfo;
		}
	}

	public GameObject FxTrans;
	public List<GameObject> IceFXPreabs = new List<GameObject>();
	public List<GameObject> FireFXPreabs = new List<GameObject>();
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();
	public List<GameObject> EarthFXPreabs = new List<GameObject>();

	/// <summary>
	/// The single effect instance under FxTrans; it is destroyed before a replacement is made.
	/// </summary>
	private GameObject Fx_UI;

	public GameObject targetTexture;

	void Awake()
	{
		PanelRoot.Register<UIPanel_HeroBook_Preview>( this );

		UndoRoot.StackCommand( this, exitHeroBook, false );

		isSynopsisMode = false;

		// When this panel finishes hiding, any open skill description is hidden with it.
		GetComponent<ShowHidePanel>().onHideFinished = hideSkillDesc;

		// The synopsis button stays hidden until a hero is shown; UpdateHeroInfo turns it on.
		button_Synopsis.SetActive( false );
	}

	void OnDestroy()
	{
		label_LvnName = null;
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
		classIcon = null;
		typeIcon = null;
		jobIcon = null;
		JobNType = null;
		button_Synopsis = null;
		sprite_event = null;
		SkillPreviewList = null;
		FxTrans = null;
		IceFXPreabs = null;
		FireFXPreabs = null;
		ElectricFXPreabs = null;
		EarthFXPreabs = null;
		Fx_UI = null;
		targetTexture = null;
		m_heroInfo = null;
	}

	private void exitHeroBook()
	{
 		// Which close path runs depends only on whether PanelRoot holds a synopsis panel.
 		if( PanelRoot.Contains<UIPanel_HeroSynopsis>() )
 		{
 			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseBook_Synopsis();
 		}
 		else
 		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseHeroBook();
		}
	}

	private void hideSkillDesc()
	{
		if( PanelRoot.Contains<UIPanel_SkillDesc>() )
		{
			PanelRoot.Hide<UIPanel_SkillDesc>();
		}
	}

	void Start()
	{
		Refresh();
	}

	private void clickSpriteSkill( int index )
	{
		// Clicking the slot whose description is already open closes it. Any other slot reuses the
		// shown panel and overwrites its text.
		if( PanelRoot.Contains<UIPanel_SkillDesc>() && index == PanelRoot.Get<UIPanel_SkillDesc>().SkillNum )
		{
			PanelRoot.Get<UIPanel_SkillDesc>().OnClick_Button_Close();
			return;
		}

		UIPanel_SkillDesc temp = PanelRoot.Show<UIPanel_SkillDesc>();
		// The index is one-based, so clicking slot 2 reads SkillPreviewList[1]; SkillNum keeps the
		// one-based value for the toggle check.
		temp.label_Name.text = SkillPreviewList[ index - 1 ].SkillName;
		temp.label_Desc.text = SkillPreviewList[ index - 1 ].SkillDesc;
		temp.SkillNum = index;
	}

	private void OnClick_Sprite_Skill_1()
	{
		clickSpriteSkill( 1 );
	}

	private void OnClick_Sprite_Skill_2()
	{
		clickSpriteSkill( 2 );
	}

	private void OnClick_Sprite_Skill_3()
	{
		clickSpriteSkill( 3 );
	}

	private void OnClick_Sprite_Skill_4()
	{
		clickSpriteSkill( 4 );
	}

	private void UpdateHeroInfo()
	{
		if( m_heroInfo == null )
		{
			return;
		}

		JobNType.SetActive( true );

		// Any open description belongs to the previous hero, so it is hidden before the new data
		// is shown.
		if( PanelRoot.Contains<UIPanel_SkillDesc>() )
		{
			PanelRoot.Hide<UIPanel_SkillDesc>();
		}
		
		button_Synopsis.SetActive( true );
		targetTexture.SetActive( true );

		classIcon.SetHeroClass( m_heroInfo.recordHeroInfo, 0 );
		typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
		label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
		label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv + "[-] " + m_heroInfo.Name;
		label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;
		label_Hp_Value.text = m_heroInfo.HpMax.ToString();
		label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();
		
		// Both branches set every stat colour and the event marker, so nothing carries over from
		// the previously shown hero.
		if( (int)m_heroInfo.event_skill != 0 )
		{
			label_Hp_Value.color = Player_Info.color_pupple;
			label_Strength_Value.color = Player_Info.color_pupple;
			label_Defense_Value.color = Player_Info.color_pupple;
			label_MagicStrength_Value.color = Player_Info.color_pupple;
			label_MagicDefense_Value.color = Player_Info.color_pupple;

			sprite_event.SetActive( true );
		}
		else
		{
			label_Hp_Value.color = Color.white;
			label_Strength_Value.color = Color.white;
			label_Defense_Value.color = Color.white;
			label_MagicStrength_Value.color = Color.white;
			label_MagicDefense_Value.color = Color.white;

			sprite_event.SetActive( false );
		}

		if( m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null )
		{
			label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
			label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
		}
		else
		{
			// When there is no leader skill, the name label shows the localized placeholder in red
			// and the description is left empty.
			label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find( "Common.NoHave" ) + "[-]";
			label_LeaderSkillDesc_Value.text = string.Empty;
		}

		// A hero without a tag skill shows the same placeholder as a missing leader skill.
		if( m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null )
		{
			label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
			label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
		}
		else
		{
			label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find( "Common.NoHave" ) + "[-]";
			label_TagSkillDesc_Value.text = string.Empty;
		}

		// Every slot is hidden and emptied first, so slots beyond this hero's skills stay hidden.
		foreach( SkillPreview skill in SkillPreviewList )
		{
			skill.sprite_Skill.spriteName = string.Empty;
			
			skill.sprite_Skill.gameObject.SetActive( false );
			skill.sprite_Skill_BG.gameObject.SetActive( false );
			skill.SkillName = string.Empty;
			skill.SkillDesc = string.Empty;
		}

		int i;

		// A skill with null recordSkillInfo leaves its slot hidden, keeping the positions aligned.
		// If the hero has more skills than there are slots, the method returns here, and updateFX
		// is not reached.
		for( i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; i++ )
		{
			if( m_heroInfo.recordHeroInfo.HeroSkillList[ i ].recordSkillInfo != null )
			{
				if( SkillPreviewList.Count <= i )
				{
					return;
				}

				SkillPreviewList[ i ].sprite_Skill.gameObject.SetActive( true );
				SkillPreviewList[ i ].sprite_Skill_BG.gameObject.SetActive( true );
				SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[ i ].recordSkillInfo.SpriteName;
				// For example, a skill named Blaze with RequireMp 30 gives "Blaze(" + the
				// localized RequireMp text + ":30)".
				SkillPreviewList[ i ].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[ i ].recordSkillInfo.Name + "(" + LocaleString.Find( "Common.RequireMp" ) + ":" + m_heroInfo.recordHeroInfo.HeroSkillList[ i ].recordSkillInfo.RequireMp.ToString() + ")";
				SkillPreviewList[ i ].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[ i ].recordSkillInfo.Description;
			}
		}

		updateFX();
	}

	private void updateFX()
	{
		if( m_heroInfo == null )
		{
			return;
		}

		if( Fx_UI != null )
		{
			DestroyImmediate( Fx_UI );
			Fx_UI = null;
		}

		int i = 0;

		// Class picks the prefab index: 4 gives 1, 5 gives 2, 6 or more gives 3, and any other
		// value gives 0. Each per-type list must hold an entry at the index used.
		if( (int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 4 )
		{
			i = 1;
		}
		else if( (int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 5 )
		{
			i = 2;
		}
		else if( 6 <= (int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class )
		{
			i = 3;
		}

		// A type not listed here leaves Fx_UI null, so no effect is shown.
		switch( m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type )
		{
			case Hero_Formula_Info.eType.Ice:
				Fx_UI = Instantiate( IceFXPreabs[ i ], FxTrans.transform.position, Quaternion.identity ) as GameObject;
				break;
			case Hero_Formula_Info.eType.Fire:
				Fx_UI = Instantiate( FireFXPreabs[ i ], FxTrans.transform.position, Quaternion.identity ) as GameObject;
				break;
			case Hero_Formula_Info.eType.Electric:
				Fx_UI = Instantiate( ElectricFXPreabs[ i ], FxTrans.transform.position, Quaternion.identity ) as GameObject;
				break;
			case Hero_Formula_Info.eType.Earth:
				Fx_UI = Instantiate( EarthFXPreabs[ i ], FxTrans.transform.position, Quaternion.identity ) as GameObject;
				break;
		}

		if( Fx_UI != null)
		{
			// The effect is created at FxTrans's world position and then parented under it.
			Fx_UI.transform.parent = FxTrans.transform;
		}
	}

	private void Refresh()
	{
		m_heroInfo = null;
		JobNType.SetActive( false );
		classIcon.Refresh();
		typeIcon.Refresh();
		jobIcon.Refresh();
		targetTexture.SetActive( false );
		if( PanelRoot.Contains<UIPanel_SkillDesc>() )
		{
			PanelRoot.Hide<UIPanel_SkillDesc>();
		}
		label_LvnName.text = string.Empty;
		label_Type_Value.text = string.Empty;
		label_Hp_Value.text = string.Empty;
		label_Strength_Value.text = string.Empty;
		label_Defense_Value.text = string.Empty;

		foreach( SkillPreview skill in SkillPreviewList )
		{
			skill.sprite_Skill.spriteName = string.Empty;
			
			skill.sprite_Skill.gameObject.SetActive( false );
			skill.sprite_Skill_BG.gameObject.SetActive( false );
			skill.SkillName = string.Empty;
			skill.SkillDesc = string.Empty;
		}

		// m_heroInfo was just cleared, so updateFX returns at its first check.
		updateFX();
	}

	private void OnClick_Button_Synopsis()
	{
		// The click is dropped when TryLock fails.
		if( !UITouchBlocker.TryLock( 0.4f ) ) return;

		isSynopsisMode = true;
		button_Synopsis.SetActive( false );

		// The book panel is hidden while the synopsis is open, and the synopsis receives the hero
		// currently shown.
		PanelRoot.Hide<UIPanel_HeroBook>();

		UIPanel_HeroSynopsis synopsis = PanelRoot.Show<UIPanel_HeroSynopsis>();
		synopsis.heroInfo = m_heroInfo;
	}

	public void Synopsis_Close()
	{
		isSynopsisMode = false;
		button_Synopsis.SetActive( true );
		
		PanelRoot.Hide<UIPanel_HeroSynopsis>();
		// The receiver's last selected hero becomes the one DefaultSelect looks for on the book's
		// next list rebuild.
		PanelRoot.Show<UIPanel_HeroBook>().SetSelectedHeroOnBegin( RootScript.Get<UIEventReceiver_SelectCharState>().LastSelectHeroFromBook);
	}
}
