/*
 * Drives the main menu scene as a returning player, on top of the preferences seeded by the
 * MenuTests constructor. Tests press buttons through Do, read the window tree from Shell.Look, and
 * check PlayerPrefs, mixer parameters, AudioListener and the collected log. Mixer and Items are
 * also used by MenuRuleTests to read mixer levels and level rows.
 */
using System.Linq;
using CyneVik.Ads;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Main menu, level select, settings, sound switches and free tickets, on the third launch with levels 1 and 2 finished (3 and 2 stars).</summary>
public class MenuTests : GameTest
{
    public MenuTests() : base(() =>
    {
        // Seeded at 2 because loading the menu raises the stored launch count by one, as
        // SecondLaunchMenuTests shows, so these tests run as the third launch.
        PlayerPrefs.SetInt(Vars.COUNT_STARTING_APP, 2);
        PlayerPrefs.SetInt(Vars.COUNT_COMPLETED_LEVELS, 2);
        // Star keys take the zero-based level index, so +0 is level 1 and +1 is level 2.
        PlayerPrefs.SetInt(Vars.STARS_LEVEL_INFO_PREFIX + 0, 3);
        PlayerPrefs.SetInt(Vars.STARS_LEVEL_INFO_PREFIX + 1, 2);
    })
    {
    }

    internal static float Mixer(string name)
    {
        // Reads an exposed parameter of the sound manager's mixer, in decibels.
        SingletonPrefab<SoundManager>.Instance.soundMixer.audioMixer.GetFloat(name, out float value);
        return value;
    }

    /// <summary>
    /// Strips the level-item path so level rows read as bare "Number: …" lines that expected text
    /// can match.
    /// </summary>
    internal static string Items() => Shell.Look().Replace("  LevelItem(Clone)/", "");

    [Fact]
    public void MainMenuShowsSocialByUrlAndRateUsOnTheThirdLaunchAndRunsEachLink()
    {
        Assert.Contains("buttons: Play, Facebook, VK, RateUs, Achievements, Leaderboard, Settings, Exit,", Shell.Look());
        log.Clear();
        // Twitter is absent from the button row, so its press is expected to log that nothing
        // could be pressed, while every other press logs one link or service call.
        Do("press Facebook", "press VK", "press Twitter", "press RateUs", "press Achievements", "press Leaderboard", "press Exit");
        // Lines starting with Sound or Play are filtered out so only the link and service calls
        // are compared, in order.
        Assert.Equal(new[]
        {
            "OpenURL: https://www.facebook.com/example.gallery", "OpenURL: https://vk.com/example.gallery", "Nothing to press: Twitter",
            "OpenURL: http://play.google.com/store/apps/details?id=com.example.shootinggallery",
            "Social: achievements shown", "Social: leaderboard shown", "Ad: exit ad shown", "Application.Quit",
        }, log.Where(l => !l.StartsWith("Sound") && !l.StartsWith("Play")));
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void LevelSelectPagesShowStatusesAndStarsAndStartsALevel()
    {
        Do("press Play");
        // Page one holds levels 1 to 3: seeded stars print as asterisks, level 3 is open with no
        // stars row, and the Pressed marker sits under page 1.
        Assert.Contains("Number: 1\nStars: ***\nStatus: finished\nNumber: 2\nStars: **\nStatus: finished\nNumber: 3\nStatus: open\n"
            + "  Paginator(Clone)/PageNumber: 1\n  Paginator(Clone)/Pressed: shown\n  Paginator(Clone)/PageNumber: 2\n", Items());
        Do("press NextPage");
        Assert.Contains("Number: 4\nStatus: locked\nNumber: 5\nStatus: locked\n"
            + "  Paginator(Clone)/PageNumber: 1\n  Paginator(Clone)/PageNumber: 2\n  Paginator(Clone)/Pressed: shown\n", Items());
        // Picking level 2 from page one loads build index 2 and shows its briefing.
        Do("press PrevPage", "press 2");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Contains("Mission: MISSION 2", Shell.Look());
    }

    [Fact]
    public void SettingsStoreSensitivityMuteSoundAndMusicAndCloseToTheMenu()
    {
        // Sound and Music presses each mute their channel to -80, and the slider value is both
        // stored and echoed beside the slider.
        Do("press Settings", "slide Sensitivity 2.5", "press Sound", "press Music");
        Assert.Equal(2.5f, PlayerPrefs.GetFloat(Vars.SENSEVITY));
        Assert.Equal(-80f, Mixer("soundVolume"));
        Assert.Equal(-80f, Mixer("musicVolume"));
        Assert.Contains("SensitivityValue: 2.5\n  Sound/Off: sound off\n  Music/Off: music off", Shell.Look());
        Do("press Close");
        Assert.DoesNotContain("[SettingsWindow]", Shell.Look());
        Assert.Contains("[MainMenuWindow]", Shell.Look());
    }

    [Fact]
    public void VolumeToggleSilencesTheListenerAndIsStored()
    {
        Do("press Volume");
        // Default 1 is passed so the assert holds only if 0 was actually written.
        Assert.Equal(0, PlayerPrefs.GetInt(SoundMusicManager.VOLUME_ON, 1));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Contains("Volume/Off: volume off", Shell.Look());
    }

    [Fact]
    public void FreeTicketIsGivenForAVideoRefusedWithoutOneAndCancelCloses()
    {
        // With a rewarded video ready, Accept adds one ticket, shown on the main menu as "1x", and
        // closes the window.
        Do("press FreeTickets", "press Accept");
        Assert.Equal(1, PlayerPrefs.GetInt(Vars.PLAYER_TICKETS));
        Assert.Contains("MainMenuWindow/Tickets: 1x", Shell.Look());
        Assert.DoesNotContain("[FreeTicketWindow]", Shell.Look());
        // With no video ready the window says so and hides Accept, so the ticket count stays at 1.
        AdManager.Instance.rewardedReady = false;
        Do("press FreeTickets", "press Accept");
        Assert.Contains("Description: Video is not available.", Shell.Look());
        Assert.Contains("Nothing to press: Accept", log);
        Assert.Equal(1, PlayerPrefs.GetInt(Vars.PLAYER_TICKETS));
        Do("press Cancel");
        Assert.DoesNotContain("[FreeTicketWindow]", Shell.Look());
    }
}

public class SecondLaunchMenuTests : GameTest
{
    /// <summary>
    /// Seeds the launch count at 1 so that loading the menu makes it 2.
    /// </summary>
    public SecondLaunchMenuTests() : base(() => PlayerPrefs.SetInt(Vars.COUNT_STARTING_APP, 1))
    {
    }

    [Fact]
    public void RateUsIsHiddenBeforeTheThirdLaunch()
    {
        // Reading back 2 shows the menu load counted this launch.
        Assert.Equal(2, PlayerPrefs.GetInt(Vars.COUNT_STARTING_APP));
        Assert.DoesNotContain("RateUs", Shell.Look());
    }
}
