using UnityEngine;

using System.Collections.Generic;
/// <summary>
/// GetositoolUI를 만들어낼떈, 여기서
/// </summary>
public class UI_HUD_Facade
{
	// -----------------------------
	
	private enum AnchorType
	{
		LT, 		// LeftTop
		RT, 		// RightTop
		C, 			// Center
	};
	
	// --- 최대 동기화로 돌릴 수 있는 gold HUD의 갯수
	static int MaxHudGold = 20;
	static int currentHudGoldIndex	=	0;
	static UI_HUD_Gold[] _UI_HUD_Gold = new UI_HUD_Gold[MaxHudGold];
	
	// --- 최대 동기화로 돌릴 수 있는 honor HUD의 갯수
	static int MaxHudHonor = 20;
	static int currentHudHonorIndex	=	0;
	static UI_HUD_Honor[] _UI_HUD_Honor = new UI_HUD_Honor[MaxHudHonor];
	
	// --- 최대 동기화로 돌릴 수 있는 text HUD의 갯수
	static int MaxHudText = 50;
	static int currentHudTextIndex	=	0;
	static UI_HUD_Text[] _UI_HUD_Text = new UI_HUD_Text[MaxHudText];
	
	static Dictionary<string /*PrefabName*/,UI_HUD_Text> _hudTextInfos = new Dictionary<string,UI_HUD_Text>();
	
	// ======================================================
	// 내부적으로 사용하는 노티피에키션 정보
	// ======================================================
	// Panel의 중심이 되는 곳을 NGUI의 로컬좌표기준으로 반환한다.
	static Vector3 getAnchorPosition( AnchorType anchor )
	{
		switch( anchor )
		{
		// Anchors are in the 1280x720 layout space with the origin at bottom-left.
		case AnchorType.LT: return new Vector3( 0, 720, 0 );
		case AnchorType.RT: return new Vector3( 1280, 720, 0 );
		case AnchorType.C: return new Vector3( 640, 360, 0 );
		}
		
		return Vector3.zero;
	}
	
	static Vector3 getTk2DPosition( AnchorType anchor, Vector3 positionNGUILocal )
	{
		Vector3 anchorPosition	= getAnchorPosition( anchor );
		// Aspect relative to 16:9; 1.0 at 16:9, about 1.33 at 2400x1080.
		float	rateWH	=	((float)Screen.width/(float)Screen.height)*720.0f/1280.0f;

		// On screens wider than 16:9 only the x offset is shrunk, so a 400 offset becomes about
		// 300 at 1.33.
		if( rateWH > 1 )
		{
			return new Vector3( anchorPosition.x + positionNGUILocal.x/rateWH,
				anchorPosition.y + positionNGUILocal.y, 
				0 );
		}

		return new Vector3( anchorPosition.x + positionNGUILocal.x,
		                   anchorPosition.y + positionNGUILocal.y, 
		                   0 );
	}
	
	/// <summary>
	/// 한바퀴 돌았던 GolUI를 다시 발사할 경우.
	/// </summary>
	static public void Create_UI_HUD_Gold( Transform i_transformStart, int i_iGold )
	{
		// Pool slots must already exist from Preload_UI_HUD; after Clear they are null and this
		// would fail.
		if( null == i_transformStart )
			return;

		// 도착지점 설정.
		_UI_HUD_Gold[currentHudGoldIndex].destination	=	getTk2DPosition( AnchorType.C, SceneState_Level.instance.mainPanel.levelNoticePanel.goldNoticeText.transform.localPosition );
		_UI_HUD_Gold[currentHudGoldIndex].gold			=	i_iGold;
		
		// 시작지점 설정 : 카메라 위치에서 보일 적 탱크 위치를 쉰크린 위치로 바꾸어 보낸다. : 내부에서 시작 지점 지정 안됨.
		Vector3 pos = Camera.main.WorldToScreenPoint(i_transformStart.position);
		pos.x = pos.x/Screen.width*1280;
		pos.y = pos.y/Screen.height*720;
		pos.z = 0;
		// The start point is set before Go, because Go records the current position as the start.
		_UI_HUD_Gold[currentHudGoldIndex].transform.position = pos;
		
		// 최상단 HUD에 보이도록 하기
		_UI_HUD_Gold[currentHudGoldIndex].transform.parent		= SceneState_Level.instance.uiHudRoot.transform;

		// Go!!
		_UI_HUD_Gold[currentHudGoldIndex].Go();
		
		
		// Wraps to slot 0 after 20 launches, so a 21st pickup restarts the first one.
		currentHudGoldIndex++;
		if( currentHudGoldIndex >= MaxHudGold )
		{
			currentHudGoldIndex = 0;
		}
	}
	
	
	/// <summary>
	/// 한바퀴 돌았던 GolUI를 다시 발사할 경우.
	/// </summary>
	static public void Create_UI_HUD_Honor( Transform i_transformStart, int i_iHonor )
	{
		if( null == i_transformStart )
			return;

		// 도착지점 설정.
		_UI_HUD_Honor[currentHudHonorIndex].destination	=	getTk2DPosition( AnchorType.C, SceneState_Level.instance.mainPanel.levelNoticePanel.honorNoticeText.transform.localPosition );
		_UI_HUD_Honor[currentHudHonorIndex].honor		=	i_iHonor;
		
		// 시작지점 설정 : 카메라 위치에서 보일 적 탱크 위치를 쉰크린 위치로 바꾸어 보낸다. : 내부에서 시작 지점 지정 안됨.
		Vector3 pos = Camera.main.WorldToScreenPoint(i_transformStart.position);
		pos.x = pos.x/Screen.width*1280;
		pos.y = pos.y/Screen.height*720;
		pos.z = 0;
		_UI_HUD_Honor[currentHudHonorIndex].transform.position = pos;
		
		// 최상단 HUD에 보이도록 하기
		_UI_HUD_Honor[currentHudHonorIndex].transform.parent		= SceneState_Level.instance.uiHudRoot.transform;

		// Go!!
		_UI_HUD_Honor[currentHudHonorIndex].Go();

		currentHudHonorIndex++;
		if( currentHudHonorIndex >= MaxHudHonor )
		{
			currentHudHonorIndex = 0;
		}
	}
	
	/// <summary>
	/// 한바퀴 돌았던 GolUI를 다시 발사할 경우.
	/// </summary>
	static public void Create_UI_HUD_Bead( Transform i_transformStart )
	{
		if( null == i_transformStart )
			return;

		// Beads are created per call rather than pooled.
		GameObject obj = ResourceManager.instance.CreateObject<GameObject>( "Prefabs/UI/UI_HUD_Bead", null, Vector3.zero );
		if( null == obj )
			return;
		
		// 도착지점 설정.
		obj.GetComponent<UI_HUD_Bead>().destination	=	getTk2DPosition( AnchorType.LT, SceneState_Level.instance.mainPanel.playerPanel.playHeroStatus.mpProgressBar.transform.localPosition );

		// 시작지점 설정 : 카메라 위치에서 보일 적 탱크 위치를 쉰크린 위치로 바꾸어 보낸다. : 내부에서 시작 지점 지정 안됨.
		Vector3 pos = Camera.main.WorldToScreenPoint(i_transformStart.position);
		pos.x = pos.x/Screen.width*1280;
		pos.y = pos.y/Screen.height*720;
		pos.z = 0;
		obj.transform.position = pos;
		
		// 최상단 HUD에 보이도록 하기
		obj.transform.parent		= SceneState_Level.instance.uiHudRoot.transform;
	}
	
	/// <summary>
	/// 텍스트 기반의 UI_HUD객체를 만듭니다.
	/// </summary>
	/// <param name="i_stringPrefabName">Prefab name.</param>
	/// <param name="i_transformTarget">I_transform target.</param>
	/// <param name="i_stringText">I_string text.</param>
	/// <param name="i_color">I_color.</param>
	static public void Create_UI_HUD_Text( string i_stringPrefabName, Transform i_transformTarget, float height, string i_stringText, Color i_color )
	{
		UI_HUD_Text	preloadBaseUIHudText;
		// Only prefab names registered in Preload_UI_HUD produce text; unknown names are silently
		// ignored.
		if( !_hudTextInfos.TryGetValue( i_stringPrefabName, out preloadBaseUIHudText ) )
			return;
		
		// Copies the preloaded template's settings into the pooled slot, so any prefab look can
		// reuse the same plain instances.
		_UI_HUD_Text[currentHudTextIndex].CopyInfo( ref preloadBaseUIHudText );
		_UI_HUD_Text[currentHudTextIndex].Height			=	height;
		_UI_HUD_Text[currentHudTextIndex].target				= i_transformTarget;
		_UI_HUD_Text[currentHudTextIndex].SetText(i_stringText, i_color);
		_UI_HUD_Text[currentHudTextIndex].Go();
	
		currentHudTextIndex++;
		if( currentHudTextIndex >= MaxHudText )
		{
			currentHudTextIndex = 0;
		}
	}
	
	/// <summary>
	/// Avatar머리 위에 달릴 HUD를 만들어낸다.
	/// </summary>
	/// <param name="i_stringPrefabName">I_string prefab name.</param>
	/// <param name="i_avatar">I_avatar.</param>
	static public UI_AvatarHUD Create_UI_AvatarHUD( string i_stringPrefabName, Avatar i_avatar )
	{
		GameObject	obj;
		// Uses the pool when one exists for this prefab, else falls back to creating a new object.
		if( null != PoolManager.Instance && PoolManager.PoolExists( i_stringPrefabName ) )
		{
			obj = PoolManager.Spawn( i_stringPrefabName, null, Vector3.zero );
		}
		else
		{
			obj = ResourceManager.instance.CreateObject<GameObject>( i_stringPrefabName, null, Vector3.zero );
		}
	
		if( null != obj )
		{
			// The prefab must carry UI_AvatarHUD; the spawned object is assumed to have one.
			UI_AvatarHUD	hud = obj.GetComponent<UI_AvatarHUD>();
			hud.avatar	=	i_avatar;
			
			hud.transform.parent	=	SceneState_Level.instance.uiHudRoot.transform;
			
			return hud;
		}
		
		return null;
	}
	
	/// <summary>
	/// Sets the factor on templates only; pooled texts pick it up on their next CopyInfo.
	/// </summary>
	static public void Modify_UI_HUD_Scale( float scalingFactor )
	{
		if( 0 == _hudTextInfos.Count )
			return;

		Dictionary<string,UI_HUD_Text>.Enumerator	enumerator	=	_hudTextInfos.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			KeyValuePair<string,UI_HUD_Text>	pair	=	enumerator.Current;
			
			// Templates with no scale effects are left untouched.
			if( 0 == pair.Value.scaleEffectList.Count )
			{
				continue;
			}
			
			enumerator.Current.Value.scalingFactor = scalingFactor;
		}
	}

  	/// <summary>
	/// 각종 텍스트 기반의 동기화 일을 할 객체들을 LoadingMode상태에서 만들어 낸다.
	/// </summary>
	static public void Preload_UI_HUD()
	{
		// 프리팹 객체를 로딩해놓고
		ResourceManager.instance.PreloadObject<GameObject>( "Prefabs/UI/UI_HUD_Text_Damage", false, true );
		ResourceManager.instance.PreloadObject<GameObject>( "Prefabs/UI/UI_HUD_Text_Damage_Critical", false, true );
		ResourceManager.instance.PreloadObject<GameObject>( "Prefabs/UI/UI_HUD_Text_DamageDec", false, true );
		ResourceManager.instance.PreloadObject<GameObject>( "Prefabs/UI/UI_HUD_Text_AddDamage", false, true );
		ResourceManager.instance.PreloadObject<GameObject>( "Prefabs/UI/UI_HUD_Text", false, true );
		
		// 프리로드를 위한 객체 생성
		Vector3 pos = new Vector3( 0, -1000, 0 );

		currentHudTextIndex	=	0;
		// Clear before Add, since adding an existing key throws on a second preload.
		_hudTextInfos.Clear();
		_hudTextInfos.Add( "Prefabs/UI/UI_HUD_Text", ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text").GetComponent<UI_HUD_Text>() );
		_hudTextInfos.Add( "Prefabs/UI/UI_HUD_Text_Damage", ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text_Damage").GetComponent<UI_HUD_Text>() );
		_hudTextInfos.Add( "Prefabs/UI/UI_HUD_Text_Damage_Critical", ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text_Damage_Critical").GetComponent<UI_HUD_Text>() );
		_hudTextInfos.Add( "Prefabs/UI/UI_HUD_Text_AddDamage", ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text_AddDamage").GetComponent<UI_HUD_Text>() );
		_hudTextInfos.Add( "Prefabs/UI/UI_HUD_Text_DamageDec", ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text_DamageDec").GetComponent<UI_HUD_Text>() );

		// Create와 Destroy를 하면이곳에 넣지 않는다.
		for( int i=0; i<MaxHudText; ++i )
		{
			// Every pooled text is instantiated from the plain text prefab; the variants only
			// serve as templates.
			_UI_HUD_Text[i] = ResourceManager.instance.CreateObject<GameObject>( "Prefabs/UI/UI_HUD_Text", SceneState_Level.instance.uiHudRoot.transform, pos ).GetComponent<UI_HUD_Text>();
			_UI_HUD_Text[i].gameObject.SetActive( false );
		}
		
		
		// GolUI를 먼저 갯수만큼 만든다.
		// 동시에 색출을 방지하기 위하여 우리가 필요로하는 보유 객체만큼을 만들어 내어서 1번을 출력할 때에 1번객체씩 모두 끄내는 형식으로 출력을 구현한다
		// 이런경우, 간격을 두고 하나씩 출력하는것에 대한 예외처리등이 필요하다.
		ResourceManager.instance.PreloadObject<GameObject>( "Prefabs/UI/UI_HUD_Gold", false, true );
		
		currentHudGoldIndex	=	0;
		for( int i=0; i<MaxHudGold; ++i )
		{
			_UI_HUD_Gold[i] = ResourceManager.instance.CreateObject<GameObject>( "Prefabs/UI/UI_Hud_Gold", SceneState_Level.instance.uiHudRoot.transform, pos ).GetComponent<UI_HUD_Gold>();
			_UI_HUD_Gold[i].gameObject.SetActive( false );
		}
		

		// GolUI를 먼저 갯수만큼 만든다.
		// 동시에 색출을 방지하기 위하여 우리가 필요로하는 보유 객체만큼을 만들어 내어서 1번을 출력할 때에 1번객체씩 모두 끄내는 형식으로 출력을 구현한다
		// 이런경우, 간격을 두고 하나씩 출력하는것에 대한 예외처리등이 필요하다.
		ResourceManager.instance.PreloadObject<GameObject>( "Prefabs/UI/UI_HUD_Honor", false, true );
		
		currentHudHonorIndex	=	0;
		for( int i=0; i<MaxHudHonor; ++i )
		{
			_UI_HUD_Honor[i] = ResourceManager.instance.CreateObject<GameObject>( "Prefabs/UI/UI_HUD_Honor", SceneState_Level.instance.uiHudRoot.transform, pos ).GetComponent<UI_HUD_Honor>();
			_UI_HUD_Honor[i].gameObject.SetActive( false );
		}
	}
	
	/// <summary>
	/// UI_HUD_Text_Damaged의 객체(Clone)포인터 생성품을 참조하고 있는 포인터를 해제한다.
	/// </summary>
	static public void Clear()
	{
		for( int i=0; i<_UI_HUD_Gold.Length; ++i )
		{
			_UI_HUD_Gold[i] = null;
		}

		for( int i=0; i<_UI_HUD_Honor.Length; ++i )
		{
			_UI_HUD_Honor[i] = null;
		}

		for( int i=0; i<_UI_HUD_Text.Length; ++i )
		{
			_UI_HUD_Text[i] = null;
		}
		
		_hudTextInfos.Clear();
    }
}
