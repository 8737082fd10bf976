// A stand-in for Unity, not the engine: its own part (the frame loop and the scenes), time, input, screen and log.
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new();
        public static bool quit;
        static (string name, Action create)[] scenes;
        internal static int? pendingScene;
        internal static string sceneName;

        // The host hands over the build's scenes and scene 0 is loaded, with time and input at rest.
        public static void Boot(params (string name, Action create)[] buildScenes)
        {
            scenes = buildScenes;
            quit = false;
            Time.time = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Input.buttons = new bool[3];
            Input.keys.Clear();
            Input.EndFrame();
            Load(0);
        }

        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            var components = objects.SelectMany(o => o.GetComponents<Component>()).ToArray();
            foreach (var audio in components.OfType<AudioSource>().Where(a => a.isPlaying))
                audio.time += dt * audio.pitch;
            // Start runs here even for a disabled script, where Unity waits until it is enabled.
            // Awake, OnEnable, FixedUpdate and LateUpdate are never called in this stub.
            foreach (var script in components.OfType<MonoBehaviour>().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in components.OfType<MonoBehaviour>().Where(s => s.enabled))
                Call(script, "Update");
            // isVisible just copies enabled, where Unity sets it only when some camera renders the
            // object.
            foreach (var renderer in components.OfType<Renderer>())
                renderer.isVisible = renderer.enabled;
            Input.EndFrame();
            if (pendingScene is int index)
            {
                pendingScene = null;
                Load(index);
            }
        }

        static void Load(int index)
        {
            objects.Clear();
            sceneName = scenes[index].name;
            scenes[index].create();
        }

        // Calls a method without parameters, public or private, declared in the script's class or a base class.
        internal static bool Call(object target, string methodName)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return true;
                }
            }
            return false;
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
        public static int frameCount;
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    // The host sets the mouse, its buttons and the keys held before each frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool[] buttons = new bool[3];
        public static readonly HashSet<KeyCode> keys = new();
        static bool[] lastButtons = new bool[3];
        static Vector3 lastMousePosition;

        public static bool GetMouseButton(int button) => buttons[button];
        public static bool GetMouseButtonDown(int button) => buttons[button] && !lastButtons[button];
        public static bool GetMouseButtonUp(int button) => !buttons[button] && lastButtons[button];
        /// <summary>
        /// Every axis but Mouse X reads 0 here, while Unity reads Mouse Y, Horizontal and the other
        /// axes of its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? (mousePosition.x - lastMousePosition.x) * 0.1f : 0;
        public static bool GetKey(KeyCode key) => keys.Contains(key);

        internal static void EndFrame()
        {
            lastButtons = (bool[])buttons.Clone();
            lastMousePosition = mousePosition;
        }
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogError(object message) => Log("Error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new() { name = Engine.sceneName };
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}
