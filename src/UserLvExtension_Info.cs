/*
 * Combines a user level extension record with the current and pending counts to give totals.
 */
using System;

public class UserLvExtension_Info
{
	public Record_UserLv_Extension_Info 	recordUserLvExtensionInfo; //대표 상태

	public int currentStatusCount;	//현재 수치
	public int currentAddStatusCount; // 추가 할 수치
	
	public int TotalStatusCount
	{
		get
		{
			return currentStatusCount + currentAddStatusCount;
		}
	}

	/// <summary>
	/// Returns (ValueRate × current + ValueRate × added) × 100 as an absolute value rounded to one
	/// place. For example, ValueRate 0.005 with counts 3 and 1 gives 2.0.
	/// </summary>
	public float TotalStatusRate
	{
		get
		{
			if(recordUserLvExtensionInfo.ValueRate != 0)
			{
				float status = recordUserLvExtensionInfo.ValueRate * currentStatusCount
					+ recordUserLvExtensionInfo.ValueRate * currentAddStatusCount;
				float statusPer = (float)Math.Round( Math.Abs( status * 100.0f), 1 );
				
				return statusPer;
			}
			return 0;
		}
	}
	//덧셈
	public int TotalStatus
	{
		get
		{
			// A zero Value short-circuits to 0. Otherwise the result is Value times the sum of
			// both counts.
			if(recordUserLvExtensionInfo.Value != 0)
			{
				int status 	   = recordUserLvExtensionInfo.Value * currentStatusCount;
				int addStatus  = recordUserLvExtensionInfo.Value * currentAddStatusCount;
				
				return status + addStatus;
			}			
			return 0;
		}
	}
}
