/*
 * Runs the game without an engine by replaying console commands against the stub scenes. Main
 * installs Build as the scene factory, marks play as started, loads "title" and runs one frame. It
 * then reads one command per line: it finds the named root object in the active scene, clicks its
 * Button, holds a key, waits or sends a collision to torin. After each command it runs the frames
 * and prints the scene. Build assembles each scene by name. Its helpers attach scripts to Buttons,
 * give public AudioClip fields blank clips, and set private serialized fields by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// A power of two, so Time's running sum adds without rounding, and a wait of 0.5 seconds is
    /// exactly 32 frames.
    /// </summary>
    const float DeltaTime = 1f / 64;
    /// <summary>
    /// Printed for any command that can't be applied; it holds ": ", so the tests count it as a
    /// scene named commands.
    /// </summary>
    const string Help = "commands: click NAME, key Space, key Escape, wait SECONDS, hit NAME";

    public static void Main()
    {
        // Must be set before the first LoadScene, which gets the scene's objects from this
        // function.
        SceneManager.build = Build;
        Application.isPlaying = true;
        SceneManager.LoadScene("title");
        // One frame before any command, so the title objects have had Start.
        Time.RunFrame(DeltaTime);
        Show();
        string line;
        // Ends when input runs out or a script calls Application.Quit, which clears isPlaying.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            // Each command is a verb and a name.
            var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            // A line of one word or none leaves an empty verb and so falls to the help text;
            // "click a b" keeps "a b" as the name.
            var (verb, name) = words.Length == 2 ? (words[0], words[1]) : ("", "");
            var scene = SceneManager.GetActiveScene().GetRootGameObjects();
            // Names can repeat, as with spawned clones; the first in scene order is taken. Outside
            // the game scene torin is null, so hit prints help.
            var target = scene.FirstOrDefault(o => o.name == name);
            var torin = scene.FirstOrDefault(o => o.name == "torin");
            // Click, key and hit advance one frame; wait 0.5 makes 32, and wait 0 or a negative
            // time makes none, which just reprints the scene.
            int frames = 1;
            KeyCode? key = null;
            // The click calls the script's method at once, outside a frame; the frame after it
            // runs Start, Update and due invokes.
            if (verb == "click" && target?.GetComponent<Button>() is Button clicked)
                clicked.onClick();
            else if (verb == "key" && Enum.TryParse(name, out KeyCode pressed))
                key = pressed;
            else if (verb == "wait" && float.TryParse(name, CultureInfo.InvariantCulture, out var seconds))
                frames = (int)Math.Round(seconds / DeltaTime);
            else if (verb == "hit" && target != null && torin != null)
                torin.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = target });
            else
            {
                Console.WriteLine(Help);
                // Skips the frames and the scene line, so an unknown command changes nothing.
                continue;
            }
            // Stops early once a frame quits; the key is down only in the first frame, so one key
            // command is one press.
            for (int i = 0; i < frames && Application.isPlaying; i++)
                Time.RunFrame(DeltaTime, i == 0 ? key : null);
            Show();
        }
    }

    // The active scene, and each object's name and position, with the velocity of a Rigidbody2D.
    static void Show()
    {
        var scene = SceneManager.GetActiveScene();
        Console.WriteLine(scene.name + ": " + string.Join("; ", scene.GetRootGameObjects().Select(o =>
            o.name + " " + o.transform.position + (o.GetComponent<Rigidbody2D>() is Rigidbody2D body ? " velocity " + body.velocity : ""))));
    }

    // What the scene files would hold.
    static IEnumerable<GameObject> Build(string scene) => scene switch
    {
        "title" => [Clickable<titleCon>("title", s => s.SwotchScene)],
        "gamestart" => [StartButton(), Clickable<rulebutton>("rule", s => s.SwitchScene), Clickable<ExitButton>("exit", s => s.EndGame)],
        "role1" => [Clickable<Torule2button>("next", s => s.SwitchScene), Clickable<backtitle>("title", s => s.SwitchScene)],
        "rule2" => [Clickable<Torule3button>("next", s => s.SwitchScene), Clickable<BackButtton1>("back", s => s.SwitchScene)],
        "rule3" => [Clickable<back2button>("back", s => s.SwitchScene), Clickable<backtitle>("title", s => s.SwitchScene)],
        "SampleScene" => SampleScene(),
        "GameOver" => [Clickable<retryCon>("retry", s => s.SwitchScene), Clickable<backtitle>("title", s => s.SwitchScene)],
        "gameclear" => [Clickable<clearBacktitle>("title", s => s.SwitchScene), Mover<cleartextcon>("text", 0, 0, 100)],
        _ => [],
    };

    /// <summary>
    /// torin gets its Rigidbody2D and AudioSource before its scripts, the jump Button calls the
    /// controller's PushButton, and the generators stand at y -3 to 3. List order is scene order,
    /// which sets the order of Start and Update.
    /// </summary>
    static IEnumerable<GameObject> SampleScene()
    {
        var torin = new GameObject("torin");
        torin.AddComponent<Rigidbody2D>();
        torin.AddComponent<AudioSource>();
        var controller = Add<torinController>(torin);
        Add<atarihantei>(torin);
        var jump = new GameObject("jump");
        jump.AddComponent<Button>().onClick = controller.PushButton;
        return [torin, jump, Mover<timeout>("timeout", -10, 0, 0.125f),
            Generator<fieldgenerator>("gameover", -3), Generator<field2gene>("gameover", -2),
            Generator<field3gene>("gameover", -1), Generator<field4gene>("gameover", 0),
            Generator<deathwallgene>("gameover", 1), Generator<timeoutgene>("timeout", 2), Generator<boostgene>("okura", 3)];
    }

    /// <summary>
    /// The start object also gets an AudioSource beside its Button and script.
    /// </summary>
    static GameObject StartButton()
    {
        var start = Clickable<button>("start", s => s.SwitchScene);
        start.AddComponent<AudioSource>();
        return start;
    }

    // A script on its own object, wired to the object's Button.
    static GameObject Clickable<T>(string name, Func<T, Action> onClick) where T : Component, new()
    {
        var obj = new GameObject(name);
        // Add runs first, so the script and its clips exist before onClick picks that script's
        // method.
        obj.AddComponent<Button>().onClick = onClick(Add<T>(obj));
        return obj;
    }

    /// <summary>
    /// Places the object at (x, y) and sets the script's private moveSpeed; a type without that
    /// field makes GetField return null and the set throw.
    /// </summary>
    static GameObject Mover<T>(string name, float x, float y, float moveSpeed) where T : Component, new()
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        Serialize(Add<T>(obj), "moveSpeed", moveSpeed);
        return obj;
    }

    // A generator right of the bird; its prefab is not in the scene.
    static GameObject Generator<T>(string spawns, float y) where T : Component, new()
    {
        // Named after the generator type; the objects it spawns carry the spawns name instead.
        var obj = new GameObject(typeof(T).Name);
        obj.transform.position = new Vector3(10, y, 0);
        // The template built here is never returned to the scene, so it gets no Start or Update
        // and isn't shown; Instantiate clones take its name and components, moveSpeed 5 included.
        Serialize(Add<T>(obj), "fieldPrefab", Mover<field>(spawns, 0, 0, 5).GetComponent<field>());
        return obj;
    }

    // Adds a script with each public AudioClip field set to a blank half-second clip named after the field.
    static T Add<T>(GameObject obj) where T : Component, new()
    {
        var script = obj.AddComponent<T>();
        // GetFields lists public fields only, so private AudioClip fields stay unset.
        foreach (var clip in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            clip.SetValue(script, new AudioClip(clip.Name, 0.5f));
        return script;
    }

    // Sets a private [SerializeField] field, as Unity's serializer does.
    static void Serialize(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
