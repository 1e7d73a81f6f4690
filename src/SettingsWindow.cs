/*
 * Settings popup with a sensitivity slider that saves each change to preferences, like the pause
 * window but without freezing time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CyneVik;

public class SettingsWindow : WindowPopup
{
	[Space(10)]
    public Slider sensSlider;
    public Text sensValueText;

    private void Awake() {
        
        sensSlider.onValueChanged.AddListener((value) => {
            sensValueText.text = string.Format("{0:0.##}", value);
            PlayerPrefsX.SetFloat(Vars.SENSEVITY, value);
        });
    }

    public override void OpenWindow()
    {
        sensSlider.value = PlayerPrefsX.GetFloat(Vars.SENSEVITY, Vars.DEFAULT_SENSEVITY);
        base.OpenWindow();
    }


    public void Button_Close()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        // Changes menu state only when a MenuManager instance is present, so closing still works
        // where none exists.
        if(Singleton<MenuManager>.Instance)
            Singleton<MenuManager>.Instance.ChangeState(MenuState.MainMenu);
    }
}
