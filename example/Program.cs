/*
 * Drives the scripts from standard input. Main reads saved preferences, registers the scenes and
 * builds the first one, then hands each line to Execute until input runs out or a script quits.
 * The click, touch and key commands only queue input with Engine, and none of the scripts run
 * until a wait command steps frames.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: starts in "Main Menu", or in the scene named by the one
/// argument, and reads one command a line until the input ends or the game quits. PlayerPrefs
/// are read from PlayerPrefs.txt in the working directory and written back at the end.
/// </summary>
public static class Program
{
    const string Help = "commands: click X Y, touch X Y PHASE, key NAME, wait SECONDS, aim X Y Z, screen W H, gui, objects, prefs";

    static void Main(string[] args)
    {
        PlayerPrefs.Load("PlayerPrefs.txt");
        Scenes.Register();
        try
        {
            // This only builds the objects; their Awake and Start wait for the first frame. An
            // unknown name throws ArgumentException, and the program then ends without saving
            // preferences.
            Engine.Load(args.Length > 0 ? args[0] : "Main Menu");
        }
        catch (ArgumentException e)
        {
            Console.WriteLine(e.Message);
            return;
        }
        Console.WriteLine(Help);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Execute(line);
        PlayerPrefs.Save();
    }

    /// <summary>Screen points count from the top left; input is for the frames that the next wait runs.</summary>
    public static void Execute(string line)
    {
        // Runs of spaces give no empty words, and a blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "click":
                    // A click at top-left y 700 on a 768-high screen becomes mousePosition y 68
                    // when the next frame reads it.
                    Engine.Click(Number(words, 1), Number(words, 2));
                    break;
                case "touch":
                    if (!Enum.TryParse(words.ElementAtOrDefault(3), out TouchPhase phase))
                        throw new FormatException("a touch phase: Began, Moved, Stationary, Ended or Canceled");
                    Engine.Touch(Number(words, 1), Number(words, 2), phase);
                    break;
                case "key":
                    if (!Enum.TryParse(words.ElementAtOrDefault(1), out KeyCode key))
                        throw new FormatException("a key name, such as Escape");
                    Engine.Key(key);
                    break;
                case "wait":
                    // Engine.Run counts in 0.02 s frames and runs at least one. For example, wait
                    // 0.05 gives 2.5, which rounds to even, so 2 frames run.
                    Engine.Run(Number(words, 1));
                    break;
                case "aim":
                    // Without an active camera tagged MainCamera, the throw prints that the line
                    // "needs a scene with a main camera".
                    Transform view = Camera.main?.transform ?? throw new FormatException("a scene with a main camera");
                    view.rotation = Quaternion.LookRotation(new Vector3(Number(words, 1), Number(words, 2), Number(words, 3)) - view.position);
                    break;
                case "screen":
                    Screen.SetResolution((int)Number(words, 1), (int)Number(words, 2), true);
                    break;
                case "gui":
                    // This holds only what the last frame drew, so it is empty before the first
                    // wait.
                    Engine.drawn.ForEach(drawn => Console.WriteLine(drawn));
                    break;
                case "objects":
                    foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
                        Console.WriteLine(Describe(o));
                    break;
                case "prefs":
                    foreach (var pref in PlayerPrefs.all)
                        Console.WriteLine($"{pref.Key}={pref.Value}");
                    break;
                default:
                    Console.WriteLine($"unknown command \"{words[0]}\"; {Help}");
                    break;
            }
        }
        catch (FormatException e)
        {
            Console.WriteLine($"\"{line}\" needs {e.Message}");
        }
        catch (ArgumentException e)
        {
            // This is also reached when a wait loads a scene that is not registered, since
            // Engine.Load throws out through Run.
            Console.WriteLine(e.Message);
        }
    }

    static float Number(string[] words, int at)
    {
        // Invariant culture keeps "0.5" readable in any locale. The message counts words from 1,
        // so at 1 names word 2.
        if (!float.TryParse(words.ElementAtOrDefault(at), NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
            throw new FormatException($"a number at word {at + 1}");
        return number;
    }

    /// <summary>Name, tag, position, the animation playing, and a GUITexture's texture and rect from the top left.</summary>
    static string Describe(GameObject o)
    {
        string text = $"{o.name} [{o.tag}] {o.transform.position}";
        Animation animation = o.GetComponent<Animation>();
        if (animation?.playing != null)
            text += $" animation {animation.playing}";
        GUITexture button = o.GetComponent<GUITexture>();
        if (button != null)
        {
            Rect inset = button.pixelInset;
            // Insets count y from the bottom, so the fire button (880, 40, 120, 120) on a 768-high
            // screen starts 768 - 40 - 120 = 608 from the top.
            text += $" texture {button.texture.name} rect {new Rect(inset.x, Screen.height - inset.y - inset.height, inset.width, inset.height)}";
        }
        return text;
    }
}
