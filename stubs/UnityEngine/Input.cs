// Stand-in for the engine's input, screen and application services. The host sets the input and the screen's
// size before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { LeftArrow, RightArrow }

    public struct Touch
    {
        public Vector2 position { get; set; }

        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 acceleration;

        public static int touchCount { get { return touches.Length; } }

        public static bool anyKey { get { return keys.Count > 0; } }

        // The mouse follows the first touch, as on a phone.
        public static Vector3 mousePosition { get { return touchCount > 0 ? touches[0].position : new Vector2(); } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && touchCount > 0 && touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Began;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Ended;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 480;
        public static int height = 800;
        public static int sleepTimeout;
    }

    public static class Application
    {
        public static int targetFrameRate;

        // The level loads at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        // The host stops after the frame.
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }
}
