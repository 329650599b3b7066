// Stand-in for the Unity engine's player loop. The host builds a scene, then plays it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public IEnumerator steps; public double due; public int frame; }

        static readonly List<Routine> routines = new List<Routine>();
        static double clock;
        static int frame;

        public static readonly List<GameObject> Objects = new List<GameObject>();

        /// <summary>
        /// Plays one frame: Awake once on each behaviour of an object active in the hierarchy, all of
        /// them before any Start; Start once before a behaviour's first Update; Update on enabled
        /// behaviours; then the coroutines that are due.
        /// </summary>
        public static void Step(float seconds)
        {
            frame++;
            clock += seconds;
            Time.time = (float)clock;
            Time.deltaTime = seconds;
            foreach (var b in Live().Where(b => !b.awoken).ToList()) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in Live().Where(b => b.enabled && !b.started).ToList()) { b.started = true; Call(b, "Start"); }
            foreach (var b in Live().Where(b => b.enabled && b.started).ToList()) Call(b, "Update");
            foreach (var r in routines.Where(r => r.frame < frame && r.due <= clock).ToList())
            {
                routines.Remove(r);
                Resume(r.steps);
            }
            Input.EndFrame();
        }

        /// <summary>Empties the scene and sets time, input, screen, platform and settings back for a new one.</summary>
        public static void Clear()
        {
            Objects.Clear();
            routines.Clear();
            clock = frame = 0;
            Time.time = Time.deltaTime = 0;
            Input.EndFrame();
            Input.touches.Clear();
            Input.held.Clear();
            Input.mousePosition = Vector3.zero;
            Screen.width = 800;
            Screen.height = 480;
            Application.platform = RuntimePlatform.WindowsPlayer;
            Application.loadedLevelName = "";
            Application.internetReachability = NetworkReachability.NotReachable;
            PlayerPrefs.ints.Clear();
        }

        static IEnumerable<MonoBehaviour> Live() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>());

        /// <summary>Runs a coroutine up to its next yield and schedules the rest.</summary>
        internal static void Resume(IEnumerator steps)
        {
            try
            {
                if (!steps.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
                return;
            }
            double wait = steps.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add(new Routine { steps = steps, due = clock + wait, frame = frame });
        }

        /// <summary>Calls a method by name, private too, as the engine does; an exception is logged, as the engine does.</summary>
        internal static void Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }
}
