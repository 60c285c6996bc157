// Stand-in for the Unity engine's immediate-mode GUILayout: nothing is drawn; a button answers true once,
// in the frame after the host presses the button with that text.
namespace UnityEngine
{
    public static partial class GUILayout
    {
        public static string pressed;

        public static bool Button(string text)
        {
            if (pressed != text) return false;
            pressed = null;
            return true;
        }
    }
}
