// Stand-in for the engine's own loop, the host's side of UnityEngine: only the start and the tests
// call it. It loads the scenes in build order and runs their scripts frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public double ResumeAt;
        }

        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Routine> _routines = new List<Routine>();
        private static readonly List<GameObject> _toDestroy = new List<GameObject>();
        private static Action[] _scenes;
        private static double _gameTime;

        internal static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        internal static int LoadedLevel;
        internal static int PendingLevel = -1;

        /// <summary>
        /// The running scene's objects, in the order they were made; prefabs are not among them.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return _objects; }
        }

        /// <summary>
        /// A new run: the engine's state is reset, the scenes are registered in build order, each a
        /// builder that makes its objects, and the first is loaded.
        /// </summary>
        public static void Boot(params Action[] scenes)
        {
            _scenes = scenes;
            PlayerPrefs.Values.Clear();
            Time.timeScale = 1;
            AudioListener.pause = false;
            RenderSettings.skybox = null;
            StartApp.StartAppWrapper.SplashShown = false;
            Load(0);
        }

        /// <summary>
        /// Takes an object the scene builder made out of the scene: Find* never returns it and its
        /// scripts don't run; only its copies do.
        /// </summary>
        public static GameObject MakePrefab(GameObject gameObject)
        {
            _objects.Remove(gameObject);
            return gameObject;
        }

        public static void HoldKey(KeyCode key)
        {
            HeldKeys.Add(key);
        }

        /// <summary>
        /// One frame: each running script's Start if not yet run, then Update and OnGUI, then the due
        /// coroutines, then the destroys and a pending scene load.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            _gameTime += seconds * Time.timeScale;
            Wake();
            List<MonoBehaviour> scripts = Running();
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.Started)
                {
                    script.Started = true;
                    Call(script, "Start");
                }
            }
            // Update and OnGUI each run once a frame here, unlike Unity, which can call OnGUI
            // several times a frame, once for each GUI event.
            foreach (string message in new[] { "Update", "OnGUI" })
            {
                foreach (MonoBehaviour script in scripts)
                {
                    if (!script.Destroyed && script.gameObject.activeInHierarchy && script.enabled)
                    {
                        Call(script, message);
                    }
                }
            }
            foreach (Routine routine in _routines.ToArray())
            {
                // A coroutine started during this frame's Start, Update or OnGUI whose yield was
                // not a WaitForSeconds, or was one of zero seconds, is due again here and so steps
                // twice in the same frame, unlike Unity, which resumes it on a later frame at the
                // earliest.
                if (routine.Owner.Destroyed || (routine.ResumeAt <= _gameTime + 1e-6 && !Step(routine)))
                {
                    _routines.Remove(routine);
                }
            }
            foreach (GameObject gameObject in _toDestroy)
            {
                Remove(gameObject);
            }
            _toDestroy.Clear();
            HeldKeys.Clear();
            if (PendingLevel >= 0)
            {
                int level = PendingLevel;
                PendingLevel = -1;
                Load(level);
            }
        }

        internal static void Add(GameObject gameObject)
        {
            _objects.Add(gameObject);
        }

        internal static void Destroy(Object value)
        {
            // Destroying anything other than a GameObject, such as a single component, does
            // nothing here, unlike Unity, which removes that component.
            if (value is GameObject gameObject)
            {
                _toDestroy.Add(gameObject);
            }
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parent = parent;
            foreach (Component component in original.Components)
            {
                if (!(component is Transform))
                {
                    copy.Attach(component.CopyFor(copy));
                }
            }
            foreach (Transform child in original.transform.Children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Runs Awake on each script of an active object that has not woken yet.
        /// </summary>
        internal static void Wake()
        {
            // Scripts on an object made or activated during a frame wake only here, at the next
            // frame or scene load, unlike Unity, which runs Awake before Instantiate or SetActive
            // returns.
            foreach (GameObject gameObject in _objects.ToArray())
            {
                foreach (Component component in gameObject.Components.ToArray())
                {
                    if (component is MonoBehaviour script && !script.Awoken && gameObject.activeInHierarchy)
                    {
                        script.Awoken = true;
                        Call(script, "Awake");
                    }
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { Owner = owner, Body = body };
            if (Step(routine))
            {
                _routines.Add(routine);
            }
        }

        internal static object Call(object target, MethodInfo method, object[] arguments)
        {
            try
            {
                return method.Invoke(target, arguments);
            }
            catch (TargetInvocationException exception)
            {
                Debug.Log(exception.InnerException);
                return null;
            }
        }

        private static void Call(MonoBehaviour script, string message)
        {
            MethodInfo method = script.GetType().GetMethod(message, Methods, Type.EmptyTypes);
            if (method != null)
            {
                Call(script, method, null);
            }
        }

        private static bool Step(Routine routine)
        {
            if (!routine.Body.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = routine.Body.Current as WaitForSeconds;
            routine.ResumeAt = _gameTime + (wait == null ? 0 : wait.Seconds);
            return true;
        }

        private static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject gameObject in _objects)
            {
                if (gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject.Components)
                    {
                        if (component is MonoBehaviour script && script.enabled)
                        {
                            scripts.Add(script);
                        }
                    }
                }
            }
            return scripts;
        }

        private static void Remove(GameObject gameObject)
        {
            gameObject.Destroyed = true;
            foreach (Component component in gameObject.Components)
            {
                component.Destroyed = true;
            }
            foreach (Transform child in gameObject.transform.Children.ToArray())
            {
                Remove(child.gameObject);
            }
            gameObject.transform.parent = null;
            _objects.Remove(gameObject);
        }

        private static void Load(int level)
        {
            foreach (GameObject gameObject in _objects.ToArray())
            {
                Remove(gameObject);
            }
            _routines.Clear();
            _toDestroy.Clear();
            LoadedLevel = level;
            _scenes[level]();
            Wake();
            Debug.Log("Loaded scene " + level);
        }
    }
}
