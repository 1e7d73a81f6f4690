/*
 * Pre-level briefing popup. On open it reads the selected level's goals from LevelManager, shows
 * the mission title and one panel per goal, and freezes time. Start resumes play and Menu loads
 * the main menu scene; both restore the time scale first.
 */
using CyneVik;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TargetWindow : WindowPopup
{
    [Header("Target window")]
    public Text titleMission;
    public TargetPanel AmmoTargetPanel;
    public TargetPanel TargetsTargetPanel;
    public TargetPanel TimerTargetPanel;
    public TargetPanel ScoreTargetPanel;

    public override void OpenWindow()
    {
        LevelData_New currentLevelData = Singleton<LevelManager>.Instance.SelectedLevelData;

        // The level index is zero-based, so index 0 shows as MISSION 1.
        titleMission.text = "MISSION " + (Singleton<LevelManager>.Instance.SelectedLevel + 1);
        AmmoTargetPanel.ShowIfNeed(currentLevelData.ammo);
        TargetsTargetPanel.ShowIfNeed(currentLevelData.targets);
        TimerTargetPanel.ShowIfNeed(currentLevelData.time);
        ScoreTargetPanel.ShowIfNeed(currentLevelData.score);
        Time.timeScale = 0;
        base.OpenWindow();
    }

    public void Button_GoMenu()
    {
        // The time scale persists across scene loads, so it has to be reset before leaving.
        Time.timeScale = 1f;
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        SceneManager.LoadScene(Vars.MAIN_MENU_SCENE_INDEX);
    }

    public void Button_Start()
    {
        Time.timeScale = 1f;
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        Singleton<GameManager>.Instance.ChangeState(GameState.Play);

    }

}
