using UnityEngine;

/// <summary>
/// Brings up the intro movie scene's object: the movie player, which plays the intro and, when
/// the app resumes after it, goes on to the battle tutorial or the lobby.
/// </summary>
[SceneInitializer(IntroMovieSceneInitializer.SceneName)]
public class IntroMovieSceneInitializer : RootScript.ISceneInitializer
{
	public const string SceneName = "IntroMovie";

	public void InitializeScene()
	{
		PatchSceneInitializer.MakeSceneObject(SceneName, typeof(UIPanel_MoviePlayer));
	}
}
