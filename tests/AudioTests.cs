/*
 * Checks the game's audio after boot. The settings toggles mute music and sound by moving mixer
 * parameters between -80 and their on levels. A stopped track advances to the next one within a
 * second, and NextMusic fades in the following track no louder than the saved volume flag allows.
 * Track numbers are read back from the last "Play: track N" line of the log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class AudioTests : GameTest
{
    static float Music => Get(SingletonPrefab<MusicManager>.Instance.musicMixer, "musicVolume");
    static float Sound => Get(SingletonPrefab<SoundManager>.Instance.soundMixer, "soundVolume");

    static float Get(AudioMixerGroup group, string name)
    {
        group.audioMixer.GetFloat(name, out float value);
        return value;
    }

    /// <summary>
    /// Substring(12) skips the 12-character "Play: track " prefix, and the first space-separated
    /// word is the number, so "Play: track 2 ..." gives 2.
    /// </summary>
    int LastTrack() => int.Parse(log.Last(l => l.StartsWith("Play: track ")).Substring(12).Split(' ')[0]);

    [Fact]
    public void MenuPlaysMusicClicksAndMutesMusicAndSoundByTheirToggles()
    {
        Assert.Contains(log, l => l.StartsWith("Play: track "));
        Do("press Settings");
        Assert.Contains("Sound: click", log);
        Do("press Music");
        Assert.Equal(-80f, Music);
        Do("press Music");
        Assert.Equal(-15f, Music);
        log.Clear();
        Do("press Sound");
        Assert.Equal(-80f, Sound);
        Assert.DoesNotContain("Sound: click", log);
        Do("press Sound");
        Assert.Equal(-1f, Sound);
        Assert.Contains("Sound: click", log);
    }

    [Fact]
    public void StoppedMusicGoesToTheNextTrackWithinASecondWrappingAfterTheLast()
    {
        var music = SingletonPrefab<MusicManager>.Instance.transform.Find("Music").GetComponent<AudioSource>();
        for (int i = 0; i < 3; i++)
        {
            // Tracks run 1 to 3, so 3 % 3 + 1 wraps to 1 while 1 gives 2; three passes cover each
            // step, the wrap included.
            int next = LastTrack() % 3 + 1;
            music.Stop();
            Shell.Run(1.1f);
            Assert.Equal(next, LastTrack());
            Assert.True(music.isPlaying);
        }
    }

    [Theory]
    [InlineData(true, 0.6f)]
    [InlineData(false, 0f)]
    public void NextMusicPlaysTheFollowingTrackNeverAboveTheVolumeFlagsLevel(bool on, float volume)
    {
        PlayerPrefsX.SetBool(SoundMusicManager.VOLUME_ON, on);
        var manager = SingletonPrefab<SoundMusicManager>.Instance;
        var music = manager.transform.Find("Music").GetComponent<AudioSource>();
        int next = LastTrack() % 3 + 1;
        manager.StartCoroutine(manager.NextMusic());
        // On each of 105 frames the fade must stay within 0 and the flag's level, and it must end
        // exactly at that level (0 when the flag is off).
        for (int i = 0; i < 105; i++)
        {
            Host.Step(Shell.Frame);
            Assert.InRange(music.volume, 0f, volume);
        }
        Assert.Equal(next, LastTrack());
        Assert.Equal(volume, music.volume);
    }
}
