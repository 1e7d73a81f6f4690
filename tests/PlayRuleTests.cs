/*
 * Checks play rules one component at a time; each nested class is a ShootingTest that opens a
 * level with Play and fires with Shoot. Assertions read the Gamefield and GameManager singletons,
 * the game-over and finish windows through Shell.Look, and PlayerPrefs. The up argument to Shoot
 * is pixels above a target's bullseye, which TargetRules ties to score: 0 scores 100 and 25 scores
 * 10.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The rules of play, grouped by the class that keeps them.</summary>
public static class PlayRuleTests
{
    public class GameOverRules : ShootingTest
    {
        // A ticket is held, so only the failure decides whether the continue is offered.
        public GameOverRules() : base(() => PlayerPrefs.SetInt(Vars.PLAYER_TICKETS, 1))
        {
        }

        [Fact]
        public void TimeRunningOutIsTimeIsOverWithAContinueForBulletsAndSeconds()
        {
            Play(3);
            // Twenty-one seconds outlast level three's clock, which PlayTests finds below 20
            // seconds after one shot.
            Do("wait 21");
            string look = Shell.Look();
            Assert.Contains("Reason: Time is over", look);
            Assert.Contains("Bonus: (+3 bullets +30 sec)", look);
            // A time-out with a ticket held offers the continue, which adds 3 bullets and 30
            // seconds.
            Assert.Contains("Active: continue", look);
        }

        [Fact]
        public void EveryCountingTargetDownUnderTheScoreGoalIsConditionsNotMetWithoutContinue()
        {
            Play(2);
            // Two hits 25 pixels off score 10 each, so level two's 150-point goal is out of reach
            // once both counting targets are down.
            Shoot(25);
            Shoot(25);
            Assert.InRange(Field.accuracyScore, 1, 149);
            string look = Shell.Look();
            Assert.Contains("Reason: Сonditions are not met", look);
            Assert.Contains("Passive: no continue", look);
            // Continue is passive here, so pressing it keeps GameOver and spends no ticket.
            Do("press Continue");
            Assert.Equal((GameState.GameOver, 1), (Game.GameState, PlayerPrefs.GetInt(Vars.PLAYER_TICKETS)));
        }

        [Fact]
        public void AFallingTargetReachingTheGroundIsTheGoalDisappearedWithoutContinue()
        {
            Play(4);
            // Level four's falling target reaches the ground within six seconds, and that failure
            // offers no continue even with a ticket held.
            Do("wait 6");
            string look = Shell.Look();
            Assert.Contains("Reason: The goal disappeared", look);
            Assert.Contains("Passive: no continue", look);
        }

        [Fact]
        public void NoFailureTypeThrowsOnOpening()
        {
            Play(1);
            // The game-over window has no reason for None and throws when opened with it.
            Game.GameFailedType = GameFailedType.None;
            Assert.Throws<ArgumentOutOfRangeException>(() => Game.windows.GameOverWindow.OpenWindow());
        }
    }

    public class GamefieldRules : ShootingTest
    {
        [Fact]
        public void WithoutTargetsOrScoreGoalTheLevelIsFinishedOnlyWhenEveryCountingTargetIsDown()
        {
            // Level three has two counting targets and neither a target count nor a score goal, so
            // play goes on after the first hit and finishes on the second.
            Play(3);
            Shoot();
            Assert.Equal(GameState.Play, Game.GameState);
            Shoot();
            Assert.Equal(GameState.Finish, Game.GameState);
        }

        [Fact]
        public void StarsRiseAtEachThreshold()
        {
            Play(1);
            // Level one's thresholds: 299 gives one star, 300 and 599 give two, 600 and above give
            // three.
            Assert.Equal(new[] { 1, 2, 2, 3, 3 }, new[] { 299, 300, 599, 600, 5000 }.Select(Field.GetCountStars));
        }

        [Fact]
        public void ANotCountedTargetScoresButDoesNotCountTowardsTheTargetsGoal()
        {
            Play(5);
            // Skipping "none" excludes nothing, so the nearest target is shot whether counted or
            // not; the second shot then must take a counted one.
            Shoot(skip: "none");
            Shoot(skip: "(not counted)");
            // One hit scores at most 100, so a score above 100 shows both hits scored while only
            // one counted.
            Assert.Equal((1, GameState.Play), (Field.hitTotalTargets, Game.GameState));
            Assert.InRange(Field.accuracyScore, 101, 200);
        }
    }

    public class TargetRules : ShootingTest
    {
        [Theory]
        [InlineData(0, 100, TypeShot.High)]
        [InlineData(25, 10, TypeShot.Normal)]
        public void AHitScoresByItsDistanceFromTheBullseyeAndIsGradedSo(int up, int score, TypeShot grade)
        {
            Play(1);
            Shoot(up);
            var text = UnityEngine.Object.FindObjectOfType<FloatingText>();
            // The floating text must show the same number that was added to the score, coloured
            // for a top-grade hit only at the bullseye.
            Assert.Equal((score, score.ToString()), (Field.accuracyScore, text.text.text));
            Assert.Equal(grade == TypeShot.High ? text.colorsText.MaxScoreTextColor : text.colorsText.UsualTextColor, text.text.color);
        }

        [Fact]
        public void AnInvulnerableTargetTakesNoHit()
        {
            Play(2);
            // Level two's nearest target is invulnerable; the shot spends one of its five bullets
            // and scores nothing.
            Shoot(skip: "none");
            Assert.Equal((4, 0), (Field.leftAmmo, Field.accuracyScore));
            Assert.Contains("(invulnerable)", Shell.Look());
        }

        [Fact]
        public void ATargetThatIsDownTakesNoSecondHit()
        {
            Play(1);
            Shoot();
            // Lying down it is lower and nearer: turn onto it, and make sure the next shot meets it.
            Do("drag 0 -100");
            var view = Field.playerController.transform;
            Assert.True(Physics.Raycast(view.position, view.forward, out RaycastHit hit) && hit.collider.GetComponentInParent<Target>().isDown);
            // The tap still spends a bullet, leaving 4 of 6, but the downed target adds no score
            // and plays no second hit sound.
            Do("tap");
            Assert.Equal((4, 100), (Field.leftAmmo, Field.accuracyScore));
            Assert.Single(log, line => line.StartsWith("Sound: hit"));
        }
    }

    public class PlayerControllerRules : ShootingTest
    {
        [Fact]
        public void TheDragTurnScalesWithTheStoredSensitivity()
        {
            Play(1);
            // Stored after the level starts, so the expected angles show the controller reads
            // sensitivity when the drag happens.
            PlayerPrefs.SetFloat(Vars.SENSEVITY, 2f);
            Do("drag 50 0");
            Assert.Contains("Target left 10.0°, down 8.5°", Shell.Look());
        }

        [Fact]
        public void ATapOverTheUiFiresNothing()
        {
            Play(1);
            // A touch over the UI, begun and ended without movement, must not fire; a frame after
            // each phase lets the controller see it.
            Host.Touch(TouchPhase.Began, Vector2.zero, Vector2.zero, overUI: true);
            Host.Step(Shell.Frame);
            Host.Touch(TouchPhase.Ended, Vector2.zero, Vector2.zero, overUI: true);
            Host.Step(Shell.Frame);
            Assert.Equal(6, Field.leftAmmo);
        }

        [Fact]
        public void ADragAsLongAsTheDragThresholdDoesNotFireAndAShorterOneDoes()
        {
            Play(1);
            int threshold = EventSystem.current.pixelDragThreshold;
            // A drag exactly at the threshold only turns the view; one pixel shorter counts as a
            // tap and spends a bullet.
            Do($"drag {threshold} 0");
            Assert.Equal(6, Field.leftAmmo);
            Do($"drag 0 {threshold - 1}");
            Assert.Equal(5, Field.leftAmmo);
        }
    }

    public class FinishRules : ShootingTest
    {
        /// <summary>Plays level 1 to its end, hitting each target up pixels above its bullseye.</summary>
        void FinishLevelOne(int up)
        {
            // Level one has three counting targets, so three hits finish it.
            Shoot(up);
            Shoot(up);
            Shoot(up);
            Assert.Equal(GameState.Finish, Game.GameState);
        }

        [Fact]
        public void ABetterRunAddsOnlyTheDifferenceAndTheBonusForNewStars()
        {
            Play(1);
            FinishLevelOne(25);
            // The first run's stored level score is the baseline a better run must beat.
            int before = LevelManager.GetScoreForLevel(0);
            Do("press Restart", "press Start");
            FinishLevelOne(0);
            // A better run adds its score increase plus 200 for a new star rank; the stored total
            // then equals before plus gain because the first run added exactly its level score.
            int gain = LevelManager.GetScoreForLevel(0) - before + 200;
            string look = Shell.Look();
            Assert.Contains($"Total: +{gain}", look);
            Assert.Contains("Record: +200 (next rang)", look);
            Assert.Equal(before + gain, PlayerPrefs.GetInt(Vars.TOTAL_PLAYER_SCORE));
        }

        [Fact]
        public void AWorseRunAddsNothing()
        {
            Play(1);
            FinishLevelOne(0);
            int total = PlayerPrefs.GetInt(Vars.TOTAL_PLAYER_SCORE);
            Do("press Restart", "press Start");
            // A run below the stored record adds 0 to the total and hides the record row.
            FinishLevelOne(25);
            Assert.Contains("Total: +0", Shell.Look());
            Assert.False(Game.windows.FinishWindow.recordText.gameObject.activeSelf);
            Assert.Equal(total, PlayerPrefs.GetInt(Vars.TOTAL_PLAYER_SCORE));
        }

        [Fact]
        public void TheLastLevelOffersNoNextLevel()
        {
            Play(5);
            // Level five finishes once both counting targets are down; as the last level it hides
            // the next-level button.
            Shoot(skip: "(not counted)");
            Shoot(skip: "(not counted)");
            Assert.Equal(GameState.Finish, Game.GameState);
            Assert.False(Game.windows.FinishWindow.nextLevelButton.activeSelf);
        }

        [Fact]
        public void TheScoreRowOfAScoreGoalShowsOnlyTheExcess()
        {
            Play(2);
            Shoot();
            Shoot();
            // Level two's 150-point goal is subtracted, so the row shows only the score above it.
            Assert.Contains($"Accuracy/Score: {Field.accuracyScore - 150}", Shell.Look());
        }
    }
}
