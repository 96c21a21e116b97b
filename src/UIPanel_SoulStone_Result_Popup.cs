/*
 * Shows the hero a soul-stone draw produced, as a render-target avatar with class icon, level and
 * name, and offers closing or a gem-paid retry. The heroInfo setter rebuilds the view each time;
 * it reads the retry console value, NoMoreReTrySoulStoneGachaHero and the select panel's store
 * list. So the select panel must be registered and the flag set before heroInfo is assigned.
 * Closing by button or undo hides the select panel, turns off preview lights and removes the
 * avatar. A confirmed retry calls the select panel's OnGacha_RETRY_OneMore and hides this popup.
 */
using UnityEngine;
using Server.Web;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SoulStone_Result_Popup", "Anchor_Center")]
public class UIPanel_SoulStone_Result_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_HeroViewStrengthen;
	public UIClassIcon classIcon;

	public GameObject FxTrans;
	public GameObject FxPrefab;
	public GameObject UIFx;
	public GameObject Button_ok;
	public GameObject Button_RetryByGem;
	public UILabel Label_Price;

	public GameObject targetTexture;
	
	HeroInfo m_heroInfo;
	bool noMoreReTrySoulStoneGachaHero;

	public HeroInfo heroInfo
	{
		get{ return m_heroInfo;}
		
		set{
			// Every assignment redraws the view; a null value stores null and leaves the old view
			// in place.
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}

	public bool NoMoreReTrySoulStoneGachaHero{ get{ return noMoreReTrySoulStoneGachaHero;} set{ noMoreReTrySoulStoneGachaHero = value;} }
	
	private void Awake()
	{
		PanelRoot.Register<UIPanel_SoulStone_Result_Popup>(this);	
		
		UndoRoot.StackCommand(this, onClose, false);
	}

	void OnDestroy()
	{
		label_LvnName	= null;
		label_HeroViewStrengthen = null;
		classIcon		= null;
		FxTrans			= null;
		FxPrefab		= null;
		UIFx			= null;
		Button_ok		= null;
		Button_RetryByGem	= null;
		Label_Price		= null;
		targetTexture	= null;
		m_heroInfo		= null;
	}

	private void onClose()
	{
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);

		if(PanelRoot.Contains<UIPanel_SoulStoneSelectGacha>())
		{
			PanelRoot.Hide<UIPanel_SoulStoneSelectGacha>();
		}

		PanelRoot.Hide(this);
	}

	void Start()
	{
		// Start runs once in this object's lifetime, so the success effect and sound play on the
		// first showing.
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
		UIFx.SetActive(true);
		GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;    
		fx.transform.parent = FxTrans.transform;      
		AudioManager.instance.PlayOneShot(2, "enchant_success_good");
	}

	void UpdateHeroInfo()
	{
		if(m_heroInfo == null)
			return;

		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		targetTexture.SetActive(true);
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo);
		// The level is wrapped in NGUI colour tags, e.g. "[ffff00]Lv.1[-] Name" shows Lv.1 in
		// yellow and the name in the label's own colour.
		label_LvnName.text = "[ffff00]" + "Lv." + m_heroInfo.lv + "[-]" + " " + m_heroInfo.Name;
		label_HeroViewStrengthen.text = string.Empty;

		var storeHeroList = PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().storeSoulStoneHeroList;
		int gemPrice = storeHeroList.ReTryGemStone;

		// The gem retry button shows only when retries are on and not exhausted; when it is
		// hidden, the OK button moves to x = 0 and keeps its y and z.
		if( ConsoleValue.Find("ReTrySoulStoneGachaHero") == 1.0f )
		{
			if( noMoreReTrySoulStoneGachaHero == true )
			{
				Button_RetryByGem.SetActive(false); 
				Button_ok.transform.localPosition = new Vector3(0, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z);   
			}
			else
			{
				Button_RetryByGem.SetActive(true); 
				Label_Price.text = gemPrice.ToString();
			}
		}
		else
		{
			Button_RetryByGem.SetActive(false); 
			Button_ok.transform.localPosition = new Vector3(0, Button_ok.transform.localPosition.y, Button_ok.transform.localPosition.z); 
		}
	}

	private void OnClick_Button_Close()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		if(PanelRoot.Contains<UIPanel_SoulStoneSelectGacha>())
		{
			// Before the select panel hides, its new hero takes the player's current extension
			// status, and its queue of created heroes is emptied.
			PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().NewHeroInfo.ExtensionStatus = Player_Info.instance.UserLvExtensionInfo.CurrentStatus;
			PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().SoulStoneNewHeroList.Clear();
			PanelRoot.Hide<UIPanel_SoulStoneSelectGacha>();
		}

		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);
		PanelRoot.Hide(this);
	}

	private void OnClick_Button_RetryByGem()
	{
		if (UITouchBlocker.TryLock(0.4f) == false) return;

		var storeHeroList = PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().storeSoulStoneHeroList;
		int gemPrice = storeHeroList.ReTryGemStone;

		// With too few gems the player is asked to open the gem shop; otherwise a confirmation
		// shows the price in the warning and runs OnRetry_ByGem on yes.
		if(Player_Info.instance.Gem < gemPrice)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop,null,LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		string strDescrition = string.Format(LocaleString.Find("Lobby.SoulStoneShop.GachaHero.ReTryWanning"), gemPrice);
		PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage( strDescrition, gemPrice, OnRetry_ByGem, null, string.Empty, string.Empty);
	}

	void OnRetry_ByGem()
	{
		// The select panel stays up to run the retry coroutine, and its ShowFX opens the next
		// popup after this one hides.
		PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().OnGacha_RETRY_OneMore();
		PanelRoot.Hide(this);
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
}
