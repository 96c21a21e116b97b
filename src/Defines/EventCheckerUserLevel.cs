
/// <summary>
/// Checker of the after-lobby events for the user's level. The tables name no event for a level,
/// so, as EventCheckerStageClear, it never returns an event key.
/// </summary>
class EventCheckerUserLevel : IEventChecker
{
	public string Check(string eventGroup)
	{
		return string.Empty;
	}
}
