// The host's part of the game, as the engine would do it: registers the two scenes (Scenes.cs) with
// the engine stand-in, loads the menu and runs it from commands typed on standard input, one a line.
// After each command it prints what changed: scenes loaded, sounds heard, looping sources going on
// or off, and the texts on screen that are new or changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    static Dictionary<string, string> shown = new Dictionary<string, string>();
    static readonly Dictionary<string, bool> loops = new Dictionary<string, bool>();

    public static void Main()
    {
        Console.Write(Start());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(Run(line));
    }

    /// <summary>Loads the menu and runs its first frame.</summary>
    public static string Start()
    {
        Engine.Register(0, Scenes.Menu);
        Engine.Register(1, Scenes.Level);
        Engine.quit = false;
        Engine.log.Clear();
        shown.Clear();
        loops.Clear();
        Engine.LoadScene(0);
        Engine.Step();
        return Changes();
    }

    /// <summary>Runs one command and returns what it changed, or what `look` sees.</summary>
    public static string Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = w.Length > 1 ? w[1] : "";
        KeyCode key;
        switch (w.FirstOrDefault())
        {
            case null: return "";
            case "click":
            case "press":
                Click(arg, false);
                Engine.Step();
                break;
            case "release":
                Click(arg, true);
                Engine.Step();
                break;
            case "key" when Enum.TryParse(arg, out key):
                Input.SetKey(key, true);
                Engine.Step();
                Input.SetKey(key, false);
                break;
            case "hold" when Enum.TryParse(arg, out key) && w.Length > 2:
                Input.SetKey(key, true);
                Frames(w[2]);
                Input.SetKey(key, false);
                break;
            case "wait" when w.Length > 1:
                Frames(arg);
                break;
            case "pause":
            case "resume":
                Engine.Send("OnApplicationPause", w[0] == "pause");
                Engine.Step();
                break;
            case "look":
                return string.Concat(OnScreen<TextMeshProUGUI>().Where(t => t.text != "").Select(t => Line(t)))
                    + "buttons: " + string.Join(" ", OnScreen<Button>().Where(b => b.enabled).Select(b => b.gameObject.name)) + "\n";
            case "quit":
                Engine.quit = true;
                return "";
            default:
                return "unknown command: " + line + "\n";
        }
        // The scripts of a newly loaded scene start before the next command can reach them.
        if (Engine.log.Any(l => l.StartsWith("scene")))
            Engine.Step();
        return Changes();
    }

    static void Frames(string seconds)
    {
        for (int i = (int)Math.Round(double.Parse(seconds, System.Globalization.CultureInfo.InvariantCulture) * 60); i > 0 && !Engine.quit; i--)
            Engine.Step();
    }

    /// <summary>The UI's click (or pointer down) on the button of the active object named name, or
    /// its release; a disabled Button or one off the screen does nothing.</summary>
    static void Click(string name, bool release)
    {
        GameObject o = GameObject.Find(name);
        if (o == null || !OnScreen(o) || !(o.GetComponent<Button>()?.enabled ?? false)) return;
        if (release)
        {
            o.GetComponent<GameButtons>()?.onRelease();
            return;
        }
        o.GetComponent<MenuButtons>()?.OnClick();
        o.GetComponent<MenuButtonsUI>()?.OnClick();
        o.GetComponent<GameButtons>()?.onClick();
    }

    /// <summary>Active, not scaled to nothing, and inside the 1080 by 1920 screen.</summary>
    static bool OnScreen(GameObject o) =>
        o.activeInHierarchy && Math.Abs(o.transform.position.x) <= 540 && Math.Abs(o.transform.position.y) <= 960 && Visible(o.transform);

    static IEnumerable<T> OnScreen<T>() where T : Behaviour => Engine.objects.Where(OnScreen).Select(o => o.GetComponent<T>()).Where(c => c != null);

    static bool Visible(Transform t) => t == null || (t.localScale.x != 0 && t.localScale.y != 0 && Visible(t.parent));

    static string Line(TextMeshProUGUI t) => t.gameObject.name + ": " + t.text.Replace("\n", " / ") + "\n";

    static string Changes()
    {
        var sb = new StringBuilder();
        foreach (string l in Engine.log)
            sb.AppendLine(l);
        Engine.log.Clear();
        foreach (AudioSource s in Engine.objects.Select(o => o.GetComponent<AudioSource>()).Where(s => s?.clip != null))
        {
            bool on = s.volume > 0 && s.gameObject.activeInHierarchy;
            loops.TryGetValue(s.clip.name, out bool was);
            if (on != was) sb.AppendLine(s.clip.name + (on ? " on" : " off"));
            loops[s.clip.name] = on;
        }
        var now = new Dictionary<string, string>();
        foreach (TextMeshProUGUI t in OnScreen<TextMeshProUGUI>().Where(t => t.text != ""))
        {
            now[t.gameObject.name] = t.text;
            if (!shown.TryGetValue(t.gameObject.name, out string was) || was != t.text)
                sb.Append(Line(t));
        }
        shown = now;
        return sb.ToString();
    }
}
