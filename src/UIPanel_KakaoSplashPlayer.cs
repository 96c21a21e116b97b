/*
 * Plays a full-screen splash movie after a one-second delay and loads the Splash scene when the
 * app resumes after playback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPanel_KakaoSplashPlayer : MonoBehaviour
{
	private bool m_isMovieStarted = false;
	void Awake()
	{
	}
	
	IEnumerator Start()
	{
		yield return new WaitForSeconds(1f);

		// The flag is set before playback, so a resume that comes earlier does not leave this
		// scene.
		m_isMovieStarted = true;

		// 4:3 screens get the 1024 file, and any other ratio gets the 1280 file.
		if( ResolutionChaker.GetCurrentResolution() == ResolutionChaker.eRatio.width_4_height_3 )
			Handheld.PlayFullScreenMovie("Kaoao1024.mp4", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
		else
			Handheld.PlayFullScreenMovie("Kaoao1280.mp4", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
	}

	void OnApplicationPause(bool i_isPause)
	{
 		if( false == i_isPause && m_isMovieStarted )
		{
			StartCoroutine( Coroutine_Play() );
		}
	}

	public IEnumerator Coroutine_Play()
	{
		LevelFacade.LoadLevel("Splash");
		yield break;
	}
}
