/*
 * Checks that muting the BGM channel is recorded in GameOption and mutes its AudioSource while the
 * clip keeps playing, and that unmuting and clearing undo both.
 */
using System.Text;
using GameKernel;
using UnityEngine;
using Xunit;

public class ManagerTests
{
    [Fact]
    public void MutedMusicChannelIsStoredInGameOptionAndKeepsPlayingSilently()
    {
        // Registers a one-row audio table so that Play can resolve the key test_bgm without
        // shipped data.
        GameDatabase.AdditiveLoadSimpleXmlStringKeyTable("Table_Audio_Info", "AudioInfo", typeof(Record_Audio_Info),
            Encoding.UTF8.GetBytes("<T><AudioInfo Index=\"test_bgm\" AudioClipName=\"Sound/test_bgm\" /></T>"));
        AudioManager audio = AudioManager.instance;
        // Takes the AudioSource at the BGM channel's index among the manager's sources.
        AudioSource music = audio.GetComponents<AudioSource>()[(int)SOUND_CHANNEL.BGM];
        try
        {
            audio.MuteChannel((int)SOUND_CHANNEL.BGM, true);
            audio.Play(AudioManager.eChannelIndex.BGM, "test_bgm", true);

            Assert.True(GameOption.muteChannel0);
            Assert.True(audio.IsPlaying(0));
            Assert.True(music.mute);
            Assert.False(audio.IsMuteChannel((int)SOUND_CHANNEL.FX));
        }
        finally
        {
            // Restores the shared singleton even when an assertion fails, so later tests start
            // unmuted and silent.
            audio.MuteChannel((int)SOUND_CHANNEL.BGM, false);
            audio.AllStopNClear();
        }
        Assert.False(music.mute);
        Assert.False(audio.IsPlaying(0));
    }
}
