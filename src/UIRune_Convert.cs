/*
 * Runs a rune conversion screen. AutoInsertRune puts one rune into the target slot, fills the
 * expected-result slot and the gold and gem cost labels from the convert-cost table, and enables
 * the convert buttons. A gold or gem convert starts Coroutine_Convert_Event, which blocks touch
 * and runs the encrypted server call; that call updates the player's gold, gems and rune list and
 * stores the produced rune in newRune. The event coroutine then plays the optional effect or waits
 * for an open result popup to close, shows the popup and clears the slot. currentPhase counts the
 * successful conversions in the current chain and selects which gem price applies.
 */
using UnityEngine;
using System.Collections;

public class UIRune_Convert : MonoBehaviour
{
	public UIButton		button_Convert_Gold		= null;
	public UIButton		button_Convert_Gem		= null;
	public UILabel		label_Cost_Gold			= null;
	public UILabel		label_Cost_Gem			= null;

	public GameObject	FxTrans					= null;
	public GameObject	UIFxPrefab				= null;
	public UIItem_RuneConvertSlot		runeTarget	= null;
	public UIItem_RuneConvertSlot_Resurt runeResult	= null;

	/// <summary>
	/// Set only by the server coroutine and read by the event coroutine; still null after the call
	/// means the conversion failed.
	/// </summary>
	RuneInfo newRune	= null;
	/// <summary>
	/// A request always uses currentPhase+1, so the first conversion sends phase 1; GetCost_Gem has
	/// prices only for phases 1 to 4.
	/// </summary>
	int currentPhase	= 0;

	public GameObject ShowEffectCheck	= null;

	void OnDestroy()
	{
		button_Convert_Gold		= null;
		button_Convert_Gem		= null;
		label_Cost_Gold			= null;
		label_Cost_Gem			= null;
		FxTrans					= null;
		UIFxPrefab				= null;
		runeTarget				= null;
		runeResult				= null;
		newRune					= null;
		ShowEffectCheck			= null;
		m_Bg					= null;
	}

	/// <summary>
	/// Only clicks on the target slot act; they clear the slot and the phase through Reset.
	/// </summary>
	public void OnClick_RuneSlot(int index, bool i_isTarget)
	{
		if( i_isTarget )
		{
			AudioManager.instance.PlayOneShot(RootScript.SOUND_ID.SND2D, "rune_release");
			Reset();
		}
	}

	void OnClick_ConvertReset()
	{
		if( ! UITouchBlocker.TryLock() ) return;
		AudioManager.instance.PlayOneShot(RootScript.SOUND_ID.SND2D, "rune_release");
		Reset();
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList();
	}

	void OnClick_Convert_Gold()
	{
		if( ! UITouchBlocker.TryLock() ) return;
		// The gold price does not depend on the phase; GetCost_Gold always reads the phase 1 gold
		// column.
		int needGold	= GetCost_Gold(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class);
		if(Player_Info.instance.Gold < needGold)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find("Shop.GoldShortageBuyGoldShop") );	
			return;
		}

		int phase	= currentPhase+1;
		StartCoroutine(Coroutine_Convert_Event(needGold,0,phase));		
	}

	void OnClick_Convert_Gem()
	{
		if( ! UITouchBlocker.TryLock() ) return;
		int phase		= currentPhase+1;
		// The gem price follows the phase: after two successful conversions currentPhase is 2, so
		// this asks for the Phase_3_Gem price.
		int needGem		= GetCost_Gem(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class, phase);
		if ((long)(Player_Info.instance.Gem) < needGem)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop
				                                                          , null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		StartCoroutine(Coroutine_Convert_Event(0,needGem,phase));
	}
	
	public void OnClick_Convert_ShowEffect()
	{
		if( ! UITouchBlocker.TryLock() ) return;
		if( ShowEffectCheck.activeSelf )
			ShowEffectCheck.SetActive(false);
		else
			ShowEffectCheck.SetActive(true);

		GameOption.EnableRuneConvertEffect = ShowEffectCheck.activeSelf;
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	/// <summary>
	/// Puts the given rune straight into the target slot, which skips AutoInsertRune's class check
	/// and its phase reset. A cost of 0, from no matching record or a phase past 4, ends here with
	/// no message.
	/// </summary>
	public void OnReConvert_Gem(RuneInfo i_runeInfo)
	{
		if( i_runeInfo == null ) return;
		runeTarget.runeInfo	= i_runeInfo;

		int phase			= currentPhase+1;
		int needGem			= GetCost_Gem(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class, phase);
		if( needGem == 0 ) return;
		if ((long)(Player_Info.instance.Gem) < needGem)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop
				                                                          , null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		StartCoroutine(Coroutine_Convert_Event(0,needGem, phase));
	}

	IEnumerator Coroutine_Convert_Event(int i_gold, int i_gem, int i_phase)
	{	
		// Touch stays off for the whole exchange; both the failure path and the success path turn
		// it back on.
		Player_Info.instance.useTouch(false);
		// Cleared first so that a value left from an earlier conversion is not mistaken for a
		// success.
		newRune = null;
		yield return StartCoroutine( Coroutine_P_MEMBER_RUNE_CONVERT( i_gold, i_gem, i_phase ));
		
		if( newRune == null )
		{
			Player_Info.instance.useTouch(true);
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.Rune.NotConvert");
				
			yield break;
		}

		if(ShowEffectCheck.activeSelf)
		{
			AudioManager.instance.PlayOneShot(RootScript.SOUND_ID.SND2D, "soulstone_explosion");
			GameObject fx = Instantiate( UIFxPrefab, FxTrans.transform.position, Quaternion.identity ) as GameObject;
			fx.transform.parent = FxTrans.transform;	

			yield return new WaitForSeconds( 1.5f );				
		}
		else
		{
			// Without the effect, the new popup waits until any popup still open has been closed.
			while(PanelRoot.Contains<UIPanel_RuneConvertInfo_Popup>())
			{
				yield return new WaitForEndOfFrame();
			}
		}
		
		// The server coroutine has already raised currentPhase, so the popup shows the price of
		// the following conversion. For example, after the first success currentPhase is 1, cost
		// is Phase_2_Gem and phase is 1.
		int nextPhase = currentPhase+1;	
		PanelRoot.Show<UIPanel_RuneConvertInfo_Popup>().cost = GetCost_Gem(newRune.recordRuneInfo.Type, (int)newRune.recordRuneInfo.Class, nextPhase);
		PanelRoot.Get<UIPanel_RuneConvertInfo_Popup>().phase = currentPhase;
		PanelRoot.Get<UIPanel_RuneConvertInfo_Popup>().runeInfo = newRune;

		// ReFresh empties the slot but keeps currentPhase, so a re-convert through OnReConvert_Gem
		// continues the chain.
		ReFresh();	
		Player_Info.instance.useTouch(true);		
	}

	[SerializeField] private UITextureFromAssetBundle m_Bg;

	public void initialize()
	{
		m_Bg.spriteName = "rune_under_re2";
		Reset();
		PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.Rune.SelectConvert", null, true);
	}
	
	/// <summary>
	/// A full clear: it resets the phase, empties both slots and the inventory selection, and syncs
	/// the checkbox to the saved option.
	/// </summary>
	public void Reset()
	{
		currentPhase		= 0;
		label_Cost_Gold.text		= "0";
		label_Cost_Gem.text			= "0";		
		button_Convert_Gold.isEnabled = false;
		button_Convert_Gem.isEnabled = false;
		runeTarget.runeInfo	= null;
		runeTarget.SetEquipEnable(true);
		runeResult.gameObject.SetActive( false );
		
		ShowEffectCheck.SetActive(GameOption.EnableRuneConvertEffect);

		PanelRoot.Get<UIPanel_RuneConvertInventory>().ClearAllChoicedRuneList();
	}

	public void ResetPhase()
	{
		currentPhase=0;
	}

	/// <summary>
	/// Unlike Reset, this leaves currentPhase and the inventory's chosen list as they are and
	/// reloads the rune list.
	/// </summary>
	public void ReFresh()
	{
		label_Cost_Gold.text		= "0";
		label_Cost_Gem.text			= "0";		
		button_Convert_Gold.isEnabled = false;
		button_Convert_Gem.isEnabled = false;
		runeTarget.runeInfo	= null;
		runeTarget.SetEquipEnable(true);
		runeResult.gameObject.SetActive( false );
		PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList();	
	}
	
	/// <summary>
	/// Returns at once if the result slot is already shown, so the labels are filled once per
	/// inserted rune. The costs use thousands separators, so 12500 becomes "12,500".
	/// </summary>
	void ShowRuneResult()
	{
		if( runeResult.gameObject.activeSelf )
			return;

		if( runeTarget.runeInfo != null )
		{
			runeResult.ExpectationRuneType	 = runeTarget.runeInfo.recordRuneInfo.Type;
			runeResult.ExpectationRuneClass	 = (int)runeTarget.runeInfo.recordRuneInfo.Class;
			runeResult.UpdateInfo();
			runeResult.gameObject.SetActive( true );

			label_Cost_Gold.text		= string.Format("{0:#,0}", GetCost_Gold(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class));
			label_Cost_Gem.text			= string.Format("{0:#,0}", GetCost_Gem(runeTarget.runeInfo.recordRuneInfo.Type, (int)runeTarget.runeInfo.recordRuneInfo.Class, 1));
			button_Convert_Gold.isEnabled = true;
			button_Convert_Gem.isEnabled = true;
		}
	}

	/// <summary>
	/// Scans the table in order and returns the first record matching both type and class. Without
	/// a match the cost is 0.
	/// </summary>
	int GetCost_Gold(Record_Rune_Info.eType i_type, int i_class)
	{
		Record_Rune_ConvertCost_Info findRecord	= null;

		GameKernel.TableBase convertCostTable = GameKernel.GameDatabase.FindTable("Table_Rune_ConvertCost_Info");
		foreach( GameKernel.IRecord data in convertCostTable.Values )
		{
			findRecord	= data as Record_Rune_ConvertCost_Info;
			if ((findRecord != null) &&
				(i_type == findRecord.Type) && 
				(i_class == findRecord.Class.Value))
			{
				return (int)findRecord.Phase_1_Gold;
			}
		}

		return 0;
	}

	int GetCost_Gem(Record_Rune_Info.eType i_type, int i_class,int phase)
	{
		Record_Rune_ConvertCost_Info findRecord	= null;

		GameKernel.TableBase convertCostTable = GameKernel.GameDatabase.FindTable("Table_Rune_ConvertCost_Info");
		foreach( GameKernel.IRecord data in convertCostTable.Values )
		{
			findRecord	= data as Record_Rune_ConvertCost_Info;
			if ((findRecord != null) &&
			    (i_type == findRecord.Type) && (i_class == findRecord.Class.Value))
			{
				// For a phase outside 1 to 4 a matching record returns nothing and the scan goes
				// on, so the result is 0 unless a later record also matches.
				if(phase == 1)
					return findRecord.Phase_1_Gem.Value;
				else if(phase == 2)
					return findRecord.Phase_2_Gem.Value;
				else if(phase == 3)
					return findRecord.Phase_3_Gem.Value;
				else if(phase == 4)
					return findRecord.Phase_4_Gem.Value;
			}
		}
		return 0;
	}
	
	public bool AutoInsertRune(RuneInfo i_runeInfo)
	{	
		// The phase is reset before any checks, so even a rejected rune starts a new chain.
		currentPhase=0;
		
		if( i_runeInfo == null ) return false;

		// The minimum class comes from a console value: with 4, a class 3 rune is refused and the
		// message shows 4.
		int enableClass = (int)ConsoleValue.Find("RuneConvertEnableClass");
		if( enableClass > (int)i_runeInfo.recordRuneInfo.Class )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( string.Format( LocaleString.Find("Lobby.Rune.Enable4Star"), enableClass) );
			return false;
		}

		// Only one rune may be in the slot; a second insert is refused with a message.
		if( runeTarget.runeInfo == null )
		{
			runeTarget.runeInfo = i_runeInfo;
			ShowRuneResult();
			return true;
		}
				
		PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.noMoreSelect", (UIPanel_Message_Confirm.on_Callback)null);
		return false;
	}
	
	/// <summary>
	/// Sends the target rune's index, the gold and gems being paid and the phase in an encrypted
	/// request, and waits for the response.
	/// </summary>
	public IEnumerator Coroutine_P_MEMBER_RUNE_CONVERT(int i_gold, int i_gem, int i_phase)
	{
		var webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;
				
        var serviceCall		= new CryptoFacade.serviceMethod<o_member_rune_convert, i_member_rune_convert>( webFacade.Service.P_MEMBER_RUNE_CONVERT);
		var bginEncService	= new CryptoFacade.encryptServiceMethod( webFacade.Service.BeginSP_CALL_RAW);
		var endEncService	= new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW);

		i_member_rune_convert param	= new i_member_rune_convert();
        param.i_user_no				= Player_Info.instance.User_no;
		param.i_src_rune_index		= runeTarget.runeInfo.Index;
		param.i_use_money			= i_gold;
		param.i_use_gemstone		= i_gem;
		param.i_phase				= i_phase;
		
        var enumerator	= CryptoFacade.EncryptCallServiceEx<o_member_rune_convert, i_member_rune_convert, Shop>( 
                webFacade, serviceCall, bginEncService, endEncService, param);
        yield return enumerator.coroutine;
		
		o_member_rune_convert result	= enumerator.Value;
		// A nonzero result is an error: touch is restored, the error handler runs and newRune
		// stays null for the caller.
		if (result.o_result != 0)
		{
			Player_Info.instance.useTouch(true);
			yield return RootScript.HandleLogicErrorWebService<o_member_rune_convert>(result);
			yield break;
		}	
		
		// Success is recorded before the caller reads currentPhase. One copy of the source rune is
		// removed, and the balances are taken from the server's values.
		currentPhase++;		
		Player_Info.instance.RemoveRuneList(runeTarget.runeInfo.Index, 1);
		Player_Info.instance.Gold = (int)result.o_cur_money;
		Player_Info.instance.Gem = (uint)result.o_cur_gemstone;

		// The produced rune is added to the player's list, and the returned entry is flagged as
		// new.
		newRune = Player_Info.instance.InsertRuneList(result.o_made_rune_index, result.o_made_rune_cnt);
		if( newRune != null )
		{
			newRune.newRune = true;
		}
	}
}
