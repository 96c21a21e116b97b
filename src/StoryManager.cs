/*
 * Holds story and transcend-popup state in a lazily created singleton; Story and StoryAction are
 * serializable data for scene objects. StageManager calls Initialize after syncing clears, which
 * resets the stage index and clear state and loads the story panel prefab. Coroutine_RunStory then
 * plays "Story_Level_" plus the stage index, but only when a current stage exists and StageClear
 * was set.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class StoryAction
{
	public string commentIndex = string.Empty;
}

public class Story : MonoBehaviour
{
	public float timeScale;
	
	public bool grayBackground = true;
	
	public List<StoryAction> storyActionList = new List<StoryAction> ();
}

public class StoryManager
{
    #region [1. Singleton]

    private static StoryManager _instance = null;

    /// <summary>
    /// The constructor stores itself as the singleton, so each new instance replaces the shared
    /// one.
    /// </summary>
    public StoryManager()
    {
        _instance = this; 
    }

    public static StoryManager instance
    {
        get
        {
            if (_instance == null)
            {
                // The result is discarded because the constructor has already stored the instance.
                new StoryManager();               
            }

            return _instance;
        }
    }

    #endregion




    #region 인스턴스 생성 데이터

    private int stageIndex;
    private bool stageClear;

    public int StageIndex
    {
        get
        {
            return this.stageIndex;
        }
        set
        {
            this.stageIndex = value;
        }
    }

    public bool StageClear
    {
        get
        {
            return this.stageClear;
        }
        set
        {
            this.stageClear = value;
        }
    }

    #endregion

    #region Basic
    public void Initialize()
    {
        this.stageIndex = 0;
        this.stageClear = false;

        PanelRoot.Get<UIPanel_Story>().init((GameObject)Resources.Load("Prefabs/UI/Story/Panel_Story"));
    }

    public void Clear()
    {
        this.stageIndex = 0;
        this.stageClear = false;
    }
    #endregion

    #region Coroutine

    public IEnumerator Coroutine_RunStory()
    {
        StageManager.Stage stageInfo = WorldMapManager.instance.FindCurrentStageInfo();
        
		if (stageInfo == null) {
			yield break;
		}
        
		if (this.stageClear == true) {
			yield return RootScript.StartRootCoroutine(UIPanel_Story.StartStory ("Story_Level_" + this.stageIndex));
		}
    }
    #endregion

    #region  전직 알림 팝업
	private bool reserved_TranscendPopup = false;
	private bool showedTranscendPopup = false;
	
	/// <summary>
	/// Only records the reservation; ShowTranscendPopup_Reserved shows it later.
	/// </summary>
	public void ReserveTranscendPopup (HeroInfo heroInfo)
	{
		if (heroInfo.Class == 6 && (int)heroInfo.transcend_Step == 0 && (int)heroInfo.lv == heroInfo.LvMax && (int)heroInfo.enchant_lv == 5) {
			reserved_TranscendPopup = true;
		}
	}
	
	public void ShowTranscendPopup (HeroInfo heroInfo)
	{
		// Shows the popup at most once per StoryManager instance, and not while an advice panel is
		// already open, so it never stacks on a next-stage panel.
		if (showedTranscendPopup == false && 
		    PanelRoot.Contains<UIPanel_Advice_NextStage> () == false && 
		    heroInfo.Class == 6 && (int)heroInfo.transcend_Step == 0 && (int)heroInfo.lv == heroInfo.LvMax && (int)heroInfo.enchant_lv == 5) {
			PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.Transcend.Popup", null);
			showedTranscendPopup = true;
		}
	}
	
	public void ShowTranscendPopup_Reserved ()
	{
		if (showedTranscendPopup == false && 
		    PanelRoot.Contains<UIPanel_Advice_NextStage> () == false && 
		    reserved_TranscendPopup == true) {
			PanelRoot.Show<UIPanel_Advice_NextStage> ().ShowLocaleString ("Lobby.Transcend.Popup", null);
			showedTranscendPopup = true;
		}
	}
	
    #endregion
}
