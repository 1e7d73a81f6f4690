/*
 * Holds the level scene's state and opens the window that belongs to each new state. Start enters
 * PreGame, then applies the saved sound and music settings. Repeating the current state does
 * nothing. Play and Continue share the in-game window. GameOver and Finish close it, play their
 * sound and then open their result window.
 */
using UnityEngine;

/// <summary>
/// Game scene state machine: ChangeState opens the windows of a new state.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public GameState GameState;

    public GameWindows windows;

    public Sound_SFXToggle[] SoundSfxToggles;
    public Music_SFXToggle[] MusicSfxToggles;

    public GameFailedType GameFailedType;

    public void Start()
    {
        ChangeState(GameState.PreGame);

        SingletonPrefab<SoundManager>.Instance.UpdateSoundStats();
        SingletonPrefab<MusicManager>.Instance.UpdateMusicStatus();
    }

    public void ChangeState(GameState state)
    {
        // The windows close themselves before asking for the next state.
        if (GameState != state)
        {
            // The state is stored before any window opens, so code running during the switch
            // already sees the new value.
            GameState = state;

            switch (GameState)
            {
                case GameState.PreGame:
                    windows.TargetWindow.OpenWindow();
                    break;
                case GameState.Play:
                case GameState.Continue:
                    windows.InGameWindow.OpenWindow();
                    break;
                case GameState.Pause:
                    windows.PauseWindow.OpenWindow();
                    break;
                case GameState.GameOver:
                    windows.InGameWindow.CloseWindow();
                    SingletonPrefab<SoundManager>.Instance.PlayGameOverSound();
                    windows.GameOverWindow.OpenWindow();
                    break;
                case GameState.Finish:
                    windows.InGameWindow.CloseWindow();
                    SingletonPrefab<SoundManager>.Instance.PlayFinishSound();
                    windows.FinishWindow.OpenWindow();
                    break;
            }
        }
    }
}
