/// <summary>
/// Developer log lines.
/// </summary>
public static class DebugEditor
{
	public static void Log(object message)
	{
		UnityEngine.Debug.Log(message);
	}
}
