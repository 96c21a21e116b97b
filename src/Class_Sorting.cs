/*
 * Comparers that set the sort orders for hero, rune, equipment and guild-member lists, for use
 * with List.Sort or similar. Each hero pair shares one key: the plain version multiplies CompareTo
 * by -1 to put larger values first, and the _Upper version keeps the ascending result. Level and
 * class orders compare composite keys so ties break by index, and the rune comparers spell out
 * each direction in explicit branches.
 */
using System.Collections.Generic;

public class HeroInfoComparer_Default : IComparer<HeroInfo>
{
	/// <summary>
	/// Multiplying by -1 reverses CompareTo, so heroes with larger used values come first.
	/// </summary>
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.used.CompareTo( rhs.used ) * -1;
	}
}
public class HeroInfoComparer_Default_Upper : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		// Ascending counterpart: smaller used values first.
		return lhs.used.CompareTo( rhs.used );
	}
}

//-----------------------------------------------------

public class HeroInfoComparer_Attack : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		// Larger AttackPower first. The defense, max HP and magic comparers below follow the same
		// negate-for-descending pattern.
		return lhs.AttackPower.CompareTo( rhs.AttackPower ) * -1;
	}
}

public class HeroInfoComparer_Attack_Upper : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		// Smaller AttackPower first.
		return lhs.AttackPower.CompareTo( rhs.AttackPower );
	}
}
//-----------------------------------------------------

public class HeroInfoComparer_Defense : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.DefensivePower.CompareTo( rhs.DefensivePower ) * -1;
	}
}

public class HeroInfoComparer_Defense_Upper : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.DefensivePower.CompareTo( rhs.DefensivePower );
	}
}


//-----------------------------------------------------
public class HeroInfoComparer_HpMax : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.HpMax.CompareTo( rhs.HpMax ) * -1;
	}
}

public class HeroInfoComparer_HpMax_Upper : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.HpMax.CompareTo( rhs.HpMax );
	}
}

//-----------------------------------------------------

public class HeroInfoComparer_MagicAttack : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.MagicPower.CompareTo( rhs.MagicPower ) * -1;
	}
}

public class HeroInfoComparer_MagicAttack_Upper : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.MagicPower.CompareTo( rhs.MagicPower );
	}
}
//===============================================================================

public class HeroInfoComparer_Strong : IComparer<HeroInfo>
{
	/// <summary>
	/// Ranks by the sum of attack, defense and max HP, largest first. For example, 100+50+300 = 450
	/// sorts ahead of 200+100+100 = 400, even though the second hero has higher attack. There is no
	/// ascending version.
	/// </summary>
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		int l = lhs.AttackPower + lhs.DefensivePower + lhs.HpMax;
		int r = rhs.AttackPower + rhs.DefensivePower + rhs.HpMax;

		return l.CompareTo(r) * -1;
	}
}
//=============================================================================================
public class HeroInfoComparer_MagicDefense : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		// Larger MagicDefensivePower first.
		return lhs.MagicDefensivePower.CompareTo( rhs.MagicDefensivePower ) * -1;
	}
}

public class HeroInfoComparer_MagicDefense_Upper : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.MagicDefensivePower.CompareTo( rhs.MagicDefensivePower );
	}
}

//-----------------------------------------------------
public class HeroInfoComparer_EnchantLv : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		// Higher enchant_lv first.
		return lhs.enchant_lv.CompareTo( rhs.enchant_lv ) * -1;
	}
}
public class HeroInfoComparer_EnchantLv_Upper : IComparer<HeroInfo>
{
	public int Compare(HeroInfo lhs, HeroInfo rhs)
	{
		return lhs.enchant_lv.CompareTo( rhs.enchant_lv );
	}
}

//-----------------------------------------------------

public class HeroInfoComparer_Lv : IComparer<HeroInfo>
{
	/// <summary>
	/// Scales level so it dominates the combined key, with index breaking ties only while index
	/// stays below this value.
	/// </summary>
	const int REF_VALUE = 10000000;
	
	public int Compare( HeroInfo lhs, HeroInfo rhs )
	{
		// For example, level 3 index 12 gives 30000012 and level 2 index 999 gives 20000999, so
		// the level 3 hero sorts first. Equal levels fall back to index, which is also descending
		// here.
		return ( lhs.lv * REF_VALUE + lhs.index ).CompareTo( (rhs.lv * REF_VALUE + rhs.index) ) * -1;
	}
}

public class HeroInfoComparer_Lv_Upper : IComparer<HeroInfo>
{
	const int REF_VALUE = 10000000;
	
	public int Compare( HeroInfo lhs, HeroInfo rhs )
	{
		// Same key ascending: lower level first, and lower index first within a level.
		return ( lhs.lv * REF_VALUE + lhs.index ).CompareTo( (rhs.lv * REF_VALUE + rhs.index) );
	}
}
//-----------------------------------------------------

public class HeroInfoComparer_Class : IComparer<HeroInfo>
{
	const int REF_VALUE = 10000000;

	public int Compare( HeroInfo lhs, HeroInfo rhs )
	{
		// Same level-over-index scheme using Class: higher Class first, then higher index.
		return ( lhs.Class * REF_VALUE + lhs.index ).CompareTo( (rhs.Class * REF_VALUE + rhs.index) ) * -1;
	}
}

public class HeroInfoComparer_Class_Upper : IComparer<HeroInfo>
{
	const int REF_VALUE = 10000000;

	public int Compare( HeroInfo lhs, HeroInfo rhs )
	{
		return ( lhs.Class * REF_VALUE + lhs.index ).CompareTo( (rhs.Class * REF_VALUE + rhs.index) );
	}
}
//-----------------------------------------------------

public class HeroInfoComparer_Type : IComparer<HeroInfo>
{
	/// <summary>
	/// Orders by the integer value of Type, ascending; there is no descending variant.
	/// </summary>
	public int Compare( HeroInfo lhs, HeroInfo rhs )
	{
		int l = (int)lhs.Type;
		int r = (int)rhs.Type;

		return l.CompareTo(r);
	}
}
//-----------------------------------------------------

public class RuneInfoComparer_Class : IComparer<RuneInfo>
{
	public int Compare( RuneInfo lhs, RuneInfo rhs )
	{
		// Higher Class first. Equal Class falls back to ascending Index, so Index runs ascending
		// in both this comparer and its _Upper twin.
		if( lhs.recordRuneInfo.Class.CompareTo( rhs.recordRuneInfo.Class  )  > 0 ) return -1;
		if( lhs.recordRuneInfo.Class.CompareTo( rhs.recordRuneInfo.Class ) < 0 ) return 1;
		return lhs.recordRuneInfo.Index.CompareTo( rhs.recordRuneInfo.Index );
	}
}
public class RuneInfoComparer_Class_Upper : IComparer<RuneInfo>
{
	public int Compare( RuneInfo lhs, RuneInfo rhs )
	{
		// Lower Class first, then ascending Index.
		if( lhs.recordRuneInfo.Class.CompareTo( rhs.recordRuneInfo.Class ) > 0 ) return 1;
		if( lhs.recordRuneInfo.Class.CompareTo( rhs.recordRuneInfo.Class ) < 0 ) return -1;
		return lhs.recordRuneInfo.Index.CompareTo( rhs.recordRuneInfo.Index );
	}
}
//-----------------------------------------------------

public class RuneInfoComparer_Choice_Class : IComparer<RuneInfo>
{
	public int Compare( RuneInfo lhs, RuneInfo rhs )
	{
		// Runes with choiced set sort before the others regardless of Class. Within each group,
		// higher Class comes first, then ascending Index.
		if( lhs.choiced && !rhs.choiced ) return -1;
		if( !lhs.choiced && rhs.choiced ) return 1;
		if( lhs.recordRuneInfo.Class.CompareTo( rhs.recordRuneInfo.Class ) > 0 ) return -1;
		if( lhs.recordRuneInfo.Class.CompareTo( rhs.recordRuneInfo.Class ) < 0 ) return 1;
		return lhs.recordRuneInfo.Index.CompareTo( rhs.recordRuneInfo.Index );
	}
}
public class RuneInfoComparer_Choice_Class_Upper : IComparer<RuneInfo>
{
	public int Compare( RuneInfo lhs, RuneInfo rhs )
	{
		// Choiced runes still come first; only the Class direction is reversed.
		if( lhs.choiced && !rhs.choiced ) return -1;
		if( !lhs.choiced && rhs.choiced ) return 1;
		if( lhs.recordRuneInfo.Class.CompareTo( rhs.recordRuneInfo.Class ) > 0 ) return 1;
		if( lhs.recordRuneInfo.Class.CompareTo( rhs.recordRuneInfo.Class ) < 0 ) return -1;
		return lhs.recordRuneInfo.Index.CompareTo( rhs.recordRuneInfo.Index );
	}
}

///-----------------------------------------------------
//클래스와 외의 데이터가 같을때 Index 값만 다시 정렬하여준다.

public class RuneInfoComparer_Class_Same : IComparer<RuneInfo>
{
	public int Compare( RuneInfo lhs, RuneInfo rhs )
	{
		// Ascending Index alone, for runes whose other sort fields already match.
		return lhs.recordRuneInfo.Index.CompareTo( rhs.recordRuneInfo.Index );
	}
}

//-----------------------------------------------------
//위,아래가 바뀌어 잇는 값을 수정해 주었다.
public class RuneInfoComparer_Type : IComparer<RuneInfo>
{
	public int Compare( RuneInfo lhs, RuneInfo rhs )
	{
		// Ascending by the integer value of the record's Type.
		int l = (int)lhs.recordRuneInfo.Type;
		int r = (int)rhs.recordRuneInfo.Type;
		
		return l.CompareTo(r);
	}
}

//-----------------------------------------------------
///////////////////////////////////////////////////////
public class EquipItemComparer_Default : IComparer<EquipItemInfo>
{
	public int Compare( EquipItemInfo lhs, EquipItemInfo rhs )
	{
		// Higher Grade first, then higher enchant_lv, then ascending Index. Each pair of checks
		// returns -1 when lhs is larger, 1 when it is smaller, and falls through to the next key
		// on a tie.
		int l_grade = lhs.recordEquipItemInfo.Grade.Value;
		if ( l_grade.CompareTo( rhs.recordEquipItemInfo.Grade.Value) > 0 ) return -1;
		int r_grade = lhs.recordEquipItemInfo.Grade.Value;
		if ( r_grade.CompareTo( rhs.recordEquipItemInfo.Grade.Value) < 0 ) return 1;
		int l_lvl = lhs.enchant_lv.Value;
		if( l_lvl.CompareTo( rhs.enchant_lv.Value ) > 0 ) return -1;
		int r_lvl = lhs.enchant_lv.Value;
		if( r_lvl.CompareTo( rhs.enchant_lv.Value ) < 0 ) return 1;

		return lhs.recordEquipItemInfo.Index.Value.CompareTo( rhs.recordEquipItemInfo.Index.Value );
	}
}
//-----------------------------------------------------

public class GuildInfoComparer_Lv : IComparer<GuildUserinfo>
{
	public int Compare( GuildUserinfo lhs, GuildUserinfo rhs )
	{
		// Highest user_level first.
		return lhs.user_level.CompareTo( rhs.user_level ) * -1;
	}
}
//-----------------------------------------------------

public class GuildInfoComparer_Time : IComparer<GuildUserinfo>
{
	public int Compare( GuildUserinfo lhs, GuildUserinfo rhs )
	{
		// Largest last_login_time first.
		return lhs.last_login_time.CompareTo( rhs.last_login_time ) * -1;
	}
}
//-----------------------------------------------------

public class GuildInfoComparer_Time_ASC : IComparer<GuildUserinfo>
{
	public int Compare( GuildUserinfo lhs, GuildUserinfo rhs )
	{
		// Ascending counterpart: smallest last_login_time first.
		return lhs.last_login_time.CompareTo( rhs.last_login_time ) ;
	}
}
//-----------------------------------------------------

public class GuildInfoComparer_Attendance : IComparer<GuildUserinfo>
{
	public int Compare( GuildUserinfo lhs, GuildUserinfo rhs )
	{
		// Largest attend_date first.
		return lhs.attend_date.CompareTo( rhs.attend_date ) * -1;
	}
}
//-----------------------------------------------------

public class GuildInfoComparer_Contribution : IComparer<GuildUserinfo>
{
	public int Compare( GuildUserinfo lhs, GuildUserinfo rhs )
	{
		// Largest score first.
		return lhs.score.CompareTo( rhs.score ) * -1;
	}
}
//-----------------------------------------------------

public class GuildUserComparer_GiantBossRanking : IComparer<GuildUserinfo>
{
    public int Compare(GuildUserinfo lhs, GuildUserinfo rhs)
    {
        // Ascending Ranking, so rank 1 precedes rank 2; unlike the other guild comparers, this one
        // is not negated.
        return lhs.guildGiantBossClannerInfo.Ranking.CompareTo(rhs.guildGiantBossClannerInfo.Ranking);
    }
}
