/*
 * Sets up one stage flag on the world map from the stage data for the player's difficulty. Missing
 * or locked stages are greyed and made unclickable, and an uncleared stage that can be entered
 * gets a scale tween and a flag effect. Start also fills an optional time-attack ranking box, and
 * a click passes the flag's index to the select-character scene.
 */
using UnityEngine;
using System.Collections;

public class UIWorldMap2D_Flag : MonoBehaviour
{
	/// <summary>
	/// Stage index, looked up in the group for the player's difficulty and passed to OnSelectStage.
	/// </summary>
	[SerializeField]
	private int			index;
	
	public UILabel 		label;
	public UISprite 	spriteIcon;
	
	public GameObject   button_Flag;
	
	public GameObject	Fx_FlagObject;
	GameObject			Fx_Instance;

	public UISprite		progressIcon;
	public UISprite 	bossIcon;

	public GameObject	timeAttackRanking;
	public UILabel 		label_NickName;
	public UILabel 		label_Score;
	void Start ()
	{
		// The tween starts off and is enabled only for an uncleared stage whose prerequisite is
		// cleared or absent with PreClearStageIndex 0.
		button_Flag.GetComponent<TweenScale>().enabled = false;

		StageManager.StageGroup	stageGroup 	= StageManager.instance.FindStageGroup( (int)Player_Info.instance.difficulty );
		StageManager.Stage		info 		= stageGroup.FindStage( index );

		// With no stage in this difficulty's group, the flag is greyed, the button is disabled,
		// and no ranking is set.
		if( info == null )
		{
			if( label != null )
				label.color		= Color.gray;
			if( bossIcon != null )
				bossIcon.color = Color.gray;
			spriteIcon.color	= Color.gray;
			button_Flag.GetComponent<BoxCollider>().enabled = false;
			return;
		}
		else
		{
			if( label != null )
				label.text 		= info.stageInfo.MapIndex.ToString();
		}
		
		// The prerequisite stage is searched across all groups, not only the current difficulty.
		StageManager.Stage		preInfo = StageManager.instance.FinedStageAllGroup( (int)info.stageInfo.PreClearStageIndex );
		
		if( preInfo != null )
		{
			if( preInfo.isClear == true )
			{
				if( progressIcon != null )
					progressIcon.gameObject.SetActive( true );
			}
			else
			{
				if( label != null )
					label.color		= Color.gray;
				if( bossIcon != null )
					bossIcon.color = Color.gray;
				spriteIcon.color	= Color.gray;
				button_Flag.GetComponent<BoxCollider>().enabled = false;
				
			}
			
			// An uncleared stage with a cleared prerequisite gets the effect at local position (0,
			// 3, 20) and an enabled tween.
			if( info.isClear == false && preInfo.isClear == true )
			{
				if( progressIcon != null )
					progressIcon.gameObject.SetActive( true );
				if( Fx_FlagObject )
				{
					Fx_Instance						= GameObject.Instantiate( Fx_FlagObject, this.gameObject.transform.position, 
                                                                              this.gameObject.transform.rotation ) as GameObject;
					Fx_Instance.transform.parent	= this.gameObject.transform;
					Fx_Instance.transform.localPosition = new Vector3( 0f, 3, 20 );
				}
				button_Flag.GetComponent<TweenScale>().enabled = true;
			}
		}
		else
		{
			// Without a found prerequisite, only PreClearStageIndex 0 with an uncleared stage gets
			// the effect; the flag stays clickable in both cases.
			if( info.stageInfo.PreClearStageIndex == 0 && info.isClear == false )
			{
				if( Fx_FlagObject )
				{
					Fx_Instance						= GameObject.Instantiate( Fx_FlagObject, this.gameObject.transform.position, 
                                                                              this.gameObject.transform.rotation ) as GameObject;
					Fx_Instance.transform.parent	= this.gameObject.transform;
					Fx_Instance.transform.localPosition = new Vector3( 0f, 3, 20 );
				}
				button_Flag.GetComponent<TweenScale>().enabled = true;
			}
		}

		SetTimeAttackRanking( info.stageInfo );
	}

	/// <summary>
	/// Shows the top time-attack user's name and points for the stage, or hides the box when there
	/// is no entry.
	/// </summary>
	void SetTimeAttackRanking( Stage_Info stageInfo )
	{
		if( timeAttackRanking == null )
			return;

		if( stageInfo == null )
			return;

		UserRankingInfo_Total info = RankingManager.instance.FindTopUserTimeAttackRankingInfo( (int)stageInfo.Index );
		if( info != null )
		{
			timeAttackRanking.SetActive( true );
			label_NickName.text 	= info.user_name;
			label_Score.text 		= info.user_RankingPoint.ToString( "###,###" );
		}
		else
		{
			timeAttackRanking.SetActive( false );
		}
	}

	void OnDestroy() {
		label = null;
		spriteIcon = null;
		button_Flag = null;
		Fx_FlagObject = null;
		Fx_Instance = null;
		progressIcon = null;
		bossIcon = null;
	}

	void OnButtonClick()
	{
		// Clicks are ignored until the scene's notice has ended and while the 0.4 second touch
		// lock is held.
		if( SceneState_SelectChar.instance.isAfterNoticeEnded == false )
			return;
		
		if ( false == UITouchBlocker.TryLock( 0.4f ) )
			return;
		
		StartCoroutine( Coroutine_ButtonClick() );
	}
	
	System.Collections.IEnumerator Coroutine_ButtonClick()
	{
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnSelectStage( index );
		
		yield break;
	}
}
