/*
 * Shows the siege reward tier for one castle and the actions the player can take there.
 * SetCastleInfo stores the castle number, fills the reward item and hero slots from the dungeon
 * reward table, and picks which of the request and start buttons to show from the guild's declared
 * castle and the player's role. Request sends a declaration to the server through an encrypted web
 * call, marking m_isDeclaration while it runs and waiting on isServerRead. OnDeclarationComplete
 * then swaps request for start. Start and exit close the castle info through
 * UIEventReceiver_SelectCharState, and start also opens the siege battle info.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[UIPanelPrefab("Prefabs/UI/Guild_SiegeBattle/Panel_UnderDungeon_Reward_Info", "Anchor_Center")]
public class UIPanel_UnderDungeon_Reward_Info : MonoBehaviour
{
	public GameObject					m_Button_Request;
    public GameObject					m_Button_Start;
    public GameObject					m_Button_Buff;

	public List<UIHeroIcon_Small>		m_HeroSlotInfoList			= new List<UIHeroIcon_Small>();

    public List<UIItem_Siege_Dungeon_Reward> m_RewardItemInfoList	= new List<UIItem_Siege_Dungeon_Reward>();
	
	/// <summary>
	/// Set false when the declaration call starts and true only after a zero result code;
	/// coroutine_SiegeDeclaration polls it.
	/// </summary>
	bool								isServerRead;

	/// <summary>
	/// True from the request tap until OnDeclarationComplete runs.
	/// </summary>
	bool								m_isDeclaration				= false;

	int									m_CurCastleNo				= 0;

	public bool IsDeclaration
	{
		get { return m_isDeclaration; }
	}

	public int CastleNo
	{
		set { m_CurCastleNo = value; }
		get { return m_CurCastleNo; }
	}

	void Awake()
	{
		PanelRoot.Register<UIPanel_UnderDungeon_Reward_Info>(this);
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(OnExit), false);
	}

	void OnExit()
	{
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseSiegeBattle_CastleInfo();
	}
	
	void OnDestroy()
	{
		m_Button_Request				= null;
		m_Button_Start					= null;
		m_Button_Buff					= null;
		
		m_HeroSlotInfoList				= null;
		m_RewardItemInfoList			= null;
    }

	public void SetCastleInfo( int iCastleNo )
	{
		m_CurCastleNo						= iCastleNo;

		UpdateRewardInfo();

		// Three outcomes: if this castle is the declared one, only start shows. If another castle
		// is declared (number above 0), no button shows. If none is declared, request shows only
		// for a master or sub-master.
		if( m_CurCastleNo == GuildManager.instance.GuildSiegeBattleInfo.iCastleNo )
		{
			m_Button_Request.SetActive( false );
			m_Button_Start.SetActive( true );
		}
		else
		{
			if( 0 < GuildManager.instance.GuildSiegeBattleInfo.iCastleNo )
			{
				// 다른 지역을 선포해서 막은 상태
				m_Button_Start.SetActive( false );
				m_Button_Request.SetActive( false );
			}
			else
			{
				if( GuildManager.instance.guildBaseInfo.isGuild_Master || GuildManager.instance.guildBaseInfo.isGuild_SubMaster )
				{
					// 선포하지 않은 상태 길드 마스터일 때 
					m_Button_Start.SetActive( false );
					m_Button_Request.SetActive( true );
				}
				else
				{
					// 선포하지 않은 상태 길드 마스터가 아닐 때 
					m_Button_Start.SetActive( false );
					m_Button_Request.SetActive( false );
				}
			}
		}
	}

	public void UpdateRewardInfo()
	{
		// Reward rows cover ten castles each, rounding up: castles 1 to 10 map to row 1, 11 to 20
		// map to row 2, and castle 0 maps to row 0.
		int								iIndex 	= (m_CurCastleNo + 9) / 10;

		Record_SiegeDungeon_Reward		record 	= GameKernel.GameDatabase.FindRecord( "Table_Siege_Dungeon_Reward", iIndex ) as Record_SiegeDungeon_Reward;
		// Without a record for that tier, every slot keeps its earlier contents.
		if( null == record )
			return;
		
		for( int i = 0; i < m_RewardItemInfoList.Count; i++ )
		{
			if( null == m_RewardItemInfoList[i] )
				continue;

			// Slots past the record's item array, or with a null entry, still get UpdateItem with
			// whatever RewardItemInfo they already hold.
			if( i >= record.RewardInfo.Reward_Item.Length )
			{
                m_RewardItemInfoList[i].UpdateItem();
                continue;
            }

			if( null == record.RewardInfo.Reward_Item[i] )
            {
                m_RewardItemInfoList[i].UpdateItem();
                continue;
            }

			m_RewardItemInfoList[i].RewardItemInfo		= record.RewardInfo.Reward_Item[i];
			m_RewardItemInfoList[i].UpdateItem();
		}

		for( int i = 0; i < m_HeroSlotInfoList.Count; i++ )
		{
			if( null == record.RewardInfo.Reward_Hero[i] )
				continue;
			
			m_HeroSlotInfoList[i].heroInfo				= Player_Info.instance.CreateHero_ByIndex( (int)record.RewardInfo.Reward_Hero[i].HeroIndex, 1, 0, 0, 0, 0, 0 );
		}
	}

	void OnClick_Request()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		StartCoroutine( coroutine_SiegeDeclaration() );
	}

	IEnumerator coroutine_SiegeDeclaration()
    {
		m_isDeclaration = true;
			
		yield return StartCoroutine( Coroutine_P_CLAN_SIEGE_DECLARATION() );
		
		while( false == isServerRead )
			yield return new WaitForEndOfFrame();
		
		yield break;
	}

	public void OnDeclarationComplete()
	{
		m_Button_Request.SetActive( false );
		m_Button_Start.SetActive( true );

		m_isDeclaration = false;
	}
	
	void OnClick_Start()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseSiegeBattle_CastleInfo();

		RootScript.Get<UIEventReceiver_SelectCharState>().IsSiegeBattleOpen = true;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenSiegeBattleInfo();
	}

	void OnClick_Buff()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;
	}

	void OnClick_Exit()
	{
		if (!UITouchBlocker.TryLock(0.4f))
			return;

		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseSiegeBattle_CastleInfo();
	}

	public IEnumerator Coroutine_P_CLAN_SIEGE_DECLARATION()
	{
		isServerRead							= false;

		WebServiceFacade<Clan> webFacade		= new WebServiceFacade<Clan>();
		webFacade.Service.EShdValue				= CryptoFacade._header;
		CryptoFacade.serviceMethod<o_clan_siege_declaration, i_clan_siege_declaration> method			= webFacade.Service.P_CLAN_SIEGE_DECLARATION;
		CryptoFacade.encryptServiceMethod method_enc 													= webFacade.Service.BeginSP_CALL_RAW;
		CryptoFacade.encryptServiceMethodEnd method_enc_End 											= webFacade.Service.EndSP_CALL_RAW;

		// The declaration carries the guild number, the user number and the castle set by
		// SetCastleInfo.
		i_clan_siege_declaration input			= new i_clan_siege_declaration();
		input.i_clan_no							= GuildManager.instance.MyGuildInfo.guild_no;
		input.i_user_no							= Player_Info.instance.User_no;
		input.i_castle_no						= m_CurCastleNo;

		var task				= CryptoFacade.EncryptCallServiceEx(webFacade, method, method_enc, method_enc_End, input);
		yield return task.coroutine;
		o_clan_siege_declaration output			= task.Value;

		// A nonzero o_result is passed to the shared error handler and the coroutine ends with
		// isServerRead still false; only a zero result marks the call done.
		if( 0 != output.o_result )
		{
			int errNum					= output.o_result;
			yield return RootScript.HandleLogicErrorWebService<o_clan_siege_declaration>(output);
			yield break;
		}

		isServerRead							= true;
	}
}
