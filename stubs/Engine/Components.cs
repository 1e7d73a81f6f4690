// Stand-in for the Unity engine's built-in components and services that the game touches: audio
// (clips are blank placeholders with a name and length; what plays is logged, with "(muted)" when
// it would be silent), the audio mixer, the animator, particles, gizmos (no drawing), sphere
// colliders with raycasts, and Social, the sign-in service's plain stand-in (it signs in and logs
// what it is given).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>A blank clip: no samples are kept, only the name and length.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, minDistance = 1f, maxDistance = 500f, spatialBlend;
        public bool loop, playOnAwake = true, ignoreListenerVolume;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        float startedAt = float.NaN;

        public bool isPlaying => clip != null && (loop ? !float.IsNaN(startedAt) : Time.unscaledTime - startedAt < clip.length);

        public void Play()
        {
            startedAt = Time.unscaledTime;
            Debug.Log("Play: " + clip?.name + Muted());
        }

        public void Stop() => startedAt = float.NaN;
        public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip?.name + Muted());

        /// <summary>" (muted)" when nothing would be heard: the source, the listener or the mixer group is silent.</summary>
        string Muted()
        {
            var group = outputAudioMixerGroup;
            bool mixerSilent = group != null && group.volumeParameter != null && group.audioMixer.GetFloat(group.volumeParameter, out float db) && db <= -80f;
            return volume <= 0f || AudioListener.volume <= 0f && !ignoreListenerVolume || mixerSilent ? " (muted)" : "";
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animator : Behaviour
    {
        /// <summary>Host side: the last trigger set.</summary>
        public string trigger;
        public void SetTrigger(string name) => trigger = name;
    }

    public class ParticleSystem : Component
    {
        public float time;
        public void Simulate(float t, bool withChildren, bool restart) => time = (restart ? 0f : time) + t;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled sphere collider of an active object that the ray meets.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            direction = direction.normalized;
            foreach (var sphere in Object.FindObjectsOfType(typeof(SphereCollider)).Cast<SphereCollider>().Where(s => s.enabled))
            {
                Vector3 toCenter = sphere.transform.position + sphere.transform.rotation * sphere.center - origin;
                float along = Vector3.Dot(toCenter, direction);
                float inside = sphere.radius * sphere.radius - (toCenter.magnitude * toCenter.magnitude - along * along);
                if (inside < 0f) continue;
                float distance = along - Mathf.Sqrt(inside);
                if (distance < 0f) distance = along + Mathf.Sqrt(inside);
                if (distance < 0f || hitInfo.collider != null && distance >= hitInfo.distance) continue;
                hitInfo = new RaycastHit { point = origin + direction * distance, distance = distance, collider = sphere };
            }
            return hitInfo.collider != null;
        }
    }

    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Social: signed in");
            callback?.Invoke(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log($"Social: score {score} reported to {board}");
            callback?.Invoke(localUser.authenticated);
        }

        public static void ShowAchievementsUI() => Debug.Log("Social: achievements shown");
        public static void ShowLeaderboardUI() => Debug.Log("Social: leaderboard shown");
    }

    public class Material : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer;
        /// <summary>Host side: the exposed parameter bound to this group's volume, as the mixer asset holds it.</summary>
        public string volumeParameter;
    }
}
