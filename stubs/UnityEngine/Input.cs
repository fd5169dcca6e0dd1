// Stand-in for Unity's input, camera and cursor (Input, KeyCode, Event, Camera, Cursor): not Unity. Input answers
// what the host sets for the current frame; Camera maps screen points to world points one to one.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly HashSet<int> clicked = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        /// <summary>Host: the key goes down in the coming frame (and is held until Release).</summary>
        public static void Press(KeyCode key) { pressed.Add(key); held.Add(key); }
        public static void Hold(KeyCode key) => held.Add(key);
        public static void Release(KeyCode key) => held.Remove(key);
        /// <summary>Host: a click of the button at a screen point in the coming frame.</summary>
        public static void Click(int button, Vector3 at) { mousePosition = at; clicked.Add(button); }
        public static void SetAxis(string axis, float value) => axes[axis] = value;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetMouseButtonDown(int button) => clicked.Contains(button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        internal static void EndFrame()
        {
            pressed.Clear();
            clicked.Clear();
            axes.Clear();
        }
    }

    /// <summary>The IMGUI event of the current OnGUI call.</summary>
    public class Event
    {
        public static Event current = new Event();
        public bool shift;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1920, pixelHeight = 1080;
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => GameObject.scene.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Texture2D : Object { }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static Texture2D current;
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => current = texture;
    }
}
