// Stands in for the Unity engine's player loop, scenes, time, input, preferences and log. It is
// not Unity; the host (the example) registers the scenes, runs the frames and hands over input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The host's side: scenes by name, frames, and the input that the next frame reads.</summary>
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>What the last OnGUI pass drew.</summary>
        public static readonly List<Drawn> drawn = new List<Drawn>();
        public static int frameCount;
        public static bool quit;
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string sceneToLoad;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static double time;
        static Vector2? click;
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static void Say(string line) => Console.WriteLine(line);

        public static void Register(string scene, Action build) => builders[scene] = build;

        /// <summary>Everything not kept by DontDestroyOnLoad goes, then the scene's builder makes the new one.</summary>
        public static void Load(string scene)
        {
            if (!builders.TryGetValue(scene, out Action build))
                throw new ArgumentException($"No scene named \"{scene}\" is registered.");
            foreach (GameObject gone in objects.Where(o => !Root(o).kept).ToList())
                Remove(gone);
            build();
            Say($"scene loaded: {scene}");
        }

        /// <summary>A click at a screen point counted from the top left, for the next frame.</summary>
        public static void Click(float x, float y) => click = new Vector2(x, y);

        public static void Touch(float x, float y, TouchPhase phase) => touches.Add(new Touch { position = new Vector2(x, Screen.height - y), phase = phase });

        public static void Key(KeyCode key) => keys.Add(key);

        /// <summary>Runs frames for that much game time, at least one.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / step));
            for (int i = 0; i < frames && !quit; i++)
                Frame();
        }

        public static void Frame()
        {
            frameCount++;
            // Each frame advances a fixed 0.02 s scaled by timeScale, unlike Unity, where
            // deltaTime is the measured frame time.
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            Time.time = (float)time;
            Input.Next(click, touches.ToArray(), keys.ToList());
            click = null;
            touches.Clear();
            keys.Clear();

            List<MonoBehaviour> live = Active<MonoBehaviour>().ToList();
            // Awake runs at the start of the first frame after the object appears, unlike Unity,
            // which calls it when the object is created or its scene loads.
            foreach (MonoBehaviour behaviour in live.Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started && Alive(b)))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(Alive))
                behaviour.Call("Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!Alive(coroutine.owner))
                    coroutines.Remove(coroutine);
                else if (frameCount >= coroutine.resumeFrame && Time.time >= coroutine.resumeTime && !coroutine.Step())
                    coroutines.Remove(coroutine);
            }
            drawn.Clear();
            foreach (MonoBehaviour behaviour in live.Where(Alive))
            {
                GUI.matrix = Matrix4x4.identity;
                behaviour.Call("OnGUI");
            }

            foreach (Object gone in doomed)
            {
                if (gone is GameObject gameObject)
                    Remove(gameObject);
                else if (gone is Component component)
                    component.gameObject.components.Remove(component);
            }
            doomed.Clear();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                Load(scene);
            }
        }

        /// <summary>Back to a new player: no objects, time 0, the default screen, preferences in memory and empty.</summary>
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            coroutines.Clear();
            drawn.Clear();
            sceneToLoad = null;
            quit = false;
            frameCount = 0;
            time = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Screen.SetResolution(1024, 768, true);
            PlayerPrefs.Load(null);
        }

        internal static IEnumerable<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

        static bool Alive(MonoBehaviour behaviour) => !behaviour.gameObject.destroyed && !doomed.Contains(behaviour.gameObject) && behaviour.gameObject.activeInHierarchy;

        static GameObject Root(GameObject gameObject) => gameObject.transform.parent == null ? gameObject : Root(gameObject.transform.parent.gameObject);

        static void Remove(GameObject gone)
        {
            foreach (GameObject o in objects.Where(o => Under(o, gone)).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
        }

        static bool Under(GameObject o, GameObject ancestor) => o == ancestor || (o.transform.parent != null && Under(o.transform.parent.gameObject, ancestor));
    }

    /// <summary>One thing that GUI drew: its kind, text, style name and rect on the screen.</summary>
    public struct Drawn
    {
        public string kind, text, style;
        public Rect rect;

        public override string ToString() => $"{kind} {style} {rect}" + (string.IsNullOrEmpty(text) ? "" : $" \"{text}\"");
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;

        /// <summary>
        /// The fullscreen argument is ignored in this stub, unlike Unity, where it sets fullscreen
        /// mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host handed over for this frame. Screen points count y from the bottom, as in Unity.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        internal static Vector2? click;
        internal static bool clickUsed;
        static List<KeyCode> keys = new List<KeyCode>();

        internal static void Next(Vector2? click, Touch[] touches, List<KeyCode> keys)
        {
            Input.click = click;
            clickUsed = false;
            Input.touches = touches;
            Input.keys = keys;
            if (click != null)
                mousePosition = new Vector3(click.Value.x, Screen.height - click.Value.y, 0);
        }

        /// <summary>
        /// Only button 0 ever reports a press here, and only in the frame that a click was handed
        /// over for, unlike Unity, which reports every mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && click != null;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Say(message?.ToString());
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        /// <summary>
        /// This prints the URL instead of opening it in the browser, as Unity would.
        /// </summary>
        public static void OpenURL(string url) => Engine.Say($"open URL: {url}");

        public static void Quit()
        {
            Engine.Say("quit");
            Engine.quit = true;
        }
    }

    /// <summary>Integer preferences, kept in memory and saved to the file that the host names.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> all = new SortedDictionary<string, int>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => all.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => all[key] = value;

        /// <summary>Reads the file, if it exists, and saves to it from now on; null keeps them in memory.</summary>
        public static void Load(string path)
        {
            file = path;
            all.Clear();
            if (path == null || !File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                // Preferences are a file of key=value lines split at the last '=', and they hold
                // only integers, unlike Unity, which also keeps floats and strings.
                int at = line.LastIndexOf('=');
                if (at > 0 && int.TryParse(line.Substring(at + 1), out int value))
                    all[line.Substring(0, at)] = value;
            }
        }

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, all.Select(p => $"{p.Key}={p.Value}"));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
