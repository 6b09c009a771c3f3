using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// The start: dotnet run --project example -- CHAPTER LEVEL (both 1-based; none for no chapter
/// chosen). Reads one command a line, runs a frame after each and shows the scene; a scene asked
/// for ends the run.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        if (args.Length == 2)
        {
            // The arguments are 1-based and load wants 0-based, so "2 1" loads chapter 1, level 0.
            LevelHost.load(int.Parse(args[0]) - 1, int.Parse(args[1]) - 1);
        }
        else
        {
            // Any other count of arguments, none included, gives -1 for both.
            LevelHost.load(-1, -1);
        }
        LevelHost.show();

        string line;
        // The scene check comes first, so a load asked for by the last frame ends the run before
        // another line is read.
        while (Application.loadedLevelName == null && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.Length == 0 ? string.Empty : words[0])
            {
                case "click":
                    // FACE is a letter of faces, and its position picks the block of 49, so "click
                    // R 2 3" gives 2*49 + 2*7 + 3 = 115.
                    LevelHost.click(LevelHost.faces.IndexOf(words[1]) * 49 + int.Parse(words[2]) * 7 + int.Parse(words[3]));
                    break;
                case "key":
                    // The key holds for one frame only, because frame clears keysUp after OnGUI.
                    Input.keysUp.Add(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "focus":
                    LevelHost.sendToAll("OnApplicationPause", true);
                    break;
                case "button":
                    // In the next frame GUI.Button returns true for the button with this text.
                    GUI.pressed = words[1];
                    break;
                case "wait":
                    MonoBehaviour.passTime(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "snap":
                    SnapView.isSnapView = words[1] == "on";
                    break;
                case "screen":
                    Screen.width = int.Parse(words[1]);
                    Screen.height = int.Parse(words[2]);
                    break;
                case "quit":
                    return;
                default:
                    Console.WriteLine("commands: click FACE ROW COLUMN, key Escape|Pause|Menu, focus off, button TEXT, "
                        + "wait SECONDS, snap on|off, screen W H, quit");
                    // An unknown or empty line prints the help and skips the frame and the
                    // printout.
                    continue;
            }
            LevelHost.frame();
            Console.WriteLine("> " + line);
            LevelHost.show();
        }
    }
}
