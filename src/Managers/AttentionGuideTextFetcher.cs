/// <summary>
/// Rows of Table_About_Info, the help texts a screen's About button shows.
/// </summary>
public static class AttentionGuideTextFetcher
{
	public enum LocaleIndex
	{
		ArenaNet = 30,
		ArenaNetLeague = 31,
	}
}
