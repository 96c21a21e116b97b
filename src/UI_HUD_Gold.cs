/*
 * Drives a pooled flying gold pickup. Go makes the sprite opaque and starts the base flight, and
 * on arrival the gold amount is added to the player's formula. A fade-out then deactivates the
 * object for reuse. The arrived flag makes the amount count once per flight, whether it is
 * credited by arrival or by Eraser.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD_Gold : UI_HUD_MoveToPosition
{
	public tk2dSpriteAnimator	goldSpriteAnimator;
	
	public int	gold		=	1;

	private bool	arrived		=	false;

	// ---------------------------------
	public override void Go()
	{
		// 불투명하게 만들고, 
		Color	color;

		// A reused instance may still carry the faded alpha from its last fade, so alpha is reset
		// to 1.
		color 	= goldSpriteAnimator.Sprite.color;
		color.a 	= 1;
		goldSpriteAnimator.Sprite.color = color;

		arrived = false;
		base.Go();
	}
	
    void Update() { OnUpdate(); }

	protected override void OnArriveDestination()
	{
		// Set before the player check, so Eraser never credits a pickup that arrived while no
		// player existed.
		arrived = true;
        if (null == AvatarManager.instance.avatarPlayer || AvatarManager.instance.avatarPlayer.formula == null)
        {
            gameObject.SetActive(false);
            return;
        }
        
        AvatarManager.instance.avatarPlayer.formula.gold += gold;

		StartCoroutine( Coroutine_Destroy() );
	}

	// =================================
	IEnumerator Coroutine_Destroy()
	{
		foreach ( float factor in Loops.SinFactor(0.5f, 1 ) )
		{
			// 사라지기
			Color color = goldSpriteAnimator.Sprite.color;
			color.a = 1-factor;
			goldSpriteAnimator.Sprite.color = color;
			
			yield return new WaitForEndOfFrame();
		}
		
		moveToPositionFlag	=	false;
		gameObject.SetActive( false );
	}

	/// <summary>
	/// Credits the gold immediately if it has not arrived yet and stops the flight and fade, so the
	/// pickup still counts when cut short.
	/// </summary>
	public void Eraser()
	{
		if (!arrived)
		{
			arrived = true;
			AvatarManager.instance.avatarPlayer.formula.gold += gold;
		}
		StopAllCoroutines();
		moveToPositionFlag = false;
		gameObject.SetActive(false);
	}
}
