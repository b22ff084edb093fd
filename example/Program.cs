// The start: builds the scene and runs the game's frames from commands typed one a line.
// Options: --seed N, --platform NAME (a RuntimePlatform), --prefs FILE (PlayerPrefs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int seed = 1;
        RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        string prefs = "playerprefs.json";
        // Options come in name-value pairs. A last option with no value after it is skipped. An
        // unknown name ends the program with exit code 2 before any scene is built. A value that
        // int.Parse or the case-sensitive Enum.Parse rejects throws out of Main.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--seed": seed = int.Parse(args[i + 1]); break;
                case "--platform": platform = Enum.Parse<RuntimePlatform>(args[i + 1]); break;
                case "--prefs": prefs = args[i + 1]; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        SceneBuilder.Build(platform, prefs, seed);
        Engine.onReport = Console.WriteLine;
        Engine.Frame();
        string line;
        // The loop ends at the end of input, or as soon as the game sets Application.quit. Blank
        // lines run no frame.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            string error = Run(line.Trim());
            Console.WriteLine(error ?? Show(Engine.screen));
        }
        if (Engine.quit)
        {
            Console.WriteLine("quit");
        }
        return 0;
    }

    /// <summary>
    /// Runs one command; gives an error text, or null when it ran.
    /// </summary>
    public static string Run(string command)
    {
        // The line splits into the command and the whole rest of the line, so "type two words"
        // types "two words". A bare command gets an empty argument.
        string[] words = command.Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            // KeyFor takes a virtual button name such as Jump, which gives its first key, UpArrow,
            // or else any KeyCode name in any case; an unknown name throws. Every input command
            // breaks to the single Frame at the end, which is the frame that sees the input.
            case "press": Engine.Press(Engine.KeyFor(arg)); break;
            case "hold": Engine.Hold(Engine.KeyFor(arg)); break;
            case "release": Engine.Release(Engine.KeyFor(arg)); break;
            case "type": Engine.Type(arg); break;
            case "touch":
                string[] xy = arg.Split(' ');
                Engine.Touch(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                break;
            case "click":
                // A button matches by its text or, for an image button, by its style name, the
                // same way Show prints them. LastOrDefault takes the one drawn last when several
                // match.
                GUI.Drawn button = Engine.screen.LastOrDefault(d => d.kind == "Button" && (d.text == arg || d.style == arg));
                if (button == null)
                {
                    return "no button " + arg;
                }
                // Click aims at the button's centre: a rect at (10, 20) sized 180 by 50 gives
                // (100, 45). Click runs its own two frames, so this returns without the extra
                // frame below.
                Engine.Click(new Vector2(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2));
                return null;
            case "wait":
                // Seconds become a frame count at the fixed step. With 1/30 s, "wait 1" gives 30
                // frames, and zero or a negative time runs none. The loop stops early once the
                // game quits.
                int frames = (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / Time.deltaTime);
                for (int i = 0; i < frames && !Engine.quit; i++)
                {
                    Engine.Frame();
                }
                return null;
            default: return "unknown command " + words[0];
        }
        Engine.Frame();
        return null;
    }

    /// <summary>
    /// The texts drawn, buttons in brackets (by their style where they have no text), text fields
    /// in angle brackets, and the images with no text by their style names on one line.
    /// </summary>
    public static string Show(List<GUI.Drawn> screen)
    {
        List<string> lines = new List<string>();
        List<string> images = new List<string>();
        foreach (GUI.Drawn d in screen)
        {
            string text = d.text.Replace("\n", " / ");
            if (d.kind == "Button")
            {
                lines.Add("[" + (text.Length > 0 ? text : d.style) + "]");
            }
            else if (d.kind == "TextField")
            {
                lines.Add("<" + text + ">");
            }
            else if (text.Length > 0)
            {
                lines.Add(text);
            }
            else if (!images.Contains(d.style))
            {
                images.Add(d.style);
            }
        }
        lines.Add("images: " + string.Join(" ", images));
        return string.Join("\n", lines);
    }
}
