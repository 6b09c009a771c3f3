// Stand-in for the Unity engine's screen, keys and immediate-mode GUI (Screen, Input, KeyCode, GUI,
// GUISkin, GUIStyle): not the engine. The host sets the screen size, the keys released and the
// button pressed in a frame, and reads back what GUI drew.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public enum KeyCode
    {
        Escape,
        Pause,
        Menu,
    }

    public static class Input
    {
        /// <summary>
        /// Keys released this frame.
        /// </summary>
        public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }
    }

    public class GUISkin : Object
    {
    }

    public class GUIStyle
    {
        public string name;

        public static implicit operator GUIStyle(string name)
        {
            return new GUIStyle { name = name };
        }
    }

    public static class GUI
    {
        public static GUISkin skin;

        /// <summary>
        /// What was drawn since the host last cleared it: place, text and style name.
        /// </summary>
        public static List<(Rect position, string text, string style)> drawn = new List<(Rect, string, string)>();

        /// <summary>
        /// The text of the button the host presses this frame.
        /// </summary>
        public static string pressed;

        public static void Label(Rect position, string text)
        {
            Label(position, text, "label");
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            drawn.Add((position, text, style.name));
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add((position, text, "button"));
            return text == pressed;
        }
    }
}
