using System;
using UnityEngine;

/// <summary>
/// The game's sound player, one object kept across scenes. It owns one AudioSource per channel:
/// 0 the music, 1 the level's ambient loop, 2 effects and the heroes' voices. A sound is named by
/// its Table_Audio_Info key, whose clip ResourceManager loads. Mute and volume of each channel are
/// GameOption's stored values, so a choice made in the settings holds on the next start.
/// Callers name a channel by its number or by one of the enums below; an enum stands for the
/// channel number it holds.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public const int ChannelCount = 3;

	public enum EAudioType { EFFECT_2D_GUI = 2 }
	public enum eType { AudioClip = 0, SFX = 2, SOUND_SE = 2, UI = 2, VOICE = 2, VOICE_PLAYER = 2 }
	public enum eTYPE { EFFECT = 2 }
	public enum eDummySource { BGM = 0 }
	public enum eChannelIndex { BGM = 0, SPECIAL = 2 }
	public enum AudioType { SOUND = 2 }
	public enum eSourceType { BgSound = 0, VoiceSound = 2 }
	public enum eSource { BGM = 0, UI = 2, ForegroundEffect = 2 }
	public enum eCategory { VOICE = 0, HERO = 2 }
	public enum eBundleTable { Sounds_UI = 2 }
	public enum Type { SE = 2 }
	public enum PlayType { Effect = 2 }
	public enum E_TYPE { COMMON = 2 }
	// Sources counted from 1: AudioSource1 is channel 0.
	public enum AudioPlayType { AudioSource1 = 0, AudioSource3 = 2 }

	private static AudioManager _instance;
	public static AudioManager instance
	{
		get
		{
			// A manager placed in the scene is used first; otherwise one is made and kept.
			if (!_instance)
			{
				_instance = FindObjectOfType(typeof(AudioManager)) as AudioManager;
				if (!_instance)
				{
					GameObject obj = new GameObject("AudioManager");
					obj.AddComponent<AudioManager>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// The channels' sources sit on this object, which follows targetObject (the avatar the player
	/// watches), so the game is heard from there.
	/// </summary>
	public GameObject targetObject;

	private AudioSource[] m_channels;

	/// <summary>
	/// Mutes the sounds that effects play on their own objects (PlayFx).
	/// </summary>
	public bool muteFx
	{
		get { return GameOption.muteChannelFx; }
		set { GameOption.muteChannelFx = value; }
	}

	void Awake()
	{
		if (_instance && _instance != this)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);

		m_channels = new AudioSource[ChannelCount];
		for (int i = 0; i < ChannelCount; ++i)
		{
			m_channels[i] = gameObject.AddComponent<AudioSource>();
			ApplyOption(i);
		}
	}

	void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}

	void LateUpdate()
	{
		if (targetObject != null)
			transform.position = targetObject.transform.position;
	}

	/// <summary>
	/// Plays the sound on the channel in place of what it played; a looping sound keeps on until
	/// Stop.
	/// </summary>
	public void Play(int i_channel, string i_audioInfoName, bool i_isLoop = false)
	{
		AudioSource source = GetChannel(i_channel);
		if (source == null)
			return;

		AudioClip clip = FindClip(i_audioInfoName, true);
		if (clip == null)
			return;

		source.Stop();
		source.clip = clip;
		source.loop = i_isLoop;
		ApplyOption(i_channel);
		source.Play();
	}

	public void Play(Enum i_channel, string i_audioInfoName, bool i_isLoop = false)
	{
		Play(Convert.ToInt32(i_channel), i_audioInfoName, i_isLoop);
	}

	/// <summary>
	/// Plays the sound once over whatever the channel plays. i_isCaching keeps the loaded clip for
	/// the next time; otherwise a clip not preloaded is loaded again on each call.
	/// </summary>
	public void PlayOneShot(int i_channel, string i_audioInfoName, bool i_isCaching = false)
	{
		AudioSource source = GetChannel(i_channel);
		if (source == null)
			return;

		AudioClip clip = FindClip(i_audioInfoName, i_isCaching);
		if (clip == null)
			return;

		if (source.mute)
			return;

		source.PlayOneShot(clip, ChannelVolume(i_channel));
	}

	public void PlayOneShot(Enum i_channel, string i_audioInfoName, bool i_isCaching = false)
	{
		PlayOneShot(Convert.ToInt32(i_channel), i_audioInfoName, i_isCaching);
	}

	/// <summary>
	/// Plays the sound on an effect's own source, i_delay samples later, unless effects are muted.
	/// </summary>
	public void PlayFx(string i_audioInfoName, AudioSource i_source, ulong i_delay)
	{
		if (i_source == null)
			return;

		AudioClip clip = FindClip(i_audioInfoName, true);
		if (clip == null)
			return;

		i_source.clip = clip;
		i_source.mute = GameOption.mute || GameOption.muteChannelFx;
		i_source.volume = GameOption.volume * GameOption.volumeChannelFx;
		i_source.Play(i_delay);
	}

	public void Stop(int i_channel)
	{
		AudioSource source = GetChannel(i_channel);
		if (source != null)
			source.Stop();
	}

	public void Stop(Enum i_channel)
	{
		Stop(Convert.ToInt32(i_channel));
	}

	public bool IsPlaying(int i_channel)
	{
		AudioSource source = GetChannel(i_channel);
		return source != null && source.isPlaying;
	}

	/// <summary>
	/// Mutes or unmutes the channel and stores the choice in GameOption.
	/// </summary>
	public void MuteChannel(int i_channel, bool i_isMute)
	{
		if (GetChannel(i_channel) == null)
			return;

		switch (i_channel)
		{
			case 0: GameOption.muteChannel0 = i_isMute; break;
			case 1: GameOption.muteChannel1 = i_isMute; break;
			case 2: GameOption.muteChannel2 = i_isMute; break;
		}
		ApplyOption(i_channel);
	}

	public bool IsMuteChannel(int i_channel)
	{
		switch (i_channel)
		{
			case 0: return GameOption.muteChannel0;
			case 1: return GameOption.muteChannel1;
			case 2: return GameOption.muteChannel2;
		}
		return false;
	}

	/// <summary>
	/// Stops every channel, lets go of its clip and of the followed object (on leaving a level).
	/// </summary>
	public void AllStopNClear()
	{
		for (int i = 0; i < m_channels.Length; ++i)
		{
			m_channels[i].Stop();
			m_channels[i].clip = null;
			m_channels[i].loop = false;
		}
		targetObject = null;
	}

	AudioSource GetChannel(int i_channel)
	{
		if (i_channel < 0 || i_channel >= m_channels.Length)
		{
			Debug.LogWarning("AudioManager - no channel " + i_channel);
			return null;
		}
		return m_channels[i_channel];
	}

	void ApplyOption(int i_channel)
	{
		m_channels[i_channel].mute = GameOption.mute || IsMuteChannel(i_channel);
		m_channels[i_channel].volume = ChannelVolume(i_channel);
	}

	float ChannelVolume(int i_channel)
	{
		switch (i_channel)
		{
			case 0: return GameOption.volume * GameOption.volumeChannel0;
			case 1: return GameOption.volume * GameOption.volumeChannel1;
			default: return GameOption.volume * GameOption.volumeChannel2;
		}
	}

	static AudioClip FindClip(string i_audioInfoName, bool i_isCaching)
	{
		if (string.IsNullOrEmpty(i_audioInfoName))
			return null;

		Record_Audio_Info recordAudioInfo = GameKernel.GameDatabase.FindRecord("Table_Audio_Info", i_audioInfoName) as Record_Audio_Info;
		if (recordAudioInfo == null)
		{
			Debug.LogWarning("AudioManager - no Record_Audio_Info : " + i_audioInfoName);
			return null;
		}

		return ResourceManager.instance.PreloadObject<AudioClip>(recordAudioInfo.AudioClipName, false, i_isCaching);
	}
}
