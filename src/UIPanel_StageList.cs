/*
 * Popup that lists the stages of one world-map level. Callers set LevelIndex and LevelName before
 * it is enabled. OnEnable scales it in, shows the name and rebuilds the grid from WorldMapManager,
 * creating one child per stage from StageInfoPrefab. The close button scales it out, and the tween
 * callback deactivates the object. The close button also resets the index and name.
 */
using UnityEngine;

public class UIPanel_StageList : MonoBehaviour
{
    public UILabel label_Title = null;
    public GameObject Grid = null;
    public GameObject StageInfoPrefab = null;

    public GameObject PopupBg = null;

    int levelIndex = 0;
    string levelName = string.Empty;

    public int LevelIndex
    {
        get
        {
            return levelIndex;
        }
        set
        {
            levelIndex = value;
        }
    }

    public string LevelName
    {
        get
        {
            return levelName;
        }
        set
        {
            levelName = value;
        }
    }

    void OnDestroy()
    {
        label_Title = null;
        Grid = null;
        StageInfoPrefab = null;

        PopupBg = null;

    }

    void OnEnable()
    {
        PopupTweenScale(true);
        PopupBg.SetActive(true);

        UpdateStageListInfo();

        ReFreshStageList();
    }


    private void UpdateStageListInfo()
    {
        label_Title.text = levelName;
    }

    /// <summary>
    /// Deleting before adding keeps the grid from holding stages of a previously shown level.
    /// </summary>
    public void ReFreshStageList()
    {
        DeleteAllStageList();
        AddStageList();
    }

    private void AddStageList()
	{
        // A level with no clear info leaves the grid empty, since the old children were already
        // removed.
        StageManager.StageGroup stageGroup = WorldMapManager.instance.FindLevelClearInfo(levelIndex);

        if (stageGroup == null)
            return;
		
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        // Static widgets are switched off while children are added and restored afterwards so NGUI
        // picks up the new widgets; Reposition and Refresh then lay out and redraw the grid.
        bool wasStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;
		
        foreach (StageManager.Stage stage in stageGroup.stageList)
        {
            GameObject stageObject = NGUITools.AddChild(Grid, StageInfoPrefab);
            UIStageInfo stageInfo = stageObject.GetComponent<UIStageInfo>();
            stageInfo.StageInfo = stage;
            stageObject.SetActive(true);
        }
		
		Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		
		panel.widgetsAreStatic = wasStatic;
	}

    private void DeleteAllStageList()
    {
        int selectIDCount = Grid.transform.childCount;

        if (selectIDCount <= 0)
            return;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        bool wasStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // Children are destroyed from the last index down to 0, so removing one does not shift the
        // indices still to visit.
        for (int i = selectIDCount - 1; i >= 0; i--)
        {
            Transform cTransform = Grid.transform.GetChild(i);

            if (cTransform == null)
                continue;

            GameObject deleteObject = cTransform.gameObject;

            if (deleteObject == null)
                continue;

            NGUITools.DestroyImmediate(deleteObject);
        }

        Grid.transform.DetachChildren();

        panel.widgetsAreStatic = wasStatic;
    }

    private void OnClick_Button_Close()
    {
        PopupTweenScale(false);
        PopupBg.SetActive(false);

        levelIndex = 0;
        levelName = string.Empty;
    }


    #region "UI_Action"

    /// <summary>
    /// Scale-in goes from 0.1 to 1 over 0.3 seconds; scale-out goes from 1 to 0.1 over 0.2 seconds
    /// and registers OnFinished to deactivate the object when it ends.
    /// </summary>
    void PopupTweenScale(bool i_bActive)
    {
        TweenScale scale = base.gameObject.GetComponent<TweenScale>() as TweenScale;

        if (i_bActive)
        {
            scale.method = UITweener.Method.EaseInOut;
            scale.scale = new Vector3(0.1f, 0.1f, 0.1f);
            TweenScale.Begin(base.gameObject, 0.3f, new Vector3(1.0f, 1.0f, 1.0f));
        }
        else
        {
            scale.method = UITweener.Method.EaseInOut;
            scale.scale = new Vector3(1.0f, 1.0f, 1.0f);
            TweenScale.Begin(base.gameObject, 0.2f, new Vector3(0.1f, 0.1f, 0.1f));
            scale.onFinished = OnFinished;
        }
    }
    void OnFinished(UITweener tween)
    {
        base.gameObject.SetActive(false);
    }

    public void SetPannelInOut(bool i_flag)
    {
        PopupTweenScale(i_flag);
    }
    #endregion
}
