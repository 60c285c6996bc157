// Stand-in for the Unity engine's meshes: Mesh, MeshFilter, Renderer and MeshRenderer kept as data
// (vertices, triangle indices, vertex colours, the material). Nothing is drawn.
namespace UnityEngine
{
    public partial class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Color[] colors { get; set; } = new Color[0];
    }

    public partial class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public partial class Renderer : Component
    {
        Material m_shared, m_instance;
        public Material sharedMaterial { get { return m_shared; } set { m_shared = value; m_instance = null; } }
        // As in Unity, reading material gives this renderer its own copy of the shared one.
        public Material material
        {
            get
            {
                if (m_instance == null && m_shared != null) { m_instance = new Material(m_shared); m_shared = m_instance; }
                return m_instance;
            }
            set { sharedMaterial = value; }
        }
    }

    public partial class MeshRenderer : Renderer { }
}
