// Stand-in for the Unity engine's Canvas: its render mode and camera kept as data (nothing is drawn).
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceCamera = 1 }

    public partial class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
    }
}
