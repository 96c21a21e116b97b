/*
 * Shows the friendship reward notice. Coroutine_Open claims the reward through CommunityManager
 * and fills the label. It then waits until the panel leaves PanelRoot, so a caller yielding on it
 * resumes only after the panel is closed.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/FriendShipNotice/Panel_FriendShipNotice", "Anchor_Center")]
public class UIPanel_FriendShipNotice : MonoBehaviour
{
    #region MonoBehaviour

    public UILabel label_contends;

    private void Awake()
    {
        PanelRoot.Register<UIPanel_FriendShipNotice>(this);
        UndoRoot.StackPanel<UIPanel_FriendShipNotice>(this);
    }
    private void OnDestroy()
    {
        label_contends = null;
    }
    #endregion

    #region Coroutine_PublicMethods
    public IEnumerator Coroutine_Open()
    {
        yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_HELP_REWARD_U());

        // The format arguments are help_count, ten times help_count and the point maximum; 3 helps
        // give 3 and 30.
        label_contends.text = string.Format(LocaleString.Find("Lobby.FriendShipNotice.Contents"), CommunityManager.instance.UserCountInfo.help_count, (CommunityManager.instance.UserCountInfo.help_count*10), Player_Info.instance.FriendShip_Point_Max);
    
        while (PanelRoot.Contains<UIPanel_FriendShipNotice>())
        {
            yield return new WaitForEndOfFrame();
        }
    }
    #endregion


    #region OnClick
    private void OnButton_Click_Close()
    {
        PanelRoot.Hide(this);
    }
    #endregion
}
