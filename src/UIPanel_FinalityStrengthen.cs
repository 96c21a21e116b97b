/*
 * Hosts the essence stamp feature for one hero as two views, base and setting, with one active at
 * a time. Awake registers the panel so others can fetch it through PanelRoot, and stacks
 * exitFinalityStrengthen on UndoRoot as the back action. ShowView_Setting copies the hero's
 * current stamp step, option and value from EssenceStempInfo into the setting view and builds its
 * option list and costs. Coroutine_GotoBase switches back and refreshes the item inventory panel.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_FinalityStrengthen", "Anchor_Center")]
public class UIPanel_FinalityStrengthen : MonoBehaviour
{
	public enum eType
	{
		Base,
		Setting
	}

	public GameObject View_Base;
	public GameObject View_Setting;

	private eType m_ViewType = eType.Base;
	public eType ViewType
	{
		get { return m_ViewType; }
		set { m_ViewType = value; }
	}

    private HeroInfo m_TargetHeroInfo;
    public HeroInfo TargetHeroInfo
	{
		get { return m_TargetHeroInfo; }
		// Assigning a hero also marks it as targeted.
		set { m_TargetHeroInfo = value; m_TargetHeroInfo.targeted = true; }
	}

	private EssenceStempOptionInfo m_EssenceStempInfo = new EssenceStempOptionInfo();
	public EssenceStempOptionInfo EssenceStempInfo
	{
		get { return m_EssenceStempInfo; }
		set { m_EssenceStempInfo = value; }
	}
	
	private void Awake()
	{
		PanelRoot.Register<UIPanel_FinalityStrengthen>(this);
		UndoRoot.StackCommand(this, exitFinalityStrengthen);
	}

	
	private void Start()
	{
		EssenceStempInfo.Clear();
		ShowView_Base();
	}

    void OnDestroy()
    {
        View_Base = null;
        View_Setting = null;
        m_TargetHeroInfo = null;
        m_EssenceStempInfo = null;
    }

	/// <summary>
	/// 돌아가기가 눌렸을때
	/// </summary>
	void exitFinalityStrengthen()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseFinalityStrengthen();
	}
	
	
	/// <summary>
	/// 기본 뷰를 보여주게 한다.
	/// </summary>
	public void ShowView_Base()
	{
		// When the base view has no FinalityStrengthen_Base component, this falls through to the
		// setting view, and ShowView_Setting does the reverse.
		ViewType = eType.Base;
		View_Setting.SetActive(false);
		View_Base.SetActive(true);

		FinalityStrengthen_Base temp = View_Base.GetComponent<FinalityStrengthen_Base>();
		if (null == temp)
		{
			ShowView_Setting();
			return;
		}

		StartCoroutine(temp.Coroutine_RefreshBaseInfo());
	}

	/// <summary>
	/// 강화석 세팅 뷰를 보여주게 한다.
	/// </summary>
	public void ShowView_Setting()
	{
		View_Base.SetActive(false);
		View_Setting.SetActive(true);
		ViewType = eType.Setting;

		FinalityStrengthen_Setting temp = View_Setting.GetComponent<FinalityStrengthen_Setting>();
		if (null == temp)
		{			
			ShowView_Base();
			return;
		}

		//강화 설정창에 현재 타겟 영웅의 연성정보를 넘긴다 처음창은 0으로...
		if (0 == (int)EssenceStempInfo.Option)
		{			
			temp.CurLearnOption = Record_HeroEssenceStempInfo.eOption.none;
			temp.SelectOption = Record_HeroEssenceStempInfo.eOption.none;
		}
		else
		{			
			temp.CurLearnOption = EssenceStempInfo.Option;
			temp.SelectOption = EssenceStempInfo.Option;
		}
		// These values must be set before SetStepLevel and the list build, which read them; an
		// option value of 0 maps both learned and selected to none.
		temp.StepLevel = EssenceStempInfo.Step;
		temp.CurOptionValue = EssenceStempInfo.OptionValue;
		temp.SetStepLevel();

		StartCoroutine(temp.Coroutine_CreateEssenceStempOptionList());
		temp.RefreshMaterilaIInfo();
	}

    /// <summary>
    /// The setting view waits on this after accepting or cancelling. If no panel is registered,
    /// touch is re-enabled and nothing else happens.
    /// </summary>
    public IEnumerator Coroutine_GotoBase()
    {
        UIPanel_FinalityStrengthen Panel = PanelRoot.Get<UIPanel_FinalityStrengthen>();
		if (null == Panel)
		{
			Player_Info.instance.useTouch(true);
			yield break;
		}

        ShowView_Base();

        FinalityStrengthen_Base Base = View_Base.GetComponent<FinalityStrengthen_Base>();
        if (null == Base)
        {
            ShowView_Setting();
			Player_Info.instance.useTouch(true);
			yield break;
        }

		PanelRoot.Show<UIPanel_ItemInventory>().ReFreshItemList();
    }
}
