// Names the callers give to AudioManager's channels: 0 music, 1 the ambient loop, 2 effects and
// voices (see AudioManager).

public enum SOUND_CHANNEL
{
	BGM = 0,
	FX_LOOP = 1,
	FX = 2,
}

public enum eFindSoundList
{
	eSoundListFindGenealogy = 2,
}

public enum eAUDIO_CHANNEL
{
	FX_2 = 2,
}

public enum AudioType
{
	UI = 2,
	Effect = 2,
}

public enum AudioChannel
{
	AC_3D_FX = 2,
}

public enum AUDIO_TYPE
{
	AUDIO_SOURCE_2D = 2,
}

public enum AudioCategory
{
	SE = 2,
}

public static class Const
{
	public enum Sound_Type
	{
		Voice = 0,
		SFX = 2,
	}
}
