/*
 * Tower reward panel that shows one reward card taken from the first entry of the shared reward
 * list, opens it and waits for OK. Start runs the card opening coroutine. OK fades the panel out
 * once, then calls the optional exit callback and hides the panel. In automatic play the panel
 * presses OK by itself after 1.5 seconds.
 */
using GameKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerReward", "Anchor_Center")]
class UIPanel_TowerReward : MonoBehaviour
{
    [SerializeField]
    private UIRewardCardItem rewardCardItem;


    public on_Callback _onExitcallBack;

    void Awake()
    {
        PanelRoot.Register<UIPanel_TowerReward>(this);
    }

    void Start()
	{
        StartCoroutine(Coroutine_Start_RewardEvent());
	}

    void OnDestroy()
    {
        _onExitcallBack = null;
        label_Title = null;
        celebrate = null;
        Button_OK = null;
        rewardCardItem = null;
    }

    public void SetEventCoin(int CoinCount)
    {
        rewardCardItem.SetEventCoin(CoinCount);
    }
    /// <summary>
    /// Set by the first OK so repeated taps or the automatic press cannot start a second fade.
    /// </summary>
    bool exiting = false;

    void OnClick_OK()
	{
		if(exiting == true)
		{
			return;
		}
		exiting = true;
		StartCoroutine(Coroutine_FadeOut());
	}

    public UILabel label_Title;
    public GameObject celebrate;

    public GameObject Button_OK;
    public IEnumerator Coroutine_Start_RewardEvent()
    {
        // Only the first reward entry is used; an empty list leaves the card's reward unchanged.
        foreach (KeyValuePair<int, Candidate_RewardItem> rewarditem in Reward_Info.instance.RewardItemList)
        {
            rewardCardItem.RewardItemInfo = rewarditem.Value;
            break;
        }

        yield return StartCoroutine(Coroutine_Card_Open_Event(0));
    }

    public IEnumerator Coroutine_Card_Open_Event(int i_index)
    {
        // 어차피 for문이 파라미터로 들어가던 상관없이
        // Reward_Info.instance.RewardItemList에서 대신 받아온다는 뜻.
        foreach (KeyValuePair<int, Candidate_RewardItem> rewarditem in Reward_Info.instance.RewardItemList)
        {
            rewardCardItem.RewardItemInfo = rewarditem.Value;
            break;
        }

        label_Title.gameObject.SetActive(false);
        Button_OK.SetActive(true);
        celebrate.SetActive(true);

        // 여기서 카드가 열리게 됩니다. 
        rewardCardItem.OpenCard(true);

        rewardCardItem.OnSelect();

        // In automatic play, stores the current stage index as the stage to move to and presses OK
        // after 1.5 seconds.
        if (GameOption.enableAutoGame)
        {
            yield return new WaitForSeconds(1.5f);
            StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
            OnClick_OK();
        }

        yield break;
    }

    public IEnumerator Coroutine_FadeOut()
    {
        UIPanel thispanel = GetComponent<UIPanel>();
        UIPanel cardpanel = rewardCardItem.GetComponent<UIPanel>();

        // Alpha is 1 minus each factor, so as the factor reaches 1 both panels end fully
        // transparent.
        foreach (float factor in Loops.LinearFactor(0.7f, 1f))
        {
            thispanel.alpha = 1f - factor;
            cardpanel.alpha = 1f - factor;
            yield return new WaitForEndOfFrame();
        }

        OnExit();
    }

    void OnExit()
	{
        // The exit callback runs before the panel is hidden, and only if one was assigned.
        if(_onExitcallBack != null)
        {
            _onExitcallBack();
        }

		PanelRoot.Hide(this);
	}

    public delegate void on_Callback();
}
