// The example start: plays the engine's part for the scripts in src/. It builds each level's objects
// as its scene would, runs frames, and reads typed commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// The GameObject constructor adds each object to Engine.objects, so creating one is enough to
    /// place it in the level being built.
    /// </summary>
    static GameObject Make(string name, bool active = true, string tag = "Untagged") => new GameObject(name, active, tag);

    /// <summary>
    /// maxValue goes from 1 to 100 because value is clamped to [minValue, maxValue]; with the
    /// default, setting 9.8 would read back as 1.
    /// </summary>
    static Slider MakeSlider(string name)
    {
        var slider = Make(name).AddComponent<Slider>();
        slider.maxValue = 100;
        return slider;
    }

    /// <summary>
    /// Level 0 loading, 1 menu, 2 play.
    /// </summary>
    static void Build(int level)
    {
        if (level == 0)
        {
            // AddComponent calls only OnEnable, and Start waits for the first Frame, so the
            // LoadingScreen set here is in place when Start is called.
            Make("Loading").AddComponent<LoadingScript>().LoadingScreen = Make("LoadingScreen");
            Make("Spinner").AddComponent<Rotation>();
        }
        else if (level == 1)
        {
            var menuObject = Make("MainMenu");
            menuObject.AddComponent<AudioSource>();
            var menu = menuObject.AddComponent<MainMenu>();
            menu.MainPanel = Make("MainPanel", false);
            menu.QuitPanel = Make("QuitPanel", false);
            menu.Levels = Make("Levels", false);
            menu.SoundOn = Make("SoundOn");
            menu.SoundOff = Make("SoundOff", false);
            menu.CreditsPanel = Make("CreditsPanel", false);
            menu.Loadin = Make("Loadin", false);
            menu.lockImages = Enumerable.Range(1, 20).Select(i => Make("Lock" + i)).ToArray();
            menu.SelectionlockImages = new[] { Make("SelectionLock") };
        }
        else if (level == 2)
        {
            var car = Make("Car");
            var parking = car.AddComponent<ParkingScrpt>();
            var complete = car.AddComponent<levelcomplete>();
            parking.LifeSlider = MakeSlider("LifeSlider");
            parking.ParkingSlider = MakeSlider("ParkingSlider");
            parking.Levelcomp = complete.levelcomp = Make("Levelcomp", false);
            parking.LevelFail = complete.levelfail = Make("LevelFail", false);
            parking.GlassBreak = Make("GlassBreak", false);
            complete.Crash = Make("Crash", false);
            // Run aims at the first active object with a tag, in creation order, so once
            // Checkpoint1 is hidden, enter GloCube reaches Checkpoint2.
            parking.GloCube = Enumerable.Range(1, 3).Select(i => Make("Checkpoint" + i, true, "GloCube")).ToArray();
            // Tags are compared case-sensitively, so hit crash reaches Cone and hit Crash reaches
            // Wall.
            Make("Bay", true, "Finish");
            Make("Cone", true, "crash");
            Make("Wall", true, "Crash");
            Make("SteeringWheel").AddComponent<SteeringController>();
            // It starts inactive, so AddComponent skips its OnEnable and Frame skips its Start and
            // Update until an on command activates it.
            Make("MuteToggle", false).AddComponent<musicONOFF>();
            Make("BackButton").AddComponent<StartAppBackPlugin>();
        }
    }

    public static void Load(int level)
    {
        // This is set on every load so that a level asked for through LoadLevel, which loads at
        // the end of a frame, also builds through Build.
        Engine.buildLevel = Build;
        Engine.Load(level);
    }

    /// <summary>
    /// Runs one command, each in a frame of its own but wait; an unknown command or name is said and skipped.
    /// </summary>
    public static void Run(string command)
    {
        // The line splits into at most two words: the verb and the trimmed rest. An empty line
        // gives null for both and ends in the unknown branch.
        var words = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        string verb = words.FirstOrDefault(), name = words.ElementAtOrDefault(1);
        // All lookups run before this command's frames, so they see the state that the previous
        // command left.
        var target = Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == name);
        var car = Engine.objects.FirstOrDefault(o => o.name == "Car");
        var menu = Engine.objects.Select(o => o.GetComponent<MainMenu>()).FirstOrDefault(m => m != null);
        // Only public, parameterless instance methods declared on MainMenu itself are found,
        // matched case-sensitively, so click play calls MainMenu's play.
        var button = menu == null || name == null ? null
            : typeof(MainMenu).GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
        var named = Engine.objects.FirstOrDefault(o => o.name == name);
        if (verb == "wait" && double.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        {
            // The frame count is seconds / 0.02, rounded: wait 0.98 gives 49 frames and wait 10.9
            // gives 545. Zero or a negative number runs none, and a quit stops the loop early.
            for (var frames = Math.Round(seconds / Engine.frameTime); frames > 0 && !Engine.quit; frames--)
                Engine.Frame();
        }
        else if (verb == "click" && button != null)
            Engine.Frame(() => button.Invoke(menu, null));
        else if (verb == "key" && name == "escape")
        {
            // The press spans two frames, down then up, and each is cleared afterwards, so
            // GetKeyDown and GetKeyUp each hold for exactly one Update.
            Input.down = KeyCode.Escape;
            Engine.Frame();
            Input.down = null;
            Input.up = KeyCode.Escape;
            Engine.Frame();
            Input.up = null;
        }
        else if ((verb == "enter" || verb == "leave") && target != null && car != null)
            Engine.Frame(() => car.SendMessage(verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit", new Collider { gameObject = target }));
        else if (verb == "hit" && target != null && car != null)
            Engine.Frame(() => car.SendMessage("OnCollisionEnter", new Collision { gameObject = target }));
        else if ((verb == "on" || verb == "off") && named != null)
            Engine.Frame(() => named.SetActive(verb == "on"));
        else
            Console.WriteLine("Unknown command or name, skipped: " + command);
    }

    /// <summary>
    /// The level, its active objects, slider values, the spinner's angle and the engine's switches.
    /// </summary>
    public static string State()
    {
        var active = Engine.objects.Where(o => o.activeSelf).Select(o => o.name);
        // Each object gives at most one value: a Slider's value to two decimals takes precedence
        // over a Rotation's z angle.
        var values = Engine.objects.Select(o => o.GetComponent<Slider>() is Slider slider ? o.name + " " + slider.value.ToString("0.##", CultureInfo.InvariantCulture)
            : o.GetComponent<Rotation>() != null ? o.name + " angle " + o.transform.z : null).Where(v => v != null);
        return "level " + Engine.level + " | timeScale " + Time.timeScale + " | AudioListener.pause " + AudioListener.pause
            + " | SteeringDraw " + RCCCarControllerV2.SteeringDraw + "\nactive: " + string.Join(" ", active)
            + (values.Any() ? "\n" + string.Join(" | ", values) : "");
    }

    static void Main()
    {
        Load(0);
        Console.WriteLine(State());
        // The state is printed after every command, unknown ones included, until quit is set or
        // input ends.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
        {
            Run(line);
            Console.WriteLine(State());
        }
    }
}
