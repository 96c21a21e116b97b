/*
 * Describes quests as a list of tasks plus rewards, where each task is complete once its Progress
 * reaches its Goal. QuestInfo reports a reward as available only when every task is complete.
 * ResetProgress zeroes each task's progress without touching its goal.
 */
using System;

public class QuestTask
{
	public Quest_Task.eType Type = Quest_Task.eType.none;
	public string Desc = string.Empty;
	
	/// <summary>
	/// A task is complete when Progress is at least Goal, so a task with Goal 0 counts as complete
	/// from the start.
	/// </summary>
	public bool IsComplete
	{
		get
		{
			return Goal > Progress ? false : true;
		}
	}
	
	/// <summary>
	/// Progress is left as it is here; the owning quest's ResetProgress zeroes it.
	/// </summary>
	public void Clear()
	{
		Type = Quest_Task.eType.none;
		Target = 0;
		value1 = 0;
		value2 = 0;
		Goal = 0;
		Desc = string.Empty;
	}
	public int Target = 0;
	public int	value1 = 0;
	public int value2 = 0;
	public int Goal = 0;
	public int Progress = 0;

	public int GetTarget
	{
		get
		{
			return Target;
		}
	}

}

public class QuestReward
{
	public Quest_Reward.eType Type = Quest_Reward.eType.gold;
	public int Value = 0;
	public string Desc = string.Empty;
	
	public void Clear()
	{
		Type = Quest_Reward.eType.gold;
		Value = 0;
	}
}

public class QuestInfo
{
	public int Index = 0;
	public Record_Quest_Info.eType Type = Record_Quest_Info.eType.normal;
	public int VisibleTerms = 0;

	public int Time = -1;
	public bool Loop = false;
		
	public bool AlarmMessage = false;
	public bool Hidden = false;
	
	public string Desc = string.Empty;
	public int Sequence;

	public DateTime StartTime = DateTime.MinValue;

	public bool IsVisible = false;
	
	public QuestTask[] TaskList = new QuestTask[0];
	public QuestReward[] RewardList = new QuestReward[0];

	public void Clear()
	{
		Index			= 0;
		Type			= Record_Quest_Info.eType.normal;
		VisibleTerms	= 0;
		Time			= -1;
		Loop			= false;
		AlarmMessage	= false;
		Hidden			= false;
		Desc			= string.Empty;
		IsVisible		= false;
	}

	public void ResetProgress()
	{
		foreach(QuestTask task in TaskList)
		{
			task.Progress = 0;
		}
	}
	
	/// <summary>
	/// Checks every task, and an empty TaskList yields true.
	/// </summary>
	public bool IsEnableReward
	{
		get
		{
			bool isEnable = true;
			
			foreach(QuestTask task in TaskList)
			{
				if(!task.IsComplete)
					isEnable = false;
			}
			
			return isEnable;
		}
	}
}
