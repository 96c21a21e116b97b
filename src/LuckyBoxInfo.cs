/*
 * Stores a lucky box slot's box count and time stamp, and the shape of one reward entry.
 */
using System;
using UnityEngine;

// 럭키박스 정보.
public class LuckyBoxInfo 
{
    public int      SlotNumber = 0;
    public int		LuckyBox = 3;
	public DateTime LuckyBoxRemainTime = DateTime.MinValue;
    public void SetInfo(int slotnum, int box, DateTime time)
    {
        SlotNumber = slotnum;
        LuckyBox = box;
        LuckyBoxRemainTime = time;
    }
    public void Clear()
    {
        // Keeps SlotNumber and puts the box count back to 3, the same starting value as the field.
        LuckyBox = 3;
        LuckyBoxRemainTime = DateTime.MinValue;
    }
}

public class LuckyBoxRewardItems
{
    //type = 1 아이템 type = 4 재화
    public int      Type = 0;
    public int      Index = 0;
    public int      Amount = 0;
    public string   SpriteName = string.Empty;
}
