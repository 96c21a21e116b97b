/*
 * Shows a hero's stats before and after a random level-up. The caller fills the beforeInfo fields,
 * then assigning heroInfo writes both columns of labels and a message with the number of levels
 * gained. Start plays a sound and spawns an effect under FxTrans. Closing clears the hero, hides
 * the panel and then runs OnClickCallBack.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/TeamSetting/Panel_RandomLvUp_Result_Popup", "Anchor_Center" )]
public class UIPanel_RandomLvUp_Result_Popup : MonoBehaviour
{
	/// <summary>
	/// Earlier values for the left column; they are read only when heroInfo is assigned, so they
	/// must be set before that assignment or the labels show stale numbers.
	/// </summary>
	public int	beforeInfo_Lv;
	public int	beforeInfo_Hp;
	public int	beforeInfo_Strength;
	public int	beforeInfo_Defense;
	public int	beforeInfo_MagicStrength;
	public int	beforeInfo_MagicDefense;

	public UILabel	label_Before_Lv_Value;
	public UILabel	label_Before_Hp_Value;
	public UILabel	label_Before_Strength_Value;
	public UILabel	label_Before_Defense_Value;
	public UILabel	label_Before_MagicStrength_Value;
	public UILabel	label_Before_MagicDefense_Value;

	public UILabel	label_Lv_Value;
	public UILabel	label_Hp_Value;
	public UILabel	label_Strength_Value;
	public UILabel	label_Defense_Value;
	public UILabel	label_MagicStrength_Value;
	public UILabel	label_MagicDefense_Value;

	public GameObject FxTrans;
	public GameObject FxPrefab;
	public UILabel label_LvUpMsg;

	public System.Action OnClickCallBack = null;

	private HeroInfo			m_heroInfo	= null;
	/// <summary>
	/// Assigning runs UpdateHeroInfo at once; assigning null leaves every label as it was.
	/// </summary>
	public HeroInfo				heroInfo	{ get { return m_heroInfo; } set
		{
			m_heroInfo	= value;
			UpdateHeroInfo();
		}
	}

	private void Awake()
	{
		PanelRoot.Register( this );
		UndoRoot.StackCommand( this, OnClick_Button_Close );
	}

	void Start()
	{
		AudioManager.instance.PlayOneShot (AudioManager.AudioType.SOUND, "enchant_success_normal", true);
		// The effect is created at FxTrans's world position and then parented to it, so it moves
		// with FxTrans afterwards.
		GameObject obj = Instantiate( FxPrefab, FxTrans.transform.position, Quaternion.identity ) as GameObject;
		obj.transform.parent = FxTrans.transform;
	}

	private void OnDestroy()
	{
		label_Before_Lv_Value		= null;
		label_Before_Hp_Value		= null;
		label_Before_Strength_Value	= null;
		label_Before_Defense_Value	= null;
		label_Before_MagicStrength_Value	= null;
		label_Before_MagicDefense_Value	= null;

		label_Lv_Value				= null;
		label_Hp_Value				= null;
		label_Strength_Value		= null;
		label_Defense_Value			= null;
		label_MagicStrength_Value	= null;
		label_MagicDefense_Value	= null;

		FxTrans = null;
		FxPrefab = null;

		label_LvUpMsg = null;
		OnClickCallBack = null;
		m_heroInfo	= null;
	}

	private void UpdateHeroInfo()
	{
		if( m_heroInfo == null )
		{
			return;
		}

		label_Before_Lv_Value.text		= beforeInfo_Lv.ToString();
		label_Before_Hp_Value.text		= beforeInfo_Hp.ToString();
		label_Before_Strength_Value.text= beforeInfo_Strength.ToString();
		label_Before_Defense_Value.text	= beforeInfo_Defense.ToString();
		label_Before_MagicStrength_Value.text	= beforeInfo_MagicStrength.ToString();
		label_Before_MagicDefense_Value.text	= beforeInfo_MagicDefense.ToString();

		label_Lv_Value.text				= m_heroInfo.lv.ToString();
		// The after column maps Hp to HpMax, Strength to AttackPower, Defense to DefensivePower
		// and the magic rows to MagicPower and MagicDefensivePower.
		label_Hp_Value.text				= m_heroInfo.HpMax.ToString();
		label_Strength_Value.text		= m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text		= m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text	= m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text	= m_heroInfo.MagicDefensivePower.ToString();

		// Levels gained is the new level minus beforeInfo_Lv, e.g. 13 - 10 = 3, which is formatted
		// into the localized result string.
		int upLvCount = (int)m_heroInfo.lv - beforeInfo_Lv;
		label_LvUpMsg.text = string.Format(LocaleString.Find("Lobby.RandomLvUp.result") ,upLvCount);
	}

	private void	OnClick_Button_Close()
	{
		// The hero is dropped and the panel hidden before OnClickCallBack runs, so the callback
		// sees this popup already hidden.
		m_heroInfo	= null;
		PanelRoot.Hide( this );

		if (OnClickCallBack != null)
		{
			OnClickCallBack();
		}
	}
}
