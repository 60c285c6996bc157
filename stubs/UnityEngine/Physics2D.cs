// Stand-in for the Unity engine's 2D colliders: their shapes kept as data (no physics engine).
namespace UnityEngine
{
    public partial class Collider2D : Behaviour { }

    public partial class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public partial class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public partial class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }
}
