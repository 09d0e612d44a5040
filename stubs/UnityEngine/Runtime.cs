// A stand-in for the Unity engine (not the engine): logging, time, input, paths, assets, audio.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Set by the host to silence Log and LogWarning; LogError always shows.</summary>
        internal static bool quiet;

        public static void Log(object message) { if (!quiet) Console.Error.WriteLine(message); }
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) { if (!quiet) Console.Error.WriteLine(message); }
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void LogFormat(string format, params object[] args) { if (!quiet) Console.Error.WriteLine(format, args); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Engine.Step;
    }

    public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32 }

    public static class Input
    {
        static KeyCode keyDown;
        static bool mouseDown;

        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Holds one key, the last one pressed, and only mouse button 0; Unity reports every key
        /// and button pressed that frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        /// <summary>Down for the next frame only.</summary>
        internal static void PressKey(KeyCode key) => keyDown = key;
        internal static void PressMouse() => mouseDown = true;

        internal static void EndFrame()
        {
            keyDown = KeyCode.None;
            mouseDown = false;
        }
    }

    public static class Application
    {
        internal static bool quitRequested;

        public static string dataPath { get; internal set; } = "";
        public static string persistentDataPath { get; internal set; } = "";
        public static void Quit() => quitRequested = true;
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        /// <summary>
        /// Does nothing here; Unity swaps the cursor image.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    /// <summary>There is no art or audio: every load gives a blank asset named after the path's last segment.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>Untyped, the asset's kind follows its folder: the game keeps its audio under "Audio/".</summary>
        public static Object Load(string path) => Load(path, path.StartsWith("Audio/") ? typeof(AudioClip) : typeof(Object));

        /// <summary>
        /// Never null here, whatever the path; Unity's Load returns null when no asset is at the
        /// path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            return asset;
        }
    }

    public sealed class Sprite : Object { internal Sprite() { } }
    public sealed class Texture2D : Object { internal Texture2D() { } }
    public sealed class AudioClip : Object { internal AudioClip() { } }
    public sealed class GUISkin : Object { internal GUISkin() { } }
    public sealed class GUIStyle { internal GUIStyle() { } }
    public sealed class Camera : Component { internal Camera() { } }

    public sealed class AudioSource : Component
    {
        public AudioClip clip { get; set; } = new AudioClip { name = "none" };
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop here; in Unity it turns false when a non-looping clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public sealed class CanvasGroup : Component
    {
        float a = 1f;

        public float alpha
        {
            get => a;
            set { if (a != value) { a = value; Engine.Changes++; } }
        }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}
