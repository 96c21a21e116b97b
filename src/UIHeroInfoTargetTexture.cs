/*
 * Sends drag deltas on this widget to rotate the select-character scene's avatar render target,
 * when that scene exists.
 */
using UnityEngine;

public class UIHeroInfoTargetTexture : MonoBehaviour
{
	void OnDrag(UnityEngine.Vector2 delta)
	{
		if (SceneState_SelectChar.instance != null) {
			SceneState_SelectChar.instance.RotateRenderTargetAvatar(delta);
		}

		
	}
}
