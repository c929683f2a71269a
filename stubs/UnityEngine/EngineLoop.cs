// A stand-in for the Unity engine's own loop, for the host program and the tests: the loaded scene, its
// frames and its coroutines, the builders that stand in for the scene files, and whether the game quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>The builder of each scene, under the name that Application.LoadLevel takes.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string SceneName { get; private set; }
        public static bool QuitCalled;
        internal static string LevelToLoad;
        static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>
        /// Runs one frame: Start on each behaviour of an active object that has not started, Update on each
        /// behaviour of each active object, one step of each running coroutine, then time advances. A level
        /// asked for in the frame is loaded at its end; returns whether one was.
        /// </summary>
        public static bool Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var running = coroutines.ToArray();
            var behaviours = Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeSelf))
                Call(behaviour, "Update", null);
            foreach (var routine in running)
                if (!routine.MoveNext())
                    coroutines.Remove(routine);
            Time.timeSinceLevelLoad += Time.deltaTime;

            if (LevelToLoad == null)
                return false;
            SceneName = LevelToLoad;
            LevelToLoad = null;
            Objects.Clear();
            coroutines.Clear();
            Time.timeSinceLevelLoad = 0;
            Scenes[SceneName]();
            return true;
        }

        /// <summary>Runs the routine up to its first yield now; the rest runs a step a frame.</summary>
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }

        internal static void Call(object target, string methodName, object value)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}
