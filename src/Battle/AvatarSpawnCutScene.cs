using UnityEngine;
using System.Collections;

/// <summary>
/// A short scripted shot shown when a boss appears: placed at the spawned avatar, it plays the
/// avatar's appearance animation (when named) and runs for its duration.
/// </summary>
public class AvatarSpawnCutScene : MonoBehaviour
{
	public float duration = 3.0f;
	public string animationName = string.Empty;

	public bool isPlaying { get; protected set; }

	public void Play(Avatar i_avatar)
	{
		Stop();
		gameObject.SetActive(true);
		if (null != i_avatar)
		{
			transform.position = i_avatar.transform.position;
			transform.rotation = i_avatar.transform.rotation;
			if (false == string.IsNullOrEmpty(animationName))
			{
				i_avatar.Animation(animationName);
			}
		}
		isPlaying = true;
		StartCoroutine(Coroutine_Play());
	}

	public void Stop()
	{
		StopAllCoroutines();
		isPlaying = false;
	}

	IEnumerator Coroutine_Play()
	{
		yield return new WaitForSeconds(duration);
		isPlaying = false;
	}
}
