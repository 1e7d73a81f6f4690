/*
 * Persistent music player. Awake creates a child AudioSource routed to the music mixer and applies
 * the saved on/off setting. Start plays a random clip from the GameConstructor list and then
 * checks once per second, moving to the next clip whenever the source has stopped. Whatever the
 * setting, the mixer is muted outside the main menu scene. NextMusic, FadeIn and FadeOut ramp the
 * volume of currentAudoSourceMusic over duratuinFaderEffect seconds.
 */
using System.Collections;
using UnityEngine;

public class MusicManager : SingletonPrefab<MusicManager>
{
    public UnityEngine.Audio.AudioMixerGroup musicMixer;
    private AudioSource m_audioSourceMain;
    private AudioSource currentAudoSourceMusic;
    private int currentIndexTrack;
    private int currentIndex;
    public float duratuinFaderEffect = 0.3f;

    protected override void Awake()
    {
        base.Awake();

        // Integer Random.Range excludes its upper bound, so the index is 0 to Length-1. This
        // counter is used only by NextMusic, while Start draws its own currentIndex.
        currentIndexTrack = Random.Range(0, SingletonPrefab<CyneVik.GameConstructor.GameConstructor>.Instance.musicGame.Length);

        m_audioSourceMain = SoundManager.NewAudioSource(gameObject, "Music",          //The audio go
            500, 500,  //Distances
            1, SingletonPrefab<CyneVik.GameConstructor.GameConstructor>.Instance.musicGame[currentIndexTrack], true, true, true, false);     //Volume/Clip


        m_audioSourceMain.enabled = true;  //Music source will play forever when the scene is loaded
        m_audioSourceMain.outputAudioMixerGroup = musicMixer;

        SetMainMusic();
    }

    void Start()
    {
        currentIndex = Random.Range(0, SingletonPrefab<CyneVik.GameConstructor.GameConstructor>.Instance.musicGame.Length);

        m_audioSourceMain.clip = SingletonPrefab<CyneVik.GameConstructor.GameConstructor>.Instance.musicGame[currentIndex];
        m_audioSourceMain.Play();

        // Calls ControlPlayList by name once per second, starting after one second; renaming that
        // method would stop it without any compile error.
        InvokeRepeating("ControlPlayList", 1f, 1f);
    }

    private void ControlPlayList()
    {
        if (!m_audioSourceMain.isPlaying)
        {
            // Wraps to the first clip after the last one; with 3 clips, index 2 advances to 0.
            currentIndex++;
            if(currentIndex >= SingletonPrefab<CyneVik.GameConstructor.GameConstructor>.Instance.musicGame.Length)
            {
                currentIndex = 0;
            }

            m_audioSourceMain.clip = SingletonPrefab<CyneVik.GameConstructor.GameConstructor>.Instance.musicGame[currentIndex];
            m_audioSourceMain.Play();
        }
    }

    public void UpdateMusicStatus()
    {
        var isOn = PlayerPrefsX.GetBool(Vars.MUSIC_ON, true);

        var value = isOn ? AudioMixerVars.MUSIC_NORMAL : AudioMixerVars.MUTE;

        // The saved level is applied only when the active scene is the main menu; in any other
        // scene the music group is muted.
        musicMixer.audioMixer.SetFloat(AudioMixerVars.KEY_MUSIC_VOLUME, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == Vars.MAIN_MENU_SCENE_INDEX ? value : AudioMixerVars.MUTE);

        // Either manager may be absent from the current scene, in which case Singleton returns
        // null and its toggles are skipped.
        if (Singleton<MenuManager>.Instance)
        {
            for (int i = 0; i < Singleton<MenuManager>.Instance.MusicSfxToggles.Length; i++)
            {
                Singleton<MenuManager>.Instance.MusicSfxToggles[i].UpdateView(isOn);
            }
        }

        if (Singleton<GameManager>.Instance)
        {
            for (int i = 0; i < Singleton<GameManager>.Instance.MusicSfxToggles.Length; i++)
            {
                Singleton<GameManager>.Instance.MusicSfxToggles[i].UpdateView(isOn);
            }
        }
    }

    private float GetVolumeMusic()
    {
        return PlayerPrefsX.GetBool(Vars.MUSIC_ON, true) ? 1f : 0;
    }


    private void SetMainMusic()
    {
        currentAudoSourceMusic = m_audioSourceMain;
        currentAudoSourceMusic.enabled = true;
        UpdateMusicStatus();
    }

    private enum Fade { In, Out };

    public IEnumerator NextMusic()
    {
        if (currentAudoSourceMusic == null) currentAudoSourceMusic = m_audioSourceMain;

        // Waits for the fade-out to finish before swapping clips. The fade-in is started without
        // waiting, so NextMusic ends while the volume is still rising.
        yield return StartCoroutine(FadeAudio(duratuinFaderEffect, Fade.Out));
        currentIndexTrack++;
        if (currentIndexTrack >= SingletonPrefab<CyneVik.GameConstructor.GameConstructor>.Instance.musicGame.Length)
        {
            currentIndexTrack = 0;
        }
        currentAudoSourceMusic.clip = SingletonPrefab<CyneVik.GameConstructor.GameConstructor>.Instance.musicGame[currentIndexTrack];
        currentAudoSourceMusic.Play();
        StartCoroutine(FadeAudio(duratuinFaderEffect, Fade.In));
    }

    public IEnumerator FadeIn()
    {
        StartCoroutine(FadeAudio(duratuinFaderEffect, Fade.In));
        yield return null;
    }

    public IEnumerator FadeOut()
    {
        StartCoroutine(FadeAudio(duratuinFaderEffect, Fade.Out));
        yield return null;
    }

    private IEnumerator FadeAudio(float time, Fade fadeType)
    {
        // With the default 0.3 s, step is about 3.33 per second, so i passes 1 after roughly 0.3 s
        // of scaled time. Because scaled deltaTime is used, the fade does not advance while
        // timeScale is 0.
        float start = fadeType == Fade.In ? 0f : GetVolumeMusic();
        float end = fadeType == Fade.In ? GetVolumeMusic() : 0f;
        float i = 0f;
        float step = 1f / time;
        while (i <= 1.0f)
        {
            i += step * Time.deltaTime;
            currentAudoSourceMusic.volume = Mathf.Lerp(start, end, i);
            yield return null;
        }
    }

}
