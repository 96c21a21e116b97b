using UnityEngine;

/// <summary>
/// The patch scene's scene state, on the Patcher object: it preloads the common asset bundles
/// while the Patcher shows the progress.
/// </summary>
public class SceneState_Patcher : SceneState
{
}
