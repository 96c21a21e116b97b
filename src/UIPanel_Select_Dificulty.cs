/*
 * Runs a level-difficulty popup that grows in when enabled and shrinks out when closed. OnEnable
 * writes the current level name, looks up that level's clear info, and shows the background before
 * scaling up. OnClick_Button_Close clears the current level info, hides the background and scales
 * down. OnFinished then deactivates the object when the shrink ends, so the next activation runs
 * OnEnable again.
 */
using UnityEngine;

public class UIPanel_Select_Dificulty : MonoBehaviour
{
    public UILabel LevelName;
    public UICheckbox ClearCheck_Easy;
    public UICheckbox ClearCheck_Normal;
    public UICheckbox ClearCheck_Hard;

    public GameObject PopupBg;
	
    void OnDestroy()
    {
        LevelName = null;
        ClearCheck_Easy = null;
        ClearCheck_Normal = null;
        ClearCheck_Hard = null;

        PopupBg = null;
    }
    
    void OnClick_Button_Easy()
    {
    }
   
    void OnClick_Button_Normal()
    {
    }

    void OnClick_Button_Hard()
    {
    }

    void OnClick_Button_Close()
    {
        Player_Info.instance.CurrentLevelInfo.Clear();
        PopupBg.SetActive(false);
        PopupTweenScale(false);
    }

	void OnEnable()
	{
        if (LevelName)
            LevelName.text = Player_Info.instance.CurrentLevelInfo.Name;
  
		StageManager.StageGroup info= WorldMapManager.instance.FindLevelClearInfo(Player_Info.instance.CurrentLevelInfo.Index);

        if (info != null)
        {
            if (ClearCheck_Easy)
            {
            }

            if (ClearCheck_Normal)
            {
            }

            if (ClearCheck_Hard)
            {
            }
        }

        PopupBg.SetActive(true);
        PopupTweenScale(true);
	}

    void PopupTweenScale(bool i_bActive)
    {
        // Requires a TweenScale on this object. Both branches set the start scale before Begin, so
        // opening tweens from 0.1 to 1 over 0.3 seconds and closing tweens from 1 to 0.1 over 0.2
        // seconds.
        TweenScale tscale = this.gameObject.GetComponent<TweenScale>();

        if (i_bActive)
        {
            tscale.method = UITweener.Method.EaseInOut;
            tscale.scale = new Vector3(0.1f, 0.1f, 0.1f);
            TweenScale.Begin(this.gameObject, 0.3f, new Vector3(1, 1, 1));
        }
        else
        {
            tscale.method = UITweener.Method.EaseInOut;
            tscale.scale = new Vector3(1, 1, 1);
            TweenScale.Begin(this.gameObject, 0.2f, new Vector3(0.1f, 0.1f, 0.1f));
            // Only the closing tween gets the finish callback that deactivates the popup.
            tscale.onFinished = OnFinished;
        }
    }

    void OnFinished(UITweener tween)
    {
        this.gameObject.SetActive(false);
    }
}
