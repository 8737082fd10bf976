// The start: does the host's part for the stand-in engine. It builds the game's two scenes, plays the input
// lines of standard input as frames and prints, like the Inspector, each object whose state changed.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Last state printed per object; Print writes an object only when its string changes, so the
    /// objects of a new scene, being new keys, always print.
    /// </summary>
    static readonly Dictionary<GameObject, string> shown = new();

    public static void Main()
    {
        Start();
        Print();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Play(line);
            Print();
        }
    }

    /// <summary>
    /// Clearing shown makes a restart, as each test makes, print everything again. The pair order
    /// fixes the build indices for SceneManager.LoadScene: MainMenu is loaded as 0 and Hut is 1.
    /// </summary>
    public static void Start()
    {
        shown.Clear();
        Engine.Boot(("MainMenu", MainMenu), ("Hut", Hut));
    }

    // "<frames> <x> <y> [left] [right] [escape]", or "menu <object> <title>".
    public static void Play(string line)
    {
        // Repeated spaces are dropped, and a menu title is rejoined with single spaces. A blank
        // line has no words[0], so the indexing throws IndexOutOfRangeException.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "menu")
        {
            // No frame runs, so time stands still. Each instance method, public or non-public,
            // found on the type of each script on the first object of that name is invoked without
            // arguments when its ContextMenu text matches, e.g. "menu PrinterHead One Print"
            // matches "One Print".
            foreach (var script in GameObject.Find(words[1]).GetComponents<MonoBehaviour>())
                foreach (var method in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (method.GetCustomAttribute<ContextMenu>()?.menuItem == string.Join(' ', words[2..]))
                        method.Invoke(script, null);
            return;
        }
        // The input holds for every frame of the line. Input.EndFrame copies buttons and mouse
        // after each frame, so a press reads as down only in the line's first frame, and a mouse
        // move counts for Mouse X only then too.
        Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
        Input.buttons = new[] { words.Contains("left"), words.Contains("right"), false };
        Input.keys.Clear();
        if (words.Contains("escape"))
            Input.keys.Add(KeyCode.Escape);
        // Each frame is 0.02 s before time scale, so 50 frames make a second; a count of 0 only
        // sets the input.
        for (int frame = int.Parse(words[0]); frame > 0 && !Engine.quit; frame--)
            Engine.Frame(0.02f);
    }

    static void Print()
    {
        Console.WriteLine($"-- {SceneManager.GetActiveScene().name}, {Time.time:0.00} s");
        foreach (var o in Engine.objects)
        {
            var state = string.Join(" | ", o.GetComponents<Component>().Select(Describe).Where(s => s != ""));
            if (shown.GetValueOrDefault(o) != state)
                Console.WriteLine($"{o.name}: {shown[o] = state}");
        }
    }

    /// <summary>
    /// The script arm lists public fields declared outside the engine assembly whose type is
    /// primitive or string, so Behaviour.enabled, references, arrays and structs such as Vector3
    /// stay out. AudioSource derives from Behaviour, not MonoBehaviour, so only the audio arm
    /// matches it. Components such as Camera and BoxCollider give "" and are dropped by Print.
    /// </summary>
    static string Describe(Component component) => component switch
    {
        Transform t => $"at {t.position} turned {t.rotation.ToEuler() / Mathf.Deg2Rad}",
        Renderer r => (r.enabled ? "drawn" : "hidden") + string.Concat(r.material.floats.Select(f => $" {f.Key} {f.Value:0.##}")),
        TextMesh m => $"text \"{m.text}\"",
        AudioSource a => $"volume {a.volume:0.##} time {a.time:0.0}",
        MonoBehaviour s => string.Join(" ", s.GetType().GetFields()
            .Where(f => f.DeclaringType.Assembly != typeof(Engine).Assembly && (f.FieldType.IsPrimitive || f.FieldType == typeof(string)))
            .Select(f => $"{f.Name} {f.GetValue(s):0.###}")),
        _ => ""
    };

    /// <summary>
    /// Parent first: localPosition is then in the parent's frame, so children pass z 0. Top-level
    /// objects default to z 5, in front of the camera, which stays at the origin facing +z.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z = 5, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static GameObject Interactable(string name, float x, float y)
    {
        var o = Make(name, x, y);
        o.AddComponent<BoxCollider>();
        o.AddComponent<MeshRenderer>();
        return o;
    }

    // Plays at once, as Play On Awake does.
    static void Sound(GameObject o) => o.AddComponent<AudioSource>().Play();

    /// <summary>
    /// Reads Captions/&lt;name&gt;.txt beside the program, e.g. Captions/StationNumbers.txt;
    /// File.ReadAllText throws if the file is missing.
    /// </summary>
    static GameObject Station(string name)
    {
        var station = Make(name, 0, 0);
        Sound(station);
        var path = Path.Combine(AppContext.BaseDirectory, "Captions", name + ".txt");
        station.AddComponent<RadioStationCaptions>().file = new TextAsset(File.ReadAllText(path));
        return station;
    }

    static GameObject MainCamera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        return camera;
    }

    static void MainMenu()
    {
        MainCamera().AddComponent<MouseControlScript>();
        new GameObject("Starter").AddComponent<STARTER>();
    }

    // Levels: 0 radio, 1 crank, 2 radio.
    static void Hut()
    {
        var camera = MainCamera();
        var look = camera.AddComponent<CameraRotationScript>();
        look.maxLeft = -30;
        look.maxRight = 30;
        look.rotationSpeed = 20;
        camera.AddComponent<MouseControlScript>();
        new GameObject("LevelTracker").AddComponent<LevelTrackerScript>();

        var radio = Interactable("RadioMain", -2.5f, 0.5f).AddComponent<RadioControllerScript>();
        var frequency = Make("FrequencyReadout", 0, -0.3f, 0, radio.transform);
        frequency.AddComponent<TextMesh>();
        frequency.AddComponent<Readout2>().radio = radio;
        var pointer = Make("Pointer", -0.4f, 0.3f, 0, radio.transform);
        pointer.AddComponent<MeshRenderer>();
        pointer.AddComponent<PointerMovement>().distance = 0.8f;

        var numbers = Station("StationNumbers");
        var weather = Station("StationWeather");
        var statics = Make("Static", 0, 0);
        Sound(statics);
        var audio = Make("RadioAudio", 0, 0).AddComponent<RadioAudioControllerScript>();
        audio.stations = new[]
        {
            new RadioStation { frequency = 0.3f, station = numbers },
            new RadioStation { frequency = 0.7f, station = weather, levelAvailable = 2 }
        };
        audio.staticStation = statics;
        // Indexed by level, so the order must follow the Levels comment: level 0 wants numbers at
        // timestamp 10, level 1 has no radio task, and level 2 wants weather at timestamp 30.
        audio.levelReqs = new[]
        {
            new LevelAudioRequirements { station = numbers, timestamp = 10 },
            new LevelAudioRequirements(),
            new LevelAudioRequirements { station = weather, timestamp = 30 }
        };
        audio.timeDelta = 1;

        var captions = Make("Captions", 0, 1.8f);
        captions.tag = "MasterCaptions";
        captions.AddComponent<Captions>();
        captions.AddComponent<TextMesh>();
        captions.AddComponent<MeshRenderer>();

        Interactable("CrankHandle", 0, -1).AddComponent<CraneRotationControllerScript>();
        var crank = Make("Crank", 0, -1.5f).AddComponent<CrankAnimMovement>();
        crank.gear = Make("Gear", 0.3f, -1.5f).transform;
        crank.belt1 = Make("Belt1", 0.5f, -1.5f).transform;
        crank.belt2 = Make("Belt2", 0.5f, -1.5f).transform;
        crank.dish = Make("Dish", 0, 3, 20).transform;
        crank.dishSpeed = 45;
        var bearing = Make("READOUT", 0.6f, -0.5f);
        bearing.AddComponent<TextMesh>();
        bearing.AddComponent<readout>().dish = crank.dish;
        var button = Interactable("CrankButton", 1.2f, -1).AddComponent<CrankButtonControllerScript>();
        // One bearing per level, again indexed by level; only level 1 has one, 200, and in the
        // tests a press at level 2 lights ButtonWrong.
        button.levelReqs = new float[] { -1, 200, -1 };
        button.delta = 5;
        foreach (var name in new[] { "ButtonCorrect", "ButtonWrong" })
        {
            var light = Make(name, name == "ButtonCorrect" ? 1 : 1.4f, -0.6f);
            light.AddComponent<MeshRenderer>();
            // Evaluate gives 1 at 0, falls linearly to 0 at 0.5 and holds 0 past it, e.g. 0.8 at
            // 0.1.
            light.AddComponent<ButtonAnimate>().c = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.5f, 0));
        }

        var paper = Make("Paper", -1.5f, -1.2f);
        paper.AddComponent<PaperScroll>();
        var head = Make("PrinterHead", -1.7f, -1);
        Sound(head);
        var printer = Make("Printer", -1.5f, -1.5f).AddComponent<PrinterControl>();
        printer.paper = paper.AddComponent<MeshRenderer>();
        printer.head = head.AddComponent<PrinterHeadMovement>();
        printer.head.distance = 0.4f;
        printer.head.speed = 2;
        // Once level 1 is reached, the tests find _Scroll settled at -0.12, which is levels[1].
        printer.levels = new[] { -0.1f, -0.12f, -0.14f, -0.16f };

        Interactable("Map", 2.5f, 0.5f).AddComponent<MapEnlargeControllerScript>();
        var map = Make("MapLarge", 0, 0, 3);
        map.AddComponent<MeshRenderer>();
        map.AddComponent<EnlargedMapScript>();

        var clock = Make("Clock", 2.5f, 2);
        Sound(clock);
        clock.AddComponent<ClockHandMovement>().hand = Make("ClockHand", 0, 0, 0, clock.transform).transform;
        var clockButton = clock.AddComponent<ClockButtonMovement>();
        clockButton.button = Make("ClockButton", 0.5f, 0, 0, clock.transform).transform;
        clockButton.change = 0.02f;

        var spectrum = Make("Spectrum", -1, 2);
        spectrum.AddComponent<LineRenderer>();
        spectrum.AddComponent<SoundResponse>();
    }
}
