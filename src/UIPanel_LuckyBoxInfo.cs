/*
 * Info popup listing what each lucky box tier can give. Start reads the reward table once, maps
 * each record to a tier by its Index and splits its rewards. RewardType 1 entries go into
 * map_BaseRewardItem under the tier number; all others go into the list of that tier's
 * UIGrid_LuckyBoxReward. Refresh_LuckyBoxInfo shows only the current tier's info object and starts
 * a coroutine that rebuilds the shared Grid from map_BaseRewardItem. The radio handlers switch
 * tiers and refresh both the shared grid and the tier's own grid.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/LuckyBox/Panel_LuckyBoxInfo", "Anchor_Center")]
public class UIPanel_LuckyBoxInfo : MonoBehaviour
{
    /// <summary>
    /// Ordinals 0 to 2 double as the keys of map_BaseRewardItem; eMax has no entry.
    /// </summary>
    public enum eStateLuckyBox
    {
        eNomral,
        eRare,
        eUnique,
        eMax
    }

    public UILabel Label_Name;

    public GameObject LuckyBoxNormalInfo;
    public GameObject LuckyBoxRareInfo;
    public GameObject LuckyBoxUniqueInfo;
    public GameObject NormalBase;

    public UIDraggablePanel Reward_DragPanel;
    public GameObject RewardItem_Prefab;
    public GameObject Grid;
    public eStateLuckyBox LuckyBoxState;

    /// <summary>
    /// Keyed by tier ordinal and holding only the RewardType 1 rewards that
    /// Coroutine_Refresh_RewardItemList places in Grid.
    /// </summary>
    public Dictionary<int, List<LuckyBoxRewardItem>> map_BaseRewardItem = new Dictionary<int, List<LuckyBoxRewardItem>>();

    void Awake()
    {
        PanelRoot.Register(this);
        UndoRoot.StackCommand(this, OnClick_Button_Close);

        LuckyBoxState = eStateLuckyBox.eNomral;

        map_BaseRewardItem.Clear();
    }

    void Start()
    {
        GameKernel.TableBase loadingInfoTable = GameKernel.GameDatabase.FindTable("Table_LuckyBoxReward_Info");
        Record_LuckyBoxType record_reward = null;

        foreach (GameKernel.IRecord record in loadingInfoTable.Values)
        {
            record_reward = record as Record_LuckyBoxType;

            if(record_reward == null)
            {
                continue;
            }

            // Record Index 1, 2 and 3 become keys 0, 1 and 2, and any other Index is skipped; each
            // Index may appear only once, since Dictionary.Add throws on a repeated key.
            switch(record_reward.Index-1)
            {
                case 0:
                {
                    map_BaseRewardItem.Add(0, new List<LuckyBoxRewardItem>());

                    for (int i = 0; i < record_reward.LuckyBoxRewardInfo.Length; ++i )
                    {
                        if(record_reward.LuckyBoxRewardInfo[i].RewardType == 1)
                        {
                            map_BaseRewardItem[0].Add(record_reward.LuckyBoxRewardInfo[i]);
                        }
                        else
                        {
                            // Rewards other than RewardType 1 are appended to the tier grid's own
                            // list, which the radio handlers redraw through
                            // Refresh_RewardItemList.
                            LuckyBoxNormalInfo.GetComponent<UIGrid_LuckyBoxReward>().m_LuckyBoxRewardItemList.Add(record_reward.LuckyBoxRewardInfo[i]);
                        }
                    }
                    break;
                }
                case 1:
                {
                    map_BaseRewardItem.Add(1, new List<LuckyBoxRewardItem>());

                    for(int i=0; i < record_reward.LuckyBoxRewardInfo.Length; ++i)
                    {
                        if (record_reward.LuckyBoxRewardInfo[i].RewardType == 1)
                        {
                            map_BaseRewardItem[1].Add(record_reward.LuckyBoxRewardInfo[i]);
                        }
                        else
                        {
                            LuckyBoxRareInfo.GetComponent<UIGrid_LuckyBoxReward>().m_LuckyBoxRewardItemList.Add(record_reward.LuckyBoxRewardInfo[i]);
                        }      
                    }
                    break;
                }
                case 2:
                {
                    map_BaseRewardItem.Add(2, new List<LuckyBoxRewardItem>());

                    for(int i=0; i < record_reward.LuckyBoxRewardInfo.Length; ++i)
                    {
                        if (record_reward.LuckyBoxRewardInfo[i].RewardType == 1)
                        {
                            map_BaseRewardItem[2].Add(record_reward.LuckyBoxRewardInfo[i]);
                        }
                        else
                        {
                            LuckyBoxUniqueInfo.GetComponent<UIGrid_LuckyBoxReward>().m_LuckyBoxRewardItemList.Add(record_reward.LuckyBoxRewardInfo[i]);
                        }
                    }
                    break;
                } 
            }
        }

        LuckyBoxState = eStateLuckyBox.eNomral;
        Refresh_LuckyBoxInfo();
    }

    void OnDestroy()
    {
        Label_Name = null;
        LuckyBoxNormalInfo = null;
        LuckyBoxRareInfo = null;
        LuckyBoxUniqueInfo = null;
        NormalBase = null;
        Reward_DragPanel = null;
        RewardItem_Prefab = null;
        Grid = null;
        map_BaseRewardItem = null;
    }

    void Refresh_LuckyBoxInfo()
    {
        // Exactly one of the three info objects is active for eNomral, eRare or eUnique, and none
        // for eMax.
        LuckyBoxNormalInfo.SetActive(LuckyBoxState == eStateLuckyBox.eNomral);
        LuckyBoxRareInfo.SetActive(LuckyBoxState == eStateLuckyBox.eRare);
        LuckyBoxUniqueInfo.SetActive(LuckyBoxState == eStateLuckyBox.eUnique);

        StartCoroutine(Coroutine_Refresh_RewardItemList());
    }

    void OnClick_Button_Close()
    {
        map_BaseRewardItem.Clear();

        PanelRoot.Hide(this);
    }

    void OnClick_Radio_Normal(bool isOpen)
    {
        // Toggle callbacks fire on both check and uncheck; only the checked one acts, so a tab
        // change refreshes once.
        if(!isOpen)
        {
            return;
        }
        LuckyBoxState = eStateLuckyBox.eNomral;
        Refresh_LuckyBoxInfo();
        LuckyBoxNormalInfo.GetComponent<UIGrid_LuckyBoxReward>().Refresh_RewardItemList();
    }

    void OnClick_Radio_Rare(bool isOpen)
    {
        if (!isOpen)
        {
            return;
        }
        LuckyBoxState = eStateLuckyBox.eRare;
        Refresh_LuckyBoxInfo();
        LuckyBoxRareInfo.GetComponent<UIGrid_LuckyBoxReward>().Refresh_RewardItemList();
    }

    void OnClick_Radio_Unique(bool isOpen)
    {
        if(!isOpen)
        {
            return;
        }
        LuckyBoxState = eStateLuckyBox.eUnique;
        Refresh_LuckyBoxInfo();
        LuckyBoxUniqueInfo.GetComponent<UIGrid_LuckyBoxReward>().Refresh_RewardItemList();
    }

    IEnumerator Coroutine_Refresh_RewardItemList()
    {
        if( 0 < Grid.transform.childCount)
        {
            // Old rows are removed before rebuilding, so switching tiers does not stack items from
            // the previous tier.
            Grid.transform.DeleteAllChildren();
        }

        Grid.transform.localPosition = new Vector3(0, 30.0f, 0.0f);
        Reward_DragPanel.ResetPosition();
        Grid.GetComponent<UIGrid>().Reposition();

        // The grid stays hidden while items are added and is shown again after the end-of-frame
        // wait.
        Grid.SetActive(false);

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Reward_DragPanel.gameObject);
        // Static widgets are switched off while children change, and the previous setting is
        // restored at the end so the panel takes in the new items.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        GameObject itemInfo = null;

        // The dictionary indexer throws if Start found no record for the current tier.
        for (int i = 0; i < map_BaseRewardItem[(int)LuckyBoxState].Count; ++i)
        {
            itemInfo = NGUITools.AddChild(Grid, RewardItem_Prefab);
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().rewardType = map_BaseRewardItem[(int)LuckyBoxState][i].Type;
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().rewardIndex = map_BaseRewardItem[(int)LuckyBoxState][i].SubType;
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().rewardAmount = map_BaseRewardItem[(int)LuckyBoxState][i].Quantity;
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().spriteName = map_BaseRewardItem[(int)LuckyBoxState][i].SpriteName;
            itemInfo.GetComponent<UIItem_LuckyBoxReward>().UpdateInfo();
           
        }

        // Shifts the grid left by half a cell per item beyond the first, minus 2: with x at 0,
        // cellWidth 100 and 3 items, x becomes (0 - 50) * 2 - 2 = -102.
        Grid.transform.localPosition = new Vector3((Grid.transform.localPosition.x - (Grid.GetComponent<UIGrid>().cellWidth / 2.0f)) * (map_BaseRewardItem[(int)LuckyBoxState].Count-1) - 2.0f, 30.0f, -10.0f);

        yield return new WaitForEndOfFrame();

        Grid.SetActive(true);
        Reward_DragPanel.ResetPosition();
        Grid.GetComponent<UIGrid>().Reposition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;

        yield break;
    }
}
