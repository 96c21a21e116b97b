/*
 * Describes a hero for network play. Each getter is virtual and returns 0 or null, so subclasses
 * supply real values. IsValid and GetHeroRatingPoint are built only from those getters plus a
 * lookup in Table_Hero_Info.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using BossRaidPacket;
using Swift.Infra.Network.Packet;

#region Game Hero Info

public class NetGameHeroInfo
{
	public class BaseRune
	{
		public int Slot;
		public int Index;

		public BaseRune(int slot, int index)
		{
			Slot = slot;
			Index = index;
		}

		public virtual void Write(Writer writer)
		{
		}
	}

	public class EquipBase
	{
		public EquipBase()
		{
		}

		public virtual void Write(Writer writer)
		{
		}
	}


    public NetGameHeroInfo()
    {
    }

    public virtual long GetNo() { return 0; }
    public virtual int GetIndex() { return 0; }
    public virtual int GetLevel() { return 0; }
    public virtual int GetMaxHP() { return 0; }
    public virtual byte GetEnchantLevel() { return 0; }
    public virtual byte GetTranscendStep() { return 0; }
    public virtual int GetSkillLevel() { return 0; }
    public virtual int GetSkillExp() { return 0; }
	public virtual List<BaseRune> GetRunes() { return null; }
	public virtual string GetUltimateDataField() { return null; }
	public virtual System.Collections.Generic.Dictionary<sbyte, EquipItemInfo> GetEquipItemList()
	{
		return null;
	}

	/// <summary>
	/// With the base getters, GetIndex returns 0, so a plain NetGameHeroInfo is never valid.
	/// </summary>
	public virtual bool IsValid()
    {
        if (GetIndex() <= 0)
            return false;

        return true;
    }


	public int GetHeroRatingPoint()
	{
		Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", GetIndex()) as Record_Hero_Info;
		if (recordHeroInfo != null)
		{
			// The table record only gates the result; the score is enchant × 100 + skill × 10.
			// Enchant 3 and skill 5 give 350, and a missing record gives 0.
			return GetEnchantLevel() * 100 + GetSkillLevel() * 10;
		}

		return 0;
	}

}
#endregion
