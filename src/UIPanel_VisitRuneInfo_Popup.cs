/*
 * Popup that shows one rune's icon, class, name and description. Setting runeInfo redraws it: gold
 * runes use the big icon group and other types the normal group, with the unused group hidden.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitRuneInfo_Popup", "Anchor_Center")]
public class UIPanel_VisitRuneInfo_Popup : MonoBehaviour
{
	// 기본 룬
	public GameObject rune;
	public UITextureFromAssetBundle sprite_Rune;
	public UIClassIcon_Rune runeClass;

	// 황금 룬
	public GameObject rune_big;
	public UITextureFromAssetBundle sprite_RuneBig;
	public UIClassIcon_Rune runeClass_big;

	public UILabel Label_Name;
	public UILabel Label_Stat;

	// 룬 정보
	RuneInfo m_runeInfo;
	public RuneInfo runeInfo
	{
		get { return m_runeInfo; }
		set
		{
			m_runeInfo = value;
			UpdateRuneInfo();
		}
	}


	void Awake()
	{
		PanelRoot.Register<UIPanel_VisitRuneInfo_Popup>(this);
		UndoRoot.StackPanel<UIPanel_VisitRuneInfo_Popup>(this, false);
	}

	private void OnDestroy()
	{
		Label_Name = null;
		Label_Stat = null;
		rune = null;
		rune_big = null;
		sprite_Rune = null;
		sprite_RuneBig = null;
		runeClass = null;
		runeClass_big = null;

		m_runeInfo = null;
	}

	void UpdateRuneInfo()
	{
		// A null rune leaves the previous contents on screen.
		if (null == m_runeInfo)
		{
			return;
		}
		
		// 황금 룬인지, 기본 룬인지
		if (Record_Rune_Info.eType.gold == m_runeInfo.recordRuneInfo.Type)
		{
			if (true == rune.activeSelf)
			{
				rune.SetActive(false);
			}
			sprite_RuneBig.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;
			if (false == rune_big.activeSelf)
			{
				rune_big.SetActive(true);
			}
		}
		else
		{
			if (true == rune_big.activeSelf)
			{
				rune_big.SetActive(false);
			}
			sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;
			if (false == rune.activeSelf)
			{
				rune.SetActive(true);
			}
		}

		// Name and description labels are filled the same way for both rune types.
		Label_Name.text = m_runeInfo.recordRuneInfo.Name;
		Label_Stat.text = m_runeInfo.recordRuneInfo.desc;
	}

	void OnClick_Exit()
	{
		PanelRoot.Hide(this);
	}
}
