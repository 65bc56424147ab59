// Stand-in for the Unity engine's input (Input, Event, KeyCode), not Unity's code: the host sets each frame's
// keys and mouse before it steps the frame, and OnGUI sees the keys as Event.current.
using System.Collections.Generic;

namespace UnityEngine
{
    // Unity's numbers for the keys that the scripts handle; Windows shows them through GetHashCode.
    public enum KeyCode
    {
        Backspace = 8,
        Return = 13,
        Escape = 27,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Menu = 319,
        JoystickButton0 = 330,
        JoystickButton1 = 331,
        Joystick1Button0 = 350,
        Joystick2Button0 = 370,
        Joystick3Button0 = 390,
    }

    public enum EventType { KeyDown = 4, KeyUp = 5, Repaint = 7 }

    public sealed class Event
    {
        public static Event current { get; internal set; }
        public EventType type;
        public KeyCode keyCode;
        public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
    }

    public static class Input
    {
        internal static readonly List<Event> events = new List<Event>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool mouseHeld, mouseDown, mouseUp;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        /// <summary>The host: a key goes down in the next frame.</summary>
        public static void KeyDown(KeyCode key)
        {
            down.Add(key);
            events.Add(new Event { type = EventType.KeyDown, keyCode = key });
        }
        public static void KeyUp(KeyCode key) { events.Add(new Event { type = EventType.KeyUp, keyCode = key }); }

        /// <summary>The host: the left button goes down at screen x, stays held at x, or goes up.</summary>
        public static void MousePress(float x) { mouseDown = mouseHeld = true; mousePosition = new Vector3(x, 0, 0); }
        public static void MouseDrag(float x) { mouseHeld = true; mousePosition = new Vector3(x, 0, 0); }
        public static void MouseRelease() { mouseHeld = false; mouseUp = true; }

        internal static void EndFrame()
        {
            events.Clear();
            down.Clear();
            mouseDown = mouseUp = false;
        }
    }
}
