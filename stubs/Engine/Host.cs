// Stand-in for the Unity engine's player loop, plus the host's side: the one class through which
// the example (and the tests) register scenes and prefabs, run frames, feed touches and read back
// what the engine would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invoke
        {
            public MonoBehaviour owner;
            public string method;
            public float due, rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<(Object obj, float t)> delayedDestroys = new List<(Object, float)>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly List<Action> scenes = new List<Action>();
        internal static bool assetMode, loading;
        internal static int activeScene = -1, pendingScene = -1;

        /// <summary>Where Debug.Log goes.</summary>
        public static Action<string> Log = Console.WriteLine;
        public static bool QuitCalled { get; internal set; }
        public static float Dpi = 160f;

        /// <summary>Scene builders in build order: index i is build index i.</summary>
        public static void RegisterScene(Action build) => scenes.Add(build);

        /// <summary>Builds an asset: its objects are outside every scene and never wake.</summary>
        public static T Asset<T>(Func<T> build)
        {
            assetMode = true;
            try { return build(); }
            finally { assetMode = false; }
        }

        /// <summary>Makes an asset loadable with Resources.Load under its name.</summary>
        public static void RegisterPrefab(Object prefab) => resources[prefab.name] = prefab;

        /// <summary>The touch that the next frame sees (finger 0); overUI: it lies on a UI element.</summary>
        public static void Touch(TouchPhase phase, Vector2 position, Vector2 delta, bool overUI = false)
        {
            touches.Add(new Touch { fingerId = 0, phase = phase, position = position, deltaPosition = delta, overUI = overUI });
        }

        /// <summary>Runs one frame of dt seconds, then a scene load asked for during it.</summary>
        public static void Step(float dt)
        {
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledTime += dt;
            var behaviours = Behaviours().ToList();
            foreach (var b in behaviours.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Step itself sends behaviours only Start and Update; Unity's player loop also sends
            // LateUpdate, FixedUpdate and other messages.
            foreach (var b in behaviours.Where(b => b.started && Live(b))) Call(b, "Update");
            foreach (var i in invokes.ToList())
            {
                if (i.owner == null) invokes.Remove(i);
                else if ((i.due -= Time.deltaTime) <= 0f)
                {
                    i.due += i.rate;
                    Call(i.owner, i.method);
                }
            }
            foreach (var c in coroutines.ToList()) c.Step();
            foreach (var d in delayedDestroys.ToList())
            {
                delayedDestroys.Remove(d);
                if (d.t - Time.deltaTime <= 0f) Object.DestroyImmediate(d.obj);
                else delayedDestroys.Add((d.obj, d.t - Time.deltaTime));
            }
            foreach (var g in UI.Graphic.dirty.ToList()) g.Rebuild();
            touches.Clear();
            if (pendingScene >= 0) LoadNow();
        }

        static void LoadNow()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keep).ToList())
                Object.DestroyImmediate(go);
            activeScene = index;
            loading = true;
            try { scenes[index](); }
            finally { loading = false; }
            foreach (var go in objects.ToList()) AwakeTree(go);
        }

        /// <summary>Destroys every object and resets time, input and the quit flag.</summary>
        public static void Clear()
        {
            foreach (var go in objects.ToList()) Object.DestroyImmediate(go);
            coroutines.Clear();
            invokes.Clear();
            delayedDestroys.Clear();
            touches.Clear();
            Time.timeScale = 1f;
            QuitCalled = false;
            pendingScene = activeScene = -1;
            AudioListener.volume = 1f;
            EventSystem.current = null;
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(go => go.components.ToList()).OfType<MonoBehaviour>();

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void AwakeTree(GameObject go)
        {
            if (loading || go.isAsset || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var child in go.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        /// <summary>Calls a message method by name, private and inherited ones too; an exception is
        /// logged and the frame goes on, as in the engine.</summary>
        internal static void Call(MonoBehaviour b, string method)
        {
            for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m == null) continue;
                try { m.Invoke(b, null); }
                catch (TargetInvocationException e) { Log("Exception: " + e.InnerException); }
                return;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            c.Advance();
            if (!c.done) coroutines.Add(c);
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        float wait;

        internal void Advance()
        {
            try { done = !routine.MoveNext(); }
            catch (Exception e)
            {
                done = true;
                Host.Log("Exception: " + e);
            }
            // Any yield other than WaitForSeconds or a Coroutine, WaitForEndOfFrame included,
            // resumes on the next Step; in Unity WaitForEndOfFrame resumes at the end of the same
            // frame.
            wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
        }

        internal void Step()
        {
            if (owner == null || !owner.gameObject.activeInHierarchy) done = true;
            else if (routine.Current is Coroutine inner ? inner.done : (wait -= Time.deltaTime) <= 0f) Advance();
            if (done) Host.coroutines.Remove(this);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
