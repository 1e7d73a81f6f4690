using System;
using System.Collections.Generic;
using CyneVik.Ads;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world and boots the game to the menu, as the start does.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> log = new List<string>();

    static GameTest() => Scenes.Register();

    protected GameTest(Action before = null)
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        AdManager.Instance.rewardedReady = AdManager.Instance.rewardedWatched = true;
        Host.Log = log.Add;
        before?.Invoke();
        Shell.Boot();
    }

    /// <summary>An exception that the engine caught and logged fails the test.</summary>
    public void Dispose() => Assert.DoesNotContain(log, line => line.StartsWith("Exception"));

    protected void Do(params string[] commands)
    {
        foreach (var command in commands) Shell.Execute(command);
    }
}
