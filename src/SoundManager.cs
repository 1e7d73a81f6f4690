/*
 * Persistent sound-effect player. Awake creates one child AudioSource on the sound mixer, and each
 * Play method sends its clip through PlayOneShot, so effects can overlap. UpdateSoundStats applies
 * the saved SOUND_ON flag as a mixer level and refreshes the toggles of whichever of MenuManager
 * and GameManager is present. NewAudioSource is a shared factory, also used by MusicManager.
 */
using UnityEngine;

public class SoundManager : SingletonPrefab<SoundManager> 
{
    public UnityEngine.Audio.AudioMixerGroup soundMixer;

    [Header("Audio Clips")]
    public AudioClip clickMenuClip;
    public AudioClip levelStartClip;
    public AudioClip loseClip;
    public AudioClip winClip;
    public AudioClip[] targetHit;
    public AudioClip targetSet;

    private AudioSource m_audioSourceMain;

    protected override void Awake()
    {
        base.Awake();

        m_audioSourceMain = NewAudioSource(gameObject,"Sound",          //The audio go
                                            500, 500,  //Distances
                                            1, null, false, false, false, false);     //Volume/Clip

        m_audioSourceMain.enabled = true;
        m_audioSourceMain.outputAudioMixerGroup = soundMixer;
    }

    void Start()
    {
        UpdateSoundStats();
    }

    public void PlayMenuClickSound()
    {
        m_audioSourceMain.PlayOneShot(clickMenuClip);
    }

    public void PlayLevelStarSound()
    {
        m_audioSourceMain.PlayOneShot(levelStartClip);
    }

    public void PlayGameOverSound()
    {
        m_audioSourceMain.PlayOneShot(loseClip);
    }

    public void PlayFinishSound()
    {
        m_audioSourceMain.PlayOneShot(winClip);
    }

    public void PlayTargetHitSound()
    {
        // Integer Random.Range excludes its upper bound, so every clip in targetHit can be picked;
        // the array needs at least one clip.
        int random = Random.Range(0, targetHit.Length);
        m_audioSourceMain.PlayOneShot(targetHit[random]);
    } 

    public void PlayTargetSetSound()
    {
        m_audioSourceMain.PlayOneShot(targetSet);
    }

    public void UpdateSoundStats()
    {
        var isOn = PlayerPrefsX.GetBool(Vars.SOUND_ON, true);

        soundMixer.audioMixer.SetFloat(AudioMixerVars.KEY_SOUND_VOLUME, isOn ? AudioMixerVars.SOUND_NORMAL : AudioMixerVars.MUTE);

        if (Singleton<MenuManager>.Instance)
        {
            for (int i = 0; i < Singleton<MenuManager>.Instance.SoundSfxToggles.Length; i++)
            {
                Singleton<MenuManager>.Instance.SoundSfxToggles[i].UpdateView(isOn);
            }
        }

        if (Singleton<GameManager>.Instance)
        {
            for (int i = 0; i < Singleton<GameManager>.Instance.SoundSfxToggles.Length; i++)
            {
                Singleton<GameManager>.Instance.SoundSfxToggles[i].UpdateView(isOn);
            }
        }
    }

    public static AudioSource NewAudioSource(GameObject go,string audioName, float minDistance, float maxDistance, float volume,
                                                   AudioClip audioClip, bool loop, bool playNow, bool playOnAwake, bool destroyAfterFinished)
    {

        GameObject audio = new GameObject(audioName);

        audio.transform.position = go.transform.position;
        audio.transform.rotation = go.transform.rotation;
        audio.transform.parent = go.transform;
        AudioSource audioSource = audio.AddComponent<AudioSource>();

        audioSource.minDistance = minDistance;
        audioSource.maxDistance = maxDistance;
        audioSource.volume = volume;
        audioSource.clip = audioClip;
        audioSource.loop = loop;
        audioSource.playOnAwake = playOnAwake;

        // A spatialBlend of 0 makes the source fully 2D, so the min and max distances do not
        // change what is heard.
        audioSource.spatialBlend = 0f;

        if (playNow)
            audioSource.Play();

        // With a clip, the object is destroyed after the clip's length in seconds; without one, it
        // is destroyed at the end of the frame.
        if (destroyAfterFinished == true)
        {
            if (audioClip)
                Destroy(audio, audioClip.length);
            else
                Destroy(audio);
        }

        // If the owner has a child named "All Audio Sources", the new object is moved under it;
        // otherwise it stays directly under the owner.
        if (go.transform.Find("All Audio Sources"))
        {
            audio.transform.SetParent(go.transform.Find("All Audio Sources"));
        }
        else
        {
            audio.transform.SetParent(go.transform, false);
        }

        return audioSource;
    }
}
