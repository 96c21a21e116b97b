/*
 * Tutorial panel that holds the guide dialog. Awake registers it with PanelRoot and hides the
 * dialog until it is shown, and isStarted turns true once Start has run.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelTutorialGuideDialogPanel", "Anchor_Center")]
class UIPanel_LevelTutorialGuideDialog : MonoBehaviour
{
    public bool isStarted { get; protected set; }

    public UIGuideDialog guideDialog;

    void Awake()
    {
        PanelRoot.Register<UIPanel_LevelTutorialGuideDialog>(this, null);
        guideDialog.gameObject.SetActive(false);
    }

    void Start()
    {
        isStarted = true;
    }

    void OnDestroy()
    {
        guideDialog = null;
    }
}
