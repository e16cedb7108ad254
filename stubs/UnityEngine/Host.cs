// Stand-in for the Unity engine (no registry serves it): the frame loop, input, time, scenes and
// the other engine services that src/ calls. Host holds the few calls that a host program makes in
// the engine's place: give the build's scenes, make a prefab, fill a serialized field, press keys,
// move the mouse and run a frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The build's scene list: a build index names its scene.</summary>
        public static string[] sceneNames = { };

        /// <summary>Set once Application.Quit is called, so that the host can stop.</summary>
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject, float)> destroys = new List<(GameObject, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static float time;
        internal static int frameCount, activeScene, sceneToLoad = -1;

        /// <summary>A GameObject kept out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Fills a field by name, as the scene's data does before Awake.</summary>
        public static void Set(Object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        public static void Press(KeyCode key)
        {
            if (Input.held.Add(key))
            {
                Input.down.Add(key);
            }
        }

        public static void Release(KeyCode key)
        {
            if (Input.held.Remove(key))
            {
                Input.up.Add(key);
            }
        }

        /// <summary>Mouse X or Mouse Y for the next frame only, as the mouse's movement.</summary>
        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        /// <summary>One frame: Awake, Start, physics, Update, coroutines, then the destroys and the
        /// scene load that fell due.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                Awake(b);
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Physics.Step();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Send(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.owner || c.frame < frameCount && time >= c.resumeAt && !c.Step())
                {
                    coroutines.Remove(c);
                }
            }
            foreach ((GameObject, float) due in destroys.ToArray())
            {
                if (due.Item2 <= time)
                {
                    destroys.Remove(due);
                    Kill(due.Item1);
                }
            }
            if (sceneToLoad >= 0)
            {
                activeScene = sceneToLoad;
                sceneToLoad = -1;
                foreach (GameObject g in objects.ToArray())
                {
                    if (!g.transform.parent && !g.kept)
                    {
                        Kill(g);
                    }
                }
            }
            Input.down.Clear();
            Input.up.Clear();
            Input.axes.Clear();
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (!b.awoken && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        /// <summary>Calls a script's message if it has one; an exception is logged, as Unity does.</summary>
        internal static void Send(MonoBehaviour b, string message, object argument = null)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour b)
                    {
                        behaviours.Add(b);
                    }
                }
            }
            return behaviours;
        }

        static void Kill(GameObject g)
        {
            foreach (Transform child in g.transform)
            {
                Kill(child.gameObject);
            }
            g.transform.Link(null);
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            objects.Remove(g);
        }
    }

    public enum KeyCode { A, D, Q, S, Z, Alpha1, Alpha2, Escape, LeftShift, Mouse0, Mouse1 }

    /// <summary>Horizontal is q/d and Vertical s/z, the game's own keys.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => GetKey(Key(name));
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
        public static bool GetKeyUp(string name) => up.Contains(Key(name));
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName) =>
            axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.Q) :
            axisName == "Vertical" ? Axis(KeyCode.Z, KeyCode.S) : axes.GetValueOrDefault(axisName);

        static float Axis(KeyCode positive, KeyCode negative) => (GetKey(positive) ? 1f : 0f) - (GetKey(negative) ? 1f : 0f);

        static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static void Quit() => Host.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    /// <summary>The editor's drawing: nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A load takes effect at the end of the frame: every object not kept by
    /// DontDestroyOnLoad goes.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.sceneToLoad = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeScene };
    }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name => Host.sceneNames[buildIndex];
    }
}
