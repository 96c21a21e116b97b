/*
 * Shows a help panel whose one texture displays a guide image for the chosen help topic. On
 * creation it registers with the panel and undo stacks, marks Enchant as the active topic on every
 * grid child and shows that topic's image. Clicking an item swaps the image and sends the chosen
 * topic to every grid child.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_Help", "Anchor_Center")]
public class UIPanel_Help : MonoBehaviour
{
	public enum eHelpType
	{
		Random_LevelUp,
		Enchant,
		Evolution,
		Random_Evolution,
		Transcendence,
		Rune,
		Supporters,
		EssenceStamp,
		PartyEffect,
		TagNTLeaderSkill,
		LVExtension,
		SoulStone,
	}
	[SerializeField] UITextureFromAssetBundle m_Contents;
	[SerializeField] GameObject m_Grid;

	void Awake()
	{
		PanelRoot.Register<UIPanel_Help>(this);
		UndoRoot.StackPanel<UIPanel_Help>(this);

		// Enchant is the default selection, matching the guide_st01 image set just below.
		foreach( Transform item in m_Grid.transform )
			item.SendMessage("SetActiveItem", UIPanel_Help.eHelpType.Enchant);

		m_Contents.spriteName = string.Format("guide_st01");
	}

	void OnDestroy()
	{
		m_Contents = null;
		m_Grid = null;
	}

	//========================================================================

	public void OnClick_Item(eHelpType type)
	{
		eHelpType tIndex = type;
		// Image numbers don't follow the enum order: for example, Random_LevelUp shows guide_st07
		// and Supporters shows guide_st11.
		switch ( tIndex )
		{
		case eHelpType.Random_LevelUp:
			m_Contents.spriteName = string.Format("guide_st07");
			break;

		case eHelpType.Enchant:
			m_Contents.spriteName = string.Format("guide_st01");
			break;
		
		case eHelpType.Evolution:
			m_Contents.spriteName = string.Format("guide_st02");
			break;

		case eHelpType.Random_Evolution:
			m_Contents.spriteName = string.Format("guide_st08");
			break;
		
		case eHelpType.Transcendence:
			m_Contents.spriteName = string.Format("guide_st03");
			break;
		
		case eHelpType.Rune:
			m_Contents.spriteName = string.Format("guide_st04");
			break;

		case eHelpType.Supporters:
			m_Contents.spriteName = string.Format("guide_st11");
			break;
		
		case eHelpType.EssenceStamp:
			m_Contents.spriteName = string.Format("guide_st05");
			break;
		
		case eHelpType.PartyEffect:
			m_Contents.spriteName = string.Format("guide_st09");
			break;
		
		case eHelpType.TagNTLeaderSkill:
			m_Contents.spriteName = string.Format("guide_st10");
			break;

		case eHelpType.LVExtension:
			m_Contents.spriteName = string.Format("guide_st06");
			break;
		
		case eHelpType.SoulStone:
			m_Contents.spriteName = string.Format("guide_st12");
			break;
		}

		// Every child gets the selected topic, so each one can compare it with its own topic.
		foreach( Transform item in m_Grid.transform )
			item.SendMessage("SetActiveItem", type);
	}

	/// <summary>
	/// Close hides the panel through PanelRoot rather than destroying it here.
	/// </summary>
	public void OnClick_Button_Close(){	PanelRoot.Hide(this); }
}
