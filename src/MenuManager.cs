/*
 * Menu state machine. ChangeState opens the windows for a new state only when the move is allowed.
 * Start enters MainMenu and refreshes the sound and music managers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CyneVik.Utils;

using CyneVik.Tir3D;

public class MenuManager : Singleton<MenuManager>
{
	public MenuState MenuState;

	public MenuWindows windows;

	public Sound_SFXToggle[] SoundSfxToggles;
	public Music_SFXToggle[] MusicSfxToggles;

	public void Start()
	{
		ChangeState (MenuState.MainMenu);

		SingletonPrefab<SoundManager>.Instance.UpdateSoundStats ();
		SingletonPrefab<MusicManager>.Instance.UpdateMusicStatus ();
	}

	public void ChangeState(MenuState state)
	{
		// A request for the current state, or a move that is not allowed, is ignored without
		// feedback.
		if (MenuState != state) 
		{
			if (CanChangeState (state)) 
			{
				MenuState = state;

				switch (MenuState) 
				{
					case MenuState.None: 
						{
							break;
						}
					case MenuState.MainMenu:
						{
							windows.BackgroundWindow.OpenWindow ();
							windows.MainMenuWindow.OpenWindow ();

							break;
						}
					case MenuState.SelectLevel:
						{
							windows.BackgroundWindow.OpenWindow();
							windows.SelectLevelWindow.OpenWindow ();
							break;
						}
					case MenuState.Settings: 
						{
							// Settings opens only its own window; the background window is not
							// reopened.
							windows.SettingsWindow.OpenWindow();
							break;
						}
					case MenuState.Play:
						{
							break;
						}
				}
			}
		}
	}

	private bool CanChangeState(MenuState state)
	{
		// From None any move is allowed. Play has no allowed move out, so once in Play this
		// manager changes state no more.
		return MenuState == MenuState.None ||
		MenuState == MenuState.MainMenu && (state == MenuState.SelectLevel || state == MenuState.Settings) ||
		MenuState == MenuState.SelectLevel && (state == MenuState.Play || state == MenuState.MainMenu) ||
		MenuState == MenuState.Settings && state == MenuState.MainMenu;
	}
}
