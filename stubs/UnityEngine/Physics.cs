// Stand-in for the Unity engine's 3D trigger colliders (no physics engine): a BoxCollider is an
// axis-aligned box around its transform; each frame, before Update, every pair of enabled colliders
// that begins to overlap, one of them a trigger, gets OnTriggerEnter(other) on both GameObjects.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool Overlaps(BoxCollider o)
        {
            Vector3 a = transform.position + center, b = o.transform.position + o.center;
            Vector3 ha = Vector3.Scale(size, transform.lossyScale) * 0.5f, hb = Vector3.Scale(o.size, o.transform.lossyScale) * 0.5f;
            return Mathf.Abs(a.x - b.x) <= Mathf.Abs(ha.x) + Mathf.Abs(hb.x) && Mathf.Abs(a.y - b.y) <= Mathf.Abs(ha.y) + Mathf.Abs(hb.y)
                && Mathf.Abs(a.z - b.z) <= Mathf.Abs(ha.z) + Mathf.Abs(hb.z);
        }
    }

    public static partial class Physics
    {
        static HashSet<KeyValuePair<BoxCollider, BoxCollider>> s_touching = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();

        internal static void Simulate()
        {
            List<BoxCollider> all = new List<BoxCollider>(Object.FindObjectsOfType<BoxCollider>()).FindAll(c => c.enabled);
            HashSet<KeyValuePair<BoxCollider, BoxCollider>> now = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    BoxCollider a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    KeyValuePair<BoxCollider, BoxCollider> pair = new KeyValuePair<BoxCollider, BoxCollider>(a, b);
                    now.Add(pair);
                    if (s_touching.Contains(pair)) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            s_touching = now;
        }
    }
}
