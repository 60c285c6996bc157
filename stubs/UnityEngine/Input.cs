// Stand-in for the Unity engine's Screen, Input, Camera and LayerMask. The host (player or test) sets the
// screen size and the mouse, touch and key state; a camera maps screen to world orthographically.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A = 97, Q = 113, W = 119 }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static partial class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }

    public static partial class Input
    {
        public static Vector3 mousePosition;
        public static List<Touch> touches = new List<Touch>();
        public static HashSet<int> mouseButtons = new HashSet<int>();
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButton(int button) { return mouseButtons.Contains(button); }
        /// <summary>
        /// A key stays "down" for as long as the host keeps it in keysDown. In Unity, GetKeyDown is
        /// true only during the frame the key was pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static partial class LayerMask
    {
        static readonly string[] s_layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "PreviewPiece" };
        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(s_layers, layerName);
        }
    }

    public partial class Camera : Behaviour
    {
        /// <summary>
        /// This takes whatever Camera FindObjectOfType gives back, with no tag check. Unity returns
        /// the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
        public float orthographicSize = 5f;

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float unit = Screen.height / (2f * orthographicSize);
            return new Vector3(l.x * unit + Screen.width / 2f, l.y * unit + Screen.height / 2f, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = Screen.height / (2f * orthographicSize);
            Vector3 l = new Vector3((p.x - Screen.width / 2f) / unit, (p.y - Screen.height / 2f) / unit, p.z);
            return transform.position + transform.rotation * l;
        }
    }

    public partial class Collider : Behaviour
    {
        public bool isTrigger;
    }
}
