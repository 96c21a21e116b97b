/*
 * Shows the rewards from a lucky box with an effect and a sound. rewardItemList must be filled
 * before Start, because the coroutine Start launches reads it right away while rebuilding the
 * reward grid. After building the grid, the coroutine rechecks mail and refreshes an open mail
 * panel. Closing clears the list and hides the panel.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/LuckyBox/Panel_Message_LuckyBoxConfirm", "Anchor_Center")]
public class UIPanel_Message_LuckyBoxConfirm : MonoBehaviour
{
    public GameObject FxPrefab;
    public GameObject FxTrans;
    public GameObject UI_FX;

    public UIDraggablePanel Reward_DragPanel;
    public GameObject RewardItem_Prefab;
    public GameObject Grid;

    public List<LuckyBoxRewardItems> rewardItemList = new List<LuckyBoxRewardItems>();

    void Awake()
    {
        PanelRoot.Register<UIPanel_Message_LuckyBoxConfirm>(this);
        // Back handling runs OnClick_Close.
        UndoRoot.StackCommand(this, OnClick_Close);
    }

    private void Start()
    {
        AudioManager.instance.PlayOneShot((int)eAUDIO_CHANNEL.FX_2, "enchant_success_normal", true);
        GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = FxTrans.transform;
        UI_FX.SetActive(true);

        UpdateItem();        
    }

    private void OnDestroy()
    {
        FxPrefab = null;
        FxTrans = null;
        UI_FX = null;

        rewardItemList = null;

        Reward_DragPanel = null;
        RewardItem_Prefab = null;
        Grid = null;
    }

    void UpdateItem()
    {
        StartCoroutine(Coroutine_Refresh_RewardItemList());
    }
    void OnClick_Close()
    {
        rewardItemList.Clear();
        PanelRoot.Hide(this);
    }

    IEnumerator Coroutine_Refresh_RewardItemList()
    {
        // Removes grid children left from an earlier fill before new ones are built.
        if (0 < Grid.transform.childCount)
        {
            Grid.transform.DeleteAllChildren();
        }
        Grid.transform.localPosition = new Vector3(0f, 30f);
        Reward_DragPanel.ResetPosition();
        Grid.GetComponent<UIGrid>().Reposition();
        // The grid stays inactive while items are added and until the end of the frame, then it is
        // shown and repositioned.
        Grid.SetActive(false);
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Reward_DragPanel.gameObject);

        // widgetsAreStatic is switched off so the panel picks up the new widgets, then restored to
        // its saved value after the refresh.
        bool saveStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        GameObject itemInfo = null;
        for (int i = 0; i < rewardItemList.Count; i++)
        {
            itemInfo = NGUITools.AddChild(Grid, RewardItem_Prefab);
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().rewardType = rewardItemList[i].Type;
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().rewardIndex = rewardItemList[i].Index;
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().rewardAmount = rewardItemList[i].Amount;
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().spriteName = rewardItemList[i].SpriteName;
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().UpdateInfo();
        }               
        // Starting from the x of 0 set above, the grid shifts left by half a cell per extra item
        // to centre the row. With cellWidth 100 and 3 items this gives (0 - 50) * 2 = -100.
        Grid.transform.localPosition = new Vector3((Grid.transform.localPosition.x 
                - Grid.GetComponent<UIGrid>().cellWidth /2) * (rewardItemList.Count - 1), 30f, -10f);
        yield return new WaitForEndOfFrame();        
        Grid.SetActive(true);        
        Reward_DragPanel.ResetPosition();
        Grid.GetComponent<UIGrid>().Reposition();
        panel.Refresh();

        panel.widgetsAreStatic = saveStatic;

        // Waits for the mail check started through RootScript.StartRootCoroutine, then refreshes
        // the mail list only if UIPanel_Mail is registered.
        yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true));
        {
            if (PanelRoot.Contains<UIPanel_Mail>())
            {
                PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
            }
        }        
    }
}
