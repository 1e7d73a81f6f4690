/*
 * Pins menu-side rules against the live objects of the loaded scene: level status, clamping,
 * next-level and scene mapping, refused menu state changes, the level-select pager and its stored
 * page, ticket and total-score bookkeeping, and the mixer levels behind music and sound. Each test
 * drives the game through text commands passed to Do or by calling a component directly. It then
 * compares Shell.Look snapshots, PlayerPrefs values or the collected log. Tests that change scenes
 * advance frames before asserting, because a Unity scene load only takes effect on a later frame.
 */
using CyneVik.Ads;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelManagerRuleTests : GameTest
{
    /// <summary>
    /// Looked up on each use rather than cached, so every access finds the LevelManager of
    /// whichever scene is loaded at that moment.
    /// </summary>
    static LevelManager Levels => Object.FindObjectOfType<LevelManager>();

    [Theory]
    [InlineData(1, StatusLevel.FINISHED)]
    [InlineData(2, StatusLevel.AVAIBLE)]
    [InlineData(3, StatusLevel.BLOCKED)]
    public void LevelStatusFollowsTheFinishedCount(int level, StatusLevel status)
    {
        // With two levels finished, zero-based index 1 lies below the count and reads finished,
        // index 2 equals it and is open, and index 3 lies beyond it and is blocked.
        Levels.CurrentLevelsFinished = 2;
        Assert.Equal(status, Levels.GetLevelStatus(level));
    }

    [Theory]
    [InlineData(-1, 0, 0)]
    [InlineData(9, 4, 5)]
    public void SelectedLevelAndFinishedCountAreClampedToTheLevels(int value, int selected, int finished)
    {
        // The same value is clamped to different ranges: -1 becomes 0 for both, but 9 becomes 4
        // for the selected index and 5 for the finished count, since the last index is 4 while the
        // count can reach all five levels.
        Levels.SelectedLevel = value;
        Levels.CurrentLevelsFinished = value;
        Assert.Equal(selected, Levels.SelectedLevel);
        Assert.Equal(finished, Levels.CurrentLevelsFinished);
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(4, 4)]
    public void NextLevelOfTheLastLevelIsItself(int selected, int next)
    {
        // Index 1 advances to 2; index 4, the last, has no successor and NextLevel returns 4
        // again.
        Levels.SelectedLevel = selected;
        Assert.Equal(next, Levels.NextLevel);
    }

    [Theory]
    [InlineData(4, 0)]
    [InlineData(2, 1)]
    public void LevelsShareAScenePerTwoAndWrapOverTheLevelScenes(int level, int scene)
    {
        // Index 4 maps to scene 0 and index 2 to scene 1; the loaded build index is the scene
        // number plus 2, so 2 and 3 here.
        Levels.SelectedLevel = level;
        Assert.Equal(scene, Levels.GetSceneIndex());
        Levels.LoadSelectLevel();
        // One frame lets the pending scene load become the active scene before its build index is
        // read.
        Shell.Run(Shell.Frame);
        Assert.Equal(scene + 2, SceneManager.GetActiveScene().buildIndex);
    }
}

public class MenuRuleTests : GameTest
{
    [Theory]
    [InlineData("press Settings", MenuState.SelectLevel, MenuState.Settings)]
    [InlineData("wait 0", MenuState.Play, MenuState.MainMenu)]
    public void RefusedMenuMovesKeepTheStateAndWindows(string command, MenuState asked, MenuState kept)
    {
        // "press Settings" puts the menu in Settings and "wait 0" leaves it in MainMenu; from each
        // of these the asked state is refused.
        Do(command);
        var menu = Object.FindObjectOfType<MenuManager>();
        // The snapshot taken before the refused call must equal the one after it, so the call
        // opened and closed no window.
        string look = Shell.Look();
        menu.ChangeState(asked);
        Assert.Equal(kept, menu.MenuState);
        Assert.Equal(look, Shell.Look());
    }

    [Fact]
    public void AskingForTheCurrentStateReopensNothing()
    {
        var menu = Object.FindObjectOfType<MenuManager>();
        // The window is closed without going through the manager; since MainMenu is already the
        // state, ChangeState must not reopen it.
        menu.windows.MainMenuWindow.CloseWindow();
        menu.ChangeState(MenuState.MainMenu);
        Assert.DoesNotContain("[MainMenuWindow]", Shell.Look());
    }

    [Theory]
    [InlineData(false, "\nNumber: 1", "Paginator(Clone), NextPage, Back")]
    [InlineData(true, "\nNumber: 4", "Paginator(Clone), PrevPage, Back")]
    public void PageButtonsAtTheEndsStayOnTheirPage(bool last, string item, string buttons)
    {
        Do("press Play");
        if (last) Do("press NextPage");
        var window = Object.FindObjectOfType<SelectLevelWindow>();
        // Called on the window directly because at either end the Look line lists only the
        // opposite page button, so a press command could not reach it.
        if (last) window.Button_NextPage(); else window.Button_PrevPage();
        // Items strips the level-item path, so a leading newline matches only level rows and never
        // the paginator's prefixed PageNumber rows.
        Assert.Contains(item, MenuTests.Items());
        Assert.Contains(buttons, Shell.Look());
        Assert.Equal(last ? 1 : 0, PlayerPrefs.GetInt(Vars.SELECTED_PAGE));
    }

    [Fact]
    public void SelectedPageIsStoredAndRestoredOnTheNextMenuLoad()
    {
        Do("press Play", "press NextPage");
        Assert.Equal(1, PlayerPrefs.GetInt(Vars.SELECTED_PAGE));
        // Build index 1 is the menu scene; reloading it rebuilds the level select from the stored
        // page, which after one NextPage is 1 and shows level 4.
        SceneManager.LoadScene(1);
        Do("wait 0.1", "press Play");
        Assert.Contains("\nNumber: 4", MenuTests.Items());
    }

    [Fact]
    public void AStoredPagePastTheLastOpensTheLastPage()
    {
        // Stored page 5 lies beyond the two pages; the level select opens on the second one and
        // PrevPage still reaches the first.
        PlayerPrefs.SetInt(Vars.SELECTED_PAGE, 5);
        SceneManager.LoadScene(1);
        Do("wait 0.1", "press Play");
        Assert.Contains("\nNumber: 4", MenuTests.Items());
        Do("press PrevPage");
        Assert.Contains("\nNumber: 1", MenuTests.Items());
    }

    [Fact]
    public void ClaimingMoreTicketsThanHeldLeavesNone()
    {
        // 2 held and 1 claimed leaves 1; claiming 2 more stores 2 − 1 − 2 = −1, which HasTickets
        // reports as none.
        PlayerScoreManager.AddTickets(2);
        PlayerScoreManager.ClaimTickets(1);
        Assert.True(PlayerScoreManager.HasTickets());
        PlayerScoreManager.ClaimTickets(2);
        Assert.False(PlayerScoreManager.HasTickets());
        Assert.Equal(-1, PlayerPrefs.GetInt(Vars.PLAYER_TICKETS));
    }

    [Fact]
    public void TotalScoreSendsTheThousandEventOnceAndReportsEachTotal()
    {
        // Cleared so the expected list holds only what these three calls log.
        log.Clear();
        // Running totals are 600, 1100 and 1200; only the second crosses 1000, and its event line
        // is logged before that total's leaderboard report.
        PlayerScoreManager.AddTotalPlayerScore(600);
        PlayerScoreManager.AddTotalPlayerScore(500);
        PlayerScoreManager.AddTotalPlayerScore(100);
        Assert.Equal(new[]
        {
            "Social: score 600 reported to LEADERBOARD_ID_0", "Click4Offer event: reached1000",
            "Social: score 1100 reported to LEADERBOARD_ID_0", "Social: score 1200 reported to LEADERBOARD_ID_0",
        }, log);
    }

    [Fact]
    public void UnwatchedVideoGivesNoTicketButClosesAndRefreshesTheGameOver()
    {
        // Six taps spend level one's six bullets; with no ticket held, Continue then opens the
        // free-ticket window.
        Do("press Play", "press 1", "press Start", "tap", "tap", "tap", "tap", "tap", "tap", "wait 1", "press Continue");
        // A ticket granted now, before Accept, is what makes the game over's continue button
        // active once the window closes.
        PlayerScoreManager.AddTickets(1);
        // A rewarded video reported as not watched must leave the count at the 1 just added.
        AdManager.Instance.rewardedWatched = false;
        Do("press Accept");
        Assert.Equal(1, PlayerPrefs.GetInt(Vars.PLAYER_TICKETS));
        Assert.DoesNotContain("[FreeTicketWindow]", Shell.Look());
        Assert.Contains("Continue/Active: continue", Shell.Look());
    }

    [Fact]
    public void MusicIsAudibleOnlyInTheMenuScene()
    {
        // -15 is the menu music level and -80 dB is the mixer's floor, used as silence once level
        // 1 is loaded.
        Assert.Equal(-15f, MenuTests.Mixer("musicVolume"));
        Do("press Play", "press 1");
        Assert.Equal(-80f, MenuTests.Mixer("musicVolume"));
    }

    [Theory]
    [InlineData(1, -80f, "Sound/Off: sound off")]
    [InlineData(2, -1f, "Sound/On: sound on")]
    public void SoundSwitchInTheGameWritesTheMixerAndRefreshesItsToggle(int presses, float volume, string view)
    {
        // The Sound switch pressed here is the one on the in-game pause window; one press mutes to
        // -80, a second restores -1, and the toggle label follows each time.
        Do("press Play", "press 1", "press Start", "press Pause");
        for (int i = 0; i < presses; i++) Do("press Sound");
        Assert.Equal(volume, MenuTests.Mixer("soundVolume"));
        Assert.Contains(view, Shell.Look());
    }
}
