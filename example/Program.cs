// The start: does the engine's part. It creates the IntegrationManager, loads the first scene,
// builds each scene that loads (Scenes), runs the frames and hands on the player's commands, one
// a line from standard input; after each it runs a frame and prints the active screens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Set by the first Boot only, so a later Boot adds another IntegrationManager and reloads the
/// first scene without adding a second sceneLoaded handler, which would build every scene twice.
/// </summary>
public static class Program
{
    static bool booted;

    public static void Main()
    {
        Host.Echo = true;
        Boot();
        Console.Write(Screens());
        string line;
        // The loop stops at the end of input, when game code has requested a quit, or when Command
        // returns false; blank lines are skipped without an echo or a frame.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            if (!Command(line)) break;
            Console.Write(Screens());
        }
    }

    /// <summary>The initializing step: the IntegrationManager, kept across loads, then the first scene.</summary>
    public static void Boot()
    {
        if (!booted)
        {
            booted = true;
            SceneManager.scenesInBuild = new[] { "MainMenuBlockot", "Gameplay", "MainMenu" };
            SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
        }
        // Made before the first scene loads; a second Boot makes another one, whose Awake takes
        // over IntegrationManager.Instance.
        new GameObject("IntegrationManager").AddComponent<Zalrotro.IntegrationManager>();
        SceneManager.LoadScene("MainMenuBlockot");
        Host.Run(2 * Host.frameTime);
    }

    /// <summary>Runs one command, then a frame (two when a scene loaded, so that it starts); false when the player quits.</summary>
    public static bool Command(string line)
    {
        // At most two parts, the command word and the rest; for "send Hero0 Heal 5", w[0] is send,
        // rest is "Hero0 Heal 5" and args holds Hero0, Heal and 5.
        string[] w = line.Trim().Split(new[] { ' ' }, 2);
        string rest = w.Length > 1 ? w[1].Trim() : "";
        string[] args = rest.Split(' ');
        switch (w[0])
        {
            case "click":
                GameObject target = GameObject.Find(rest);
                // The component is looked up by interface, so any pointer click handler on the
                // named object receives the click, not only a Button.
                IPointerClickHandler button = target ? target.GetComponent<IPointerClickHandler>() : null;
                if (button == null) Console.WriteLine("no active button " + rest);
                else button.OnPointerClick(new PointerEventData(null));
                break;
            // Key names match without regard to case.
            case "key": Host.Press(Key(rest)); break;
            case "hold": Host.Hold(Key(rest)); break;
            case "release": Host.Release(Key(rest)); break;
            // Parsed with the invariant culture, so wait 0.5 reads the same on any system locale.
            case "wait": Host.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "touch":
            case "leave":
                // A is the first word and B the last, so words between them are ignored, and with
                // a single word both are the same object.
                GameObject a = GameObject.Find(args[0]), b = GameObject.Find(args[args.Length - 1]);
                if (!a || !b) Console.WriteLine("no active object " + (a ? args[args.Length - 1] : args[0]));
                else a.SendMessage(w[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit", b.GetComponent<Collider>());
                break;
            case "send":
                GameObject to = GameObject.Find(args[0]);
                if (!to) Console.WriteLine("no active object " + args[0]);
                else to.SendMessage(args[1], args.Length > 2 ? Value(args[2]) : null);
                break;
            case "answer":
                if (AndroidDialog.Open == null) Console.WriteLine("no dialog open");
                else AndroidDialog.Open.Answer(rest == "yes" ? AndroidDialogResult.YES : AndroidDialogResult.NO);
                break;
            case "quit": return false;
            // Returns before the frame, so an unknown command leaves the game where it was.
            default: Console.WriteLine("commands: click NAME, key K, hold K, release K, wait SECONDS, touch A B, leave A B, send NAME METHOD [ARG], answer yes|no, quit"); return true;
        }
        Host.Frame();
        if (Time.timeSinceLevelLoad == 0) Host.Frame();
        return !Host.QuitRequested;
    }

    static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

    /// <summary>
    /// Tried in the order bool, int, float, so "True" gives a bool, "3" the int 3 rather than a
    /// float, "2.5" the float 2.5, and anything else stays a string.
    /// </summary>
    static object Value(string s)
    {
        int i;
        float f;
        bool b;
        if (bool.TryParse(s, out b)) return b;
        if (int.TryParse(s, out i)) return i;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
        return s;
    }

    /// <summary>The scene's name, then each active screen of its canvas with its texts and [buttons].</summary>
    public static string Screens()
    {
        string s = "[" + SceneManager.GetActiveScene().name + "]\n";
        GameObject canvas = GameObject.Find("Canvas");
        if (!canvas) return s;
        for (int i = 0; i < canvas.transform.childCount; i++)
        {
            Transform screen = canvas.transform.GetChild(i);
            // Only direct children of the canvas that are active themselves count as screens, in
            // the order they were added.
            if (screen.gameObject.activeSelf) s += "  " + screen.name + ": " + string.Join("  ", Parts(screen)) + "\n";
        }
        return s;
    }

    /// <summary>
    /// Walks the subtree depth first and skips inactive children with all they hold: a Button
    /// prints [name], or [name=label] when its first child's text differs, such as [Cash1=Buy with
    /// cash]; a Toggle prints on or off; a nonempty Text prints its text; anything else is searched
    /// further. Buttons are not entered, so their labels never print twice.
    /// </summary>
    static IEnumerable<string> Parts(Transform t)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!c.gameObject.activeSelf) continue;
            Text label = c.childCount > 0 ? c.GetChild(0).GetComponent<Text>() : null;
            if (c.GetComponent<Button>()) yield return "[" + c.name + (label && label.text != c.name ? "=" + label.text : "") + "]";
            else if (c.GetComponent<Toggle>()) yield return "[" + c.name + (c.GetComponent<Toggle>().isOn ? " on]" : " off]");
            else if (c.GetComponent<Text>()) { if (c.GetComponent<Text>().text != "") yield return c.GetComponent<Text>().text; }
            else foreach (string p in Parts(c)) yield return p;
        }
    }
}
