/*
 * Drives the 2D world map panel. It loads the page chosen in WorldMapManager as a prefab, fades
 * through the select-character scene's black sprite, and fills in the title, the arrows and the
 * first-reward heroes for that page. The arrow buttons change CurWorldMapPage and start
 * Coroutine_LoadWorldMap. That coroutine creates the page object, stores its record, and then
 * calls SetArrowIcon, which reads that record. The loading flag keeps a second load from starting
 * while one runs. Update separately refreshes the difficulty and world name labels on a timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UIPanel_WorldMap2D : MonoBehaviour
{
	/// <summary>
	/// Instance of the current page prefab; each load destroys it and creates a new one.
	/// </summary>
	private GameObject worldPartObject;

	/// <summary>
	/// Table_WorldMap record of the shown page; SetArrowIcon reads its EndMapIndex, so it must be
	/// set before that call.
	/// </summary>
	Record_WorldPart currentRecordWorldPart = null;

	public GameObject 	leftArrow;
	public GameObject 	rightArrow;

	public UILabel 	label_Title;
	public UILabel 	label_Difficulty;
	public UILabel 	label_WorldName;
	public UILabel 	label_firstReward;

	/// <summary>
	/// Three hero slots for the first reward; SetArrowIcon writes only indices 0 to 2.
	/// </summary>
	public GameObject[]	hero_IconList = new GameObject[3];

	public GameObject	FxTrans;
	public GameObject	Fx_FlagObject;
	/// <summary>
	/// Flag effect created under FxTrans while the page's last stage is not cleared; kept here so
	/// only one is made and it can be destroyed once the stage is clear.
	/// </summary>
	GameObject			Fx_Instance;

	public GameObject panel_FirstReward;

	/// <summary>
	/// True from the start of a map load until it finishes or fails; both arrow handlers and a
	/// second coroutine return early while it is set.
	/// </summary>
	bool loading = false;

	void OnDestroy() {
		worldPartObject = null;
		currentRecordWorldPart = null;
		leftArrow = null;
		rightArrow = null;
		label_Title = null;
		label_Difficulty = null;
		label_WorldName = null;
		label_firstReward = null;
		hero_IconList = null;
		FxTrans = null;
		Fx_FlagObject = null;
		Fx_Instance = null;
		panel_FirstReward = null;
	}
	
	/// <summary>
	/// Static, so every panel instance shares it and it outlives the panel; it holds the prefab
	/// name currently registered with ResourceManager.
	/// </summary>
	private static string lastWorldMapPrefab = string.Empty;
		
	/// <summary>
	/// Starts above activeTime, so the first Update refreshes the labels at once; after that they
	/// refresh about every 0.2 seconds.
	/// </summary>
	float delaTime = 2.0f;
	float activeTime = 0.2f;


	void Update()
	{
		delaTime += Time.deltaTime;
		if ( delaTime < activeTime ) 
			return;

		delaTime = 0;
		if ( null == label_Difficulty )
			return;

		// Easy, Normal and Hard share the first world name, and every other difficulty has its own
		// name key; a difficulty not listed leaves both labels unchanged.
		switch( Player_Info.instance.difficulty )
		{
		case Player_Info.eDificulty.eEasy:
			label_Difficulty.text = 	LocaleString.Find("Lobby.Difficulty_Easy" );
			label_WorldName.text = 		LocaleString.Find( "Lobby.World.WorldName1" );
			break;
		case Player_Info.eDificulty.eNormal:
			label_Difficulty.text = 	LocaleString.Find("Lobby.Difficulty_Normal" );
			label_WorldName.text = 		LocaleString.Find( "Lobby.World.WorldName1" );
			break;
		case Player_Info.eDificulty.eHard:
			label_Difficulty.text = 	LocaleString.Find("Lobby.Difficulty_Hard" );
			label_WorldName.text = 		LocaleString.Find( "Lobby.World.WorldName1" );
			break;		
		case Player_Info.eDificulty.eSnow:
			label_Difficulty.text = 	LocaleString.Find("Lobby.Difficulty_Winter" );
			label_WorldName.text = 		LocaleString.Find( "Lobby.World.WorldName2" );
			break;		
		case Player_Info.eDificulty.eFire:
			label_Difficulty.text = 	LocaleString.Find("Lobby.Difficulty_Fire" );
			label_WorldName.text = 		LocaleString.Find( "Lobby.World.WorldNameFire" );
			break;
		case Player_Info.eDificulty.eCity:
			label_Difficulty.text = 	LocaleString.Find("Lobby.Difficulty_City" );
			label_WorldName.text = 		LocaleString.Find( "Lobby.World.WorldNameCity" );
			break;
		case Player_Info.eDificulty.eEast:
			label_Difficulty.text = 	LocaleString.Find("Lobby.Difficulty_East" );
			label_WorldName.text = 		LocaleString.Find( "Lobby.World.WorldNameEast" );
			break;
		case Player_Info.eDificulty.eEgypt:
			label_Difficulty.text = 	LocaleString.Find("Lobby.Difficulty_Egypt" );
			label_WorldName.text = 		LocaleString.Find( "Lobby.World.WorldNameEgypt" );
			break;
		}
	}
	
	/// <summary>
	/// Fills the first-reward panel, the title and the arrow visibility from currentRecordWorldPart
	/// and CurWorldMapPage; called after each successful load.
	/// </summary>
	void SetArrowIcon()
	{
		// The page's last map is looked up across all stage groups; if no stage is found, the
		// reward panel is hidden.
		StageManager.Stage info = StageManager.instance.FinedStageAllGroup( (int)currentRecordWorldPart.EndMapIndex );
		
		if ( info != null )
		{
    		Record_FirstRewrad_Info recordInfo = GameKernel.GameDatabase.FindRecord("Table_FirstReward_Info", currentRecordWorldPart.EndMapIndex ) as Record_FirstRewrad_Info;
			if( recordInfo != null )
			{
				panel_FirstReward.SetActive( true );

				foreach( First_Reward_Group tmpGroup in recordInfo.RewardGroup )
				{
					// The slot counter restarts for every reward group, so a later group writes
					// over icons set by an earlier one.
					int heroIndex = 0;
					foreach( First_Reward tmpReward in tmpGroup.FirstReward )
					{
						if( heroIndex >= 3 ) break;

						// Every reward uses up a slot, but only hero rewards set an icon. For
						// rewards hero, item, hero, slots 0 and 2 get heroes and slot 1 keeps what
						// it held.
						if( (int)tmpReward.type == (int)Item_Info.ITEM_TYPE.FirstReward_Hero )
						{
							// A null HeroInfo leaves the slot as it was but still advances the
							// index.
							HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex( (int)tmpReward.value, 1, 0, 0, 0, 0, 0 );							

							if( heroInfo != null )
							{
								hero_IconList[ heroIndex ].GetComponent<UIHeroIcon_Small>().heroInfo = heroInfo;
							}
							heroIndex++;
						}
						else
						{
							heroIndex++;
						}
					}
				}

				// A cleared last stage dims all three hero pictures to 0.3 alpha and removes the
				// effect. Otherwise the pictures show at full alpha and one effect is created
				// under FxTrans if none exists.
				if( info.isClear )
				{
					label_firstReward.text = string.Format( LocaleString.Find( "Lobby.WorldMap.FirstRewardClear" ), WorldMapManager.instance.CurWorldMapPage );
					for( int j = 0; j < 3; j++ )
						hero_IconList[j].transform.FindChild( "Sprite_char" ).GetComponent<UITextureFromAssetBundle>().alpha = 0.3f;

					if( Fx_Instance != null )
					{						
						GameObject.Destroy( Fx_Instance );
						Fx_Instance = null;
					}
				}
				else
				{
					label_firstReward.text = string.Format( LocaleString.Find( "Lobby.WorldMap.FirstReward" ), WorldMapManager.instance.CurWorldMapPage );
					for( int j = 0; j < 3; j++ )
						hero_IconList[j].transform.FindChild( "Sprite_char" ).GetComponent<UITextureFromAssetBundle>().alpha = 1f;

					if( Fx_Instance == null )
					{
						Fx_Instance						= GameObject.Instantiate( Fx_FlagObject, FxTrans.transform.position, Quaternion.identity ) as GameObject;
						Fx_Instance.transform.parent	= FxTrans.transform;
					}
				}
			}
			else
			{				
				// With no reward record for the page, the panel is hidden and any effect is
				// dropped.
				panel_FirstReward.SetActive( false );
				GameObject.Destroy( Fx_Instance );
				Fx_Instance = null;
			}
		}
		else
		{
			panel_FirstReward.SetActive( false );
		}
		// The title shows the page number and a name key offset by 10 for each world after the
		// first; for page 3 the key is WorldName.13 on eSnow and WorldName.23 on eFire. The
		// bracketed hex values are label colour tags.
		switch( Player_Info.instance.difficulty )
		{
		case Player_Info.eDificulty.eEasy:
		case Player_Info.eDificulty.eNormal:
		case Player_Info.eDificulty.eHard:
			label_Title.text = 		string.Format( "[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find( "WorldName." + WorldMapManager.instance.CurWorldMapPage  )	);
			break;		
		case Player_Info.eDificulty.eSnow:
			label_Title.text = 		string.Format( "[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find( "WorldName." + (WorldMapManager.instance.CurWorldMapPage+10) )	);
			break;		
		case Player_Info.eDificulty.eFire:
			label_Title.text = 		string.Format( "[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find( "WorldName." + (WorldMapManager.instance.CurWorldMapPage+20) )	);
			break;
		case Player_Info.eDificulty.eCity:
			label_Title.text = 		string.Format( "[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find( "WorldName." + (WorldMapManager.instance.CurWorldMapPage+30) )	);
			break;
		case Player_Info.eDificulty.eEast:
			label_Title.text = 		string.Format( "[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find( "WorldName." + (WorldMapManager.instance.CurWorldMapPage+40) )	);
			break;
		case Player_Info.eDificulty.eEgypt:
			label_Title.text = 		string.Format( "[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find( "WorldName." + (WorldMapManager.instance.CurWorldMapPage+50) )	);
			break;
		}

		// The left arrow shows only above page 1; the right arrow shows only while the page is
		// below WorldMapMaxCount.
		if( WorldMapManager.instance.CurWorldMapPage > 1 )
		{
			leftArrow.SetActive( true );
		}
		else
		{
			leftArrow.SetActive( false );
		}


		if( WorldMapManager.instance.WorldMapMaxCount() <= WorldMapManager.instance.CurWorldMapPage )
		{
			rightArrow.SetActive( false );
		}
		else
		{
			rightArrow.SetActive( true );
		}
	}

	/// <summary>
	/// After a stage clear, moves the map page to FindWroldPartSeq of the current stage index. This
	/// happens only when that index minus 1 is a multiple of 10 and equals the player's StageID:
	/// stage 21 with StageID 20 qualifies, stage 22 does not.
	/// </summary>
	public void CalClearBossNextMap()
	{
		if( StoryManager.instance.StageClear == false )
			return;

		StageManager.Stage stageInfo = WorldMapManager.instance.FindCurrentStageInfo();
		if( stageInfo == null )
			return;
		
		int stageIndex = stageInfo.Index;
		if( ( stageIndex - 1 ) % 10 == 0 )
		{
			int bossMapOpenIndex = Player_Info.instance.CurrentLevelInfo.StageID;
			if( stageIndex - 1 == bossMapOpenIndex )
			{
				WorldMapManager.instance.CurWorldMapPage = WorldMapManager.instance.FindWroldPartSeq( stageIndex );
			}
		}
	}

	/// <summary>
	/// Loads the page for FindWorldIndex. With i_bFade, it hides the old part toward hideToLeft and
	/// darkens the screen before the swap, then lightens it afterward. Returns at once, without
	/// setting the flag, when a load is running or no record exists.
	/// </summary>
	public IEnumerator Coroutine_LoadWorldMap( bool i_bFade, bool hideToLeft = true )
	{
		if ( loading )
			yield break;

		Record_WorldPart recordWorldPart = GameKernel.GameDatabase.FindRecord("Table_WorldMap", WorldMapManager.instance.FindWorldIndex() ) as Record_WorldPart;
		if (null == recordWorldPart)
			yield break;
		
		loading = true;
		
		// Arrow colliders stay off until the load ends, so the page cannot change mid-load; each
		// exit after this point turns them back on.
		leftArrow.GetComponent<BoxCollider>().enabled = false;
		rightArrow.GetComponent<BoxCollider>().enabled = false;
		
		if ( i_bFade )
		{			
			if ( null != worldPartObject )
			{
				var script = worldPartObject.GetComponent<UINode_WorldMapPart>();
				if ( null != script )
				{
					script.HideNow( hideToLeft );
				}
			}
			
			// Raises the black sprite's alpha frame by frame through the factors from
			// Loops.LinearFactor before the old part is destroyed.
			foreach ( var factor in Loops.LinearFactor( 0.2f, 1f ) )
			{
				SceneState_SelectChar.instance.blackSprite.alpha = factor;
				yield return new WaitForEndOfFrame();
			}
		}
		
		if ( null != worldPartObject )
		{
			GameObject.Destroy( worldPartObject );
			worldPartObject = null;
		}
		
		// Registration changes only when the prefab name differs. The previous prefab is unloaded
		// and unregistered first, except on the first load, when the static name is still empty.
		if ( lastWorldMapPrefab != recordWorldPart.PrefabName )
		{
			if ( false == string.IsNullOrEmpty( lastWorldMapPrefab ) )
			{
				ResourceManager.instance.UnloadObject( lastWorldMapPrefab );
				ResourceManager.instance.UnregisterStaticPrefab( lastWorldMapPrefab );
			}
			ResourceManager.instance.RegisterStaticPrefab( recordWorldPart.PrefabName, null );
		}
		lastWorldMapPrefab = recordWorldPart.PrefabName;
		
		worldPartObject = ResourceManager.instance.CreateObject<GameObject>( recordWorldPart.PrefabName, transform, Vector3.zero );
		// If creation fails, the colliders, the fade and the loading flag are restored, and
		// currentRecordWorldPart keeps the previous page's record.
		if (null == worldPartObject)
		{
			leftArrow.GetComponent<BoxCollider>().enabled = true;
			rightArrow.GetComponent<BoxCollider>().enabled = true;
			if ( i_bFade )
				SceneState_SelectChar.instance.blackSprite.alpha = 0f;
			loading = false;
			yield break;
		}
		
		currentRecordWorldPart = recordWorldPart;
		
		// Relies on currentRecordWorldPart, which is set just above.
		SetArrowIcon();
		
		worldPartObject.transform.localScale = new Vector3( 1f, 1f, 1f );
		
		// Waits one frame with the screen still dark before fading back in.
		yield return new WaitForEndOfFrame();
		
		if ( i_bFade )
		{
			foreach ( var factor in Loops.LinearFactor( 0.3f, 1f ) )
			{
				SceneState_SelectChar.instance.blackSprite.alpha = 1f - factor;
				yield return new WaitForEndOfFrame();
			}
		}
		
		// Input is re-enabled only after Resources.UnloadUnusedAssets completes.
		yield return Resources.UnloadUnusedAssets();
		
		leftArrow.GetComponent<BoxCollider>().enabled = true;
		rightArrow.GetComponent<BoxCollider>().enabled = true;
		
		loading = false;
	}

	/// <summary>
	/// Both arrow handlers require three things: no load running, the 0.4 second touch lock, and
	/// EndTutorial in the event history.
	/// </summary>
	void OnClick_Button_Left() 
	{
		if ( loading )
			return;
		
		if ( false == UITouchBlocker.TryLock( 0.4f ) )
			return;

		EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
		if ( false == eventManager.HasHistory( "EndTutorial" ) )
			return;

		// Never goes below page 1; the old part is hidden with hideToLeft false.
		if( WorldMapManager.instance.CurWorldMapPage > 1 )
		{
			WorldMapManager.instance.CurWorldMapPage --;		
			
			StartCoroutine( Coroutine_LoadWorldMap( true, (false)) );
		}
	}	
	
	/// <summary>
	/// Mirrors the left handler: raises the page while it is below WorldMapMaxCount and hides the
	/// old part with hideToLeft true.
	/// </summary>
	void OnClick_Button_Right() 
	{		
		if ( loading )
			return;

		if ( false == UITouchBlocker.TryLock( 0.4f ) )
			return;
		
		EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
		if ( false == eventManager.HasHistory( "EndTutorial" ) )
			return;

		if( WorldMapManager.instance.WorldMapMaxCount() > WorldMapManager.instance.CurWorldMapPage )
		{
			WorldMapManager.instance.CurWorldMapPage ++;
			
			StartCoroutine( Coroutine_LoadWorldMap( true, (true) ) );
		}
	}

}
