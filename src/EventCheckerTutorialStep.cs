/*
 * Picks the tutorial event to call for a group. It returns empty when there is no player, or when
 * SkipTutorial or EndTutorial is in history. Otherwise it scans the tutorial step table and
 * returns the call key of the first record met in that group whose CheckTrue key is in history and
 * whose CheckFalse key is not. Empty check keys are not tested.
 */
using GameKernel;


class EventCheckerTutorialStep : IEventChecker
{
	public string Check(string eventGroup)
	{
		if (Player_Info.instance == null)
			return string.Empty;

		EventManager eventManager = Document.GetClass<EventManager>();

		if (eventManager.HasHistory("SkipTutorial") || eventManager.HasHistory("EndTutorial"))
			return string.Empty;
		
		TableBase tutorialStep = GameDatabase.FindTable("Table_TutorialStep");
		foreach (var item in tutorialStep.Values)
		{
			Record_TutorialStep record = (Record_TutorialStep)item;
			if (record.EventGroup != eventGroup)
			{
				continue;
			}
			
			if (!string.IsNullOrEmpty(record.EventGroup))
			{
				if (record.EventGroup != eventGroup)
				{
					continue;
				}
			}
			
			if (!string.IsNullOrEmpty(record.CheckTrue))
			{
				if (!eventManager.HasHistory(record.CheckTrue))
				{
					continue;
				}
			}

			if (!string.IsNullOrEmpty(record.CheckFalse))
			{
				if (eventManager.HasHistory(record.CheckFalse))
				{
					continue;
				}
			}

			return record.CallEventKey;
		}

		return string.Empty;
	}
}
