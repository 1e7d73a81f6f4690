/*
 * Plays whole levels end to end: ShootingTest opens a level through the level select and aims at
 * targets from offsets printed by Shell.Look, and PlayTests uses it for the briefing, scoring,
 * pause, game-over and finish flows. Shoot parses each "drag dx dy" line, so it depends on Look
 * listing one offset per target on a single line with any markers after it. Touches are fed
 * through Host one phase per frame.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Plays levels as a player: picks them in the level select and fires at the targets that Look lists.</summary>
public abstract class ShootingTest : GameTest
{
    protected ShootingTest(Action before = null) : base(before)
    {
    }

    protected static Gamefield Field => Singleton<Gamefield>.Instance;
    protected static GameManager Game => Singleton<GameManager>.Instance;

    /// <summary>Unlocks level n (from 1), picks it in the level select and, unless told not to, starts it.</summary>
    protected void Play(int level, bool start = true)
    {
        // Raises the completed count to at least level − 1 so the level is open, never lowering a
        // higher seeded count.
        PlayerPrefs.SetInt(Vars.COUNT_COMPLETED_LEVELS, Math.Max(level - 1, PlayerPrefs.GetInt(Vars.COUNT_COMPLETED_LEVELS)));
        // Three levels fit on a page, so levels 4 and 5 need the second page; an empty string is
        // passed for each step not wanted.
        Do("press Play", level > 3 ? "press NextPage" : "", "press " + level, start ? "press Start" : "");
    }

    /// <summary>Turns onto the nearest standing target that Look lists (none marked skip), up pixels above
    /// its bullseye, until a shot goes off: a drag shorter than the drag threshold fires as a tap does.</summary>
    protected void Shoot(int up = 0, string skip = "(invulnerable)")
    {
        // Stops once a bullet is spent or after three tries: a drag at or past the threshold only
        // turns the view, so one try may turn onto the target and the next, now short, fires.
        for (int ammo = Field.leftAmmo, i = 0; i < 3 && Field.leftAmmo == ammo; i++)
        {
            // Offsets come from a fresh Look each try; a line "drag 120 -40" with up 25 becomes
            // (120, -15), and the shortest remaining offset wins. First throws if every line is
            // skipped.
            var aim = Regex.Matches(Shell.Look(), @"drag (-?\d+) (-?\d+)(.*)").Where(m => !m.Groups[3].Value.Contains(skip))
                .Select(m => new Vector2(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) + up)).OrderBy(d => d.magnitude).First();
            foreach (var (phase, delta) in new[] { (TouchPhase.Began, Vector2.zero), (TouchPhase.Moved, aim), (TouchPhase.Ended, Vector2.zero) })
            {
                Host.Touch(phase, Vector2.zero, delta);
                Host.Step(Shell.Frame);
            }
        }
    }
}

public class PlayTests : ShootingTest
{
    [Fact]
    public void BriefingShowsTheGoalsOfTheLevelWithTimeFrozenAndStartOpensTheHud()
    {
        // Without Start the level stays in its briefing, where time is stopped and the HUD goal
        // panels are hidden.
        Play(2, start: false);
        string look = Shell.Look();
        Assert.Contains("Mission: MISSION 2", look);
        Assert.Contains("Ammo/Count: 5x", look);
        Assert.Contains("Score/Count: 150", look);
        Assert.False(Game.windows.TargetWindow.TargetsTargetPanel.gameObject.activeSelf);
        Assert.False(Game.windows.TargetWindow.TimerTargetPanel.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Do("press Start");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("[HUD]", Shell.Look());
        Assert.Contains("InGameWindow/Level: Level: 2", Shell.Look());
    }

    [Fact]
    public void AHitScoresSpendsABulletShowsTheScoreWhileMovingTargetsAndTheClockRun()
    {
        Play(3);
        // The target under a DOTween path is the moving one; its position must change between
        // before and after the shot.
        var moving = UnityEngine.Object.FindObjectOfType<DOTweenPath>().GetComponentInChildren<Target>().transform;
        Vector3 was = moving.position;
        Shoot();
        Assert.True(Field.accuracyScore > 0);
        // Level three starts with eight bullets, so one shot leaves 7.
        Assert.Equal(7, Field.leftAmmo);
        Assert.Equal(Field.accuracyScore.ToString(), UnityEngine.Object.FindObjectOfType<FloatingText>().text.text);
        Assert.Contains(log, line => line.StartsWith("Sound: hit"));
        Assert.NotEqual(was, moving.position);
        Assert.InRange(Field.leftTime, 1f, 19.9f);
    }

    [Fact]
    public void PauseFreezesTheGameResumePlaysRestartReloadsTheLevelAndMenuLeavesIt()
    {
        Play(1);
        Shoot();
        // A tap while paused must not fire, so ammo stays at 5; after Resume a tap fires and
        // leaves 4.
        Do("press Pause", "tap");
        Assert.Contains("[PauseWindow]", Shell.Look());
        Assert.Equal((0f, 5), (Time.timeScale, Field.leftAmmo));
        Do("press Resume", "tap");
        Assert.Equal((1f, 4), (Time.timeScale, Field.leftAmmo));
        // Restart shows an interstitial and returns to the briefing with level one's six bullets
        // restored.
        Do("press Pause", "press Restart");
        Assert.Contains("Ad: interstitial shown", log);
        Assert.Equal((GameState.PreGame, 6), (Game.GameState, Field.leftAmmo));
        Do("press Start", "press Pause", "press Menu");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void MissingEveryBulletEndsTheGameATicketBuysThreeMoreAndWithoutOneContinueOffersTickets()
    {
        Play(1);
        PlayerPrefs.SetInt(Vars.PLAYER_TICKETS, 1);
        // Aiming 300 pixels down makes all six taps miss.
        Do("drag 0 300", "tap", "tap", "tap", "tap", "tap", "tap");
        Assert.Contains("Reason: Out of ammo", Shell.Look());
        // Continue spends the held ticket for three bullets; missing those too and pressing
        // Continue with no ticket offers the free-ticket window.
        Do("press Continue");
        Assert.Equal((GameState.Continue, 3, 0), (Game.GameState, Field.leftAmmo, PlayerPrefs.GetInt(Vars.PLAYER_TICKETS)));
        Do("tap", "tap", "tap", "press Continue");
        Assert.Equal(GameState.GameOver, Game.GameState);
        Assert.Contains("[FreeTicketWindow]", Shell.Look());
    }

    [Fact]
    public void FinishingLevelOneScoresRecordsUnlocksReportsAndLeadsToLevelTwo()
    {
        Play(1);
        Shoot();
        Shoot();
        Shoot();
        // The expected total is 150 for the three bullets left, plus the accuracy score, plus 200
        // for the new record.
        int accuracy = Field.accuracyScore, total = 150 + accuracy + 200;
        string look = Shell.Look();
        Assert.Contains("Ammo/Score: 150", look);
        Assert.Contains($"Accuracy/Score: {accuracy}", look);
        Assert.Contains($"Total: +{total}", look);
        Assert.Contains("Record: +200 (next rang)", look);
        // Only the middle star object is active for a two-star result, matching the two stars
        // stored for level index 0.
        Assert.Equal(new[] { false, true, false }, Game.windows.FinishWindow.stars.Select(s => s.activeSelf));
        Assert.Contains("Click4Offer event: level1", log);
        Assert.Contains($"Social: score {total} reported to LEADERBOARD_ID_0", log);
        Assert.Equal((1, 2), (PlayerPrefs.GetInt(Vars.COUNT_COMPLETED_LEVELS), LevelManager.GetStarsForLevel(0)));
        // Next leads straight to level two's briefing.
        Do("press Next");
        Assert.Contains("Mission: MISSION 2", Shell.Look());
    }
}
