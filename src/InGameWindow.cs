/*
 * In-game HUD popup. Opening it shows the one-based level number, so level index 0 reads "Level:
 * 1", and reveals the weapon and the indicator canvas. Closing it hides the weapon, and the pause
 * button closes it before switching to the Pause state.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameWindow : WindowPopup
{
    [Space(10)]
    public Text levelNumberText;


    public override void CloseWindow()
    {
        base.CloseWindow();

        Singleton<Gamefield>.Instance.playerController.ToggleWeaponVisible(false);
    }

    public override void OpenWindow()
    {
        levelNumberText.text = string.Format("Level: {0}", Singleton<LevelManager>.Instance.SelectedLevel + 1);
        Singleton<Gamefield>.Instance.playerController.ToggleWeaponVisible(true);
        Singleton<GameManager>.Instance.windows.canvasIndicator.SetActive(true);
        base.OpenWindow();
    }

    public void Button_PauseGame()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        Singleton<GameManager>.Instance.ChangeState(GameState.Pause);
    }

}
