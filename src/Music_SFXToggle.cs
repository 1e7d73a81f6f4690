/*
 * Music on/off button. ToggleMusic flips the saved MUSIC_ON flag, which defaults to on, and has
 * MusicManager reapply it. MusicManager then calls UpdateView on every registered toggle to show
 * the matching part.
 */
using UnityEngine;

public class Music_SFXToggle : MonoBehaviour
{
    public GameObject activePart;
    public GameObject inactivePart;

    public void ToggleMusic()
    {
        var value = PlayerPrefsX.GetBool(Vars.MUSIC_ON, true);
        value = !value;

        PlayerPrefsX.SetBool(Vars.MUSIC_ON, value);

        SingletonPrefab<MusicManager>.Instance.UpdateMusicStatus();
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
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
