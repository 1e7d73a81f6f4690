/*
 * Checks that booting leaves scene 1 active, counts one launch in the prefs, sets 60 fps, signs in
 * and shows the main menu window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void BootSignsInCountsTheLaunchAndOpensTheMenu()
    {
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, PlayerPrefs.GetInt(Vars.COUNT_STARTING_APP));
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Contains("Social: signed in", log);
        Assert.Contains("[MainMenuWindow]", Shell.Look());
    }
}
