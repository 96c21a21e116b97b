/*
 * Runs the popup that offers to revive the player for gems during a level, up to three times.
 * OnEnable resets the buttons, works out the price from the level type and the number of revives
 * already used, then either fades the panel in or cancels at once when no revives remain. Pressing
 * resurrection checks the gem balance and then runs a coroutine that sends an encrypted revival
 * request; on success it stores the server's gem count and revives the avatars. Both the cancel
 * and the revive paths fade out, and OnFinished then sets isDone and hides the panel, leaving
 * result as the outcome.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelResurrectionPanel", "Anchor_Center")]
public class UIPanel_Level_Resurrection : MonoBehaviour
{   
	public enum eResult
	{
		cancel = 0,
		resurrection,	// 부활
	};

	public UISprite graySprite;
	public UILabel subMsg;
	public UILabel Label_gemValue;
	public UILabel Label_Amount;
	public GameObject Button_Resurrection;
	public GameObject Button_Cancel;

	public bool isDone { get; protected set; }
	public eResult result { get; protected set; }

	/// <summary>
	/// Not reset in OnEnable, so it counts successful revives over this component's lifetime and
	/// drives both the remaining-count text and the cost multiplier.
	/// </summary>
	int m_iResurrectionCnt = 0;
	int m_iResurrectionCntMax = 0;

	/// <summary>
	/// Overwritten in OnEnable before any click, so the gem check always compares against the
	/// current price.
	/// </summary>
	int m_iCost = 5;

	void Awake()
	{
		PanelRoot.Register<UIPanel_Level_Resurrection>(this);
	}

	//Update 
	void Update()
	{
		if( StartLevel_Info.eventDungeonMode )
		{
			DebugEditor.Log("gem : " + Player_Info.instance.Gem );
			DebugEditor.Log("startGem : " + ( StartLevel_Info.useGemStone ? 5 : 0 ) );
			// In event dungeon mode, the stage's UseGemstone is subtracted when useGemStone is
			// set; casting to long first keeps the subtraction signed.
			Label_gemValue.text = string.Format("{0:#,0}", (long)Player_Info.instance.Gem - ( StartLevel_Info.useGemStone ? (int)StartLevel_Info.recordStageInfo.UseGemstone : 0 ) );	
		}
		else
		{
			Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);	
		}
	}

	//Destroy
	void OnDestroy()
	{
		graySprite = null;
		subMsg = null;

		Label_gemValue = null;
		Label_Amount = null;
		Button_Resurrection = null;
		Button_Cancel = null;
	}

	void OnEnable()
	{
		isDone = false;

		blockButtonCancel = false;
		blockButtonResurrection = false;

		Button_Resurrection.GetComponent<BoxCollider>().enabled = true;
		Button_Cancel.GetComponent<BoxCollider>().enabled = true;

		// Starts invisible so PopupTweenAlpha(true) can fade the panel in from zero.
		gameObject.GetComponent<UIPanel>().alpha = 0f;

		m_iResurrectionCntMax = 3;

		int count = m_iResurrectionCntMax - m_iResurrectionCnt;
		subMsg.text = string.Format(LocaleString.Find("Level.Window.LevelResurrectionPanel.SubMsg"), count);
		
		if( StartLevel_Info.eventDungeonMode )
		{
			DebugEditor.Log("gem : " + Player_Info.instance.Gem );
			DebugEditor.Log("startGem : " + ( StartLevel_Info.useGemStone ? 5 : 0 ) );
			Label_gemValue.text = string.Format("{0:#,0}", (long)Player_Info.instance.Gem - ( StartLevel_Info.useGemStone ? (int)StartLevel_Info.recordStageInfo.UseGemstone : 0 ) );	
		}
		else
		{
			Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);	
		}

		int _cost = 5;
	
		// The base price per revive comes from ConsoleValue keys chosen by level type.
		if(Level.instance.type == Level.eType.Annihilation)
		{
			_cost = (int)ConsoleValue.Find("ResurrectionCost_M");
		}
		else if(Level.instance.type == Level.eType.AttributeDungeon)
		{
			_cost = (int)ConsoleValue.Find("ResurrectionCost_R");
		}
		else if(Level.instance.type == Level.eType.EventMission)
		{
			_cost = (int)ConsoleValue.Find("ResurrectionCost_R");			
		}
		else
		{
			_cost = (int)ConsoleValue.Find("ResurrectionCost");
		}

		// On the third revive, Siege and Siege_Dungeon switch to the _M price.
		if(m_iResurrectionCnt + 1 == 3)
		{
			if(Level.instance.type == Level.eType.Siege)
			{
				_cost = (int)ConsoleValue.Find("ResurrectionCost_M");
			}
			if(Level.instance.type == Level.eType.Siege_Dungeon)
			{
				_cost = (int)ConsoleValue.Find("ResurrectionCost_M");
			}
		}

		// The price grows with each revive: with a base of 5, the first costs 5*1=5, the second
		// 5*2=10 and the third 5*3=15.
		m_iCost = _cost * (m_iResurrectionCnt + 1);		
		Label_Amount.text = m_iCost.ToString();
		
		
		// With no revives left, the panel stays at alpha 0 and is cancelled without ever showing.
		if( m_iResurrectionCntMax <= m_iResurrectionCnt )
		{
			OnClick_Button_Cancel();
		}
		else
		{
			PopupTweenAlpha( true );
		}		
	}	

	bool blockButtonCancel = false;
	void OnClick_Button_Cancel()
	{
		//other panel block
		if( m_iResurrectionCntMax > m_iResurrectionCnt && !UITouchBlocker.TryLock(0.4f) ) return;
		if( blockButtonCancel )
			return;

		blockButtonCancel = true;
		result = eResult.cancel;

		// This path hides directly because the panel never faded in; the other path hides only
		// after the fade-out finishes.
		if( m_iResurrectionCntMax <= m_iResurrectionCnt )
		{
			isDone = true;

			Button_Resurrection.GetComponent<BoxCollider>().enabled = false;
			Button_Cancel.GetComponent<BoxCollider>().enabled = false;

			PanelRoot.Hide<UIPanel_Level_Resurrection>();
		}
		else
		{
			Button_Resurrection.GetComponent<BoxCollider>().enabled = false;
			Button_Cancel.GetComponent<BoxCollider>().enabled = false;

			PopupTweenAlpha( false );
		}
	}

	bool blockButtonResurrection = false;
	void OnClick_Button_Resurrection()
	{
		//other panel block
		if( !UITouchBlocker.TryLock(0.4f) ) return;
		// Guards against a second press while a request or the gem prompt is pending.
		if( blockButtonResurrection )
			return;
		
		blockButtonResurrection = true;
	
		// If the balance is too low, the gem-shop prompt is offered and the flag is cleared so the
		// player can try again.
		if( (long)Player_Info.instance.Gem < m_iCost )
		{


			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			
			blockButtonResurrection = false;
		}
		else
		{			
			StartCoroutine(Coroutine_Resurrection());
		}
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	void PopupTweenAlpha(bool i_bActive)
	{
		TweenAlpha tween = gameObject.GetComponent<TweenAlpha>();

		if (i_bActive)
		{			
			tween.method = UITweener.Method.EaseInOut;
			tween.alpha = 0f;
			TweenAlpha.Begin(gameObject, 0.5f, 1f);
		}
		else
		{			
			tween.method = UITweener.Method.EaseInOut;
			tween.alpha = 1f;
			TweenAlpha.Begin(gameObject, 0.5f, 0f);
			// The fade-out sets OnFinished as its completion callback, which ends the panel.
			tween.onFinished = OnFinished;
		}
	}

	void OnFinished(UITweener tween)
	{
		// By this point result has already been set by the cancel or revive path.
		isDone = true;

		PanelRoot.Hide<UIPanel_Level_Resurrection>();
	}

	IEnumerator Coroutine_Resurrection()
	{
		
		Button_Resurrection.GetComponent<BoxCollider>().enabled = false;		
		Button_Cancel.GetComponent<BoxCollider>().enabled = false;

		// Picks the game number and a one-letter type code from the level type, defaulting to "M";
		// InfiniteWave uses the wave's own game number.
		long game_no = StartLevel_Info.gameNo;
		string game_type = "M";
		if(Level.instance.type == Level.eType.InfiniteWave)
		{
			game_no = WaveManager.instance.Wave_game_no;
			game_type = "W";
		}
		if(Level.instance.type == Level.eType.DailyMission)
		{
			game_type = "P";
		}
		if(Level.instance.type == Level.eType.Tower)
		{
			game_type = "T";
		}
		if(Level.instance.type == Level.eType.GuildTower)
		{
			game_type = "C";
		}
		if(Level.instance.type == Level.eType.EventMission)
		{
			game_type = "M";
		}
		if(Level.instance.type == Level.eType.Siege_Dungeon)
		{
			game_type = "D";
		}

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		// Attaches the crypto header, then wraps the revival call and the raw begin/end calls as
		// delegates for CryptoFacade.
		webFacade.Service.EShdValue = CryptoFacade._header;
		
		CryptoFacade.serviceMethod<o_game_round_revival_bygem, i_game_round_revival_bygem> method = new CryptoFacade.serviceMethod<o_game_round_revival_bygem, i_game_round_revival_bygem>( webFacade.Service.P_GAME_ROUND_REVIVAL_BYGEM_v25 );
		CryptoFacade.encryptServiceMethod encryptMethod = new CryptoFacade.encryptServiceMethod( webFacade.Service.BeginSP_CALL_RAW_GAME );
		CryptoFacade.encryptServiceMethodEnd encryptMethodEnd = new CryptoFacade.encryptServiceMethodEnd( webFacade.Service.EndSP_CALL_RAW_GAME );

		i_game_round_revival_bygem input = new i_game_round_revival_bygem();

		input.i_game_no = game_no;
		input.i_user_no = Player_Info.instance.User_no;
		input.i_game_type = game_type;
		
		CoroutineExention.Coroutine< o_game_round_revival_bygem > arEncrypt
			= CryptoFacade.EncryptCallServiceEx< o_game_round_revival_bygem, i_game_round_revival_bygem, Game >( webFacade, method, encryptMethod, encryptMethodEnd, input );
		yield return arEncrypt.coroutine;
		
		o_game_round_revival_bygem output = arEncrypt.Value;
		
		// A nonzero o_result means failure: the buttons are re-enabled, the error goes to the
		// shared handler, and the panel stays open.
		if( 0 != output.o_result )
		{
			blockButtonResurrection = false;	

			Button_Resurrection.GetComponent<BoxCollider>().enabled = true;		
			Button_Cancel.GetComponent<BoxCollider>().enabled = true;

			yield return RootScript.HandleLogicErrorWebService<o_game_round_revival_bygem>( output);
			yield break;
		}

		StartLevel_Info.resurrectionCount++;

		blockButtonResurrection = false;
		// The gem balance comes from the server's reply rather than being reduced locally.
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		// Incrementing here raises the price and lowers the remaining count the next time the
		// panel is enabled.
		m_iResurrectionCnt++;

		AvatarManager.instance.avatarPlayer.Resurrection();
		// In GuildTower, any guild member avatars that exist are revived as well.
		if(Level.instance.type == Level.eType.GuildTower)
		{			
			if(null != AvatarManager.instance.avatarGuildMember_1)
			{
				AvatarManager.instance.avatarGuildMember_1.Resurrection();
			}
			if(null != AvatarManager.instance.avatarGuildMember_2)
			{
				AvatarManager.instance.avatarGuildMember_2.Resurrection();
			}
		}
		result = eResult.resurrection;
		// The fade-out ends in OnFinished, which marks the panel done with the resurrection
		// result.
		PopupTweenAlpha( false );

	}
}
