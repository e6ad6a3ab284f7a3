// The engine's part that the player's mouse plays: typed commands become presses and releases through
// the stand-in's input, and `look` prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Player
{
    /// <summary>
    /// Set once the game calls Application.Quit; Wait then stops running frames early, and
    /// Program's read loop ends on it.
    /// </summary>
    public static bool quit;

    /// <summary>
    /// Runs before any Player member is first used, so the scene builders are in Engine.scenes
    /// before Load asks for one.
    /// </summary>
    static Player()
    {
        Scenes.Register();
        Application.quitting += () => quit = true;
    }

    /// <summary>Loads a scene and runs the frames that build and start it.</summary>
    public static void Load(string scene)
    {
        // LoadScene only records the name. The first frame builds the scene at its end, and the
        // second runs Awake and Start on the new objects.
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // Splitting into at most two parts keeps the rest whole, so names with spaces survive:
        // "click Right Half" gives the command "click" and the name "Right Half".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        // For drag, the last space separates the name from the number: "drag BGMSlider 0.5" gives
        // the name "BGMSlider" and the value 0.5. The test space > 0 requires a name before it.
        int space = rest.LastIndexOf(' ');
        bool done;
        switch (words[0])
        {
            case "click": done = Click(rest); break;
            case "press": done = Press(rest); break;
            case "release": done = Release(); break;
            case "drag": done = space > 0 && float.TryParse(rest.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) && Drag(rest.Substring(0, space), value); break;
            case "wait": done = float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && Wait(seconds); break;
            case "look": Console.Write(Look()); done = true; break;
            // A blank line gives an empty first word and counts as done, so it prints nothing.
            default: done = words[0] == ""; break;
        }
        if (!done) Console.WriteLine("can't do: " + line.Trim() + " (look shows what there is)");
    }

    /// <summary>Press, then release a frame later, over the active object of that name.</summary>
    public static bool Click(string name) { return Press(name) && Release(); }

    /// <summary>
    /// Looks only among active objects, by name or by the end of a parent path. It presses at the
    /// object's position, which the engine tests against collider boxes, and the frame sends
    /// OnMouseDown. It returns false when nothing matches, so Click then never releases.
    /// </summary>
    public static bool Press(string name)
    {
        GameObject target = GameObject.Find(name);
        if (!target) return false;
        Engine.Press(target.transform.position);
        Engine.Frame();
        return true;
    }

    /// <summary>
    /// The frame sends OnMouseUp to the pressed object and a click to the topmost image that takes
    /// clicks under the pointer.
    /// </summary>
    public static bool Release()
    {
        Engine.Release();
        Engine.Frame();
        return true;
    }

    /// <summary>Moves an active slider to the value, as a drag would.</summary>
    public static bool Drag(string name, float value)
    {
        // The null-conditional handles a missing object, and a missing Slider comes out null and
        // fails the check.
        Slider slider = GameObject.Find(name)?.GetComponent<Slider>();
        if (!slider) return false;
        slider.value = value;
        Engine.Frame();
        return true;
    }

    public static bool Wait(float seconds)
    {
        // Rounds to whole frames of 0.02 seconds, so 1 second gives 50 frames. It still returns
        // true when a quit cuts the wait short.
        for (int i = 0; i < Math.Round(seconds / Engine.frameLength) && !quit; i++) Engine.Frame();
        return true;
    }

    /// <summary>What the screen shows, one line a part.</summary>
    public static string Look()
    {
        StringBuilder s = new StringBuilder("scene: " + Scenes.current + "\n");
        foreach (DisplayImage display in Object.FindObjectsOfType<DisplayImage>())
            s.Append("view: " + display.GetComponent<SpriteRenderer>().sprite?.name + " (" + display.currentState + "), lights " + (display.lightsOff ? "off" : "on") + "\n");
        // Shows parent and name together, because names such as LightSwitch repeat across views.
        // Each string is a path that press and click accept.
        List("objects", Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.tag == "Interactable").Select(b => b.transform.parent.name + "/" + b.name), s);
        // Leaves out disabled buttons and those whose image has zero alpha. Marks adds notes on
        // the rest.
        List("buttons", Object.FindObjectsOfType<Button>().Where(b => b.enabled && b.GetComponent<Image>().color.a > 0).Select(b => b.name + Marks(b.GetComponent<Image>())), s);
        foreach (Inventory inventory in Object.FindObjectsOfType<Inventory>())
            List("slots", Object.FindObjectsOfType<Slot>().Select(slot => slot.transform.GetChild(0).GetComponent<Image>().sprite?.name + (inventory.currSelectedSlot == slot.gameObject ? " (selected)" : "")), s);
        // Lists messages from the highest on screen down.
        List("messages", Object.FindObjectsOfType<Message>().OrderByDescending(m => m.transform.localPosition.y).Select(m => "\"" + m.GetComponent<Text>().text + "\""), s);
        // Find sees only active objects, so this lists which of these panels and screens are
        // showing.
        List("up", new[] { "Typewriter", "SettingsPanel", "CreditsPanel", "RedScreen", "Winner", "Loser" }.Where(name => GameObject.Find(name)), s);
        GameObject shown = GameObject.Find("DisplayItem");
        if (shown) s.Append("display item: " + shown.GetComponent<Image>().sprite?.name + "\n");
        foreach (OxygenBar bar in Object.FindObjectsOfType<OxygenBar>())
            s.Append("oxygen: " + bar.GetComponent<Slider>().value.ToString("0.000") + "\n");
        foreach (MenuScene intro in Object.FindObjectsOfType<MenuScene>())
            s.Append("intro:\n" + intro.textBox.text.Replace("\r\n", "\n") + "\n");
        // Includes inactive sliders, because the settings panel that holds them may be closed.
        // First throws if either slider is missing.
        Slider[] sliders = Object.FindObjectsOfType<Slider>(true);
        foreach ((string kind, string source) in new[] { ("BGM", "BGM"), ("SFX", "SoundEffect") })
            s.Append(kind + " volume " + GameObject.Find(source).GetComponent<AudioSource>().volume.ToString("0.00")
                + ", slider " + sliders.First(slider => slider.name == kind + "Slider").value.ToString("0.00") + "\n");
        return s.ToString();
    }

    static string Marks(Image image)
    {
        // "(covered)" marks an image with raycastTarget off, which the engine's click passes over.
        return (image.color.r + image.color.g + image.color.b == 0 ? " (black)" : "") + (image.raycastTarget ? "" : " (covered)");
    }

    static void List(string label, IEnumerable<string> items, StringBuilder s)
    {
        // An empty group prints no line. The items are enumerated twice, once by Any and once by
        // Join.
        if (items.Any()) s.Append(label + ": " + string.Join(", ", items) + "\n");
    }
}
