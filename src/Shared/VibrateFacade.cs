/// <summary>
/// Vibration for notices and for hits in battle, each switched on or off in the settings and
/// kept as GameOption's stored options.
/// </summary>
public static class VibrateFacade
{
	public static bool enableNotifyVibrate
	{
		get { return GameOption.notifyVibrate; }
		set { GameOption.notifyVibrate = value; }
	}

	public static bool enableBattleVibrate
	{
		get { return GameOption.battleVibrate; }
		set { GameOption.battleVibrate = value; }
	}

	public static void VibrateNotify(float seconds)
	{
		if (enableNotifyVibrate)
			PlatformService.instance.Vibrate((long)(seconds * 1000f));
	}

	public static void VibrateBattle(float seconds)
	{
		if (enableBattleVibrate)
			PlatformService.instance.Vibrate((long)(seconds * 1000f));
	}
}
