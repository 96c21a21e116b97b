/*
 * Describes a soul stone hero store step: its counts, costs, class, text keys and an array of
 * candidate hero indices with probabilities. Clear sets the array to null, so readers must handle
 * a missing list.
 */
using UnityEngine;
using GameKernel;
using System;


public class Store_SoulStoneHeroInfo
{
    public int Index;
    public int Prob;
}

public class Store_SoulStoneHeroList : Record
{
    public int Step;
    public int SelectCount;
    public int SoulStone;
    public int ReTryGemStone;
    public int Class;
    public string TitleKey = string.Empty;
    public string DescKey = string.Empty;
    public string SubDescKey = string.Empty;
    public Store_SoulStoneHeroInfo[] storeSoulStoneHeroInfo = null;

    public void Clear()
    {
        Step = 0;
        SelectCount = 0;
        SoulStone = 0;
        ReTryGemStone = 0;
        Class = 0;
        TitleKey =  string.Empty;
        DescKey =  string.Empty;
        SubDescKey = string.Empty;
        storeSoulStoneHeroInfo = null;
    }
}
