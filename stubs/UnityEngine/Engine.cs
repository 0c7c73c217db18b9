// A plain stand-in for the Unity engine: the host's frames, messages, coroutines, time, saved prefs
// (kept for the process's run) and scene loading (scenes are not written: loading one empties the
// world and makes it the active scene). Only what the game's scripts and the host's part call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's part: runs frames and begins again from no objects.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static float time;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        /// <summary>One frame of the given seconds: Awake, Start, FixedUpdate, Update, then coroutines.</summary>
        public static void Frame(float seconds)
        {
            foreach (MonoBehaviour script in Scripts(script => !script.awake))
            {
                script.awake = true;
                Call(script, "Awake");
            }
            foreach (MonoBehaviour script in Scripts(script => script.enabled && !script.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour script in Scripts(script => script.enabled))
                {
                    Call(script, message);
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (time >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
        }

        /// <summary>Destroys every object and coroutine; time starts again at scale 1.</summary>
        public static void Reset()
        {
            Clear();
            time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }

        internal static void Clear()
        {
            foreach (GameObject gameObject in objects.ToList())
            {
                Object.Destroy(gameObject);
            }
            routines.Clear();
        }

        // Scripts of active objects, checked again just before each call.
        static IEnumerable<MonoBehaviour> Scripts(Func<MonoBehaviour, bool> when)
        {
            foreach (GameObject gameObject in objects.ToList())
            {
                foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (gameObject.activeInHierarchy && when(script))
                    {
                        yield return script;
                    }
                }
            }
        }

        // Unity calls its messages by name, private ones too.
        internal static void Call(MonoBehaviour script, string name, object value = null)
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
        }
    }

    /// <summary>Waits on scaled time: with timeScale 0 it does not run out.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static void DeleteAll()
        {
            saved.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public static class Application
    {
        /// <summary>The stand-in only writes the address out; it opens nothing.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static int loadedLevel
        {
            get { return SceneManagement.SceneManager.scenes.IndexOf(SceneManagement.SceneManager.GetActiveScene().name); }
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(SceneManagement.SceneManager.scenes[index]);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Scenes in the order they were first loaded, standing in for the build's scene list.
        internal static readonly List<string> scenes = new List<string>();
        static string active = "";

        /// <summary>Empties the world and makes the scene the active one; the host builds its objects.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            active = sceneName;
            if (!scenes.Contains(sceneName))
            {
                scenes.Add(sceneName);
            }
            Console.WriteLine("LoadScene " + sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}
