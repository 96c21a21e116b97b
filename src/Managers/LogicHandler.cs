/// <summary>
/// The server's logic results (o_result) that the client answers in its own way.
/// </summary>
public static class LogicHandler
{
	public enum eResult
	{
		// A rank reset refused because the stored records are wrong; the answer carries the
		// corrected points.
		GAME_RECORD_WRONG = 102990001,
	}
}
