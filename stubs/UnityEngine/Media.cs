// Stand-in for the Unity engine's assets and media components: textures, sprites, materials, sound and
// animation kept as data. Nothing is drawn or played; an AudioSource keeps its clip and play state, an
// Animator its parameters and current state.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public partial class Sprite : Object
    {
        /// <summary>
        /// Ignores texture, rect and pivot and returns a blank sprite; Unity's sprite keeps them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
    }

    public partial class Shader : Object
    {
        public static int globalMaximumLOD { get; set; } = int.MaxValue;
        /// <summary>
        /// Any name gives a shader here; Unity returns null for one it cannot find.
        /// </summary>
        public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
    }

    public partial class Material : Object
    {
        Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; m_colors = new Dictionary<string, Color>(source.m_colors); mainTexture = source.mainTexture; name = source.name; }
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string propertyName, Color value) { m_colors[propertyName] = value; }
        public Color GetColor(string propertyName) { Color c; return m_colors.TryGetValue(propertyName, out c) ? c : Color.white; }
    }

    public partial class AudioClip : Object { }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Stays true until Pause; in Unity isPlaying turns false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
    }

    public struct AnimatorStateInfo
    {
        internal string m_name;
        public bool IsName(string name) { return m_name == name || (m_name != null && m_name.EndsWith("." + name)); }
    }

    public partial class Animator : Behaviour
    {
        Dictionary<string, int> m_ints = new Dictionary<string, int>();
        string m_state;
        public float speed { get; set; } = 1f;

        public void Play(string stateName) { m_state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { AnimatorStateInfo i; i.m_name = m_state; return i; }
        public void Rebind() { m_ints.Clear(); m_state = null; }
        public void SetInteger(string name, int value) { m_ints[name] = value; }
        public int GetInteger(string name) { int v; m_ints.TryGetValue(name, out v); return v; }
    }
}
