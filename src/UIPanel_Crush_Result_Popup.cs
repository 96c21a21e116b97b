/*
 * Shows the outcome of hero crushing, soulstone extraction and equipment disassembly in one popup.
 * Each Show method sets the message label, starts the white fade-in coroutine of
 * SceneState_SelectChar, spawns FxPrefab under FxTrans and plays a sound. The crush and
 * disassembly methods count the positive amounts, call UpdateItemPos with that count, then fill
 * materialList slots in a fixed order. The soulstone method uses the soulstone group instead. The
 * soulstone shop button either hands off to an open store panel or closes the team setting flow
 * and opens the store on its soulstone tab.
 */
using UnityEngine;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Crush_Result_Popup", "Anchor_Center")]
public class UIPanel_Crush_Result_Popup : MonoBehaviour
{
	/// <summary>
	/// Result banners. The methods that take a type argument turn on exactly one of these three,
	/// while ShowHeroCrushResult only turns Success on.
	/// </summary>
	public GameObject	Success;
	public GameObject	GreatSuccess;
	public GameObject	UltraGreatSuccess;
	/// <summary>
	/// Sound names passed to AudioManager.PlayOneShot, one for each banner tier.
	/// </summary>
	public string		sound_Success_PopUp;
	public string		sound_GreatSuccess_PopUp;
	public string		sound_UltraGreatSuccess_PopUp;
	/// <summary>
	/// FxPrefab is instantiated at FxTrans's position and parented under it on every Show call, so
	/// repeated calls stack effect instances.
	/// </summary>
	public GameObject	FxTrans;
	public GameObject	FxPrefab;
	public UILabel		label_Msg;

	/// <summary>
	/// Group and labels used only by ShowSoulStoneExtractionResult.
	/// </summary>
	public GameObject	soulstone;
	public UILabel		label_soulstone_val;
	public UILabel		label_soulstone_take;

	public GameObject	Button_Confirm;

	/// <summary>
	/// Reward slots filled front to back. The list must hold at least as many entries as the
	/// positive amounts passed to a Show method, and UpdateItemPos reaches materialList[4] when
	/// five rewards are shown.
	/// </summary>
	public List<UIItem_Material> materialList = new List<UIItem_Material>();
	
	void Awake()
	{
		PanelRoot.Register(this);
		// Registers OnClick_Button_Close as this panel's undo command, so the undo stack closes
		// the popup.
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}

	void OnDestroy()
	{
		// Drops the Inspector references when the panel is destroyed.
		Success = null;
		GreatSuccess = null;
		UltraGreatSuccess = null;
		FxTrans = null;
		FxPrefab= null;
		label_Msg = null;
		soulstone = null;
		label_soulstone_val = null;
		label_soulstone_take = null;
		Button_Confirm = null;

		materialList = null;
	}

	/// <summary>
	/// Each amount that is 0 or negative is skipped entirely. The remaining amounts are packed into
	/// consecutive slots in the order fire, ice, electric, earth, karma.
	/// </summary>
	public void ShowHeroCrushResult( int i_takeFireEssence, int i_takeIceEssence, int i_takeElectricEssence, int i_takeEarthEssence, int i_takeKarma )
	{
		label_Msg.text = LocaleString.Find("Lobby.TeamSetting.TakeMaterial");

		// Counted before any slot is filled, so that UpdateItemPos can centre exactly that many
		// slots.
		int takeTypeCount = 0;
		if( 0 < i_takeFireEssence )
		{
			takeTypeCount++;
		}
		if( 0 < i_takeIceEssence )
		{
			takeTypeCount++;
		}
		if( 0 < i_takeElectricEssence )
		{
			takeTypeCount++;
		}
		if( 0 < i_takeEarthEssence )
		{
			takeTypeCount++;
		}
		if( 0 < i_takeKarma )
		{
			takeTypeCount++;
		}

		UpdateItemPos(takeTypeCount);

		StartCoroutine( SceneState_SelectChar.instance.Coroutine_WhiteFadein() );
		// Only Success is activated here. GreatSuccess and UltraGreatSuccess keep whatever state
		// they already had.
		Success.SetActive(true);
		GameObject evo_fxobj = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		// Assigning transform.parent keeps the world position, so the effect stays where it was
		// spawned.
		evo_fxobj.transform.parent = FxTrans.transform;
		
		AudioManager.instance.PlayOneShot(AudioManager.EAudioType.EFFECT_2D_GUI, sound_Success_PopUp);

		// Next free slot. For example, with fire 0, ice 5, electric 0, earth 0 and karma 2, ice
		// goes to slot 0 and karma to slot 1. The count is 2, so those slots sit at x -80 and 80.
		int itemCount = 0;
		if( 0 < i_takeFireEssence)
		{
			MaterialItemInfo info = new MaterialItemInfo();
			// Each essence type uses a fixed Index value together with its MaterialType. Slots for
			// skipped amounts are never touched, so they keep their previous active state.
			info.Index = 10004;
			info.Type = MaterialItemInfo.eType.essence;
			info.ItemCount = (SecureInt)i_takeFireEssence;
			info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.fire;

			materialList[itemCount].itemInfo = info;
			materialList[itemCount].UpdateInfo();
			materialList[itemCount].gameObject.SetActive(true);
			itemCount++;
		}
		if( 0 < i_takeIceEssence)
		{
			MaterialItemInfo info = new MaterialItemInfo();
			info.Index = 10001;
			info.Type = MaterialItemInfo.eType.essence;
			info.ItemCount = (SecureInt)i_takeIceEssence;
			info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
			
			materialList[itemCount].itemInfo = info;
			materialList[itemCount].UpdateInfo();
			materialList[itemCount].gameObject.SetActive(true);
			itemCount++;
		}
		if( 0 < i_takeElectricEssence)
		{
			MaterialItemInfo info = new MaterialItemInfo();
			info.Index = 10002;
			info.Type = MaterialItemInfo.eType.essence;
			info.ItemCount = (SecureInt)i_takeElectricEssence;
			info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.electric;
			
			materialList[itemCount].itemInfo = info;
			materialList[itemCount].UpdateInfo();
			materialList[itemCount].gameObject.SetActive(true);
			itemCount++;
		}
		if( 0 < i_takeEarthEssence)
		{
			MaterialItemInfo info = new MaterialItemInfo();
			info.Index = 10003;
			info.Type = MaterialItemInfo.eType.essence;
			info.ItemCount = (SecureInt)i_takeEarthEssence;
			info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.earth;
			
			materialList[itemCount].itemInfo = info;
			materialList[itemCount].UpdateInfo();
			materialList[itemCount].gameObject.SetActive(true);
			itemCount++;
		}
		// Last possible reward, so itemCount is not advanced afterwards.
		if( 0 < i_takeKarma)
		{
			MaterialItemInfo info = new MaterialItemInfo();
			info.Index = 30001;
			info.Type = MaterialItemInfo.eType.karma;
			info.ItemCount = (SecureInt)i_takeKarma;
			info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.ice;
			
			materialList[itemCount].itemInfo = info;
			materialList[itemCount].UpdateInfo();
			materialList[itemCount].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Shows the soulstone extraction result. No material slots are filled and UpdateItemPos is not
	/// called. i_type chooses the banner and sound.
	/// </summary>
	public void ShowSoulStoneExtractionResult(int i_type, int i_takeSoulStone)
	{
		StartCoroutine( SceneState_SelectChar.instance.Coroutine_WhiteFadein() );
		
		GameObject evo_fxobj = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		evo_fxobj.transform.parent = FxTrans.transform;

		// The localized text is a format string, and i_takeSoulStone fills its placeholder.
		label_Msg.text = string.Format( LocaleString.Find("Lobby.TeamSetting.TakeSoulStone"), i_takeSoulStone );

		// Moves the confirm button to a fixed spot for this layout. The other Show methods leave
		// it where it is.
		Button_Confirm.transform.localPosition = new Vector3(150f, -256f, -10f);

		soulstone.SetActive(true);
		// Shows the player's current soulstone total with group separators, for example 12345
		// becomes "12,345". The amount taken is shown as "x" plus the number, for example "x30".
		label_soulstone_val.text = Player_Info.instance.SoulStone.ToString("#,0");
		label_soulstone_take.text = "x" + i_takeSoulStone.ToString();

		// Type 0, 1 and 2 map to Success, GreatSuccess and UltraGreatSuccess. Any other value
		// plays no sound and changes no banner.
		switch( i_type )
		{
		case 0:
			AudioManager.instance.PlayOneShot(AudioManager.EAudioType.EFFECT_2D_GUI, sound_Success_PopUp);
			Success.SetActive(true);
			GreatSuccess.SetActive(false);
			UltraGreatSuccess.SetActive(false);
			break;
		case 1:
			AudioManager.instance.PlayOneShot(AudioManager.EAudioType.EFFECT_2D_GUI, sound_GreatSuccess_PopUp);
			Success.SetActive(false);
			GreatSuccess.SetActive(true);
			UltraGreatSuccess.SetActive(false);
			break;
		case 2:
			AudioManager.instance.PlayOneShot(AudioManager.EAudioType.EFFECT_2D_GUI, sound_UltraGreatSuccess_PopUp);
			Success.SetActive(false);
			GreatSuccess.SetActive(false);
			UltraGreatSuccess.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Same flow as ShowHeroCrushResult, but with three stone kinds in the order weapon, armor,
	/// accessory, and a banner tier picked by i_type.
	/// </summary>
	public void ShowEquipItemDisassembleResult(int i_takeWeaponStone, int i_takeArmorStone, int i_takeAccStone, int i_type)
	{
		label_Msg.text = LocaleString.Find("Lobby.EquipItem.TakeMaterial");

		int takeTypeCount = 0;
		if( 0 < i_takeWeaponStone )
		{
			takeTypeCount++;
		}
		if( 0 < i_takeArmorStone )
		{
			takeTypeCount++;
		}
		if( 0 < i_takeAccStone )
		{
			takeTypeCount++;
		}

		UpdateItemPos(takeTypeCount);

		StartCoroutine( SceneState_SelectChar.instance.Coroutine_WhiteFadein() );

		GameObject evo_fxobj = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		evo_fxobj.transform.parent = FxTrans.transform;

		// Type 0, 1 and 2 choose the banner and sound. Any other value leaves every banner
		// unchanged and plays no sound.
		switch( i_type )
		{
		case 0:
			AudioManager.instance.PlayOneShot(AudioManager.EAudioType.EFFECT_2D_GUI, sound_Success_PopUp);
			Success.SetActive(true);
			GreatSuccess.SetActive(false);
			UltraGreatSuccess.SetActive(false);
			break;
		case 1:
			AudioManager.instance.PlayOneShot(AudioManager.EAudioType.EFFECT_2D_GUI, sound_GreatSuccess_PopUp);
			Success.SetActive(false);
			GreatSuccess.SetActive(true);
			UltraGreatSuccess.SetActive(false);
			break;
		case 2:
			AudioManager.instance.PlayOneShot(AudioManager.EAudioType.EFFECT_2D_GUI, sound_UltraGreatSuccess_PopUp);
			Success.SetActive(false);
			GreatSuccess.SetActive(false);
			UltraGreatSuccess.SetActive(true);
			break;
		}

		int itemCount = 0;
		if( 0 < i_takeWeaponStone)
		{
			MaterialItemInfo info = new MaterialItemInfo();
			// Stones are told apart by Type alone. Index is 0 and MaterialType is none for all
			// three.
			info.Index = 0;
			info.Type = MaterialItemInfo.eType.weapon_stone;
			info.ItemCount = (SecureInt)i_takeWeaponStone;
			info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.none;

			materialList[itemCount].itemInfo = info;
			materialList[itemCount].UpdateInfo();
			materialList[itemCount].gameObject.SetActive(true);
			itemCount++;
		}
		if( 0 < i_takeArmorStone)
		{
			MaterialItemInfo info = new MaterialItemInfo();
			info.Index = 0;
			info.Type = MaterialItemInfo.eType.armor_stone;
			info.ItemCount = (SecureInt)i_takeArmorStone;
			info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.none;
			
			materialList[itemCount].itemInfo = info;
			materialList[itemCount].UpdateInfo();
			materialList[itemCount].gameObject.SetActive(true);
			itemCount++;
		}
		if( 0 < i_takeAccStone)
		{
			MaterialItemInfo info = new MaterialItemInfo();
			info.Index = 0;
			info.Type = MaterialItemInfo.eType.acc_stone;
			info.ItemCount = (SecureInt)i_takeAccStone;
			info.MaterialType = Record_HeroEssenceStampPriceInfo.eMaterialType.none;
			
			materialList[itemCount].itemInfo = info;
			materialList[itemCount].UpdateInfo();
			materialList[itemCount].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Lays out the first i_count slots on one row at y -40, spaced evenly and centred on x 0.
	/// </summary>
	void UpdateItemPos(int i_count)
	{
		int count = i_count;
		// Three slots sit at -150, 0 and 150. Four slots sit at -240, -80, 80 and 240, 160 apart.
		// A count of 0 or above 5 moves nothing.
		switch( count )
		{
		case 1:
			materialList[0].gameObject.transform.localPosition = new Vector3( 0f, -40f, -10f);
			break;
		case 2:
			materialList[0].gameObject.transform.localPosition = new Vector3(-80f, -40f, -10f);
			materialList[1].gameObject.transform.localPosition = new Vector3( 80f, -40f, -10f);
			break;
		case 3:
			materialList[0].gameObject.transform.localPosition = new Vector3(-150f, -40f, -10f);
			materialList[1].gameObject.transform.localPosition = new Vector3(   0f, -40f, -10f);
			materialList[2].gameObject.transform.localPosition = new Vector3( 150f, -40f, -10f);
			break;
		case 4:
			materialList[0].gameObject.transform.localPosition = new Vector3(-240f, -40f, -10f);
			materialList[1].gameObject.transform.localPosition = new Vector3( -80f, -40f, -10f);
			materialList[2].gameObject.transform.localPosition = new Vector3(  80f, -40f, -10f);
			materialList[3].gameObject.transform.localPosition = new Vector3( 240f, -40f, -10f);
			break;
		case 5:
			materialList[0].gameObject.transform.localPosition = new Vector3(-300f, -40f, -10f);
			materialList[1].gameObject.transform.localPosition = new Vector3(-150f, -40f, -10f);
			materialList[2].gameObject.transform.localPosition = new Vector3(   0f, -40f, -10f);
			materialList[3].gameObject.transform.localPosition = new Vector3( 150f, -40f, -10f);
			materialList[4].gameObject.transform.localPosition = new Vector3( 300f, -40f, -10f);
			break;
		}
	}
	
	//##################################################
	//############### Button handling ##################	
	//##################################################

	void OnClick_Button_Close()
	{
		// Also the undo command registered in Awake.
		PanelRoot.Hide(this);
	}

	void OnClick_Button_SoulStoneShop()
	{
		// When UITouchBlocker.TryLock(0.4f) fails, the click is dropped.
		if(!UITouchBlocker.TryLock(0.4f))
			return;

		// If a store panel is already open, it is switched to the soulstone shop and only this
		// popup is hidden.
		if (PanelRoot.Contains<UIPanel_Store>())
		{
			PanelRoot.Get<UIPanel_Store>().OnOpen_SoulStoneShop();
			PanelRoot.Hide(this);
		}
		else
		{
			// Without a monster party leader, the click does nothing and shows no message.
			if(PanelRoot.Get<UIPanel_TeamSetting>().HasMonsterPartyLeader() == false)
				return;
			
			// A missing current party leader shows a confirm message instead of leaving the team
			// setting.
			if(Player_Info.instance.HasCurrentPartyLeader() == false)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.TeamSetting.NeedLeader");
				return;
			}
			
			// An open hero info popup is closed first, so the flow does not leave it behind.
			if(PanelRoot.Contains<UIPanel_HeroInfo_Popup>())
			{
				PanelRoot.Get<UIPanel_HeroInfo_Popup>().OnClick_Button_Close();
			}
			// Touch input is switched off here. GoShop switches it back on when this popup's hide
			// finishes.
			Player_Info.instance.useTouch(false);
			// Every open flag on the select-character event receiver is cleared before the team
			// setting is closed.
			UIEventReceiver_SelectCharState eventRev = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
			eventRev.IsArenaOpen = false;
			eventRev.IsArenaNetOpen = false;
			eventRev.IsAttributeDungeonOpen = false;
			eventRev.IsEventDungeonOpen = false;
			eventRev.IsGuildDungeonOpen = false;
			eventRev.IsGuildGiantBossOpen = false;
			eventRev.IsMonsterOpen = false;
			eventRev.IsShortcutPopupOpen = false;
			eventRev.IsPikunMountain = false;
			eventRev.IsTowerOpen = false;
			eventRev.IsWaveOpen = false;
			eventRev.IsGuildBattleOpen = false;
			// Set before Hide is called, so the callback is in place when the hide transition
			// runs.
			GetComponent<ShowHidePanel>().onHideFinished = GoShop;
			PanelRoot.Hide(this);
			
			SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseTeamSetting();
			// The store is shown and its tab is set on the instance returned by PanelRoot.Show.
			PanelRoot.Show<UIPanel_Store>().CurrentTabState = UIPanel_Store.eTabState.eSoulStone;
		}
	}
	void GoShop()
	{
		Player_Info.instance.useTouch(true);
	}
}
