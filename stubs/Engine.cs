// Stand-in for the Unity engine (UnityEngine): the frame loop (Awake, Start, Update, coroutines,
// LateUpdate), Input, Application and the host's own EngineHost. Not Unity's code; written from
// what the scripts call and from the engine behaviour that they rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only three keys exist here, numbered as in Unity; Unity's KeyCode lists every key, so
    /// parsing any other key name fails in this stub.
    /// </summary>
    public enum KeyCode
    {
        Escape = 27,
        Q = 113,
        Mouse0 = 323,
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool registered, awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int readyFrame;
        internal double readyTime;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float waitTime;

        public WaitForSecondsRealtime(float time) { waitTime = time; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineHost.keysDown.Contains(key);
    }

    public static class Application
    {
        /// <summary>
        /// Only raises a flag that the host reads and frames go on running, unlike a Unity player,
        /// which closes.
        /// </summary>
        public static void Quit() => EngineHost.quitRequested = true;
    }

    /// <summary>
    /// The host's side of the engine: runs a frame, presses a key, puts the mouse over an object,
    /// keeps an object out of the loop as a prefab, starts a new scene and reads the quit flag.
    /// </summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static GameObject mouseOver;

        public static int frameCount { get; private set; }
        public static bool quitRequested { get; internal set; }

        public static void PressKey(KeyCode key) => keysDown.Add(key);

        public static void MouseOver(GameObject obj) => mouseOver = obj;

        public static void Prefab(GameObject obj) => obj.prefab = true;

        public static void NewScene()
        {
            objects.Clear();
            keysDown.Clear();
            scripts.Clear();
            pendingStart.Clear();
            coroutines.Clear();
            mouseOver = null;
            frameCount = 0;
            quitRequested = false;
        }

        public static void Frame()
        {
            frameCount++;
            foreach (MonoBehaviour m in pendingStart.ToList())
            {
                if (m.awoken && Running(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            pendingStart.RemoveAll(m => m.started);
            if (mouseOver != null && mouseOver.activeInHierarchy)
            {
                foreach (MonoBehaviour m in mouseOver.components.OfType<MonoBehaviour>().ToList())
                {
                    if (m.started && Running(m)) Call(m, "OnMouseOver");
                }
            }
            CallAll("Update");
            // Coroutines resume without checking their owner, unlike Unity, which stops a script's
            // coroutines when its GameObject is deactivated.
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.readyFrame <= frameCount && c.readyTime <= clock.Elapsed.TotalSeconds) Step(c);
            }
            CallAll("LateUpdate");
            keysDown.Clear();
        }

        internal static void Created(Component c)
        {
            if (c is MonoBehaviour m)
            {
                m.registered = true;
                scripts.Add(m);
                pendingStart.Add(m);
                if (m.gameObject.activeInHierarchy && !m.gameObject.IsPrefab) Awake(m);
            }
        }

        internal static void Activated(GameObject obj)
        {
            if (obj.IsPrefab) return;
            foreach (MonoBehaviour m in obj.transform.GetComponentsInChildren<MonoBehaviour>())
            {
                if (m.registered && !m.awoken) Awake(m);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (c.routine.MoveNext())
                {
                    c.readyFrame = frameCount + 1;
                    // Any yielded value other than WaitForSecondsRealtime, a yielded Coroutine
                    // included, waits one frame only, whereas Unity waits for a yielded Coroutine
                    // to finish.
                    c.readyTime = c.routine.Current is WaitForSecondsRealtime w ? clock.Elapsed.TotalSeconds + w.waitTime : 0;
                    return;
                }
            }
            catch (Exception e)
            {
                Log(e, c.owner, "coroutine");
            }
            coroutines.Remove(c);
        }

        static void Awake(MonoBehaviour m)
        {
            m.awoken = true;
            Call(m, "Awake");
        }

        static bool Running(MonoBehaviour m) => m.enabled && m.gameObject.activeInHierarchy && !m.gameObject.IsPrefab;

        static void CallAll(string name)
        {
            foreach (MonoBehaviour m in scripts.ToList())
            {
                if (Method(m.GetType(), name) != null && m.started && Running(m)) Call(m, name);
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = methods[(type, name)] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            }
            return method;
        }

        static void Call(MonoBehaviour m, string name)
        {
            try
            {
                Method(m.GetType(), name)?.Invoke(m, null);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException, m, name);
            }
        }

        // As in Unity's console: the exception is printed and the frame goes on.
        static void Log(Exception e, MonoBehaviour m, string where)
        {
            string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Console.Error.WriteLine($"{e.GetType().Name}: {e.Message} ({m.GetType().Name}.{where}) {at}");
        }
    }
}
