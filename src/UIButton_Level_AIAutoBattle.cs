/*
 * Shows the auto-battle foreground sprite only once the player avatar exists and the level is in
 * play, and lets other code show or hide an effect marker.
 */
using UnityEngine;
using System.Collections;

public class UIButton_Level_AIAutoBattle : MonoBehaviour 
{
    public UISprite foreground;
    [SerializeField]
    private GameObject autoMarkFx = null;

    /// <summary>
    /// Checks again at the end of each frame; until both conditions hold, the foreground keeps its
    /// scene state.
    /// </summary>
    private IEnumerator Start()
    {
        while (null == AvatarManager.instance.avatarPlayer || Level.instance.state != Level.eState.InLevel)
        {
            yield return new WaitForEndOfFrame();
        }
        
        foreground.gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        foreground = null;
        autoMarkFx = null;
    }

    /// <summary>
    /// Does nothing when no marker object is assigned.
    /// </summary>
    public void ShowMark(bool flag)
    {
        if (null == autoMarkFx)
        {
            return;
        }

        autoMarkFx.SetActive(flag);
    }
}
