/*
 * Sound on/off button. ToggleSound flips the saved SOUND_ON flag, which defaults to on, and has
 * SoundManager reapply it and refresh all toggles through UpdateView. The click plays only when
 * sound has just been turned on.
 */
using UnityEngine;

public class Sound_SFXToggle : MonoBehaviour
{
    public GameObject activePart;
    public GameObject inactivePart;

    public void ToggleSound()
    {
        var value = PlayerPrefsX.GetBool(Vars.SOUND_ON, true);
        value = !value;

        PlayerPrefsX.SetBool(Vars.SOUND_ON, value);

        SingletonPrefab<SoundManager>.Instance.UpdateSoundStats();
        if (value) SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
    }

    public void UpdateView(bool isOn)
    {
        if (isOn)
        {
            activePart.SetActive(true);
            inactivePart.SetActive(false);
        }
        else
        {
            activePart.SetActive(false);
            inactivePart.SetActive(true);
        }
    }
}
