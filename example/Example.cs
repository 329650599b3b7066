// Plays the engine's part: builds the level's scene in code, runs its frames of 1/30 s and turns typed
// lines into the player's input and the contacts the physics would report.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// One frame lasts 1/30 s; Frames divides typed seconds by it and rounds, so "wait 1" plays 30
    /// frames and "wait 0.1" plays 3.
    /// </summary>
    const float Frame = 1 / 30f;
    /// <summary>
    /// Set anew by each BuildScene; Play reaches the whale and the health slider through these two
    /// fields.
    /// </summary>
    static GameObject whale;
    static Slider healthbar;

    public static void Main() => Run(Console.In);

    /// <summary>
    /// Each call rebuilds the level from nothing, then plays one frame so every behaviour has had
    /// Awake and Start before the first typed line; lines are read until the reader returns null.
    /// </summary>
    public static void Run(TextReader input)
    {
        BuildScene();
        Engine.Step(Frame);
        for (string line; (line = input.ReadLine()) != null;) Command(line);
    }

    /// <summary>Carries out one typed line; a blank line or one that begins with # is skipped.</summary>
    public static void Command(string line)
    {
        // Runs of spaces give no empty words, so a blank or all-space line has zero words and is
        // skipped.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        // Any failure, such as a missing word (an index past the end), a bad number or an unknown
        // name, is printed, and the following lines still run.
        try
        {
            Play(words);
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot do '" + line.Trim() + "': " + e.Message);
        }
    }

    static void BuildScene()
    {
        // Clear empties the object list and resets time, input, screen size, platform, level name
        // and PlayerPrefs, so objects from an earlier Run do not linger.
        Engine.Clear();
        Add("HudCamera").AddComponent<AudioScript>();
        // Four slots; SharkAttack counts kills into them and show prints them.
        Add("Target_count_script").AddComponent<NoOfKilled>().NoOf_Killed = new int[4];
        foreach (var name in new[] { "SWIM", "Scream", "boatcracking" }) Add(name).AddComponent<AudioSource>();

        whale = Add("Whale", "Shark");
        whale.AddComponent<Collider>();
        whale.AddComponent<CharacterController>();
        whale.AddComponent<Animation>();
        // As a child, the model's position is the whale's plus its own local offset, so it moves
        // with the whale.
        var model = Add("killer_whale:group", parent: whale);

        var joystick = Add("Joystick");
        // The position is a fraction of the screen. With the 800 by 480 screen and this inset,
        // HitTest puts the knob's left edge at 0.12·800−32 = 64 and its bottom at 0.15·480−32 =
        // 40. It covers x 64..128 and y 40..104, with its centre at (96, 72).
        joystick.transform.position = new Vector3(0.12f, 0.15f, 0);
        joystick.AddComponent<GUITexture>().pixelInset = new Rect(-32, -32, 64, 64);
        var stick = joystick.AddComponent<PlayerJoyStickMouse>();
        stick.player = whale.transform;
        stick.playerObj = whale;

        var attack = whale.AddComponent<SharkAttack>();
        attack.Shark = whale;
        attack.Joystick = joystick;
        attack.SharkBackgrd = model;
        // Built inactive: GameObject.Find skips them, and their behaviours get no Awake, Start or
        // Update until they are set active.
        attack.Shark2 = Add("Shark2", active: false);
        attack.Shark3 = Add("Shark3", active: false);
        attack.Shark4 = Add("Shark4", active: false);
        attack.AttackShark = Add("AttackShark", active: false);
        attack.Diver_whale = Add("Diver_whale", active: false);
        attack.boat2 = Add("boat2", active: false);
        attack.boat2.AddComponent<Rigidbody>();
        attack.boat3 = Add("boat3", active: false);
        attack.waterfall = Add("waterfall");

        foreach (var name in new[] { "Boat", "TubePerson", "Jetski", "hunter1", "hunter2", "hunter3", "Fishes", "Diver" })
            Add(name, name).AddComponent<Collider>();
        GameObject.Find("Boat").AddComponent<Boat>();

        var dolphins = Add("Dolphins", "Dolphin");
        var dolphin = Add("Dolphin", parent: dolphins);
        dolphin.AddComponent<Collider>();
        dolphin.AddComponent<Animator>();
        dolphin.AddComponent<SWS.splineMove>().enabled = false;
        Add("HurtDolphin", parent: dolphins);
        healthbar = Add("HealthBar").AddComponent<Slider>();
        healthbar.value = 50;
        var detection = dolphin.AddComponent<DolphinDetection>();
        detection.Dolphin = dolphin;
        detection.healthbar = healthbar;

        var turret = Add("Turret");
        turret.transform.position = new Vector3(0, 1, 10);
        turret.AddComponent<ShootingScript>().target = model.transform;

        // The screen's middle, (400, 240), lies outside the knob's square.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
    }

    static GameObject Add(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        // A null parent leaves the object at the root.
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static void Play(string[] words)
    {
        switch (words[0])
        {
            case "level": Application.loadedLevelName = words[1]; break;
            case "pref": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
            case "health": healthbar.value = Number(words[1]); break;
            case "platform": Application.platform = Enum.Parse<RuntimePlatform>(words[1]); break;
            case "key":
                var key = Enum.Parse<KeyCode>(words[1]);
                Input.Key(key, true);
                // Holds the key for the given seconds as frames, or for one frame when none is
                // given; Math.Max turns 0 or a negative into one frame, and "key Space 0.5" holds
                // 15 frames. GetKeyDown is true only in the first of them, since EndFrame clears
                // the pressed set.
                for (int i = Math.Max(1, words.Length > 2 ? Frames(words[2]) : 1); i > 0; i--) Engine.Step(Frame);
                Input.Key(key, false);
                break;
            case "mouse":
            case "touch":
                // Any other word throws before the pointer moves, so no frame is played.
                var phase = words[1] switch { "down" => TouchPhase.Began, "move" => TouchPhase.Moved, "up" => TouchPhase.Ended, _ => throw new ArgumentException("down, move or up") };
                Input.mousePosition = new Vector3(Number(words[2]), Number(words[3]), 0);
                // A touch line replaces the whole touch list with one touch; after the frame,
                // EndFrame makes it stationary or, if ended, removes it. A mouse move only shifts
                // the pointer, while down and up raise button flags that last one frame.
                if (words[0] == "touch")
                {
                    Input.touches.Clear();
                    Input.touches.Add(new Touch { position = new Vector2(Input.mousePosition.x, Input.mousePosition.y), phase = phase });
                }
                else if (phase != TouchPhase.Moved) Input.MouseButton(phase == TouchPhase.Began);
                Engine.Step(Frame);
                break;
            case "hit":
                // Find sees only active objects, so an inactive target cannot be hit. Both sides
                // get OnTriggerEnter with the other's Collider, the whale first.
                var other = GameObject.Find(words[1]) ?? throw new ArgumentException("no active object of that name");
                whale.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
                other.SendMessage("OnTriggerEnter", whale.GetComponent<Collider>());
                break;
            case "wait":
                // Zero or negative seconds play no frame.
                for (int i = Frames(words[1]); i > 0; i--) Engine.Step(Frame);
                break;
            case "show":
                // Lists every object, inactive ones too, with each component's recorded state.
                foreach (var o in Engine.Objects)
                    Console.WriteLine(o.name + (o.activeSelf ? " on" : " off") + " at " + o.transform.position
                        + " turned " + o.transform.eulerAngles + string.Concat(o.GetComponents<Component>().Select(Describe)));
                break;
            default: throw new ArgumentException("unknown command");
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// For example, 2.9 s is 2.9 × 30 = 87 frames, and 0.01 s rounds to 0.
    /// </summary>
    static int Frames(string seconds) => (int)Math.Round(Number(seconds) / Frame);

    /// <summary>
    /// Components of any other type add nothing to the line.
    /// </summary>
    static string Describe(Component c) => c switch
    {
        Animation a => " clip=" + a.playing,
        AudioSource s => " played=" + s.plays,
        Animator a => string.Concat(a.bools.Select(p => " " + p.Key + "=" + p.Value)),
        SWS.splineMove m => " splineMove=" + (m.enabled ? "on" : "off"),
        Slider s => " value=" + s.value.ToString(CultureInfo.InvariantCulture),
        NoOfKilled k => " killed=" + string.Join(",", k.NoOf_Killed),
        _ => ""
    };
}
