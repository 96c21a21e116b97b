/*
 * Shows a popup that previews one hero. Assigning heroInfo fills the level/name label and the
 * class icon, and has the select-character scene draw the hero into a render target. Start plays a
 * sound, turns on the lobby preview lights and spawns an effect under FxTrans. Closing turns the
 * lights and the render-target avatar off again, then hides this popup together with the package
 * selection panel.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Mail/Panel_Mail_Character_Popup", "Anchor_Center")]
public class UIPanel_Mail_Character_Popup : MonoBehaviour
{
	public UILabel	label_LvnName;
	public UILabel 	label_HeroViewStrengthen;
	public UIClassIcon classIcon;
	public GameObject FxTrans;
	public GameObject FxPrefab;
	public GameObject UIFx;
	public GameObject targetTexture;

	private HeroInfo	m_heroInfo;	
	/// <summary>
	/// The setter refreshes the display on every assignment. Assigning null leaves whatever was
	/// shown before.
	/// </summary>
	public HeroInfo heroInfo { get{return m_heroInfo;} set{m_heroInfo = value; UpdateHeroInfo();} }		
		
	// -------------------------------------------------------------------------
	// Functions
	// -------------------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_Mail_Character_Popup>(this);	
	}
	
	// ==================================================================
	
	void Start()
	{
		AudioManager.instance.PlayOneShot(AudioManager.E_TYPE.COMMON, "enchant_success_good", true);
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
		UIFx.SetActive(true);
		// The effect is parented to FxTrans, so it follows that object and is destroyed with it.
		// Each Start spawns one instance.
		GameObject ClassFx= (GameObject)Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity);
		ClassFx.transform.parent = FxTrans.transform;
	}
	
	void OnDestroy()
	{
		label_LvnName = null;
		label_HeroViewStrengthen	= null;
		classIcon = null;
		FxTrans = null;
		FxPrefab = null;
		UIFx = null;
		targetTexture	= null;
		m_heroInfo	= null;		
	}	

	void UpdateHeroInfo()
	{
		if(m_heroInfo == null)
			return;

		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		targetTexture.SetActive(true);
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		// NGUI colour markup draws the "Lv." prefix and the level in yellow, and [-] restores the
		// previous colour before the name. For example, level 12 gives "[ffff00]Lv.12[-] "
		// followed by the name.
		label_LvnName.text = "[ffff00]Lv."+m_heroInfo.lv.ToString()+"[-] "+m_heroInfo.Name;  
		label_HeroViewStrengthen.text = string.Empty;			 
	}
	
	// ==================================================================
	
	void OnClick_Button_Close()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);
		PanelRoot.Hide<UIPanel_Mail_Character_Popup>();
		// The selection panel is hidden too, so closing the hero preview also leaves the package
		// choice.
		PanelRoot.Hide<UIPanel_SelectPackage>();
	}
}
