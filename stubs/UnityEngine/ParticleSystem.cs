// Stand-in for the Unity engine's ParticleSystem: a component the game finds and shows or hides; nothing
// is drawn here.
namespace UnityEngine
{
    public partial class ParticleSystem : Component
    {
    }
}
