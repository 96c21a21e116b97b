/*
 * Buff description popup that shows one buff's text, enables the tail object at Index and keeps a
 * time label current. Setting buffInfo redraws everything through UpdateInfo, so Index must
 * already be set. For event buffs the label shows the fixed event time; otherwise Update rewrites
 * the remaining time every frame. OnClick_Exit clears the buff and hides the popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class UIPanel_GuildSkill_Desc : MonoBehaviour {

    private int index;
    public UILabel label_Desc;
    public UILabel label_Remain;

    public List<GameObject> tail_BuffList = new List<GameObject>();
    
    BuffInfo m_buffInfo;
    public BuffInfo buffInfo
    {
        get { return m_buffInfo; }
        // Setting null still runs UpdateInfo, which hides every tail object before returning.
        set
        {
            m_buffInfo = value;
            UpdateInfo();
        }
    }

    public int Index
    {
        get { return index;}
        set { index = value;}
    }

    void OnDestroy()
    {
        label_Desc = null;
        label_Remain = null;

        tail_BuffList = null;

        m_buffInfo = null;
    }

    // Update is called once per frame
    void Update()
    {
        if (buffInfo == null)
            return;

        // Event buffs keep the event-time text written by UpdateInfo, so no per-frame rewrite is
        // made for them.
        if (buffInfo.bEvent)
            return;

        StringBuilder SB_Time = new StringBuilder();
        SB_Time.Append(LocaleString.Find("Common.RemainTime"));
        SB_Time.Append(" ");
        SB_Time.Append(buffInfo.remain_time);

        label_Remain.text = SB_Time.ToString();
    }

    void UpdateInfo()
    {
        foreach (GameObject go in tail_BuffList)
            go.SetActive(false);

        if (buffInfo == null)
            return;

        // Index must lie within tail_BuffList's range.
        tail_BuffList[Index].SetActive(true);

        label_Desc.text = buffInfo.desc;

        if (buffInfo.bEvent)
        {
            StringBuilder SB_Time = new StringBuilder();
            SB_Time.Append(LocaleString.Find("Common.EventTime"));
            SB_Time.Append(" ");
            SB_Time.Append(buffInfo.event_time);

            label_Remain.text = SB_Time.ToString();
        }
        else
        {
            StringBuilder SB_Time = new StringBuilder();
            SB_Time.Append(LocaleString.Find("Common.RemainTime"));
            SB_Time.Append(" ");
            SB_Time.Append(buffInfo.remain_time);

            if (!SB_Time.ToString().Equals(label_Remain.text))
            {
                label_Remain.text = SB_Time.ToString();
            }
        }
    }

    public void OnClick_Exit()
    {
        buffInfo = null;
        gameObject.SetActive(false);
    }
}
