// Stand-in for the Unity engine's physics, not Unity's code: box colliders as world-aligned boxes, trigger
// messages each frame for every overlapping pair, and raycasts against the same boxes. No gravity, no grip.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal Vector3 worldCenter { get { return transform.TransformPoint(center); } }
        internal Vector3 extents
        {
            // Scale only: the box ignores the object's rotation and stays aligned with the world
            // axes, unlike Unity, where a BoxCollider turns with its transform.
            get { Vector3 s = Vector3.Scale(size, transform.lossyScale); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; }
        }
    }

    public static class Physics
    {
        internal static readonly HashSet<Tuple<BoxCollider, BoxCollider>> contacts = new HashSet<Tuple<BoxCollider, BoxCollider>>();

        static List<BoxCollider> Colliders()
        {
            return EngineLoop.Objects(true).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 d = a.worldCenter - b.worldCenter, ea = a.extents, eb = b.extents;
            return Math.Abs(d.x) < ea.x + eb.x && Math.Abs(d.y) < ea.y + eb.y && Math.Abs(d.z) < ea.z + eb.z;
        }

        // OnTriggerEnter, OnTriggerStay and OnTriggerExit to both objects of each pair.
        internal static void Simulate()
        {
            // Any enabled boxes on different objects get trigger messages, with no isTrigger flag
            // or Rigidbody needed. Unity needs a trigger collider and a Rigidbody in the pair.
            List<BoxCollider> colliders = Colliders().OrderBy(c => c.id).ToList();
            HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && Overlap(colliders[i], colliders[j]))
                        now.Add(Tuple.Create(colliders[i], colliders[j]));
            foreach (Tuple<BoxCollider, BoxCollider> pair in now) Tell(pair, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (Tuple<BoxCollider, BoxCollider> pair in contacts)
                if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) Tell(pair, "OnTriggerExit");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Tell(Tuple<BoxCollider, BoxCollider> pair, string message)
        {
            foreach (Component c in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToArray()) EngineLoop.Send(c, message, pair.Item2);
            foreach (Component c in pair.Item2.gameObject.components.OfType<MonoBehaviour>().ToArray()) EngineLoop.Send(c, message, pair.Item1);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (BoxCollider box in Colliders())
            {
                Vector3 c = box.worldCenter, e = box.extents;
                float near = 0, far = float.MaxValue;
                float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
                float[] d = { ray.direction.x, ray.direction.y, ray.direction.z }, half = { e.x, e.y, e.z };
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    if (d[axis] == 0) { if (Math.Abs(o[axis]) > half[axis]) near = float.MaxValue; continue; }
                    float t1 = (-half[axis] - o[axis]) / d[axis], t2 = (half[axis] - o[axis]) / d[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray that starts inside a box hits it at distance 0, unlike Unity, where a
                // raycast does not detect a collider that contains its origin.
                if (near <= far && near < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = box };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int pixelWidth = 1280, pixelHeight = 720;

        public static Camera main
        {
            get
            {
                GameObject tagged = EngineLoop.Objects(true).FirstOrDefault(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
                return tagged == null ? null : tagged.GetComponent<Camera>();
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
            Vector3 look = new Vector3((position.x / pixelWidth * 2 - 1) * h * pixelWidth / pixelHeight, (position.y / pixelHeight * 2 - 1) * h, 1);
            return new Ray(transform.position, transform.rotation * look);
        }
    }
}
