/*
 * Pause popup that freezes game time while it is open and lets the player tune sensitivity. The
 * slider listener is registered once in Awake; it formats the value for display and saves it to
 * preferences on every change. Each button that leaves the window restores normal time before
 * closing. The menu and restart buttons also request a full-screen ad first.
 */
using UnityEngine;
using UnityEngine.UI;
using CyneVik.Ads;
using CyneVik;
using UnityEngine.SceneManagement;

public class PauseWindow : WindowPopup {

    [Space(10)]
    public Slider sensSlider;
    public Text sensValueText;

    private void Awake() {
        
        sensSlider.onValueChanged.AddListener((value) => {
            // Shows at most two decimals and drops trailing zeros, so 1.5 shows as 1.5, 0.333 as
            // 0.33 and 2 as 2.
            sensValueText.text = string.Format("{0:0.##}", value);
            PlayerPrefsX.SetFloat(Vars.SENSEVITY, value);
        });
    }

    public override void OpenWindow()
    {
        sensSlider.value = PlayerPrefsX.GetFloat(Vars.SENSEVITY, Vars.DEFAULT_SENSEVITY);
        Time.timeScale = 0f;
        base.OpenWindow();
    }

    public void Button_GoMenu()
    {
        AdManager.Instance.ShowFull(null, null);
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        Time.timeScale = 1f;
        CloseWindow();
        SceneManager.LoadScene(Vars.MAIN_MENU_SCENE_INDEX);
    }

    public void Button_RestartLevel()
    {
        AdManager.Instance.ShowFull(null, null);
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        Time.timeScale = 1f;
        CloseWindow();
        Singleton<LevelManager>.Instance.LoadSelectLevel();
    }

    public void Button_ResumeGame()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        Time.timeScale = 1f;
        CloseWindow();
        Singleton<GameManager>.Instance.ChangeState(GameState.Play);
    }
}
