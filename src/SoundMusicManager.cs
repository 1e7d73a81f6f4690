/*
 * Audio manager built on wake. It creates one child AudioSource for effects and one looping source
 * that starts a random track from GameConstructor.musicGame. A single persisted VOLUME_ON flag
 * drives both: the listener volume mutes effects, while the music source ignores the listener and
 * gets its own volume, which the fade coroutines move. NextMusic, FadeIn and FadeOut all work
 * through FadeAudio on currentAudoSourceMusic.
 */
using UnityEngine;
using System.Collections;
using CyneVik.GameConstructor;

public class SoundMusicManager : SingletonPrefab<SoundMusicManager>
{
	public const string VOLUME_ON = "VOLUME_ON";
    public AudioClip clickMenuClip;
    private AudioSource m_audioSourceSound, m_audioSourceMain;
    private AudioSource currentAudoSourceMusic;
    private int currentIndexTrack;

    [Header("Sound")]
    public float maxSoundVolume = 1f;
    [Header("Music")]
	public float maxMusicVolume = 0.6f;
	public float duratuinFaderEffect = 0.3f;

	protected override void Awake()
	{
		base.Awake ();

		SoundInit();
		MusicInit();

		UpdateVolumeStats();
	}

	void SoundInit()
	{
        m_audioSourceSound = NewAudioSource(gameObject, "Sound", maxDistance: 500, minDistance: 500, volume: maxSoundVolume, audioClip: null, loop: false, playNow: false, playOnAwake: false, destroyAfterFinished: false);
		m_audioSourceSound.enabled = true;
	}

	void MusicInit()
	{
        // musicGame needs at least one clip. Random.Range with ints excludes the upper bound.
        currentIndexTrack = Random.Range(0, SingletonPrefab<GameConstructor>.Instance.musicGame.Length);
        m_audioSourceMain = NewAudioSource(gameObject, "Music", maxDistance: 500, minDistance: 500, volume: maxMusicVolume, audioClip: SingletonPrefab<GameConstructor>.Instance.musicGame[currentIndexTrack], loop: true, playNow: true, playOnAwake: true, destroyAfterFinished: false);
		m_audioSourceMain.enabled = true;
        currentAudoSourceMusic = m_audioSourceMain;
        currentAudoSourceMusic.enabled = true;
    }

    public void PlayMenuClickSound()
    {
        m_audioSourceSound.PlayOneShot(clickMenuClip);
    }

	public void UpdateVolumeStats()
	{
		bool volumeOn = PlayerPrefsX.GetBool(VOLUME_ON, true);
		AudioListener.volume = volumeOn ? maxSoundVolume : 0;
        // Ignoring the listener lets fades and the flag set the music volume directly; with the
        // flag on it gets maxMusicVolume, for example 0.6, whatever AudioListener.volume is.
        currentAudoSourceMusic.ignoreListenerVolume = true;
        currentAudoSourceMusic.volume = GetVolumeMusic();
        // Keeps every toggle in the scene showing the new flag.
        SoundMusic_SFXToggle[] sfxToggles = FindObjectsOfType(typeof(SoundMusic_SFXToggle)) as SoundMusic_SFXToggle[];
        for (int i = 0; i < sfxToggles.Length; i++)
        {
            sfxToggles[i].UpdateView(volumeOn, true);
        }
	}

    private float GetVolumeMusic()
    {
        return PlayerPrefsX.GetBool(VOLUME_ON, true) ? maxMusicVolume : 0f;
    }

    private enum Fade
    {
        In,
        Out
    }

    public IEnumerator NextMusic()
    {
        // Fading out is skipped when the music is already near silent, below 0.1.
        if (currentAudoSourceMusic.volume >= 0.1f)
        {
            yield return StartCoroutine(FadeAudio(duratuinFaderEffect, Fade.Out));
        }
        currentIndexTrack++;
        // Tracks advance in order from the random start and wrap to 0.
        if (currentIndexTrack >= SingletonPrefab<GameConstructor>.Instance.musicGame.Length)
        {
            currentIndexTrack = 0;
        }
        currentAudoSourceMusic.clip = SingletonPrefab<GameConstructor>.Instance.musicGame[currentIndexTrack];
        currentAudoSourceMusic.Play();
        // The fade in is not awaited, so NextMusic ends as soon as the new track starts.
        StartCoroutine(FadeAudio(duratuinFaderEffect, Fade.In));
    }
    public IEnumerator FadeIn()
    {
        // FadeIn acts only from silence and FadeOut only from full volume, so a fade stopped
        // partway triggers neither.
        if (currentAudoSourceMusic.volume <= 0)
        {
            StartCoroutine(FadeAudio(duratuinFaderEffect, Fade.In));
        }
        yield return null;
    }
    public IEnumerator FadeOut()
    {
        if (currentAudoSourceMusic.volume >= maxMusicVolume)
        {
            StartCoroutine(FadeAudio(duratuinFaderEffect, Fade.Out));
        }
        yield return null;
    }

    IEnumerator FadeAudio(float time, Fade fadeType)
    {
        // Fades run between 0 and the flag's music volume, not the current volume. With the flag
        // off, both ends are 0.
        float start = fadeType == Fade.In ? 0f : GetVolumeMusic();
        float end = fadeType == Fade.In ? GetVolumeMusic() : 0f;

        float i = 0.0f;
        // i climbs past 1 by deltaTime/time each frame; for example, time 0.3 at 60 fps adds about
        // 0.056, so a fade takes about 18 frames. Lerp clamps i to 1, so the last frame lands on
        // end.
        float step = 1.0f / time;
        while (i <= 1.0f)
        {
            i += step * Time.deltaTime;
            currentAudoSourceMusic.volume = Mathf.Lerp(start, end, i);
            yield return null;
        }
    }

	public static AudioSource NewAudioSource (GameObject go, string audioName, float minDistance, float maxDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool playOnAwake,  bool destroyAfterFinished)
	{
		GameObject audio = new GameObject (audioName);
		audio.transform.position = go.transform.position;
		audio.transform.rotation = go.transform.rotation;
		audio.transform.parent = go.transform;
		AudioSource audiosource = audio.AddComponent<AudioSource>();
		audiosource.minDistance = minDistance;
		audiosource.maxDistance = maxDistance;
		audiosource.volume = volume;
		audiosource.clip = audioClip;
		audiosource.loop = loop;
		audiosource.playOnAwake = playOnAwake;
		audiosource.spatialBlend = 0f;
		if(playNow)
		{
			audiosource.Play();
		}
		// With destroyAfterFinished the object is destroyed after the clip's length, or at once
		// when there is no clip.
		if(destroyAfterFinished)
		{
            if (audioClip)
                GameObject.Destroy(audio, audioClip.length);
            else
                GameObject.Destroy(audio);
        }
        // A child named All Audio Sources, when present, becomes the parent instead of go itself.
        if (go.transform.Find("All Audio Sources"))
        {
            audio.transform.SetParent(go.transform.Find("All Audio Sources"));
        }
        else
        {
            audio.transform.SetParent(go.transform, false);
        }
            

        return audiosource;
	}
}
