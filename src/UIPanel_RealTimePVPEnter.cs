/*
 * Offers two real-time PVP entries. Each enter button sets ArenaNetManager's mode, hides the
 * competition popup and this panel, then asks UIEventReceiver_SelectCharState to open the arena;
 * the two buttons differ only in the mode they set.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/CompetitionMode/Panel_RealTimePVPEnter", "Anchor_Center" )]
public class UIPanel_RealTimePVPEnter : MonoBehaviour
{
	public System.Collections.Generic.List< UITextureFromAssetBundle > m_textureList = new System.Collections.Generic.List< UITextureFromAssetBundle >();

	private void Awake()
	{
		PanelRoot.Register( this );
		UndoRoot.StackCommand( this, OnClose );

		// Needs at least two textures assigned in the inspector; with fewer, these indexes throw.
		m_textureList[0].spriteName = "exhibitionmatch";
		m_textureList[1].spriteName = "rankingmatch";
	}

	void OnClose()
	{
		PanelRoot.Hide( this );
	}

	private void OnDestroy()
	{
		m_textureList = null;
	}

	private void	OnClick_Button_Enter_ExhibitionMatch()
	{
		// When TryLock returns false the click is dropped; the same 0.4 second lock guards all
		// three buttons.
		if( !UITouchBlocker.TryLock( 0.4f ) )
		{
			return;
		}

		ArenaNetManager.instance.Mode = ArenaNetManager.eMode.ArenaNet;
        PanelRoot.Hide<UIPanel_CompetitionMode_Popup>();
		PanelRoot.Hide( this );

		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
	}

	private void	OnClick_Button_Enter_RankingMatch()
	{
		if( !UITouchBlocker.TryLock( 0.4f ) )
		{
			return;
		}

		ArenaNetManager.instance.Mode = ArenaNetManager.eMode.ArenaNetLeague;
        PanelRoot.Hide<UIPanel_CompetitionMode_Popup>();
		PanelRoot.Hide( this );

		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
	}

	private void	OnClick_Button_Close()
	{
		if( !UITouchBlocker.TryLock( 0.4f ) )
		{
			return;
		}

		PanelRoot.Hide( this );
	}
}
