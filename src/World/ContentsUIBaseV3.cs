/// <summary>
/// Kinds of lucky box; each is one slot of Player_Info's lucky box counts and applied box infos.
/// </summary>
public class ContentsUIBaseV3
{
	public enum eLuckyBoxType
	{
		NORMAL = 0,
		RARE,
		UNIQUE,
		MAX
	}
}
