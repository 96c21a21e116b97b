/// <summary>
/// Vibration for notices and for hits in battle, each switched on or off in the settings.
/// </summary>
public static class VibrateFacade
{
	public static bool enableNotifyVibrate = true;
	public static bool enableBattleVibrate = true;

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
