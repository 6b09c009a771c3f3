using UnityEngine;
using System;

/// <summary>
/// The host's record of how a letter tile looks: its letter and its colour.
/// </summary>
public class TileLook : Component
{
    public char letter;
    public string colour;
}

/// <summary>
/// Does the engine's part for the level scene: builds what the scene holds, wakes and starts its
/// scripts, runs frames and shows what they drew. The tests build the scene through it too.
/// </summary>
public class LevelHost
{
    public const string faces = "FLRUDB";

    /// <summary>
    /// Builds the scene for a chapter and level, both 0-based as level selection sets them (-1 for
    /// none chosen), then calls Awake on all, Start on all, and runs a frame.
    /// </summary>
    public static void load(int chapter, int level)
    {
        GameObject.scene.Clear();
        Application.loadedLevelName = null;
        SnapView.isSnapView = false;
        GameGUI.globalChapter = chapter;
        GameGUI.globalLevel = level;

        string side = "abcdefghijklmnopqrstuvwxyzwxabcdefghijklmnhijklmn";
        string[] letters = { side, side, side, "abcdefgabcdefghijklmnopqrstuvwxyzwxabcdefghijklmn",
            "nmlkjihgfedcbaxwzyxwvutsrqponmlkjihgfedcbagfedcba", side };
        for (int face = 0; face < 6; face++)
        {
            for (int i = 0; i < 49; i++)
            {
                GameObject tile = new GameObject("cube_" + faces[face] + "_" + i / 7 + "_" + i % 7 + "_" + letters[face][i]);
                tile.transform.position = tilePosition(face, i / 7, i % 7);
                TileLook look = tile.AddComponent<TileLook>();
                look.letter = letters[face][i];
                look.colour = face == 2 ? "green" : face == 5 ? "blue" : "normal";
            }
        }

        JoystickCircle joystick = new GameObject("GuiMenu").AddComponent<JoystickCircle>();
        GameObject camera = new GameObject("CentroCamera");
        camera.AddComponent<CharacterController>();
        foreach (string name in new[] { "AmbienteHabitacion", "AmbienteCallejon", "AmbienteParque", "AmbienteMuseo",
            "ParticlePrefab MysticPool", "ParticlePrefab Magicka", "endOfGameEffect", "foundEffect" })
        {
            new GameObject(name);
        }
        new GameObject("TransitionManager").AddComponent<TransitionManager>();

        GameGUI gameGui = new GameObject("GameGUI").AddComponent<GameGUI>();
        gameGui.spriteText = new GameObject("Timer").AddComponent<SpriteText>();
        gameGui.spriteTextScore = new GameObject("Score").AddComponent<SpriteText>();
        gameGui.joystickSingle = joystick;
        gameGui.centroCamera = camera;
        gameGui.guiskin = new GUISkin { name = "GameSkin" };
        // After GameGUI, so that a pause asked for in GameGUI.Update takes hold in the same frame.
        new GameObject("PauseMenu").AddComponent<PauseMenu>();

        sendToAll("Awake");
        sendToAll("Start");
        frame();
    }

    /// <summary>
    /// Where a tile of the scene stands: faces of 7x7 around the origin, seen from outside the
    /// cube with FRONT towards -z and UP towards +y, laid out as GameGUI's cube walk joins them.
    /// </summary>
    public static Vector3 tilePosition(int face, int row, int column)
    {
        float u = column - 3;
        float v = row - 3;
        Vector3[] onFace = { new Vector3(u, -v, -3.5f), new Vector3(-3.5f, -v, -u), new Vector3(3.5f, -v, u),
            new Vector3(-u, 3.5f, v), new Vector3(u, -3.5f, v), new Vector3(-u, -v, 3.5f) };
        return onFace[face];
    }

    public static void sendToAll(string methodName, object value = null)
    {
        foreach (GameObject go in GameObject.scene.ToArray())
        {
            if (go.active)
            {
                go.SendMessage(methodName, value);
            }
        }
    }

    /// <summary>
    /// Update on each active object, then OnGUI; the keys and the button pressed last one frame.
    /// </summary>
    public static void frame()
    {
        sendToAll("Update");
        GUI.drawn.Clear();
        sendToAll("OnGUI");
        Input.keysUp.Clear();
        GUI.pressed = null;
    }

    /// <summary>
    /// A mouse press on the tile copy at a flat index.
    /// </summary>
    public static void click(int index)
    {
        GameObject.Find(index.ToString())?.SendMessage("OnMouseDown");
    }

    public static TileLook look(int index)
    {
        GameObject tile = GameObject.Find(index.ToString());
        return tile == null ? null : (TileLook)tile.GetComponent(typeof(TileLook));
    }

    /// <summary>
    /// Prints the faces (a normal tile as " a ", selected "(a)", found "[a]", none " . "), the
    /// timer and score, the GUI drawn, and the state.
    /// </summary>
    public static void show()
    {
        for (int first = 0; first < 6; first += 3)
        {
            Console.WriteLine(" " + faces[first] + new string(' ', 22) + faces[first + 1] + new string(' ', 22) + faces[first + 2]);
            for (int row = 0; row < 7; row++)
            {
                string line = string.Empty;
                for (int face = first; face < first + 3; face++)
                {
                    for (int column = 0; column < 7; column++)
                    {
                        TileLook tile = look(face * 49 + row * 7 + column);
                        line += tile == null ? " . " : tile.colour == "green" ? "(" + tile.letter + ")"
                            : tile.colour == "blue" ? "[" + tile.letter + "]" : " " + tile.letter + " ";
                    }
                    line += "  ";
                }
                Console.WriteLine(line.TrimEnd());
            }
        }
        Console.WriteLine("timer " + GameGUI.gameGui.spriteText.text + "  score " + GameGUI.gameGui.spriteTextScore.text);
        foreach (var drawn in GUI.drawn)
        {
            Console.WriteLine(drawn.style + ": " + drawn.text);
        }
        if (GameGUI.gamePaused)
        {
            Console.WriteLine("paused");
        }
        if (GameGUI.showWin)
        {
            Console.WriteLine("won, stars " + GameGUI.starsWon);
        }
        if (Application.loadedLevelName != null)
        {
            Console.WriteLine("scene asked for: " + Application.loadedLevelName);
        }
    }
}
