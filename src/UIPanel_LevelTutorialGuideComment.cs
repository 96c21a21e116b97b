/*
 * Tutorial panel that holds the guide comment. Awake registers it with PanelRoot and hides the
 * comment until it is shown, and isStarted turns true once Start has run.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelTutorialGuideCommentPanel", "Anchor_Center")]
class UIPanel_LevelTutorialGuideComment : MonoBehaviour
{
    public bool isStarted { get; protected set; }

    public UIGuideComment guideComment;

	void Awake ()
    {
        PanelRoot.Register<UIPanel_LevelTutorialGuideComment>(this, null);
        guideComment.gameObject.SetActive(false);
    }

	void Start () 
    {
        isStarted = true;
    }

    void OnDestroy()
    {
        guideComment = null;
    }
}
