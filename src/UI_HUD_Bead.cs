/*
 * Flies a bead sprite to its destination through UI_HUD_MoveToPosition, then adds 10 to the
 * player's mp and fades the sprite out.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD_Bead : UI_HUD_MoveToPosition
{
	public tk2dSpriteAnimator beadSpriteAnimator;
	
	protected override void OnArriveDestination()
	{
		AvatarManager.instance.avatarPlayer.formula.mp	+=	10;
		StartCoroutine( Coroutine_Destroy() );
	}
	
    void Update() { OnUpdate(); }

    IEnumerator Coroutine_Destroy()
    {
        foreach ( float factor in Loops.SinFactor(0.5f, 1 ) )
        {
            // 사라지기
            Color color = beadSpriteAnimator.Sprite.color;
            color.a = 1-factor;
            beadSpriteAnimator.Sprite.color = color;

            yield return new WaitForEndOfFrame();
        }

        // Unlike the pooled gold and honor HUDs, the bead is destroyed, not deactivated.
        Destroy( gameObject );
    }
}
