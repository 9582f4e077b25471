// Stand-in for the rest of the Unity engine that this project's scripts call: camera, cursor, log,
// time, input, layers, resources, coroutine waits and renderers (art as blank placeholders).
// Written from the callers; the engine itself cannot be had here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        /// <summary>
        /// In this stub any Camera counts, tagged or not. Unity's Camera.main returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime => 0.02f;
        /// <summary>
        /// Every frame lasts exactly 0.02 s in this stub, so deltaTime always equals
        /// fixedDeltaTime. Unity measures deltaTime from the real frame time.
        /// </summary>
        public static float deltaTime => fixedDeltaTime;
        public static float time => (float)(Host.frameCount * 0.02);
    }

    public enum KeyCode
    {
        Space,
        A,
        D,
        S,
        W
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static Vector2 mouse;

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse X":
                    return mouse.x;
                case "Mouse Y":
                    return mouse.y;
                default:
                    throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }
    }

    public static class LayerMask
    {
        private static List<string> layers;

        public static int NameToLayer(string layerName)
        {
            // The layer list of ProjectSettings/TagManager.asset, one "- Name" a line after "layers:".
            layers ??= File.ReadLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
                .SkipWhile(line => line.Trim() != "layers:").Skip(1)
                .TakeWhile(line => line.TrimStart().StartsWith("-"))
                .Select(line => line.Trim().Substring(1).Trim()).ToList();
            return layers.IndexOf(layerName);
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return Host.assets.TryGetValue(path, out Object asset) ? asset : null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForFixedUpdate
    {
    }

    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f, 1f);

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
        private bool ownMaterial;

        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Texture2D : Object
    {
    }
}
