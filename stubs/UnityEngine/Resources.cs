// Stand-in for the Unity engine's assets and scene loading (Resources, TextAsset, Material,
// RenderSettings, Application): not the engine. Resources are read from the Resources folder
// beside the program; a scene load is only recorded.
using System;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class Material : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// A .txt file gives a TextAsset with its text, a .mat file a Material named after it, else
        /// null.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".txt"))
            {
                return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
            }
            if (File.Exists(file + ".mat"))
            {
                return new Material { name = name };
            }
            return null;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Application
    {
        /// <summary>
        /// The scene last asked for, null until one is.
        /// </summary>
        public static string loadedLevelName;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }

        public static void LoadLevelAsync(string name)
        {
            loadedLevelName = name;
        }
    }
}
