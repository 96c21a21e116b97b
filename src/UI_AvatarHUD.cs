/*
 * Keeps an avatar's HP bar and type icon placed over the avatar and shows them only for a timed
 * window. Start waits until a player avatar exists, picks the bar sprite by group, then runs
 * Coroutine_Update, which calls Update_HpProgress at the end of each frame. ShowHpProgress arms
 * the shared countdown m_fShowHpProgressTime and activates the widgets. Update_HpProgress tracks
 * position and HP while the countdown runs down and hides the widgets when it reaches zero.
 */
using UnityEngine;
using System.Collections;

public class UI_AvatarHUD : MonoBehaviour
{
	// ================================================================================================================
	// attribute
	// ================================================================================================================
	public Avatar avatar;
	public tk2dSprite typeSprite;
	public tk2dUIProgressBar hpProgressBar;
	
	// property
	public bool DontShow{ get; set; }
	
	// ---------------------------------- 
	// 내부
	protected float m_fShowHpProgressTime	=	0;
	
	private IEnumerator Start()
	{		
		// AvatarManager.instance.avatarPlayer이 Null이 아닌 시점에서 Conroutine_Update 시작
		while( null == AvatarManager.instance.avatarPlayer )
		{
			// Polls once per frame because the group comparison below needs the player avatar.
			yield return new WaitForEndOfFrame();
		}
		
		// Avatars in the player's own group get the gage_st_02 bar sprite; all others keep the
		// prefab's sprite.
		if( avatar.Group == AvatarManager.instance.avatarPlayer.Group )
		{
			hpProgressBar.slicedSpriteBar.spriteId	= hpProgressBar.slicedSpriteBar.GetSpriteIdByName( "gage_st_02" );
		}
		
		StartCoroutine( Coroutine_Update() );

	}
	
	// ====================================================================================================================
	// virtual function
	// ====================================================================================================================
	// Hp 프로그레스 바 업데이트
	protected virtual IEnumerator Coroutine_Update()
	{
		// Both widgets start hidden and stay hidden until ShowHpProgress activates them.
		hpProgressBar.gameObject.SetActive( false );
		typeSprite.gameObject.SetActive( false );

		while( true )
		{
			Update_HpProgress();	// hp 프로그레스 바 업데이트
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	// ====================================================================================================================
	// virtual function
	// ====================================================================================================================
	// HP 프로그레스 바 업데이트
	protected virtual void Update_HpProgress()
	{
		// An exact zero test works here because the countdown is clamped, so it lands on exactly 0
		// instead of going negative.
		if( 0 == m_fShowHpProgressTime )
			return;

		// Only reassigns the icon when the hero's type icon name resolves to a different sprite
		// id.
		if( typeSprite.spriteId != typeSprite.GetSpriteIdByName(avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName ))
		{
			typeSprite.spriteId		=	typeSprite.GetSpriteIdByName(avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.SpriteTypeIconName );
		}

		// ------------------------
		// 월드좌표 --> 스크린 좌표
		Vector3		pos	=	avatar.transform.position;
		// Raises the point to the avatar's head height before projecting it.
		pos.y			+=	avatar.height;
		pos				=	Camera.main.WorldToScreenPoint(pos);
		pos.z			=	0;
		// Scales pixel coordinates to a 1280x720 reference; on a 1920x1080 screen, x = 960 becomes
		// 960/1920*1280 = 640.
		pos.x			=	pos.x/Screen.width*1280;
		pos.y			=	pos.y/Screen.height*720;
		// 실제 객체에 위치할 스크린 좌표
		transform.position	=	pos;
		
		// ----------------------
		// 현재 Hp 체크
		hpProgressBar.Value	=	avatar.formula.currentStatus.hpRate;
		
		// --------------------
		// 시간을 실시간으로 누적하여, 0이되면 보이지 않도록...
		m_fShowHpProgressTime	=	Mathf.Clamp( m_fShowHpProgressTime - Time.deltaTime, 0, 10 );
		
		// The clamp above also caps the window at 10 seconds: a show time of 15 becomes 10 on the
		// first update.
		if( 0 == m_fShowHpProgressTime )
		{
			hpProgressBar.gameObject.SetActive( false );
			typeSprite.gameObject.SetActive( false );
		}
	}
	
	// ====================================================================================================================
	// 보여주기 ~ 숨기기
	// ====================================================================================================================
	// HP 프로그레스 바 보여주기
	public virtual void ShowHpProgress( float i_fShowTime )
	{
		// Unity's overloaded equality reports a destroyed component as null, so calls on a
		// destroyed HUD return early.
		if( null == this )
			return;
		
		// While DontShow is set, the current countdown and visibility are left as they are.
		if( DontShow )
		{
			return;
		}
		
		m_fShowHpProgressTime	=	i_fShowTime;
		
		// A negative time is clamped to 0 on the next update, which then hides the widgets.
		if( 0 < m_fShowHpProgressTime )
		{
			if( null != hpProgressBar )
			{
				hpProgressBar.gameObject.SetActive( true );
			}
			
			if( null != typeSprite )
			{
				typeSprite.gameObject.SetActive( true );
			}
		}
	}
	
	// HP 프로그레스 바 숨기기
	public virtual void HideHpProgress()
	{
		if( null == this )
			return;

		if( null != hpProgressBar )
		{
			hpProgressBar.gameObject.SetActive( false );
		}
		
		if( null != typeSprite )
		{
			typeSprite.gameObject.SetActive( false );
		}
	}
	
	/// <summary>
	/// Deactivating the GameObject stops its coroutines, so this restarts the loop, which first
	/// hides both widgets.
	/// </summary>
	public void RestartHUD()
	{
		StartCoroutine( Coroutine_Update() );
	}
}
