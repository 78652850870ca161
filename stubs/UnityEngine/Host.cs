// The host's side of the stand-in Unity engine (no Unity API): the one static scene and the frame
// loop in simulated time. The example and the tests play the engine with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scene frame by frame in simulated time. Step wakes the loaded scene's behaviours
    /// once, then each frame starts new behaviours and runs as many FixedUpdate calls as whole
    /// fixedDeltaTime steps fit. After those come Update, ordinary coroutines, LateUpdate, tweens
    /// and end-of-frame coroutines, each message called by reflection. Step advances time by
    /// deltaTime alone, whatever Time.timeScale holds, where Unity scales it, so Time.time and
    /// WaitForSeconds ignore timeScale here.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static bool loaded;
        internal static double now;
        static double fixedNow;
        static int frame;

        /// <summary>The player log: where Debug.Log and print write.</summary>
        public static TextWriter Log = Console.Out;

        /// <summary>Empties the scene and sets time and platform back for the next run.</summary>
        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            DG.Tweening.TweenRunner.tweens.Clear();
            loaded = false;
            now = fixedNow = 0;
            frame = 0;
            Time.deltaTime = 1f / 60f;
            Application.platform = RuntimePlatform.LinuxPlayer;
        }

        /// <summary>Runs frames until the given simulated seconds have passed.</summary>
        public static void Run(float seconds)
        {
            double end = now + seconds - 1e-6;
            while (now < end) Step();
        }

        /// <summary>One frame: Awake of the loaded scene (first frame only), Start, FixedUpdate
        /// every fixedDeltaTime, Update, coroutines, LateUpdate, tweens, end of frame.</summary>
        public static void Step()
        {
            if (!loaded)
            {
                loaded = true;
                foreach (GameObject g in objects.ToArray())
                    if (g.activeInHierarchy)
                        foreach (Component c in g.components.ToArray()) Awake(c);
            }
            frame++;
            now += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started || !b.enabled || !b.awoken) continue;
                b.started = true;
                Invoke(b, "Start", null);
            }
            while (fixedNow + Time.fixedDeltaTime <= now + 1e-9)
            {
                fixedNow += Time.fixedDeltaTime;
                Message("FixedUpdate");
            }
            Message("Update");
            RunCoroutines(false);
            Message("LateUpdate");
            DG.Tweening.TweenRunner.Tick(Time.deltaTime);
            RunCoroutines(true);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        static void Message(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && b && b.gameObject.activeInHierarchy) Invoke(b, method, null);
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.awoken) return;
            b.awoken = true;
            Invoke(b, "Awake", null);
        }

        /// <summary>Calls a method by name, private too, with the value when it takes one
        /// argument. An exception is logged and ends that call only.</summary>
        internal static object Invoke(object target, string name, object value)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException, type.Name + "." + name);
                return null;
            }
        }

        static void LogException(Exception e, string where)
        {
            Log.WriteLine(e.GetType().Name + ": " + e.Message + " (in " + where + ")");
        }

        /// <summary>Runs the coroutine to its first yield at once, as the engine does.</summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine, name = name };
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == owner && co.name == name) co.done = true;
        }

        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                co.done = true;
                LogException(e, co.owner.GetType().Name + " coroutine");
                return;
            }
            co.waitFor = co.routine.Current;
            co.yieldFrame = frame;
            if (co.waitFor is WaitForSeconds w) co.resumeAt = now + w.seconds;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if (Ready(co, endOfFrame)) Advance(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            if (co.waitFor is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || co.yieldFrame >= frame) return false;
            if (co.waitFor is WaitForSeconds) return now >= co.resumeAt - 1e-6;
            if (co.waitFor is WWW www) return www.isDone;
            return true;
        }
    }
}
