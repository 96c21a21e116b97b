/*
 * Popup showing the result of a rune conversion: the rune's sprite, class, name, description and
 * gem cost, with a choice to accept it or pay to convert again. Setting runeInfo redraws the popup
 * at once from cost and phase, so those two must be set before runeInfo. Start plays a sound and
 * spawns an effect under FxTrans. OK resets the convert tab's phase; ReConvert either asks to open
 * the gem shop or passes the rune back for another conversion.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/RuneSetting/Panel_RuneConvertInfo_Popup", "Anchor_Center")]
public class UIPanel_RuneConvertInfo_Popup : MonoBehaviour {

	public UILabel Label_Name;
	public UILabel Label_Stat;
	public UILabel Label_gem;
	
	public GameObject rune;
	public GameObject rune_big;
	
	public UITextureFromAssetBundle	sprite_Rune;
	public UITextureFromAssetBundle	sprite_RuneBig;
	
	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;
	
	public GameObject Button_OK;
	public GameObject Button_ReConvert;
	
	public GameObject		FxTrans;
	public GameObject 		FxPrefab;
	
	RuneInfo m_runeInfo = null;
	
	public int	cost {
		get; set;
	}
	public int 	phase {
		get; set;
	}
	
	/// <summary>
	/// The setter redraws immediately, and a null value leaves the popup as it was.
	/// </summary>
	public RuneInfo runeInfo {
		get { return m_runeInfo; }
		set { 
			m_runeInfo = value;
			UpdateRuneInfo(); 
		}
	}
	
	void Awake() {
		PanelRoot.Register<UIPanel_RuneConvertInfo_Popup>( this );
		
		UndoRoot.StackPanel<UIPanel_RuneConvertInfo_Popup>( this );
	}
	
	void Start () {
		AudioManager.instance.PlayOneShot( 2, "enchant_success_good" );	
		
		// The effect is parented under FxTrans, so it goes away with the popup.
		GameObject FxObj = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		FxObj.transform.parent = FxTrans.transform;	
	}
	
	void OnDestroy() {
		Label_Name  			= null;
		Label_Stat  			= null;
		Label_gem   			= null;
		
		rune    				= null;
		rune_big   				= null;
	
		sprite_Rune 			= null;
		sprite_RuneBig 			= null;
	
		runeClass   			= null;
		runeClass_big   		= null;
	
		Button_OK   			= null;
		Button_ReConvert   		= null;
	
		FxTrans   				= null;
		FxPrefab   				= null;
	
		m_runeInfo   			= null;
	}
	
	void UpdateRuneInfo() {
		if( null == m_runeInfo ) {
			return;
		}
		
		// 타입이 Gold 로 인해서 분기처리
		if( Record_Rune_Info.eType.gold == m_runeInfo.recordRuneInfo.Type){
			
			// A gold rune uses the big layout and other runes use the small one; only one of the
			// two is active at a time.
			if( rune.activeSelf ) {
				rune.SetActive(false);
			}
			
			sprite_RuneBig.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;
			
			if( false == rune_big.activeSelf ) {
				rune_big.SetActive( true );
			}
			
		}else{

			if( rune_big.activeSelf ) {
				rune_big.SetActive(false);
			}
			
			sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;
			
			if( false == rune.activeSelf ) {
				rune.SetActive( true );
			}
		}

		Label_Name.text 	= m_runeInfo.Name;
		Label_Stat.text 	= m_runeInfo.recordRuneInfo.desc;
		Label_gem.text 		= cost.ToString();
		
		// 4단계 까지는 모두 재변환 가능한 횟수가 남아 있음. 4단계 까지만 재변환 버튼 보이기
		if(phase >= 4) {
			Button_ReConvert.SetActive(false);
			Button_OK.transform.localPosition = new Vector3(0, Button_OK.transform.localPosition.y, Button_OK.transform.localPosition.z);
		}
	}

	void OnClick_Button_OK() {
		PanelRoot.Get<UIPanel_RuneConvert>().GetComponent<UIRune_Convert>().ResetPhase();
		PanelRoot.Hide(this);
	}
	
	void OnClick_Button_ReConvert() {
		// 잼이 부족할 때
		if( (long)Player_Info.instance.Gem < cost ) {
			UIPanel_Message_YesNo confirmPanel = PanelRoot.Show<UIPanel_Message_YesNo>( );
			confirmPanel.ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			
			return ;
		}
		
		PanelRoot.Get<UIPanel_RuneConvert>().GetComponent<UIRune_Convert>().OnReConvert_Gem(m_runeInfo);
		PanelRoot.Hide(this);
		
	}
	
	void OnOpenGemShop(){
		PanelRoot.Show<UIPanel_GemShop>();
	}
}
