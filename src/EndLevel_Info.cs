/*
 * Holds per-run tallies in static state: two int-to-int count tables, a gold value and
 * per-character stat records keyed by a long number. Nothing resets on its own, so the static
 * Clear must run between runs or the numbers carry over.
 */
using UnityEngine;
using System.Collections.Generic;
using GameKernel;

public class EndLevel_Info
{
    public static Dictionary<int, int> monsterKillList = new Dictionary<int, int>();
    public static Dictionary<int, int> objectDestroyList = new Dictionary<int, int>();

    // 마음 수집등 몬스터 파괴 포인트 외에 미션 추가 점수가 필요할때...
    public static int takeGold { get; set; }
    public static Dictionary<long, AdditionalHeroOptionValue> addtionalHeroOptionValue = new Dictionary<long, AdditionalHeroOptionValue>();

	public class AdditionalHeroOptionValue
	{
		/// <summary>
		/// SecureInt fields are assigned plain ints and compared with ints, so they convert both
		/// ways.
		/// </summary>
		public SecureInt criticalCalcCount = 0;
		public SecureInt criticalCount = 0;
		public SecureInt accDamage = 0;
		public SecureInt accHeal = 0;
		public SecureInt accImmuneCount = 0;
		protected SecureInt recordedMinHP = int.MaxValue;
		
		public int RecordedMinHP
		{
			get { return recordedMinHP; }
			// Keeps only the lowest value given and ignores larger ones. The int.MaxValue start
			// lets any first write below it stick.
			set { if ( value < recordedMinHP ) recordedMinHP = value; }
		}
	
		public int CriticalRealRate
		{
			get 
			{
				// The result is criticalCalcCount divided by criticalCount as a truncated
				// percentage, so 3 and 12 give 25. A zero or negative value in either gives 0,
				// which also avoids dividing by zero.
				if ( criticalCalcCount <= 0 || criticalCount <= 0 ) return 0;
				return (int)( ( (float)criticalCalcCount / (float)criticalCount ) * 100.0f );
			}
		}
		
		public void Clear()
		{
			criticalCalcCount = 0;
			criticalCount = 0;
			accDamage = 0;
			accHeal = 0;
			accImmuneCount = 0;
			recordedMinHP = int.MaxValue;
		}
	}

    public static void Clear()
    {
        takeGold = 0;
        monsterKillList.Clear();
        objectDestroyList.Clear();
        addtionalHeroOptionValue.Clear();
    }

    public static AdditionalHeroOptionValue GetAdditionalHeroOptionValue(long char_no)
    {
        // Creates an empty record the first time a character number is asked for, so callers never
        // get null and repeated calls share one instance.
        if ( !addtionalHeroOptionValue.ContainsKey( char_no ) )
        {
			addtionalHeroOptionValue.Add( char_no, new AdditionalHeroOptionValue() );
		}
        return addtionalHeroOptionValue[char_no];
    }
}
