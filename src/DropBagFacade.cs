/*
 * Turns a drop-bag table entry into rewards at a transform. Drop by index rolls whether anything
 * drops and which entry of the bag wins. Drop by entry then spawns a gold or honor HUD amount or a
 * mana projectile. Drop_MpSoul creates the projectile prefab and sends it to the player avatar,
 * and Preload_MpSoul loads that same prefab path in advance.
 */
using System;

using UnityEngine;

public class DropBagFacade
{
	public DropBagFacade ()
	{
	}

    /// <summary> 
    /// 드랍 백 인덱스, 위치 
    /// </summary> 
    public static void Drop( int i_iDropBagIndex, Transform i_iTransform )
    {
        // Index 0 means no bag, so nothing drops.
        if (0 == i_iDropBagIndex)
            return;

        Record_DropBag kRecord = GameKernel.GameDatabase.FindRecord("Table_DropBag", i_iDropBagIndex) as Record_DropBag;

        if (kRecord == null)
        {
            UnityEngine.Debug.LogWarning("File failed DropBag : " + i_iDropBagIndex);
            return;
        }

        // Range(1, 101) rolls 1 to 100, so a DropPercent of 30 drops only on rolls 1 to 30.
        if (UnityEngine.Random.Range(1, 101) > kRecord.DropPercent)
            return;

        // The integer Range excludes its upper bound, so iDrop runs from 1 to RandomRange minus 1.
        int iDrop = UnityEngine.Random.Range(1, (int)kRecord.RandomRange);
        
        // Entries act as ascending cumulative thresholds, and the first whose DropRange reaches
        // iDrop wins. With ranges 60 and 100, rolls 1 to 60 pick the first entry and 61 to 100 the
        // second. If no entry reaches iDrop, nothing drops.
        for (int i = 0; i < kRecord.DropInfoList.Length; ++i)
        {
            Drop_Info kDropInfo = kRecord.DropInfoList[i];

            if ((int)kDropInfo.DropRange >= iDrop)
            {
                Drop(kDropInfo, i_iTransform);
                break;
            }
        }
    }

    /// <summary>
    /// 드랍 인포
    /// </summary>
    public static void Drop( Drop_Info i_dropInfo, Transform i_iTransform)
    {
        switch (i_dropInfo.Name)
        {
            case Drop_Info.eType.gold:       
                // The amount is drawn from QuantityMin up to but excluding QuantityMax, unless the
                // two are equal.
                UI_HUD_Facade.Create_UI_HUD_Gold( i_iTransform, UnityEngine.Random.Range((int)i_dropInfo.QuantityMin, (int)i_dropInfo.QuantityMax));
                break;

            case Drop_Info.eType.honor:     
                UI_HUD_Facade.Create_UI_HUD_Honor( i_iTransform, UnityEngine.Random.Range((int)i_dropInfo.QuantityMin, (int)i_dropInfo.QuantityMax));
                break;

            case Drop_Info.eType.bead:        
                /////////////////////////////////////////////////////////////////////
                // Mana 획득 장소에 mana 객체를 생성한다. i_iTransform
                // 마나는 무조건 계정당 동일하게 주기 때문에 mana 획득의 Range 는 사용하지 않는다.
                // 마나 획득 연출은 존재위치에서 주인공 캐릭터에게 날라가는 연출을 한다. 
                Drop_MpSoul(10, 0.0f, i_iTransform);
                break;

            default:            UnityEngine.Debug.LogWarning("Invalid drop name : "+i_dropInfo.Name); break;
        }
    }

    public static void Drop_MpSoul( int i_iMp, float height, Transform i_iTransform)
    {
        // Without a player avatar the projectile has no target, so nothing is spawned.
        if (null == AvatarManager.instance.avatarPlayer)
            return;

        Vector3                 createPosition          = i_iTransform.position;
                                // Raises the spawn point above the transform's position by half
                                // the given height.
                                createPosition.y        += height * 0.5f;

        GameObject              resource                = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Projectile/Mana_Trace01", null, createPosition);

        resource.GetComponent<MpSoul>().MoveTo(AvatarManager.instance.avatarPlayer, i_iMp);
    }

    public static void Preload_MpSoul()
    {
        // 파티클 FX 프리로드
        ResourceManager.instance.PreloadObject<GameObject>("Fx._Prefabs/Fx/Projectile/Mana_Trace01", false, true);   //   1 Mp
    }
}
