// The start: does the engine's part for the scene of Scene.cs. It reads commands from standard
// input, one a line, runs frames at 60 a second and prints what a player would see and hear.
using System;
using System.Globalization;
using EasyAR;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(1 / 60f);
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Runs one command, then at least one frame.</summary>
    public static void Do(string line)
    {
        // Runs of spaces give no empty words, and a blank line leaves command empty, which falls
        // to the unknown-command branch.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length == 0 ? "" : words[0];
        try
        {
            switch (command)
            {
                case "show":
                case "hide":
                    ImageTrackerBaseBehaviour tracker = GameObject.Find("Tracker").GetComponent<ImageTrackerBaseBehaviour>();
                    if (!(command == "show" ? tracker.See(words[1]) : tracker.Lose(words[1])))
                    {
                        Console.WriteLine("no card " + words[1]);
                    }
                    break;
                case "click":
                    GameObject button = GameObject.Find(words[1]);
                    if (button == null)
                    {
                        Console.WriteLine("no object " + words[1]);
                    }
                    // With no object the argument is never evaluated, so a click with no message
                    // name prints only the missing object.
                    button?.SendMessage(words[2]);
                    break;
                case "down":
                case "move":
                case "up":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]));
                    Input.mouseHeld = command != "up";
                    break;
                case "pinch":
                    // Two fingers about the screen's centre, 400 pixels apart, then spread by D.
                    foreach (float spread in new[] { 400, 400 + Number(words[1]) })
                    {
                        // With D 80 the fingers stand at x 200 and 600 on the first frame, then at
                        // 160 and 640 on the second.
                        Input.touches = new[] { new Touch { position = new Vector2(400 - spread / 2, 300) }, new Touch { position = new Vector2(400 + spread / 2, 300) } };
                        Frames(1);
                    }
                    Input.touches = new Touch[0];
                    break;
                case "scroll":
                    Input.scrollWheel = Number(words[1]);
                    Frames(1);
                    // The wheel counts for one frame only; left set, every later frame would
                    // scroll again.
                    Input.scrollWheel = 0;
                    break;
                case "wait":
                    // Minus one for the frame Do runs after every command: "wait 1" runs 59 + 1 =
                    // 60 frames, and "wait 0.02" rounds to 1 frame, so 0 + 1.
                    Frames((int)Math.Round(Number(words[1]) * 60) - 1);
                    break;
                case "look":
                    foreach (GameObject root in Engine.roots)
                    {
                        Look(root.transform, "");
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("incomplete command: " + line);
        }
        Frames(1);
    }

    /// <summary>An active object and what the eye takes from it, then its active children.</summary>
    static void Look(Transform t, string indent)
    {
        // An inactive object hides its whole subtree, active children included.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        string seen = indent + t.name;
        Text text = t.GetComponent<Text>();
        Renderer renderer = t.GetComponent<Renderer>();
        seen += text != null ? " \"" + text.text + "\"" : "";
        // Compared as printed text, so a position that rounds to zero is not listed.
        seen += t.localPosition.ToString() != Vector3.zero.ToString() ? " at " + t.localPosition : "";
        seen += t.localRotation.eulerAngles.ToString() != Vector3.zero.ToString() ? " turned " + t.localRotation.eulerAngles : "";
        seen += renderer == null ? "" : !renderer.enabled ? " (not drawn)" : renderer.sharedMaterial != null ? " alpha " + renderer.sharedMaterial.color.a.ToString("0.##", CultureInfo.InvariantCulture) : "";
        Console.WriteLine(seen);
        for (int i = 0; i < t.childCount; i++)
        {
            Look(t.GetChild(i), indent + "  ");
        }
    }
}

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        Commands.Do("wait 1");
        Commands.Do("look");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Commands.Do(line);
        }
    }
}
