/*
 * Drives a pooled flying honor pickup. Like the gold one, it resets its sprite to opaque on Go,
 * adds honor to the player's formula on arrival, then fades and deactivates for reuse.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD_Honor : UI_HUD_MoveToPosition
{
	public tk2dSpriteAnimator	honorSpriteAnimator;
	
	// -------------------------------
	public int	honor		=	1;

	// ---------------------------------
	public override void Go()
	{
		// 불투명하게 만들고, 
		Color	color;
		color 	= honorSpriteAnimator.Sprite.color;
		color.a 	= 1;
		honorSpriteAnimator.Sprite.color = color;

		base.Go();
	}
	
    void Update() { OnUpdate(); }

	protected override void OnArriveDestination()
	{
        // Without a player or formula, the honor is dropped and the object is hidden without
        // fading.
        if (null == AvatarManager.instance.avatarPlayer || AvatarManager.instance.avatarPlayer.formula == null)
        {
            gameObject.SetActive(false);
            return;
        }
        
        AvatarManager.instance.avatarPlayer.formula.honor += honor;

		StartCoroutine( Coroutine_Destroy() );
	}

	// =================================
	IEnumerator Coroutine_Destroy()
	{
		foreach ( float factor in Loops.SinFactor(0.5f, 1 ) )
		{
			// 사라지기
			Color color = honorSpriteAnimator.Sprite.color;
			color.a = 1-factor;
			honorSpriteAnimator.Sprite.color = color;
			
			yield return new WaitForEndOfFrame();
		}
		
		moveToPositionFlag	=	false;
		gameObject.SetActive( false );
	}
}
