/*
 * Hosts four rune-work tabs (compose, evolution, convert, sell), each a child object with its own
 * component on this panel. Picking a radio sets a localised notice, shows only that tab's object,
 * calls the tab component's initialize and resets the shared rune inventory panel. Showing the
 * panel also opens the owned-goods panel, and the undo handler closes it again, clears the
 * inventory choice and tells the character-select state that rune convert has closed.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/RuneSetting/Panel_RuneConvert", "Anchor_Center")]
public class UIPanel_RuneConvert : MonoBehaviour {
	public enum eTabState {
		eCompose,
		eEvolution,
		eConvert,
		eSell
	}
	
	/// <summary>
	/// Starts on compose, so Start checks the compose radio unless the value is changed before
	/// Start runs.
	/// </summary>
	eTabState m_CurrentTabState	= eTabState.eCompose;
	public eTabState CurrentTabState {
		get { return m_CurrentTabState; }
		set { m_CurrentTabState = value; }
	}
	
	public UICheckbox Radio_Compose;
	public UICheckbox Radio_Evolution;
	public UICheckbox Radio_Convert;
	public UICheckbox Radio_Sell;
	
	public GameObject Compose;
	public GameObject Evolution;
	public GameObject Convert;
	public GameObject Sell;
	
	public UILabel label_notice;

	void Awake() {
		PanelRoot.Register<UIPanel_RuneConvert>(this);
		
		// Undo관련 처리
		UndoRoot.StackCommand(this, exitRuneConvert); 
		
		// The owned-goods panel opens only after the show animation reports it has finished.
		GetComponent<ShowHidePanel> ().onShowFinished = startRuneConvert;
		
	}
	
	// Undo 명령 (뒤로가기)
	void exitRuneConvert( )	{
		PanelRoot.Hide<UIPanel_OwnGoods>( );
		
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetChoice();
		
			((SceneState_SelectChar)SceneState_SelectChar.instance).GetComponent<UIEventReceiver_SelectCharState>().OnCloseRuneConvert();
	}

	void startRuneConvert(){
		PanelRoot.Show<UIPanel_OwnGoods>();
	}
	
	void Start ()
	{
		// Start does not call showTab. Tab objects switch only when a radio handler below runs.
		UpdateTabState();
	}
	
	void OnDestroy() {
		Radio_Compose 	= null;
		Radio_Evolution = null;
		Radio_Convert 	= null;
		Radio_Sell 		= null;
		
		Compose 		= null;
		Evolution 		= null;
		Convert 		= null;
		Sell 			= null;
		
		label_notice	= null;
	}
	
	void showTab( eTabState tabState ) {
		Compose.SetActive( 		tabState == eTabState.eCompose 	);
		Evolution.SetActive( 	tabState == eTabState.eEvolution );
		Convert.SetActive( 		tabState == eTabState.eConvert 	);
		Sell.SetActive( 		tabState == eTabState.eSell 	);
		
		m_CurrentTabState = tabState;
	}
	
	void UpdateTabState()	{
		switch( m_CurrentTabState ) {
		case eTabState.eCompose :
			Radio_Compose.isChecked = true;
			break;
		case eTabState.eEvolution :
			Radio_Evolution.isChecked = true;
			break;
		case eTabState.eConvert :
			Radio_Convert.isChecked = true;
			break;
		case eTabState.eSell :
			Radio_Sell.isChecked = true;
			break;
		}
	}
	/// <summary>
	/// A false argument returns at once, so only the newly checked radio runs the switch. Each
	/// handler resets the shared inventory after initialize so no choice from the previous tab
	/// carries over.
	/// </summary>
	void OnClick_Radio_Compose( bool isActive ) {
		if( false == isActive ) {
			return;
		}
		
		label_notice.text = LocaleString.Find("Lobby.RuneConvert.Notice.Compose");
		
		showTab( eTabState.eCompose );
		GetComponent<UIRune_Compose>().initialize();
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
	}
	
	void OnClick_Radio_Evolution( bool isActive ) {
		if( false == isActive ) {
			return;
		}
		
		label_notice.text = LocaleString.Find("Lobby.RuneConvert.Notice.Evolution");
		showTab( eTabState.eEvolution );
		GetComponent<UIRune_Evolution>().initialize();
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
	}
	
	void OnClick_Radio_Convert( bool isActive ) {
		if( false == isActive ) {
			return;
		}
		
		label_notice.text = LocaleString.Find("Lobby.RuneConvert.Notice.Convert");
		showTab( eTabState.eConvert );
		GetComponent<UIRune_Convert>().initialize();
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
	}
	
	void OnClick_Radio_Sell( bool isActive ) {
		if( false == isActive ) {
			return;
		}
		
		label_notice.text = LocaleString.Find("Lobby.RuneConvert.Notice.Sell");
		showTab( eTabState.eSell );
		GetComponent<UIRune_Sell>().initialize();
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
	}
}
