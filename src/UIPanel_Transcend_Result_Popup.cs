/*
 * Shows the outcome of a transcendence. Assigning heroInfo renders the hero as a render-target
 * avatar and fills the level, name and level-cap bonus. Start turns on the preview lights, the UI
 * effect, a particle effect and a sound. Closing by button or by undo switches the lights off and
 * destroys the avatar, and the undo path also tells UIEventReceiver_SelectCharState that transcend
 * is closed.
 */
using UnityEngine;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Transcend_Result_Popup", "Anchor_Center")]
public class UIPanel_Transcend_Result_Popup : MonoBehaviour {
	public UILabel label_LvnName;
	public UILabel label_Transcend;
	public UIClassIcon classIcon;
	
	public GameObject FxTrans;
	public GameObject FxPrefab;
	public GameObject UIFx;
	public GameObject targetTexture;
	
    public HeroInfo heroInfo
    {
        get
        {
            return m_heroInfo;
        }
        set
        {
            m_heroInfo = value;
            UpdateHeroInfo();
        }
    }
    
    HeroInfo m_heroInfo;

	#region Functions
	void Awake()
	{
		PanelRoot.Register<UIPanel_Transcend_Result_Popup>( this );
		UndoRoot.StackCommand( this, onClose, false );
	}
	
	void OnDestroy()
	{
		label_LvnName=null;
		label_Transcend=null;
		classIcon=null;
		FxTrans=null;
		FxPrefab=null;
		UIFx=null;
		targetTexture=null;
		m_heroInfo=null;
	}
	
	/// <summary>
	/// Unlike OnClick_Button_Close, this undo-stack close also notifies the select-character
	/// receiver.
	/// </summary>
	void onClose()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);
		
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseTranscend();
		PanelRoot.Hide( this );
	}
	#endregion
	
	void Start()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);

		//UI 이펙트
		UIFx.SetActive(true);

		//파티클
		GameObject fx = GameObject.Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		fx.transform.parent = FxTrans.transform;

		AudioManager.instance.PlayOneShot(2, "enchant_success_good");
	}
	
	/// <summary>
	/// Null is ignored. A level 30 hero shows as [ffff00]Lv.30[-] followed by its name, and the cap
	/// line as the localized max-level text, then " +", then transcend_AddLv_MAX.
	/// </summary>
	void UpdateHeroInfo()
	{
		if ( m_heroInfo == null )
			return;
		
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		targetTexture.SetActive(true);
		
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)(int)m_heroInfo.EssenceStemp_Step);
		label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
		label_Transcend.text = LocaleString.Find("Common.Lv.Max") + " +" + m_heroInfo.transcend_AddLv_MAX.ToString();
	}
	
	void OnClick_Button_Close()
	{
		// The 0.4 s lock drops double taps.
		if ( ! UITouchBlocker.TryLock( 0.4f ) ) return;

		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);
		
		PanelRoot.Hide( this );
	}
}
