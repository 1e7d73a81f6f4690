/*
 * Main menu popup that sends button presses to other menu states, to external links and to
 * game-service screens. On open it shows the Facebook, VK and Twitter buttons only when
 * GameConstructor holds a non-empty URL for each, and it shows the rate button once the app has
 * been started enough times. Play and Settings close this window before asking MenuManager to
 * change state. Every button except the rate button plays the click sound first.
 */
using UnityEngine;
using UnityEngine.UI;
using CyneVik.Utils;
using CyneVik;
using CyneVik.GameConstructor;

public class MainMenuWindow : WindowPopup
{
    public GameObject fb;
    public GameObject vk;
    public GameObject twitter;
    public GameObject rateUsButton;
    /// <summary>
    /// Launch count at which the rate button appears; with the default of 3, counts 0 to 2 hide it
    /// and 3 or more show it.
    /// </summary>
    public int startingAppForRateUS = 3;

    public override void OpenWindow()
    {
        base.OpenWindow();
        fb.SetActive(!string.IsNullOrEmpty(SingletonPrefab<GameConstructor>.Instance.facebookUrl));
        vk.SetActive(!string.IsNullOrEmpty(SingletonPrefab<GameConstructor>.Instance.vkUrl));
        twitter.SetActive(!string.IsNullOrEmpty(SingletonPrefab<GameConstructor>.Instance.twitterUrl));
        // Falls back to 0 when no launch count is stored, so the rate button stays hidden in that
        // case.
        int startingApp = PlayerPrefsX.GetInt(Vars.COUNT_STARTING_APP,0);
        rateUsButton.SetActive(startingApp>=startingAppForRateUS);

    }

    public void Buttton_Play()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        Singleton<MenuManager>.Instance.ChangeState(MenuState.SelectLevel);
    }
    public void Button_VK()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
		Application.OpenURL(SingletonPrefab<GameConstructor>.Instance.vkUrl);
    }
	public void Button_RateUs()
	{
		// Opens the Play Store page for this app, built from Application.identifier.
		Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.identifier);
	}
    public void Button_Facebook()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
		Application.OpenURL(SingletonPrefab<GameConstructor>.Instance.facebookUrl);
    }
    public void Button_Twitter()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
		Application.OpenURL(SingletonPrefab<GameConstructor>.Instance.twitterUrl);
    }
    public void Button_ShowAchievments()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        GpGames.ShowAchievementsUI();
    }

    public void Button_ShowLeaderBoard()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        GpGames.ShowLeaderboardUI(0);
    }
    public void Button_Settings()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        Singleton<MenuManager>.Instance.ChangeState(MenuState.Settings);
    }
    public void Button_Exit()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CyneVik.Ads.AdManager.Instance.ShowBeforeExit();
    }
}
