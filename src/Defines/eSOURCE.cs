/// <summary>
/// AudioManager channels as the daily mission names them: BGM the music (channel 0), FXINT1 the
/// effects and heroes' voices (channel 2).
/// </summary>
public enum eSOURCE
{
	BGM = 0,
	FXINT1 = 2,
}
