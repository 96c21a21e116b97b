/*
 * Plays the intro movie full screen with no controls when the scene starts. Each time the
 * application resumes from pause, it stores the current screen size in GameKernel.Document and
 * loads the "Patch" level.
 */
using UnityEngine;
using System.Collections;

public class UIPanel_Splash : MonoBehaviour
{
    private void Awake()
    {
	}

    private void Start()
    {
        Handheld.PlayFullScreenMovie("gartalix.mp4", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
    }

    private void OnApplicationPause(bool i_isPause)
    {
        if (i_isPause == false)
            StartCoroutine(Coroutine_Play());
    }

    public IEnumerator Coroutine_Play()
    {
        // 인트로 패널에서 구하지 않으면 이즈음에는 screen.width와 screen.height의 값이 바뀐다.
        GameKernel.Document.Set("screen_width", Screen.width);
        GameKernel.Document.Set("screen_height", Screen.height);

        LevelFacade.LoadLevel("Patch");

        yield break;
    }
}
