/*
 * On/off toggle for VOLUME_ON. It shows the flag through two parts, and when flipped it saves the
 * flag and has SoundMusicManager reapply volumes and play a click.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class SoundMusic_SFXToggle : MonoBehaviour
{
	public GameObject activePart, inactivePart;

	Toggle _toggle;
	
	void Start()
	{
        _toggle = GetComponent<Toggle>();
        // isOn is set before the listener is added, so loading the saved value does not save it
        // back or play a click.
        _toggle.isOn = PlayerPrefsX.GetBool(SoundMusicManager.VOLUME_ON, true);

        UpdateView(_toggle.isOn, false);
        _toggle.onValueChanged.AddListener(Toggle);
    }

	public void UpdateView(bool isOn, bool changeValue = true)
	{
		if (isOn) 
		{
			activePart.SetActive (true);
			inactivePart.SetActive (false);
		} 
		else 
		{
			activePart.SetActive (false);
			inactivePart.SetActive (true);
		}

        if (changeValue)
        {
            // UpdateView can arrive from SoundMusicManager before Start has cached the Toggle.
            if (_toggle == null) _toggle = GetComponent<Toggle>();
            _toggle.isOn = isOn;
        }
	}

	void Toggle(bool isOn)
	{
		UpdateView (isOn);

		PlayerPrefsX.SetBool (SoundMusicManager.VOLUME_ON, isOn);

        // Volumes are applied before the click, so the click is muted when the flag turns off.
        SingletonPrefab<SoundMusicManager>.Instance.UpdateVolumeStats();
        SingletonPrefab<SoundMusicManager>.Instance.PlayMenuClickSound();
	}
}
