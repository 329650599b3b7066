// Stand-in for the Unity engine: time, screen, platform, input, logging and saved settings. The host
// (the example's frame loop) sets what the engine would read from the device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static string loadedLevelName = "";
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
    }

    public enum KeyCode { Space, D, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public int fingerId;
        public TouchPhase phase;
    }

    /// <summary>
    /// A key is down for the frame it is pressed and held until it is let go. A mouse button going
    /// down or up lasts one frame. Touches stay until they end:
    /// after each frame a began or moved touch becomes stationary and an ended one is removed.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static bool buttonDown, buttonUp;

        public static Vector3 mousePosition;
        public static readonly List<Touch> touches = new List<Touch>();

        public static void Key(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else if (held.Add(key)) pressed.Add(key);
        }

        public static void MouseButton(bool down) { buttonDown = down; buttonUp = !down; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        internal static void EndFrame()
        {
            pressed.Clear();
            buttonDown = buttonUp = false;
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++)
                touches[i] = new Touch { position = touches[i].position, fingerId = touches[i].fingerId, phase = TouchPhase.Stationary };
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }
}
